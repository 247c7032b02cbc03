// Stand-in for the third-party old-TV image effect: it holds the settings and draws nothing.
using UnityEngine;

public class OLDTVScreen : MonoBehaviour {

    public float staticVertical;
    public float staticMagnetude;
}
