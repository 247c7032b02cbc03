/*
 * Map wall component that carries only a discovered flag hidden from the Inspector.
 */
using UnityEngine;

public class MapWall : MonoBehaviour {

    [HideInInspector]
    public bool discovered;
}
