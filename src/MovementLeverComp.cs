/*
 * Draggable lever. Dragging adds mouse travel since the press to the rotation around one axis,
 * clamped between limitOff and limitOn. The action runs when the lever reaches a limit. Release
 * runs releaseAction and lets FixedUpdate spring the rotation back toward defaultValue. setRot
 * places the lever directly and pauses the spring until springBack is called. optionalBreakTrn
 * tilts to -3 while held or set, and to 8 when released.
 */
using UnityEngine;

public class MovementLeverComp : BaseComp {

    public Transform leverTrn;
    public string action;
    public string releaseAction;
    public float limitOff;
    public float limitOn;
    public float defaultValue;
    public int rotAxis;
    public Transform optionalBreakTrn;
    public float dragMultiplier = 2;
    public float springBackForce = 0.1F;
    public bool verticalDrag = true;

    private bool mouseDown = false;
    private Vector3 mouseDownPos;
    private float mouseDownRot;
    private float rot;

    private bool updated;
    private bool soundPlayed;

    public override void Awake(){
        base.Awake();
        reset();
    }

    public override void reset(){
        base.reset();
        mouseDown = false;
        rot = defaultValue;
        updated = true;
        soundPlayed = false;
        updateValue();
    }

    private void updateValue(){
        if(rot != defaultValue){
            // Shrinks the distance to defaultValue each step, e.g. 30 becomes 12 then 10.2 with
            // defaultValue 10 and 0.1; it settles once the value reaches defaultValue exactly.
            rot = defaultValue + (rot - defaultValue) * springBackForce;
        }else{
            // Once settled, updated is cleared so FixedUpdate stops calling this.
            updated = false;
        }
        // rotAxis 0 rotates x and 1 rotates y. Any other value rotates z.
        if(rotAxis == 0){
            leverTrn.localEulerAngles = new Vector3(rot,0,0);
        }else if(rotAxis == 1){
            leverTrn.localEulerAngles = new Vector3(0,rot,0);
        }else{
            leverTrn.localEulerAngles = new Vector3(0,0,rot);
        }
    }

    void FixedUpdate(){
        // The spring is paused while the lever is held, so the drag position wins.
        if(mouseDown){
            return;
        }
        if(updated){
            updateValue();
        }
    }

    public override void OnMouseDown(){
        base.OnMouseDown();
        mouseDown = true;
        mouseDownPos = Input.mousePosition;
        mouseDownRot = rot;
        soundPlayed = false;
        playSound("switchSoundStart");
        if(optionalBreakTrn != null){
            optionalBreakTrn.localEulerAngles = new Vector3(optionalBreakTrn.localEulerAngles.x,optionalBreakTrn.localEulerAngles.y,-3);
        }
    }

    public float getRot(){
        return rot;
    }

    public void setRot(float rot){
        this.rot = rot;
        if(rotAxis == 0){
            leverTrn.localEulerAngles = new Vector3(rot,0,0);
        }else if(rotAxis == 1){
            leverTrn.localEulerAngles = new Vector3(0,rot,0);
        }else{
            leverTrn.localEulerAngles = new Vector3(0,0,rot);
        }
        updated = false;
        if(optionalBreakTrn != null){
            optionalBreakTrn.localEulerAngles = new Vector3(optionalBreakTrn.localEulerAngles.x,optionalBreakTrn.localEulerAngles.y,-3);
        }
    }

    public void springBack(){
        updated = true;
        if(optionalBreakTrn != null){
            optionalBreakTrn.localEulerAngles = new Vector3(optionalBreakTrn.localEulerAngles.x,optionalBreakTrn.localEulerAngles.y,8);
        }
    }

    private void OnMouseDrag(){
        if(!soundPlayed){
            // rot is still last step's value here, so the sound plays on the step after the lever
            // first moves.
            if(rot != mouseDownRot){
                playSound("lever2Sound");
                soundPlayed = true;
            }
        }
        Vector3 newMousePos = Input.mousePosition;
        float mouseMove = 0;
        if(verticalDrag){
            // Moving the mouse down is positive. With dragMultiplier 2, dragging 15 px down adds
            // 30 degrees to the rotation at press.
            mouseMove = (mouseDownPos.y - newMousePos.y) * dragMultiplier;
        }else{
            mouseMove = (mouseDownPos.x - newMousePos.x) * dragMultiplier;
        }
        
        float lastRot = mouseDownRot + mouseMove;
        if(lastRot >= limitOn){
            lastRot = limitOn;
            // rot is compared before it is updated, so the action fires only on entering a limit.
            // Holding at the limit does not repeat it.
            if(rot != limitOn){
                if(action != ""){
                    executeAction(action,lastRot);
                }    
            }
        }else if(lastRot <= limitOff){
            lastRot = limitOff;
            if(rot !=  limitOff){
                if(action != ""){
                    executeAction(action,lastRot);
                }    
			}
        }
        rot = lastRot;
        if(rotAxis == 0){
            leverTrn.localEulerAngles = new Vector3(lastRot,0,0);
        }else if(rotAxis == 1){
            leverTrn.localEulerAngles = new Vector3(0,lastRot,0);
        }else{
            leverTrn.localEulerAngles = new Vector3(0,0,lastRot);
        }
    }

    public override void OnMouseUp(){
        base.OnMouseUp();
        soundPlayed = false;
        playSound("switchSoundEnd");
        mouseDown = false;
        // Re-enables spring-back toward defaultValue.
        updated = true;


        if(releaseAction != ""){
            executeAction(releaseAction, new object[]{null});
        }

        if(optionalBreakTrn != null){
            optionalBreakTrn.localEulerAngles = new Vector3(optionalBreakTrn.localEulerAngles.x,optionalBreakTrn.localEulerAngles.y,8);
        }

    }
}
