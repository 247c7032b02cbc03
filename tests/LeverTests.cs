using UnityEngine;
using Xunit;

public class LeverTests {

    [Fact]
    public void leverSpringsBackToDefaultValue(){
        MovementLeverComp lever = Scene.lever(10);
        Scene.drag(lever, 90);
        Scene.send(lever, "OnMouseUp", "FixedUpdate");
        Assert.Equal(12f, lever.getRot(), 3);
        for(int i=0; i<50; i++){
            Scene.send(lever, "FixedUpdate");
        }
        Assert.Equal(10f, lever.getRot());
        Assert.Equal(10f, lever.leverTrn.localEulerAngles.z);
    }
}
