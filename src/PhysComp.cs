/*
 * Shows one decorative object and jitters targetTrn while the ship shakes. changeObject stores the
 * chosen index in game data, so later calls reuse the same object.
 */
using System.Collections.Generic;
using UnityEngine;

public class PhysComp : MonoBehaviour {

	public Transform targetTrn;
	public List<GameObject> randomVisibility = new List<GameObject>();
	private Ship ship;

	void Awake(){
		ship = Ship.getInstance();
	}

	public void changeObject(){
		for(int i=0; i<randomVisibility.Count; i++){
			randomVisibility[i].SetActive(false);
		}
		if(GameManager.gameData.decoObjId == -1){
			// The int overload excludes its upper bound, so id is a valid index into a non-empty
			// list.
			int id = Random.Range(0,randomVisibility.Count);
			randomVisibility[id].SetActive(true);
			GameManager.gameData.decoObjId = id;
		}else{
			randomVisibility[GameManager.gameData.decoObjId].SetActive(true);
		}
	}

	void FixedUpdate () {
		if(ship.getShakingAmount() > 0){
			// x and z are set to random angles within ±1 degree. y is nudged relative to its
			// current value, so it can drift over time.
			targetTrn.localEulerAngles = new Vector3(Random.Range(-1f,1f),targetTrn.localEulerAngles.y+Random.Range(-1f,1f),Random.Range(-1f,1f));
		}

	}
}
