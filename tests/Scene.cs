using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The stand-in's scene and the game's singletons are static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the scene as the engine would load it: objects, components, fields, then "Awake".
/// </summary>
public static class Scene {

    /// <summary>Empties the scene that an earlier test left.</summary>
    public static void clear(){
        foreach(Transform trn in Object.FindObjectsOfType<Transform>()){
            Object.Destroy(trn.gameObject);
        }
    }

    /// <summary>A map object with a box reaching deep in z, as rays start one unit above the map.</summary>
    public static GameObject box(string name, float x, float y, int layer){
        GameObject obj = new GameObject(name);
        obj.transform.position = new Vector3(x, y, 0);
        obj.layer = layer;
        obj.AddComponent<BoxCollider>().size = new Vector3(1, 1, 4);
        return obj;
    }

    /// <summary>A fresh map: the pawn at the origin and a radar of range 10, awake.</summary>
    public static GameObject map(){
        clear();
        LandShip.getInstance().stealthLevel = 0;
        GameObject pawn = box("mapPlayerPawn", 0, 0, 9);
        new GameObject("radar").AddComponent<RadarComp>().gameObject.SendMessage("Awake");
        return pawn;
    }

    public static MapObject unit(float x, float y, float minDistFromEnemy){
        GameObject obj = box("unit", x, y, 11);
        MapObject unit = obj.AddComponent<MapObject>();
        obj.SendMessage("Awake");
        unit.mover.minDistFromEnemy = minDistFromEnemy;
        return unit;
    }

    /// <summary>
    /// A powered-down "main" monitor, 200 units high at the origin, with one light, watched by
    /// a camera at cameraZ.
    /// </summary>
    public static MonitorComp monitor(float electricityConsumption, float cameraZ){
        clear();
        GameObject obj = new GameObject("monitor");
        obj.AddComponent<BoxCollider>().size = new Vector3(4, 200, 1);
        MonitorComp monitor = obj.AddComponent<MonitorComp>();
        monitor.computerTextBufferName = "main";
        monitor.lightObjs = new List<Light>{obj.AddComponent<Light>()};
        monitor.mouseEnabled = true;
        monitor.electricityConsumption = electricityConsumption;
        obj.SendMessage("Awake");
        Camera.current = new GameObject("camera").AddComponent<Camera>();
        Camera.current.transform.position = new Vector3(0, 0, cameraZ);
        return monitor;
    }

    /// <summary>A page of that many rows; the row selected lands in selected[0].</summary>
    public static int[] page(int rowCount){
        int[] selected = {-1};
        List<string> rows = new List<string>();
        for(int i=0; i<rowCount; i++){
            rows.Add("row " + i);
        }
        SystemMenu.getInstance().setPage(rows, row => selected[0] = row);
        return selected;
    }

    /// <summary>The mouse that many pixels below the top edge of a monitor of Scene.monitor.</summary>
    public static void pointAt(float pixelsBelowTop){
        Input.mousePosition = new Vector3(0, 100 - pixelsBelowTop, 0);
    }

    public static void send(Component comp, params string[] messages){
        foreach(string message in messages){
            comp.gameObject.SendMessage(message);
        }
    }

    /// <summary>A lever on the z axis between -30 and 30 that sets the ship's shaking.</summary>
    public static MovementLeverComp lever(float defaultValue){
        clear();
        GameObject obj = new GameObject("lever");
        obj.AddComponent<AudioSource>();
        MovementLeverComp lever = obj.AddComponent<MovementLeverComp>();
        lever.leverTrn = obj.transform;
        lever.action = "setShakingAmount";
        lever.releaseAction = "setShakingAmount";
        lever.limitOff = -30;
        lever.limitOn = 30;
        lever.defaultValue = defaultValue;
        lever.rotAxis = 2;
        obj.SendMessage("Awake");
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
