using UnityEngine;
using System.Collections.Generic;
using System;
using System.Xml.Serialization;

public class ObjectPathFinder : MonoBehaviour
{

    public List<PathNode> sources = new List<PathNode>();

    public Vector2 start;
    public Vector2 end;

    public bool reset;

    public bool gridCreated;
    public bool pathWalked;

    public bool walkingThePath;

    int startIndex;
    int endIndex;

    int lastEndIndex;
    int lastStartIndex;

    public bool donePath;

    public bool walkAnyWhere;

    public List<PathNode> solvedPath = new List<PathNode>();


    //This function creates the grid data structure that the game will use for A* pathfinding.
    public void createGrid(bool[,] pixelTable, Vector2 offset)
    {

        if (RoomManager.ActiveRoom != 8 && RoomManager.ActiveRoom != 7)
        {

            if (pixelTable != null)
            {

                Vector2 pos = Camera.main.transform.position;
                pos.y *= -1;

                int width = pixelTable.GetUpperBound(0);
                width = (int)(width / 2 + 0.5);

                int height = pixelTable.GetUpperBound(1);
                height = (int)(height / 2 + 0.5);

                sources = PathNode.CreateGrid(pos, new Vector2(2, 2), new int[] { width, height }, 0, pixelTable, offset);
                gridCreated = true;
            }
        }
        else
        {

            if (pixelTable != null)
            {
                Vector2 pos = Camera.main.transform.position;
                pos.y *= -1;

                int width = pixelTable.GetUpperBound(0);
                width = (int)(width / 4 + 0.5);

                int height = pixelTable.GetUpperBound(1);
                height = (int)(height / 4 + 0.5);

                sources = PathNode.CreateGrid(pos, new Vector2(4, 4), new int[] { width, height }, 0, pixelTable, offset);
                gridCreated = true;
            }
        }
    }

    private int Closest(List<PathNode> inNodes, Vector2 toPoint)
    {
        int closest = 0;
        float closestDistance = float.MaxValue;

        // By using "inNodes.Count", we can iterate this FindClosest() function no matter how big or small our list is.
        for (int i = 0; i < inNodes.Count; i++)
        {
            // Check here for invalid Nodes...
            if (AStarHelper.Invalid(inNodes[i]))
            {
                continue;
            }

            // Storing our distance calculation into a variable, tempDistance...
            float tempDistance = Vector2.Distance(toPoint, inNodes[i].Position);

            // By doing "tempDistance < closestDistance" we will find the CLOSER one! Reverse this to find the further one!
            if (tempDistance > closestDistance)
            {
                continue;
            }

            // Set our return variable and our overall closest distance!
            closestDistance = tempDistance;
            closest = i;
        }

        return closest;
    }

    //This function gets the closest node from the list of point sources
    public Vector2 getClosestNode(Vector2 pos)
    {
        return sources[Closest(sources, pos)].Position;
    }

    public void changeGrid(int id)
    {

        sources.Clear();
        createGrid(GBV._GBV._rm.getCurrentRoom()._pixelTable, Vector2.zero);

    }

    public void DirtyStart()
    {
        GBV._GBV._opf = this;
    }

    public void UpdateCall()
    {

        if (walkAnyWhere || sources == null || sources.Count <= 0)
        {
            return;
        }

        if (reset)
        {
            donePath = false;

            if (solvedPath == null)
            {
                solvedPath = new List<PathNode>();
            }
            solvedPath.Clear();

            reset = false;

        }

        if (start == Vector2.zero && end == Vector2.zero)
        {
            return;
        }

        //Important
        startIndex = Closest(sources, start);
        endIndex = Closest(sources, end);


        if (startIndex != lastStartIndex || endIndex != lastEndIndex)
        {

            reset = true;
            lastStartIndex = startIndex;
            lastEndIndex = endIndex;

            return;
        }

        //Just some check break... never hurts
        for (int i = 0; i < sources.Count; i++)
        {
            if (AStarHelper.Invalid(sources[i]))
            {
                continue;
            }
        }

        if (!donePath)
        {
            solvedPath = AStarHelper.Calculate(sources[lastStartIndex], sources[lastEndIndex]);

            pathWalked = false;

            donePath = true;
        }

        // let's make sure the solvedPath is at least holding one value.
        if (solvedPath == null || solvedPath.Count < 1)
        {

            reset = true;

        }

    }

    public void addStartEnd(Vector2 _start, Vector2 _end)
    {
        start.x = _start.x;
        start.y = _start.y;
        end.x = _end.x;
        end.y = _end.y;

        walkingThePath = true;
    }


}
