/*
 * Marks map points within a fixed distance of the object named mapPlayerPawn: each step it flags
 * walls in range as discovered, and on request it lists the units in range. Awake registers the
 * latest instance for getInstance and looks the pawn up, so the pawn must exist before Awake or
 * every check throws.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Highlights the map points within range of the player's pawn: units there are visible, walls
/// there become discovered.
/// </summary>
public class RadarComp : MonoBehaviour {

    /// <summary>
    /// Stays null until some RadarComp receives Awake.
    /// </summary>
    private static RadarComp instance;

    public float range = 10;

    private GameObject pawn;

    public static RadarComp getInstance(){
        return instance;
    }

    void Awake(){
        instance = this;
        pawn = GameObject.Find("mapPlayerPawn");
    }

    public bool checkMapPointIsHighlighted(Vector3 point){
        // Full 3D distance, inclusive: with range 10, a point exactly 10 away counts.
        return (point - pawn.transform.position).magnitude <= range;
    }

    public List<MapObject> getVisibleMapObjects(){
        List<MapObject> visible = new List<MapObject>();
        foreach(MapObject mapObj in Object.FindObjectsOfType<MapObject>()){
            if(checkMapPointIsHighlighted(mapObj.transform.position)){
                visible.Add(mapObj);
            }
        }
        return visible;
    }

    void FixedUpdate(){
        foreach(MapWall wall in Object.FindObjectsOfType<MapWall>()){
            if(checkMapPointIsHighlighted(wall.transform.position)){
                wall.discovered = true;
            }
        }
    }
}
