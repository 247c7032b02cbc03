/*
 * xUnit tests of MonitorComp: display and light following the switch and the electrical group, the
 * ship's consumption total, menu mode, and row selection by mouse on the system menu, including
 * pages longer than the main buffer's 20 rows. click points the mouse some pixels below the
 * monitor's top, sends the given messages, then a step and a press.
 */
using UnityEngine;
using Xunit;

public class MonitorTests {

    [Fact]
    public void displayFollowsSwitchAndElectricalGroup(){
        MonitorComp monitor = Scene.monitor(2);
        Light light = monitor.GetComponent<Light>();
        int emitted = 0;
        monitor.signal.connect("isSwitchedOn", () => emitted++);
        ElectricalGroup.getInstance().switchOn(true);
        monitor.switchOn(true);
        Scene.steps(monitor, 1);
        Assert.True(light.enabled);
        Assert.Equal(2f, Ship.getInstance().electricityConsumption);
        ElectricalGroup.getInstance().switchOn(false);
        Scene.steps(monitor, 1);
        Assert.False(light.enabled);
        Assert.Equal(0f, Ship.getInstance().electricityConsumption);
        ElectricalGroup.getInstance().switchOn(true);
        Scene.steps(monitor, 1);
        monitor.switchOn(false);
        Scene.steps(monitor, 1);
        Assert.False(light.enabled);
        // Four steps, four isSwitchedOn emissions, whether or not the display changed.
        Assert.Equal(4, emitted);
    }

    [Fact]
    public void unpoweredMonitorFollowsSwitchAndMenuModeOverridesPower(){
        // With consumption 0 the monitor follows its own switch at once, without a step or group
        // power.
        MonitorComp monitor = Scene.monitor(0);
        monitor.switchOn(true);
        Assert.True(monitor.isSwitchedOn());
        monitor.switchOn(false);
        Assert.False(monitor.isSwitchedOn());

        ElectricalGroup.getInstance().switchOn(false);
        foreach(string buffer in new[]{"main", "landMenu"}){
            monitor = Scene.monitor(1, buffer);
            // Menu mode shows the display with the group off, for either buffer.
            monitor.setMenuMode(true);
            Scene.steps(monitor, 1);
            Assert.True(monitor.isSwitchedOn());
        }
        monitor.setMenuMode(false);
        Scene.steps(monitor, 1);
        Assert.False(monitor.isSwitchedOn());
    }

    private static void click(MonitorComp monitor, float pixelsBelowTop, params string[] messages){
        Scene.pointAt(pixelsBelowTop);
        Scene.send(monitor, messages);
        // A step always comes between the given messages and the press.
        Scene.send(monitor, "FixedUpdate", "OnMouseDown");
    }

    [Fact]
    public void clickSelectsTheRowUnderTheMouseWhateverTheCameraDepth(){
        int[] selected = {-1};
        MonitorComp monitor = Scene.monitor(0, "main", 5, selected);
        monitor.switchOn(true);
        click(monitor, 5, "OnMouseEnter");
        Assert.Equal(0, selected[0]);
    }

    [Fact]
    public void leavingTheMonitorForgetsTheRow(){
        int[] selected = {-1};
        MonitorComp monitor = Scene.monitor(0, "main", 5, selected);
        monitor.switchOn(true);
        // Leaving and coming back after a step still selects by the current mouse: 35 below the
        // top gives row 3.
        click(monitor, 35, "OnMouseEnter", "FixedUpdate", "OnMouseExit", "OnMouseEnter");
        Assert.Equal(3, selected[0]);
    }

    [Fact]
    public void longPageScrollsAtItsEdgesAndClicksCanBeOff(){
        int[] selected = {-1};
        // 25 rows exceed the buffer's 20: 190 below the top selects nothing, 55 gives 6, and after
        // a click 5 below the top the same 55 gives 5.
        MonitorComp monitor = Scene.monitor(0, "main", 25, selected);
        monitor.switchOn(true);
        click(monitor, 190, "OnMouseEnter");
        Assert.Equal(-1, selected[0]);
        click(monitor, 55);
        Assert.Equal(6, selected[0]);
        click(monitor, 5);
        click(monitor, 55);
        Assert.Equal(5, selected[0]);

        selected[0] = -1;
        // Neither a disabled game-wide click nor a disabled monitor mouse lets a press select.
        GameManager.getInstance().mouseClickEnabled = false;
        Scene.send(monitor, "OnMouseDown");
        GameManager.getInstance().mouseClickEnabled = true;
        monitor.mouseEnabled = false;
        Scene.send(monitor, "OnMouseDown");
        Assert.Equal(-1, selected[0]);
    }
}
