/// <summary>
/// A pair of integer coordinates, x and y, with no behaviour.
/// </summary>
public struct Pos2
{
    public int x;
    public int y;
}
