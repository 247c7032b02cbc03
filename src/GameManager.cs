/*
 * Lazily made singleton with the monitor cursor texture and a click switch; gameData is static, so
 * one GameData lives across instances and tests in a process.
 */
using UnityEngine;

public class GameManager {

    private static GameManager instance;

    public static GameData gameData = new GameData();

    public Texture cursorMonitorTexture;
    public bool mouseClickEnabled = true;

    public static GameManager getInstance(){
        if(instance == null){
            instance = new GameManager();
        }
        return instance;
    }

    public bool isMouseClickEnabled(){
        return mouseClickEnabled;
    }
}
