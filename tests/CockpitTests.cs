/*
 * xUnit tests of the cockpit controls, driven through SendMessage and Scene helpers: the movement
 * lever, the telegraph key, the old-TV static, and the decoration and shake of PhysComp. Ship,
 * GameManager.gameData and Input.mousePosition are static and outlive each test, so a test sets
 * the values it goes on to read.
 */
using UnityEngine;
using Xunit;

public class CockpitTests {

    [Fact]
    public void leverRunsItsActionOnceAtTheLimitAndSpringsBackToDefaultValue(){
        MovementLeverComp lever = Scene.lever(10);
        Scene.drag(lever, 90);
        Assert.Equal(30f, Ship.getInstance().getShakingAmount());
        Ship.getInstance().setShakingAmount(5);
        Input.mousePosition = new Vector3(0, 80, 0);
        // A further drag with the lever already at its limit must not run the action again, so the
        // 5 set by hand survives.
        Scene.send(lever, "OnMouseDrag");
        Assert.Equal(5f, Ship.getInstance().getShakingAmount());
        Scene.send(lever, "OnMouseUp", "FixedUpdate");
        Assert.Equal(0f, Ship.getInstance().getShakingAmount());
        // One step from 30 toward the default 10 lands on 12, nine tenths of the way back.
        Assert.Equal(12f, lever.getRot(), 3);
        Scene.steps(lever, 50);
        Assert.Equal(10f, lever.getRot());
        Assert.Equal(10f, lever.leverTrn.localEulerAngles.z);
    }

    [Fact]
    public void limitOffRunsTheActionAndSetRotHoldsUntilSpringBack(){
        MovementLeverComp lever = Scene.lever(0);
        Scene.drag(lever, 130);
        Assert.Equal(-30f, Ship.getInstance().getShakingAmount());
        Scene.send(lever, "OnMouseUp");
        // setRot holds through a step; only springBack starts the return, and 20 toward 0 then
        // gives 2 after one step.
        lever.setRot(20);
        Scene.steps(lever, 1);
        Assert.Equal(20f, lever.getRot());
        lever.springBack();
        Scene.steps(lever, 1);
        Assert.Equal(2f, lever.getRot(), 3);
    }

    [Fact]
    public void telegraphKeyRunsItsActionAndTilts(){
        Scene.clear();
        MorseComp key = new GameObject("key").AddComponent<MorseComp>();
        AudioSource audio = key.gameObject.AddComponent<AudioSource>();
        key.lever = new GameObject("key lever");
        key.action = "updateStats";
        // Starting at 99 shows that updateStats really ran through the key's action.
        Ship.getInstance().electricityConsumption = 99;
        Scene.send(key, "Awake", "OnMouseDown");
        Assert.Equal(0f, Ship.getInstance().electricityConsumption);
        Assert.Equal(-10f, key.lever.transform.localEulerAngles.z);
        Scene.send(key, "OnMouseUp");
        Assert.Equal(-20f, key.lever.transform.localEulerAngles.z);
        Assert.Equal("knobSound", audio.clip.name);
    }

    [Fact]
    public void oldTvStaticIsRenewedEvery100StepsAndWraps(){
        OLDTVScreen tv = new GameObject("screen").AddComponent<OLDTVScreen>();
        tv.gameObject.AddComponent<MonitorFxAnim>();
        // Starting near 1 lets the 101-step run show the vertical value staying within -1 to 1.
        tv.staticVertical = 0.9995f;
        Scene.send(tv, "Awake");
        Scene.steps(tv, 101);
        Assert.InRange(tv.staticMagnetude, 1e-9f, 0.01f);
        Assert.InRange(tv.staticVertical, -1f, 1f);
    }

    [Fact]
    public void decorationKeepsItsChoiceAndCockpitShakesOnlyWithTheShip(){
        Scene.clear();
        PhysComp phys = new GameObject("cockpit").AddComponent<PhysComp>();
        phys.targetTrn = phys.transform;
        for(int i=0; i<3; i++){
            phys.randomVisibility.Add(new GameObject("deco " + i));
        }
        Scene.send(phys, "Awake");
        // Clears the static choice that earlier code in the process may have set.
        GameManager.gameData.decoObjId = -1;
        phys.changeObject();
        int id = GameManager.gameData.decoObjId;
        // Exactly one object is active, and it is the one at the stored id.
        Assert.Same(phys.randomVisibility[id], Assert.Single(phys.randomVisibility.FindAll(o => o.activeSelf)));
        GameManager.gameData.decoObjId = (id + 1) % 3;
        phys.changeObject();
        Assert.Same(phys.randomVisibility[(id + 1) % 3], Assert.Single(phys.randomVisibility.FindAll(o => o.activeSelf)));

        phys.transform.localEulerAngles = new Vector3(5, 5, 5);
        // With no shaking the angles stay as set; with shaking 1 the x angle is redrawn within -1
        // to 1.
        Ship.getInstance().setShakingAmount(0);
        Scene.steps(phys, 1);
        Assert.Equal(5f, phys.transform.localEulerAngles.x);
        Ship.getInstance().setShakingAmount(1);
        Scene.steps(phys, 1);
        Assert.InRange(phys.transform.localEulerAngles.x, -1f, 1f);
    }
}
