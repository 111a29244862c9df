using System.Collections.Generic;

/// <summary>
/// A* search over a byte grid indexed [x, y]: 0 is a wall, any other value is the cost of
/// entering that cell. FindPath returns the path from the end cell back to the start cell
/// (both included), or an empty list when there is none within SearchLimit closed cells.
/// </summary>
public class PathFinderFast
{
    private static readonly int[,] DIRECTIONS = { { 0, -1 }, { 1, 0 }, { 0, 1 }, { -1, 0 }, { 1, -1 }, { 1, 1 }, { -1, 1 }, { -1, -1 } };

    private readonly byte[,] _grid;

    public HeuristicFormula Formula { get; set; } = HeuristicFormula.Manhattan;
    public bool Diagonals { get; set; } = true;
    // Diagonal steps cost about 1.41 times a straight step instead of the same.
    public bool HeavyDiagonals { get; set; }
    public int HeuristicEstimate { get; set; } = 2;
    // A step that turns costs one cell more.
    public bool PunishChangeDirection { get; set; }
    // Among equal costs, prefer cells near the straight line from start to end.
    public bool TieBreaker { get; set; }
    public int SearchLimit { get; set; } = 2000;
    public bool DebugProgress { get; set; }
    public bool ReopenCloseNodes { get; set; }
    public bool DebugFoundPath { get; set; }

    public PathFinderFast(byte[,] grid)
    {
        _grid = grid;
    }

    public List<PathFinderNode> FindPath(Point start, Point end)
    {
        List<PathFinderNode> path = new List<PathFinderNode>();
        int iWidth = _grid.GetLength(0);
        int iHeight = _grid.GetLength(1);
        if (!__isOpenCell(start.X, start.Y, iWidth, iHeight) || !__isOpenCell(end.X, end.Y, iWidth, iHeight))
            return path;

        int[,] aiG = new int[iWidth, iHeight];
        int[,] aiParent = new int[iWidth, iHeight];     // index of the parent cell + 1; 0 = none
        int[,] aiDir = new int[iWidth, iHeight];
        bool[,] abClosed = new bool[iWidth, iHeight];
        for (int x = 0; x < iWidth; x++)
            for (int y = 0; y < iHeight; y++)
                aiG[x, y] = int.MaxValue;

        PriorityQueue<int, float> open = new PriorityQueue<int, float>();
        aiG[start.X, start.Y] = 0;
        aiDir[start.X, start.Y] = -1;
        open.Enqueue(start.Y * iWidth + start.X, 0f);

        int iDirCount = Diagonals ? 8 : 4;
        int iClosedCount = 0;
        bool bFound = false;

        while (open.Count > 0)
        {
            int iCell = open.Dequeue();
            int cx = iCell % iWidth;
            int cy = iCell / iWidth;
            if (abClosed[cx, cy])
                continue;
            abClosed[cx, cy] = true;

            if (cx == end.X && cy == end.Y)
            {
                bFound = true;
                break;
            }
            if (++iClosedCount > SearchLimit)
                break;

            for (int d = 0; d < iDirCount; d++)
            {
                int nx = cx + DIRECTIONS[d, 0];
                int ny = cy + DIRECTIONS[d, 1];
                if (!__isOpenCell(nx, ny, iWidth, iHeight))
                    continue;
                if (abClosed[nx, ny] && !ReopenCloseNodes)
                    continue;

                int iStep = _grid[nx, ny];
                if (d >= 4 && HeavyDiagonals)
                    iStep = iStep * 141 / 100;
                if (PunishChangeDirection && aiDir[cx, cy] >= 0 && aiDir[cx, cy] != d)
                    iStep += _grid[nx, ny];

                int iNewG = aiG[cx, cy] + iStep;
                if (iNewG >= aiG[nx, ny])
                    continue;

                aiG[nx, ny] = iNewG;
                aiParent[nx, ny] = iCell + 1;
                aiDir[nx, ny] = d;
                abClosed[nx, ny] = false;
                open.Enqueue(ny * iWidth + nx, iNewG + __heuristic(nx, ny, start, end));
            }
        }

        if (!bFound)
            return path;

        int iTrace = end.Y * iWidth + end.X;
        while (true)
        {
            int tx = iTrace % iWidth;
            int ty = iTrace / iWidth;
            path.Add(new PathFinderNode(tx, ty));
            if (aiParent[tx, ty] == 0)
                break;
            iTrace = aiParent[tx, ty] - 1;
        }
        return path;
    }

    private bool __isOpenCell(int x, int y, int iWidth, int iHeight)
    {
        return x >= 0 && y >= 0 && x < iWidth && y < iHeight && _grid[x, y] != 0;
    }

    private float __heuristic(int x, int y, Point start, Point end)
    {
        float fH = HeuristicEstimate * (System.Math.Abs(x - end.X) + System.Math.Abs(y - end.Y));
        if (TieBreaker)
        {
            int dx1 = x - end.X;
            int dy1 = y - end.Y;
            int dx2 = start.X - end.X;
            int dy2 = start.Y - end.Y;
            fH += System.Math.Abs(dx1 * dy2 - dx2 * dy1) * 0.001f;
        }
        return fH;
    }
}
