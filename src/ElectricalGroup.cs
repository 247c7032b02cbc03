/// <summary>
/// Holds one power flag for the whole process, made lazily by getInstance; it starts off, and the
/// monitor tests show powered displays following it.
/// </summary>
public class ElectricalGroup {

    private static ElectricalGroup instance;

    private bool switchedOn;

    public static ElectricalGroup getInstance(){
        if(instance == null){
            instance = new ElectricalGroup();
        }
        return instance;
    }

    public void switchOn(bool val){
        switchedOn = val;
    }

    public bool isSwitchedOn(){
        return switchedOn;
    }
}
