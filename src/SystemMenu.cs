using System.Collections.Generic;

/// <summary>
/// The menu page shown on the main buffer: its rows, the first row shown, and the row under the
/// mouse, counted from the first row shown (-1: none).
/// </summary>
public class SystemMenu {

    private static SystemMenu instance;

    private List<string> rows = new List<string>();
    private System.Action<int> onSelect;
    private int firstRow;
    private int mouseRow = -1;

    public static SystemMenu getInstance(){
        if(instance == null){
            instance = new SystemMenu();
        }
        return instance;
    }

    public void setPage(List<string> rows, System.Action<int> onSelect){
        this.rows = rows;
        this.onSelect = onSelect;
        firstRow = 0;
    }

    public void setMouseRow(int row){
        mouseRow = row;
    }

    private int getHeight(){
        int width = 0;
        int height = 0;
        Computer.getInstance().getBufferRenderSize(Computer.mainBuffer, ref width, ref height);
        return height;
    }

    public bool isLongPage(){
        return rows.Count > getHeight();
    }

    public bool hasStartScroll(){
        return firstRow > 0;
    }

    public bool hasEndScroll(){
        return firstRow + getHeight() < rows.Count;
    }

    public void scrollBufferUp(){
        firstRow--;
    }

    public void scrollBufferDown(){
        firstRow++;
    }

    public void selectMenuPressed(){
        int row = firstRow + mouseRow;
        if(mouseRow > -1 && row < rows.Count){
            onSelect(row);
        }
    }
}
