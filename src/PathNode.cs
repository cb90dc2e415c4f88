using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// For a path node.
/// </summary>
public class PathNode
{
    /// <summary>
    /// Public so Spawn's initializer and DirtyStart can set it. Connections returns this same list,
    /// so adding through it changes the node.
    /// </summary>
    public List<PathNode> connections;
	
	public static int pnIndex;
	
	private Vector2 _pos;
	private bool _invalid;

	// Use this for initialization
	public void DirtyStart ()
	{	
		// Nodes built outside Spawn start with no list. This gives them an empty one so
		// Connections.Add has something to add to.
		if (connections == null)
		{
			connections = new List<PathNode>();
		}
	}
	
	public bool Invalid
	{ 
		get 
		{
			return _invalid;
		}
		set 
		{
			_invalid = value;
		}
	}
	
	public List<PathNode> Connections
	{ 
		get 
		{
			return connections as List<PathNode>;
		}
	}
	
	public Vector2 Position
	{
		get
		{
			return _pos;
		}
		set
		{
			_pos = value;
		}
	}
	
	public static PathNode Spawn(Vector2 inPosition)
	{
		return new PathNode()
		{
			Position = inPosition,
			Invalid = false, 
			connections = new List<PathNode>()
		};
	}
	
	/// <summary>
	/// Creates the grid.
	/// </summary>
	/// <returns>
	/// The grid.
	/// </returns>
	/// <param name='center'>
	/// Center.
	/// </param>
	/// <param name='spacing'>
	/// Spacing.
	/// </param>
	/// <param name='dim'>
	/// Dim.
	/// </param>
	/// <param name='randomSpace'>
    /// Not used.
	/// </param>
	public static List<PathNode> CreateGrid(Vector2 center, Vector2 spacing, int[] dim, float randomSpace, bool[,] pixelTable, Vector2 offset)
	{
		int x = dim[0];
		int y = dim[1];
		
		float width = spacing.x * x;
		float height = spacing.y * y;
		
		float xs = (center.x - (width / 2f)) + (spacing.x / 2);
		float ys = (center.y - (height / 2f)) + (spacing.y / 2);
		
		int w = pixelTable.GetLength(0);
		// Node counts come from the pixel table, not from dim. For example, a 105-pixel-wide table
		// at spacing 10 gives ceil(10.5) = 11 columns, sampled at pixels 0 to 100.
		w = Mathf.CeilToInt(w / spacing.x);
		
		int h = pixelTable.GetLength(1);
		h = Mathf.CeilToInt(h / spacing.y);
		
		List<PathNode> nodes = new List<PathNode>();


		// Nodes are stored column by column, so the node for (j, i) sits at index j * h + i. The
		// connection pass below relies on this same layout.
		for (int j = 0; j < w; j++)
		{
			float indexX = j * spacing.x;
			for (int i = 0; i < h; i++)
			{
				float indexY = i * spacing.y;
				// Create node
				PathNode created = PathNode.Spawn(new Vector2(indexX, indexY));
				// A node counts as valid only where the pixel at its own position is true.
				// Positions start at 0 and step by spacing.
				if (!pixelTable[(int)(j * spacing.x),(int)(i * spacing.y)])
				{
					created.Invalid = true;
				}
				else
				{
					created.Invalid = false;
				}
				
				nodes.Add (created);

			}
		}
		// Create connections
		x = w;
		y = h;
		// Iterate each row
		for (int row = 0; row < x; row++)
		{
			// Iterate each item in column
			for (int column = 0; column < y; column++)
			{
				// Same layout as above: with h = 6, row 3, column 2 is index 3 * 6 + 2 = 20.
				int i = row * y + column;
				List<int> indexes = new List<int>();
				// Figure out where we and others are (array position)
				PathNode node = nodes[i];
				// If this node is a blocker kill this loop because we don't have access to this node
				if(AStarHelper.Invalid(node)) continue;
				// Otherwise calculate for neighbors that are blockers because we can't use those as movement.
				if(row != 0){indexes.Add(((row - 1) * y) + column);} // move left
				if(row != x-1){indexes.Add(((row + 1) * y) + column);} // move right
				if(column != 0){indexes.Add((row * y) + (column - 1));} // move down
				if(column != y-1){indexes.Add((row * y) + (column + 1));} // move up
				
				if(row != 0 && column != 0){indexes.Add(((row - 1) * y) + (column - 1));} // diag down left
				if(row != x-1 && column != y-1){indexes.Add(((row + 1) * y) + (column + 1));} // diag right down
				
				if(row != 0 && column != y-1){indexes.Add(((row - 1) * y) + (column + 1));} // diag left down
				if(row != x-1 && column != 0){indexes.Add(((row + 1) * y) + (column - 1));} // diag right up
				// Add connections to node for pathing
				for (int index = 0; index < indexes.Count; index++) 
				{
					PathNode item = nodes[indexes[index]];
					// Rejected neighbours are skipped, so links only join two accepted nodes. Each
					// link is added once from each end.
					if (AStarHelper.Invalid(item)) continue;
					node.Connections.Add(item);
				}
			}
		}
		// Return nodes
		return nodes;
	}
}
