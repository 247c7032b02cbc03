/*
 * Animates an OLDTVScreen filter. Each fixed step scrolls its static band by verticalRate and
 * applies deformity as static magnitude. Every 100 steps both values are re-randomized.
 */
using UnityEngine;

public class MonitorFxAnim : MonoBehaviour {

    private OLDTVScreen tvFilter;
    private int count;
    private float deformity;
    private float verticalRate = 0.001f;

	// Use this for initialization
	void Awake () {
        tvFilter = GetComponent<OLDTVScreen>();
	}

	void FixedUpdate () {
        tvFilter.staticVertical += verticalRate;
        // The remainder keeps the offset below 1 in magnitude.
        tvFilter.staticVertical = tvFilter.staticVertical % 1;
        tvFilter.staticMagnetude = deformity;

        count++;
        if(count == 100){
            count = 0;
            deformity = Random.Range(0.0f,0.01f);
            verticalRate = Random.Range(-0.01f,0.01f);
        }
	}
}
