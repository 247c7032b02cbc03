using UnityEngine;

/// <summary>
/// Base of the cockpit components: tracks whether the mouse is inside, plays sounds and runs
/// actions on the ship by name.
/// </summary>
public class BaseComp : MonoBehaviour {

    protected GameManager game;
    protected Ship ship;
    public Signal signal = new Signal();
    protected bool inside;
    protected bool menuMode;

    public virtual void Awake(){
        game = GameManager.getInstance();
        ship = Ship.getInstance();
    }

    public virtual void reset(){
        inside = false;
    }

    public virtual void OnMouseEnter(){
        inside = true;
    }

    public virtual void OnMouseExit(){
        inside = false;
    }

    public virtual void OnMouseDown(){
    }

    public virtual void OnMouseUp(){
    }

    protected void playSound(string name){
        AudioSource audioSource = GetComponent<AudioSource>();
        audioSource.clip = Resources.Load<AudioClip>(name);
        audioSource.Play();
    }

    /// <summary>
    /// Calls the ship's public method named action; null args calls one without parameters.
    /// </summary>
    protected void executeAction(string action, params object[] args){
        ship.GetType().GetMethod(action).Invoke(ship, args);
    }
}
