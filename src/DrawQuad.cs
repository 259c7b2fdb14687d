/*
 * Builds a mesh in code once, at start, and gives it to this object's MeshFilter to draw. Eight
 * corners with UVs and normals are set up, and the triangle list indexes vertices 0 to 3, giving
 * one square at z = 0 spanning x 0..1 and y 0..-1.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
public class DrawQuad : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Mesh mesh = new Mesh();
		
		Vector3[] vertices = new Vector3[8] {
			new Vector3(0, 0, 0),
			new Vector3(1, 0, 0),
			new Vector3(0, -1, 0),
			new Vector3(1, -1, 0),
			new Vector3(0, 0, 1),
			new Vector3(1, 0, 1),
			new Vector3(0, -1, 1),
			new Vector3(1, -1, 1)
		};
		mesh.vertices = vertices;
		
		// Vertices must be assigned before this, because Unity checks triangle indices against the
		// current vertex count. The winding 0,1,2 then 3,2,1 splits the square along its 1–2
		// diagonal.
		int[] tri = new int[6] { 0, 1, 2, 3, 2, 1 };
		mesh.triangles = tri;
		
		// One UV per vertex, matching the vertex array's length of 8. The top-left corner (0,0,0)
		// maps to texture (0,1).
		Vector2[] uv = new Vector2[8] {
			new Vector2(0, 1),
			new Vector2(1, 1),
			new Vector2(0, 0),
			new Vector2(1, 0),
			new Vector2(0, 1),
			new Vector2(1, 1),
			new Vector2(0, 0),
			new Vector2(1, 0),
		};
		mesh.uv = uv;
		
		Vector3[] normals = new Vector3[8] {
			Vector3.forward,
			Vector3.forward,
			Vector3.forward,
			Vector3.forward,
			-Vector3.forward,
			-Vector3.forward,
			-Vector3.forward,
			-Vector3.forward,
		};
		mesh.normals = normals;
		
		MeshFilter filter = GetComponent<MeshFilter>();
		filter.mesh = mesh;
	}
}
