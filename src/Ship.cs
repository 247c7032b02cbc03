/*
 * Lazily made singleton with the ship's shaking amount and power use; controls reach
 * setShakingAmount and updateStats by name through reflection, so renaming them breaks those
 * string actions.
 */
using UnityEngine;

public class Ship {

    private static Ship instance;

    public float electricityConsumption;
    private float shakingAmount;

    public static Ship getInstance(){
        if(instance == null){
            instance = new Ship();
        }
        return instance;
    }

    public float getShakingAmount(){
        return shakingAmount;
    }

    public void setShakingAmount(float shakingAmount){
        this.shakingAmount = shakingAmount;
    }

    /// <summary>
    /// The consumption is the sum over the monitors that are switched on.
    /// </summary>
    public void updateStats(){
        // Reset first so repeated calls don't pile up; with no monitor switched on the total stays
        // 0.
        electricityConsumption = 0;
        foreach(MonitorComp monitor in Object.FindObjectsOfType<MonitorComp>()){
            if(monitor.isSwitchedOn()){
                electricityConsumption += monitor.electricityConsumption;
            }
        }
    }
}
