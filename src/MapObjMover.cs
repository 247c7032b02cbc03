/*
 * Steers a map object toward a heading or a chosen target. lookForEnemies finds the nearest
 * candidate in range: the player pawn if the land ship's stealth is below 50, otherwise
 * radar-visible map objects whose tag is listed and whose integrity is positive. trackEnemy or
 * forceTracking locks onto a target. Each move() call blends the heading toward targetDirVec and
 * halts on an obstacle or inside minDistFromEnemy. A halt makes the next move() call
 * decideNewDirection, which aims at a visible tracked target and flags readiness to attack, or
 * else sweeps the heading in 36-degree steps.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapObjMover {

    public float moveDist = .1f;
    public float minDistFromEnemy;
    public float range = 5;

    public List<string> enemiesToLookFor = new List<string>();

    private Transform transform;
    private Vector3 dirVec;
    private Vector3 targetDirVec;
    private float lookAheadDist = 1;
    private bool directionProcessingDone = true;
    private float targetDirAngle;
    private float angleIncr = 36;
    private GameObject closestDetectedObject;

    private RadarComp radar;
    private GameObject pawn;
    private bool readyToAttack = false;

    private GameObject trackGameObject;

    private int raycastMask;

    private LandShip landShip;

    private bool isInShadow;

    private bool moving;

    public MapObjMover(Transform transform){
        this.pawn = GameObject.Find("mapPlayerPawn");

        this.radar = RadarComp.getInstance();
        this.transform = transform;

        this.landShip = LandShip.getInstance();

        // The starting heading is random and lies in the map plane, with z left at 0.
        targetDirAngle = Random.Range(0f,360f);
        float x = (float)System.Math.Cos(targetDirAngle*Mathf.Deg2Rad);
        float y = (float)System.Math.Sin(targetDirAngle*Mathf.Deg2Rad);
        dirVec.x = x;
        dirVec.y = y;
        targetDirVec = dirVec;


        // Only layers 11, 10 and 9 block the rays in decideNewDirection. The ray in move() has no
        // mask, so any collider stops the object.
        int mapObjectLayerMask = 1 << 11;
        int shipLayerMask = 1 << 10;
        int pawnLayerMask = 1 << 9;
        raycastMask = mapObjectLayerMask | shipLayerMask | pawnLayerMask;
    }

    public bool isInShadowArea(){
        return isInShadow;
    }

    public bool isReadyToAttack(){
        return readyToAttack;
    }

    public void decideNewDirection(){
        readyToAttack = false;
        Vector3 from = transform.position;
        // Rays start one unit higher on z and keep a zero z component, so they run parallel to the
        // map plane.
        from.z ++;
        if(trackGameObject != null){
            Vector3 dir = trackGameObject.transform.position - transform.position;
            dir.z = 0;
            RaycastHit hit;
            if (Physics.Raycast(new Ray(from,dir), out hit, range, raycastMask)){
                // Attacking needs a clear line: the first masked collider within range must be the
                // target itself.
                if(hit.collider.gameObject == trackGameObject){
                    targetDirVec = dir;
                    targetDirVec.Normalize();
                    readyToAttack = true;
                    return;  
                }
            }
        }
        // The angle bounces between the ends of the sweep. For example, 340 becomes 376, which
        // flips angleIncr to -36, so the next call gives 340 again.
        targetDirAngle += angleIncr;
        if(targetDirAngle > 360){
            angleIncr = -36;
        }else if(targetDirAngle < 0){
            angleIncr = 36;
        }
        float x = (float)System.Math.Cos(targetDirAngle*Mathf.Deg2Rad);
        float y = (float)System.Math.Sin(targetDirAngle*Mathf.Deg2Rad);
        Vector3 newDir = new Vector3(x,y,0);
        RaycastHit hit2;
        // Any masked hit within one unit leaves directionProcessingDone false, so the next move()
        // tries the next angle.
        if (!Physics.Raycast(new Ray(from,newDir), out hit2, lookAheadDist, raycastMask)){
            directionProcessingDone = true;
        }
        targetDirVec = newDir;
    }

    public Vector3 getTargetDirVec(){
        return targetDirVec;
    }

    public bool isTrackingEnemy(){
        if(trackGameObject != null){
            return true;
        }
        return false;
    }

    public void forceTracking(GameObject target){
        trackGameObject = target;
        decideNewDirection();
    }

    public bool isTrackingPlayer(){
        if(trackGameObject == pawn){
            return true;
        }
        return false;
    }

    public void trackEnemy(){
        if(trackGameObject == null){
            // An existing target is kept. Otherwise the closest detection is taken, and that may
            // be null.
            trackGameObject = closestDetectedObject;
        }
        decideNewDirection();
    }

    public void stopTrackingEnemy(){
        trackGameObject = null;
        closestDetectedObject = null;
        decideNewDirection();
    }

    public float getDistFromTrackedGameObj(){
        // Returns 0 when nothing is tracked.
        float dist = 0;
        if(trackGameObject != null){
            dist = (transform.position-trackGameObject.transform.position).magnitude;
        }
        return dist;
    }

    public float getDistFromPlayer(){
        return (transform.position-pawn.transform.position).magnitude;
    }

    public void lookForEnemies(){
        closestDetectedObject = null;
        float distFromPlayer = (transform.position-pawn.transform.position).magnitude;
        // The pawn is checked first, so a map object must be strictly closer to replace it.
        float closestDist = 99999;
        if(distFromPlayer < range 
            && landShip.getStealthLevel() < 50){
            closestDist = distFromPlayer;
            closestDetectedObject = pawn;
        }

        List<MapObject> visibleMapObjs = radar.getVisibleMapObjects();
        for(int i=0; i<visibleMapObjs.Count; i++){
            MapObject mapObj = visibleMapObjs[i];
            if(enemiesToLookFor.Contains(mapObj.gameObject.tag)){
                if(mapObj.getIntegrity() > 0){
                    float dist = (mapObj.transform.position - transform.position).magnitude;
                    if(dist < closestDist && dist < range){
                        closestDist = dist;
                        closestDetectedObject = mapObj.gameObject;
                    }
                }
            }
        }
    }

    public GameObject getEnemyInRange(){
       return closestDetectedObject;
    }

    public bool hasDetectedPlayer(){
        if(closestDetectedObject == pawn){
            return true;
        }
        return false;
    }

    public bool hasDetectedEnemy(){
        if(closestDetectedObject != null){
            return true;
        }
        return false;
    }

    public bool isMoving(){
        return moving;
    }

    public void move(){
        moving = false;
        if(!directionProcessingDone){
            decideNewDirection();
        }
        Vector3 from = transform.position;
        from.z ++;
        // The step is shorter while turning. From (1,0) toward (0,1), the Lerp gives (0.9,0.1),
        // about 0.906 long, so the step is about 0.0906 with moveDist 0.1.
        dirVec.Normalize();
        dirVec = Vector3.Lerp(dirVec,targetDirVec,0.1f);
        dirVec = dirVec*moveDist;
        RaycastHit hit;
        // A blocked step is zeroed, and a new direction is requested for the next call.
        if (Physics.Raycast (new Ray (from, dirVec), out hit, moveDist)){
            dirVec = dirVec*0;
            directionProcessingDone = false;
        }
        if(trackGameObject != null){
            if((trackGameObject.transform.position - transform.position).magnitude < minDistFromEnemy){
                directionProcessingDone = false;
                dirVec = dirVec * 0;
            }
        }
        transform.position = transform.position + dirVec;
        moving = dirVec.magnitude > 0;
        // The object counts as in shadow when its new position is not highlighted by the radar.
        isInShadow = !radar.checkMapPointIsHighlighted(transform.position);
    }
}
