using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The stand-in's scene and the game's singletons are static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the scene as the engine would load it: objects, components, fields, then "Awake".
/// </summary>
public static class Scene {

    public static void clear(){
        foreach(Transform trn in Object.FindObjectsOfType<Transform>()){
            Object.Destroy(trn.gameObject);
        }
    }

    public static void send(Component comp, params string[] messages){
        foreach(string message in messages){
            comp.gameObject.SendMessage(message);
        }
    }

    public static void steps(Component comp, int count){
        for(int i=0; i<count; i++){
            send(comp, "FixedUpdate");
        }
    }

    /// <summary>A box reaching deep in z, as rays start one unit above the map.</summary>
    public static GameObject box(string name, float x, float y, int layer){
        GameObject obj = new GameObject(name);
        obj.transform.position = new Vector3(x, y, 0);
        obj.layer = layer;
        obj.AddComponent<BoxCollider>().size = new Vector3(1, 1, 4);
        return obj;
    }

    /// <summary>A fresh map: the pawn at the origin and a radar of range 10.</summary>
    public static GameObject map(){
        clear();
        LandShip.getInstance().stealthLevel = 0;
        GameObject pawn = box("mapPlayerPawn", 0, 0, 9);
        send(new GameObject("radar").AddComponent<RadarComp>(), "Awake");
        return pawn;
    }

    public static MapObject unit(float x, float y, float minDistFromEnemy){
        MapObject unit = box("unit", x, y, 11).AddComponent<MapObject>();
        send(unit, "Awake");
        unit.mover.minDistFromEnemy = minDistFromEnemy;
        return unit;
    }

    /// <summary>
    /// A monitor, off, 200 units high at the origin, with one light, a camera 10 units in front,
    /// and a page of that many rows whose selected row lands in selected[0].
    /// </summary>
    public static MonitorComp monitor(float electricityConsumption, string buffer = "main", int rowCount = 5, int[] selected = null){
        clear();
        MonitorComp monitor = box("monitor", 0, 0, 0).AddComponent<MonitorComp>();
        monitor.GetComponent<BoxCollider>().size = new Vector3(4, 200, 1);
        monitor.computerTextBufferName = buffer;
        monitor.lightObjs = new List<Light>{monitor.gameObject.AddComponent<Light>()};
        monitor.mouseEnabled = true;
        monitor.electricityConsumption = electricityConsumption;
        send(monitor, "Awake");
        Camera.current = new GameObject("camera").AddComponent<Camera>();
        Camera.current.transform.position = new Vector3(0, 0, -10);
        List<string> rows = new List<string>();
        for(int i=0; i<rowCount; i++){
            rows.Add("row " + i);
        }
        SystemMenu.getInstance().setPage(rows, row => selected[0] = row);
        return monitor;
    }

    public static void pointAt(float pixelsBelowTop){
        Input.mousePosition = new Vector3(0, 100 - pixelsBelowTop, 0);
    }

    /// <summary>A lever on the z axis between -30 and 30 that sets the ship's shaking.</summary>
    public static MovementLeverComp lever(float defaultValue){
        clear();
        GameObject obj = new GameObject("lever");
        obj.AddComponent<AudioSource>();
        MovementLeverComp lever = obj.AddComponent<MovementLeverComp>();
        lever.leverTrn = obj.transform;
        lever.action = lever.releaseAction = "setShakingAmount";
        lever.limitOff = -30;
        lever.limitOn = 30;
        lever.defaultValue = defaultValue;
        lever.rotAxis = 2;
        send(lever, "Awake");
        return lever;
    }

    /// <summary>Presses the lever with the mouse at height 100 and drags it to height y.</summary>
    public static void drag(MovementLeverComp lever, float y){
        Input.mousePosition = new Vector3(0, 100, 0);
        send(lever, "OnMouseDown");
        Input.mousePosition = new Vector3(0, y, 0);
        send(lever, "OnMouseDrag");
    }
}
