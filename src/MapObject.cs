using UnityEngine;

/// <summary>
/// A unit on the map, steered by its MapObjMover each step.
/// </summary>
public class MapObject : MonoBehaviour {

    public float integrity = 100;
    public MapObjMover mover;

    void Awake(){
        mover = new MapObjMover(transform);
    }

    public float getIntegrity(){
        return integrity;
    }

    void FixedUpdate(){
        mover.lookForEnemies();
        if(mover.hasDetectedEnemy()){
            mover.trackEnemy();
        }else if(mover.isTrackingEnemy()){
            mover.stopTrackingEnemy();
        }
        mover.move();
    }
}
