using UnityEngine;
using Xunit;

public class MonitorTests {

    [Fact]
    public void leavingTheMonitorForgetsTheRow(){
        MonitorComp monitor = Scene.monitor(0, 0);
        monitor.switchOn(true);
        int[] selected = Scene.page(5);
        Scene.pointAt(35);
        Scene.send(monitor, "OnMouseEnter", "FixedUpdate", "OnMouseExit", "OnMouseEnter", "FixedUpdate", "OnMouseDown");
        Assert.Equal(3, selected[0]);
    }

    [Fact]
    public void rowPickIgnoresTheCameraDepth(){
        MonitorComp monitor = Scene.monitor(0, -10);
        monitor.switchOn(true);
        int[] selected = Scene.page(5);
        Scene.pointAt(5);
        Scene.send(monitor, "OnMouseEnter", "FixedUpdate", "OnMouseDown");
        Assert.Equal(0, selected[0]);
    }
}
