using UnityEngine;
using Xunit;

// The stand-in's scene and the game's singletons are static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Scene {

    /// <summary>Empties the scene that an earlier test left.</summary>
    public static void clear(){
        foreach(Transform trn in Object.FindObjectsOfType<Transform>()){
            Object.Destroy(trn.gameObject);
        }
    }
}
