using UnityEngine;

/// <summary>
/// The text buffers that the monitors show, each with a fixed size in characters.
/// </summary>
public class Computer {

    public const int mainBuffer = 0;
    public const int landMenuBuffer = 1;

    private static string[] bufferNames = {"main", "landMenu"};
    private static int[] bufferWidths = {40, 40};
    private static int[] bufferHeights = {20, 10};

    private static Computer instance;

    private bool[] bufferEnabled;
    private RenderTexture[] bufferRenderTextures;

    public static Computer getInstance(){
        if(instance == null){
            instance = new Computer();
        }
        return instance;
    }

    /// <summary>
    /// -1 for a name that is not a buffer's.
    /// </summary>
    public static int getBufferId(string name){
        return System.Array.IndexOf(bufferNames, name);
    }

    /// <summary>
    /// Made on the first call and kept on later ones.
    /// </summary>
    public void allocateBuffers(){
        if(bufferEnabled != null){
            return;
        }
        bufferEnabled = new bool[bufferNames.Length];
        bufferRenderTextures = new RenderTexture[bufferNames.Length];
    }

    public void setBufferRenderTexture(int id, RenderTexture texture){
        bufferRenderTextures[id] = texture;
    }

    public void getBufferRenderSize(int id, ref int width, ref int height){
        width = bufferWidths[id];
        height = bufferHeights[id];
    }

    public void enableBuffer(int id, bool val){
        bufferEnabled[id] = val;
    }
}
