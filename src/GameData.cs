/// <summary>
/// State kept across the game; decoObjId is the decoration shown, -1 before one is chosen.
/// </summary>
public class GameData {

    public int decoObjId = -1;
}
