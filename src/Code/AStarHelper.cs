/*
 * Finds a shortest route between two PathNodes by A*, using the straight-line distance between
 * node positions both as the cost of a step and as the estimate of what is left to the goal. A
 * node can be queued more than once with different priorities. A copy that comes out after its
 * node is already closed is skipped, so each node is expanded at most once.
 */
using UnityEngine;
using System.Collections.Generic;

// A* over the PathNode grid of Path.cs: the walkable nodes and their connections.
public static class AStarHelper {

	public static bool Invalid(PathNode node) {
		return node == null || node.Invalid;
	}

	// The nodes from start to goal, both included; an empty list when goal can't be reached.
	public static List<PathNode> Calculate(PathNode start, PathNode goal) {
		List<PathNode> path = new List<PathNode>();
		if (Invalid(start) || Invalid(goal)) {
			return path;
		}
		Dictionary<PathNode, PathNode> cameFrom = new Dictionary<PathNode, PathNode>();
		Dictionary<PathNode, float> gScore = new Dictionary<PathNode, float>();
		HashSet<PathNode> closed = new HashSet<PathNode>();
		PriorityQueue<PathNode, float> open = new PriorityQueue<PathNode, float>();
		gScore[start] = 0f;
		open.Enqueue(start, Vector2.Distance(start.Position, goal.Position));
		while (open.Count > 0) {
			PathNode current = open.Dequeue();
			if (current == goal) {
				// Follows the back links from goal to start. Every node on this chain got its
				// cameFrom entry when it was queued, so the lookups can't miss.
				for (PathNode n = goal; n != start; n = cameFrom[n]) {
					path.Add(n);
				}
				path.Add(start);
				path.Reverse();
				return path;
			}
			// A closed node is skipped here, so a stale queue entry with a worse priority changes
			// nothing; a node without a connection list is treated as a dead end.
			if (!closed.Add(current) || current.Connections == null) {
				continue;
			}
			foreach (PathNode next in current.Connections) {
				if (Invalid(next) || closed.Contains(next)) {
					continue;
				}
				float tentative = gScore[current] + Vector2.Distance(current.Position, next.Position);
				float known;
				// Example: next was first reached at cost 12 and is now reached from current at 5
				// + 4 = 9. The lower score replaces the old one and next is queued again with 9
				// plus its distance to the goal.
				if (!gScore.TryGetValue(next, out known) || tentative < known) {
					gScore[next] = tentative;
					cameFrom[next] = current;
					open.Enqueue(next, tentative + Vector2.Distance(next.Position, goal.Position));
				}
			}
		}
		return path;
	}
}
