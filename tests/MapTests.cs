/*
 * xUnit tests of map units and the radar, built with Scene helpers around the pawn: approach and
 * stopping distance, wall discovery and shadow, target choice, line of sight, turning when
 * blocked, and dropping a lost target. Each step sends MapObject.FixedUpdate, which looks for
 * enemies, tracks or drops them, then moves.
 */
using UnityEngine;
using Xunit;

public class MapTests {

    [Fact]
    public void unitClosesInOnThePawnAndStopsAtMinDist(){
        Scene.map();
        MapObject unit = Scene.unit(4, 0, 1.5f);
        MapObjMover mover = unit.mover;
        mover.range = 20;
        Scene.steps(unit, 1);
        Assert.True(mover.isTrackingPlayer());
        Assert.True(mover.isReadyToAttack());
        // The unit heads straight at the pawn along -x.
        Assert.Equal(-1f, mover.getTargetDirVec().x, 3);
        Assert.True(mover.isMoving());
        Scene.steps(unit, 150);
        // After 150 steps the unit rests just under the minimum distance of 1.5, still ready but
        // no longer moving.
        Assert.InRange(mover.getDistFromPlayer(), 1.4f, 1.5f);
        Assert.True(mover.isReadyToAttack());
        Assert.False(mover.isMoving());
    }

    [Fact]
    public void radarDiscoversWallsInRangeAndShadowsUnitsOutside(){
        Scene.map();
        MapWall near = new GameObject("near").AddComponent<MapWall>();
        // At 9 and 11 the walls straddle the radar's default range of 10; the unit at 15 lies
        // outside, in shadow.
        near.transform.position = new Vector3(0, 9, 0);
        MapWall far = new GameObject("far").AddComponent<MapWall>();
        far.transform.position = new Vector3(0, 11, 0);
        MapObject unit = Scene.unit(15, 0, 0);
        Scene.steps(RadarComp.getInstance(), 1);
        Scene.steps(unit, 1);
        Assert.True(near.discovered);
        Assert.False(far.discovered);
        Assert.True(unit.mover.isInShadowArea());
    }

    private static MapObject friend(float x, float y){
        MapObject unit = Scene.unit(x, y, 0);
        unit.gameObject.tag = "friend";
        return unit;
    }

    [Fact]
    public void detectionSkipsHiddenOrFarPawnAndPicksClosestListedLiveUnit(){
        Scene.map();
        MapObjMover mover = Scene.unit(0, 3, 0).mover;
        // Stealth 50 hides the pawn; at 0, a range of 2.9 still falls short of the pawn 3 away.
        LandShip.getInstance().stealthLevel = 50;
        mover.lookForEnemies();
        Assert.False(mover.hasDetectedEnemy());
        LandShip.getInstance().stealthLevel = 0;
        mover.range = 2.9f;
        mover.lookForEnemies();
        Assert.False(mover.hasDetectedEnemy());

        mover.range = 5;
        // Among candidates the dead friend and the unit tagged other are skipped, so the live
        // friend at 5 wins over the one at 6.
        mover.enemiesToLookFor.Add("friend");
        friend(0, 4).integrity = 0;
        Scene.unit(1, 3, 0).gameObject.tag = "other";
        MapObject closest = friend(0, 5);
        friend(0, 6);
        mover.lookForEnemies();
        Assert.Same(closest.gameObject, mover.getEnemyInRange());
    }

    [Fact]
    public void wallInTheLineOfSightTakesAwayReadyToAttack(){
        Scene.map();
        // A wall at x 1.5 between the unit and the pawn keeps tracking on but takes readiness
        // away.
        Scene.box("wall", 1.5f, 0, 10);
        MapObject unit = Scene.unit(3, 0, 0);
        Scene.steps(unit, 1);
        Assert.True(unit.mover.isTrackingPlayer());
        Assert.False(unit.mover.isReadyToAttack());
    }

    [Fact]
    public void blockedUnitStandsAndTurnsBy36Degrees(){
        Scene.map();
        MapObject unit = Scene.unit(20, 0, 0);
        // Boxes 0.56 away on four sides hem the unit in: after two steps it has not moved, and its
        // heading turned by 36 degrees, checked by a dot product equal to cos 36°.
        Scene.box("east", 20.56f, 0, 0);
        Scene.box("west", 19.44f, 0, 0);
        Scene.box("north", 20, 0.56f, 0);
        Scene.box("south", 20, -0.56f, 0);
        Vector3 heading = unit.mover.getTargetDirVec();
        Scene.steps(unit, 2);
        Vector3 turned = unit.mover.getTargetDirVec();
        Assert.Equal(20f, unit.transform.position.x);
        Assert.False(unit.mover.isMoving());
        Assert.Equal((float)System.Math.Cos(36 * Mathf.Deg2Rad), heading.x * turned.x + heading.y * turned.y, 3);
    }

    [Fact]
    public void lostTargetIsDropped(){
        GameObject pawn = Scene.map();
        MapObject unit = Scene.unit(3, 0, 0);
        Scene.steps(unit, 1);
        Assert.True(unit.mover.isTrackingEnemy());
        // Moving the pawn 30 away puts it out of reach, so the next step drops tracking.
        pawn.transform.position = new Vector3(-30, 0, 0);
        Scene.steps(unit, 1);
        Assert.False(unit.mover.isTrackingEnemy());
    }
}
