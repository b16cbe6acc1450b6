/// <summary>
/// An id is type * 100 + level, e.g. 510 is type 5 at level 10.
/// </summary>
public class IDTool
{
    public static int GetModelType(int id)
    {
        return id / 100;
    }

    public static int GetModelLevel(int id)
    {
        return id % 100;
    }
}
