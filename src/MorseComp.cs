/*
 * Morse key: pressing runs the configured action and tilts the lever to -10 degrees. Releasing
 * sets it back to -20 degrees and plays a knob sound.
 */
using UnityEngine;

public class MorseComp : BaseComp {

    public GameObject lever;
    public string action;

    public override void Awake(){
        base.Awake();
        reset();
    }


    public override void OnMouseDown(){
        base.OnMouseDown();
        if(action != ""){
            executeAction(action, null);
        }
        lever.transform.localEulerAngles = new Vector3(0,0,-10);
    }

    public override void OnMouseUp(){
        base.OnMouseUp();
        lever.transform.localEulerAngles = new Vector3(0,0,-20);
        playSound("knobSound");
    }

}
