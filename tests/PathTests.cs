/*
 * Checks path finding on a 41×21 boolean walkability map crossed by a wall in columns 18 to 22. In
 * one test ObjectPathFinder builds its grid and steps through UpdateCall until donePath. In the
 * other, AStarHelper.Calculate runs directly on nodes from PathNode.CreateGrid.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PathTests
{
    // A 40x20 walkable grid with a wall across x = 20 that leaves a gap at the bottom rows.
    static bool[,] Walls(bool gap)
    {
        // The bounds are 41 and 21 so that coordinates 40 and 20 can be indexed; a cell is false
        // inside the wall, where y < 16 with the gap, or on every row without it, so (20, 17) is
        // walkable only when gap is true.
        bool[,] pixels = new bool[41, 21];
        for (int x = 0; x <= 40; x++)
            for (int y = 0; y <= 20; y++)
                pixels[x, y] = !(x >= 18 && x <= 22 && (y < 16 || !gap));
        return pixels;
    }

    static List<PathNode> Grid(bool[,] pixels) => PathNode.CreateGrid(Vector2.zero, new Vector2(2, 2), new[] { 20, 10 }, 0, pixels, Vector2.zero);

    /// <summary>
    /// Positions are compared exactly, and List.Find gives null when no node sits at the point.
    /// </summary>
    static PathNode At(List<PathNode> grid, float x, float y) => grid.Find(n => n.Position == new Vector2(x, y));

    [Fact]
    public void ObjectPathFinderWalksAroundTheWallThroughTheGap()
    {
        new Runner(System.IO.TextWriter.Null);
        GameObject camera = new GameObject("Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        ObjectPathFinder finder = new GameObject("ObjectPathFinder").AddComponent<ObjectPathFinder>();
        finder.createGrid(Walls(true), Vector2.zero);
        finder.addStartEnd(new Vector2(4, 4), new Vector2(36, 4));
        finder.reset = true;
        while (!finder.donePath) finder.UpdateCall();

        List<PathNode> path = finder.solvedPath;
        Assert.Equal(new Vector2(4, 4), path[0].Position);
        Assert.Equal(new Vector2(36, 4), path[path.Count - 1].Position);
        Assert.All(path, node => Assert.False(node.Invalid));
        // Rows below 16 are wall at x = 20, so this node can only be in the gap.
        Assert.Contains(path, node => node.Position.x == 20 && node.Position.y >= 16);
        for (int i = 1; i < path.Count; i++)
            Assert.Contains(path[i], path[i - 1].Connections);
    }

    [Fact]
    public void RefusesAPathIntoAWallOrAcrossAClosedOne()
    {
        List<PathNode> grid = Grid(Walls(false));
        // A target inside the wall and one beyond the closed wall both give an empty list.
        Assert.Empty(AStarHelper.Calculate(At(grid, 4, 4), At(grid, 20, 4)));
        Assert.Empty(AStarHelper.Calculate(At(grid, 4, 4), At(grid, 36, 4)));
    }
}
