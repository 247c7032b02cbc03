/*
 * Drives a clickable monitor that draws one Computer text buffer into a render texture. Mouse
 * hover becomes a SystemMenu row, and clicks become selection or scrolling. Awake allocates the
 * buffers, resolves bufferId from computerTextBufferName, binds the texture and resets the monitor
 * to off. switchOn stores the requested state. If electricityConsumption is zero the display
 * follows that request at once; otherwise FixedUpdate turns it on only while the ElectricalGroup
 * is switched on. Menu mode skips that power logic, so setMenuMode can force the main and
 * land-menu buffers on.
 */
using System.Collections.Generic;
using UnityEngine;

public class MonitorComp : BaseComp {

    public float electricityConsumption = 1;
    public string computerTextBufferName;
    public List<Light> lightObjs;
    public RenderTexture renderTexture;
    public bool mouseEnabled;

    private ElectricalGroup electricalGrp;

    private bool state;
    
    private int currentRowId = -1;
    private Computer computer;
    private int bufferId;

    private bool switchedOn;

    public override void Awake(){
        base.Awake();

        computer = Computer.getInstance();
        computer.allocateBuffers();
        bufferId = Computer.getBufferId(computerTextBufferName);
        computer.setBufferRenderTexture(bufferId,renderTexture);
        // The ElectricalGroup is fetched only for monitors that consume power. FixedUpdate returns
        // early when consumption is zero, before it would use the group.
        if(electricityConsumption != 0){
            electricalGrp = ElectricalGroup.getInstance();
        }
        reset();
    }



    /**
    * Resets the state of this Component
    */
    public override void reset(){
        base.reset();
        // This runs before switchedOn is cleared, so a monitor that was on still emits the change
        // signal.
        setDisplayOn(false);
        state = false;
        switchedOn = false;
        menuMode = false;
    }

    public override void OnMouseEnter(){
        if(!mouseEnabled){
            return;
        }
        if(switchedOn){
            base.OnMouseEnter();
			Cursor.SetCursor((Texture2D)game.cursorMonitorTexture, Vector2.zero, CursorMode.Auto);
        }

    }
    public override void OnMouseExit(){
        if(!mouseEnabled){
            return;
        }
        base.OnMouseExit();
        // Clearing the row makes the next hover report a row again, even if it is the same row as
        // before.
        currentRowId = -1;
        SystemMenu.getInstance().setMouseRow(-1);
    }
    public override void OnMouseDown(){
        if(!mouseEnabled){
            return;
        }
        if(!game.isMouseClickEnabled()){
            return;
        }


        if(inside){
            base.OnMouseDown();
            Cursor.SetCursor((Texture2D)game.cursorMonitorTexture, Vector2.zero, CursorMode.Auto);

            int width = 0;
            int height = 0;
            computer.getBufferRenderSize(bufferId, ref width, ref height);

            SystemMenu sysMenu = SystemMenu.getInstance();
            // On long pages, clicking the top row scrolls up and clicking the bottom row
            // (height-1) scrolls down when scrolling is possible. Any other click selects the
            // current row.
            if(sysMenu.isLongPage()){
                if(currentRowId == 0 
                    && sysMenu.hasStartScroll()){
                    sysMenu.scrollBufferUp();
                    return;
                }else if(currentRowId == height-1
                    && sysMenu.hasEndScroll()){
                    sysMenu.scrollBufferDown();
                    return;
                }
            }
            SystemMenu.getInstance().selectMenuPressed();
        }
    }

    public override void OnMouseUp(){
        if(!mouseEnabled){
            return;
        }
        if(inside){
            base.OnMouseUp();
            Cursor.SetCursor((Texture2D)game.cursorMonitorTexture, Vector2.zero, CursorMode.Auto);
        }
    }

    private void FixedUpdate(){
        if(mouseEnabled){
            if(inside){
                updateMousePick();    
            }
        }
        if(electricityConsumption == 0 || menuMode){
            return;
        }
        // The display follows the request only while power is on. Losing power, or clearing the
        // request, turns it off.
        if(state){
            if(!electricalGrp.isSwitchedOn()){
                if(switchedOn){
                    setDisplayOn(false);
                }
                return;
            }else{
                if(!switchedOn){
                    setDisplayOn(true);
                    return;
                }
            }
        }else{
            if(switchedOn){
                setDisplayOn(false);
            }
        }
    }

    private void updateMousePick(){
        // Camera.current can be null outside rendering, so the pick is skipped then.
        Camera camera  = Camera.current;
        if(camera == null){
            return;
        }
        if(!game.isMouseClickEnabled()){
            return;
        }
        int width = 0;
        int height = 0;
        computer.getBufferRenderSize(bufferId, ref width, ref height);

        BoxCollider box = GetComponent<BoxCollider>();
        Vector3 center = box.bounds.center;
        Vector3 up = center;
        up.y += box.bounds.extents.y;
        Vector3 down = center;
        down.y -= box.bounds.extents.y;

        // Projects the top and bottom of the collider to screen space to get the monitor's height
        // in pixels. A 10% row margin and a 95% usable height then map the mouse to a row. For
        // example, 200 px and 20 rows give 10 px rows and a 1 px margin, so a mouse 51 px down
        // gives (51-1)/190, about 0.263, which is row 5.
        Vector3 topScr = camera.WorldToScreenPoint(up);
        Vector3 vec = camera.WorldToScreenPoint(down) - topScr;
        vec.x = 0;
        float screenHeight = vec.magnitude;
        float rowHeight = screenHeight/height;
        float topMargin = rowHeight*0.1f;

        Vector3 vecMouseFromTop = Input.mousePosition-topScr;
        vecMouseFromTop.x = 0;
        vecMouseFromTop.z = 0;
        float screenYpos = vecMouseFromTop.magnitude;

        float posOnScreen = (screenYpos - topMargin)/(screenHeight*0.95f);
        int row = (int)(height*posOnScreen);

        // Only a changed row inside 0..height-1 is sent to the menu.
        if(row != currentRowId && row > -1 && row < height){
            currentRowId = row;
            SystemMenu.getInstance().setMouseRow(currentRowId);
        }
    }

    /**
    * Switchs on or off this monitor
    */
    private void setDisplayOn(bool val){
        // Buffer and lights are set on every call, but the signal and stats update fire only when
        // the on state changes.
        computer.enableBuffer(bufferId, val);
        for(int i=0; i<lightObjs.Count; i++){
            lightObjs[i].enabled = val;
        }
        if(val != switchedOn){
			switchedOn = val;       
			signal.emit("isSwitchedOn");   
            if(electricityConsumption > 0){
                ship.updateStats();  
            }
        }
    }

    public bool isSwitchedOn(){
        return switchedOn;
    }

    /**
    * Sets the state where this monitor should be switched on or off
    */
    public void switchOn(bool val){
        // For consuming monitors this only records the request, and FixedUpdate applies it.
        state = val;
        if(electricityConsumption == 0){
            setDisplayOn(val);
        }
    }

    /**
    * Alters the mode of this monitor, when the menu or the game is working or not
    */
    public void setMenuMode(bool state){
        menuMode = state;
        // Passing false leaves the display as it is.
        if(state){
            if(bufferId == Computer.mainBuffer){
                setDisplayOn(true);
            }else if(bufferId == Computer.landMenuBuffer){
                setDisplayOn(true);
            }
        }
    }
}
