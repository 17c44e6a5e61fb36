/// <summary>
/// The level's grid: slots[x, y] is true where a slot exists, y = 0 being the bottom row.
/// </summary>
public class Field
{
    public int width;
    public int height;
    public bool[,] slots;

    public Field(int width, int height, bool[,] slots)
    {
        this.width = width;
        this.height = height;
        this.slots = slots;
    }
}
