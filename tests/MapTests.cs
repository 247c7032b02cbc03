using UnityEngine;
using Xunit;

public class MapTests {

    [Fact]
    public void unitHeldAtMinDistIsNotMoving(){
        Scene.map();
        MapObject unit = Scene.unit(1, 0, 1.5f);
        Scene.send(unit, "FixedUpdate");
        Assert.False(unit.mover.isMoving());
        Assert.Equal(1f, unit.transform.position.x);
    }
}
