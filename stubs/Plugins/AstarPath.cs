// Stand-in for the A* Pathfinding Project: only the members that the game's scripts call. A small
// working replacement: a grid of nodes, nodeSize apart, each walkable where a collider on the
// ground layers lies under it, no further down than reach.
using UnityEngine;

public class AstarPath {
	public static AstarPath active = new AstarPath();
	public int mask = -1;
	public float nodeSize = 0.5f;
	public float reach = 1.5f;

	public NNInfo GetNearest(Vector3 position) {
		Node node = new Node();
		node.position = new Vector3(Snap(position.x), Snap(position.y), position.z);
		RaycastHit hit;
		node.walkable = Physics.Raycast(node.position, -Vector3.up, out hit, reach, mask) && hit.point.y < node.position.y;
		return new NNInfo { node = node };
	}

	float Snap(float f) {
		return System.MathF.Floor(f / nodeSize + 0.5f) * nodeSize;
	}
}

public struct NNInfo {
	public Node node;
}

public class Node {
	public Vector3 position;
	public bool walkable;
}
