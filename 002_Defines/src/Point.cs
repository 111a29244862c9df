/// <summary>
/// A cell of the A* grid (PathFinderFast): column X, row Y.
/// </summary>
public struct Point
{
    public int X;
    public int Y;

    public Point(int x, int y)
    {
        X = x;
        Y = y;
    }
}
