/// <summary>
/// Lazily made singleton holding the stealth level; the map tests show 50 keeping the pawn from
/// being detected.
/// </summary>
public class LandShip {

    private static LandShip instance;

    public float stealthLevel;

    public static LandShip getInstance(){
        if(instance == null){
            instance = new LandShip();
        }
        return instance;
    }

    public float getStealthLevel(){
        return stealthLevel;
    }
}
