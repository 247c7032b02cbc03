// Plays the engine's part: builds a small scene in code, sends Awake, steps FixedUpdate and
// sends the mouse events, and prints what each part did.
using System;
using System.Collections.Generic;
using UnityEngine;

static class Program {

    /// <summary>
    /// Boxes sit on y = 0 at the given x; the layer decides which Physics.Raycast masks can hit the
    /// collider.
    /// </summary>
    static GameObject box(string name, float x, int layer, Vector3 size){
        GameObject obj = new GameObject(name);
        obj.transform.position = new Vector3(x, 0, 0);
        obj.layer = layer;
        obj.AddComponent<BoxCollider>().size = size;
        return obj;
    }

    /// <summary>
    /// The whole message sequence repeats count times, so count 25 with FixedUpdate alone is 25
    /// steps; SendMessage reaches every MonoBehaviour on the object.
    /// </summary>
    static void send(Component comp, int count, params string[] messages){
        for(int i=0; i<count; i++){
            foreach(string message in messages){
                comp.gameObject.SendMessage(message);
            }
        }
    }

    static void Main(){
        Vector3 deep = new Vector3(1, 1, 4);
        // The pawn must exist before the radar's Awake, which finds it by name; created later, the
        // radar would hold null and its checks would throw.
        box("mapPlayerPawn", 0, 9, deep);
        RadarComp radar = new GameObject("radar").AddComponent<RadarComp>();
        send(radar, 1, "Awake");
        // At x = 4 the unit is 4 from the pawn, inside the radar's default range of 10.
        MapObject unit = box("unit", 4, 11, deep).AddComponent<MapObject>();
        send(unit, 1, "Awake");
        // The mover is made in MapObject.Awake, so it is read only after Awake has been sent.
        MapObjMover mover = unit.mover;
        mover.minDistFromEnemy = 1.5f;
        mover.range = 8;
        // With range 10, the wall 6 away gets discovered and the one 20 away does not.
        MapWall near = box("wall near", -6, 0, deep).AddComponent<MapWall>();
        MapWall far = box("wall far", 20, 0, deep).AddComponent<MapWall>();
        // Each round steps the radar once, then the unit 25 times, and prints the unit's state.
        for(int i=0; i<4; i++){
            send(radar, 1, "FixedUpdate");
            send(unit, 25, "FixedUpdate");
            Vector3 pos = unit.transform.position;
            Console.WriteLine($"1. map: unit at ({pos.x:0.00}, {pos.y:0.00}), {mover.getDistFromPlayer():0.00} from the pawn, tracking player {mover.isTrackingPlayer()}, "
                + $"ready {mover.isReadyToAttack()}, moving {mover.isMoving()}, in shadow {mover.isInShadowArea()}");
        }
        Console.WriteLine($"   walls discovered: in range {near.discovered}, out of range {far.discovered}");

        // The camera sits at z = -10 and WorldToScreenPoint subtracts its position, so screen y
        // equals world y: this box spans y -100 to 100.
        MonitorComp monitor = box("monitor", 0, 0, new Vector3(4, 200, 1)).AddComponent<MonitorComp>();
        // "main" is buffer 0, 40 by 20 characters, so the four menu rows below fit without a long
        // page.
        monitor.computerTextBufferName = "main";
        Light light = monitor.gameObject.AddComponent<Light>();
        monitor.lightObjs = new List<Light>{light};
        monitor.mouseEnabled = true;
        // Ship.updateStats adds this to the total while the monitor is switched on.
        monitor.electricityConsumption = 2;
        send(monitor, 1, "Awake");
        ElectricalGroup.getInstance().switchOn(true);
        monitor.switchOn(true);
        send(monitor, 1, "FixedUpdate");
        Console.WriteLine($"2. monitor on: display {monitor.isSwitchedOn()}, light {light.enabled}, ship consumption {Ship.getInstance().electricityConsumption}");
        // Powered monitors follow the group, so the next step turns the display off.
        ElectricalGroup.getInstance().switchOn(false);
        send(monitor, 1, "FixedUpdate");
        Console.WriteLine($"   electrical group off: display {monitor.isSwitchedOn()}");
        ElectricalGroup.getInstance().switchOn(true);
        int selected = -1;
        // setPage starts the page at row 0; the callback records the index that selectMenuPressed
        // passes, firstRow plus the mouse row.
        SystemMenu.getInstance().setPage(new List<string>{"status", "map", "radio", "engine"}, row => selected = row);
        Camera.current = new GameObject("camera").AddComponent<Camera>();
        Camera.current.transform.position = new Vector3(0, 0, -10);
        // Mouse y 75 is 25 pixels below the box's top edge at 100.
        Input.mousePosition = new Vector3(0, 100 - 25, 0);
        // As in the monitor tests' click helper, a FixedUpdate comes between OnMouseEnter and
        // OnMouseDown.
        send(monitor, 1, "FixedUpdate", "OnMouseEnter", "FixedUpdate", "OnMouseDown");
        Console.WriteLine($"   mouse 25 px below the top, click: row {selected} selected");

        MovementLeverComp lever = new GameObject("lever").AddComponent<MovementLeverComp>();
        lever.gameObject.AddComponent<AudioSource>();
        lever.leverTrn = lever.transform;
        // Both actions go through executeAction to Ship.setShakingAmount by name.
        lever.action = lever.releaseAction = "setShakingAmount";
        lever.limitOff = -30;
        lever.limitOn = 30;
        lever.rotAxis = 2;
        PhysComp cockpit = new GameObject("cockpit").AddComponent<PhysComp>();
        cockpit.targetTrn = cockpit.transform;
        // Awake fills the ship reference that the actions use, so it comes before any mouse event.
        send(lever, 1, "Awake");
        send(cockpit, 1, "Awake");
        Input.mousePosition = new Vector3(0, 100, 0);
        send(lever, 1, "OnMouseDown");
        // The mouse moves 20 pixels down between press and drag.
        Input.mousePosition = new Vector3(0, 80, 0);
        send(lever, 1, "OnMouseDrag");
        send(cockpit, 1, "FixedUpdate");
        Vector3 angles = cockpit.transform.localEulerAngles;
        Console.WriteLine($"3. lever dragged to {lever.getRot()}: ship shaking {Ship.getInstance().getShakingAmount()}, cockpit jitters to ({angles.x:0.00}, {angles.y:0.00}, {angles.z:0.00})");
        // Per the lever test, release sets the ship's shaking back to 0.
        send(lever, 1, "OnMouseUp");
        Console.Write($"   released: ship shaking {Ship.getInstance().getShakingAmount()}, springs back:");
        for(int i=0; i<3; i++){
            send(lever, 1, "FixedUpdate");
            Console.Write($" {lever.getRot()}");
        }

        MorseComp key = new GameObject("morse key").AddComponent<MorseComp>();
        // playSound takes the AudioSource with GetComponent, so the key needs one.
        key.gameObject.AddComponent<AudioSource>();
        key.lever = new GameObject("key lever");
        key.action = "updateStats";
        // Awake first: the press runs Ship.updateStats through the ship reference Awake sets.
        send(key, 1, "Awake", "OnMouseDown");
        Console.Write($"\n4. telegraph key pressed: lever at {key.lever.transform.localEulerAngles.z}");
        send(key, 1, "OnMouseUp");
        // Resources.Load returns a blank asset under the requested name, so the clip's name tells
        // which sound was asked for.
        Console.WriteLine($"; released: lever at {key.lever.transform.localEulerAngles.z}, sound {key.GetComponent<AudioSource>().clip.name}");

        OLDTVScreen tv = new GameObject("screen").AddComponent<OLDTVScreen>();
        // Sending to the screen's GameObject also reaches MonitorFxAnim, which gets the Awake and
        // FixedUpdate messages.
        tv.gameObject.AddComponent<MonitorFxAnim>();
        send(tv, 1, "Awake");
        send(tv, 101, "FixedUpdate");
        Console.WriteLine($"5. old-TV static after 101 steps (renewed at the 100th): staticVertical {tv.staticVertical:0.000}, staticMagnetude {tv.staticMagnetude:0.0000}");

        PhysComp deco = new GameObject("deco").AddComponent<PhysComp>();
        for(int i=0; i<3; i++){
            deco.randomVisibility.Add(new GameObject("deco " + i));
        }
        send(deco, 1, "Awake");
        for(int i=0; i<2; i++){
            // decoObjId starts at -1; once a choice is stored, changeObject shows that one again,
            // as the decoration test shows, so both rounds print the same object.
            deco.changeObject();
            Console.WriteLine($"6. decoration shown: {deco.randomVisibility.Find(o => o.activeSelf).name}, kept id {GameManager.gameData.decoObjId}");
        }
    }
}
