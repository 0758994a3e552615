/*
 * Builds a six-vertex, four-triangle mesh from the public point fields and gives it to this
 * object's MeshFilter. Update rebuilds it every frame, so edits to the points show at once.
 */
using UnityEngine;

[System.Serializable]
public class testPrimitive : MonoBehaviour {
	public Vector3 one = new Vector3(-0.5f,-0.5f,0);
	public Vector3 tow = new Vector3(0.5f,-0.5f,0);
	public Vector3 three = new Vector3(0,0.5f,0);
	/// <summary>
	/// By default four and five repeat one and tow, and six repeats three.
	/// </summary>
	public Vector3 four = new Vector3(-0.5f,-0.5f,0);
	public Vector3 five = new Vector3(0.5f,-0.5f,0);
	public Vector3 six = new Vector3(0,0.5f,0);
	public MeshFilter mf;
	
	public virtual void  Start ()
	{
		// Create Vertices
		
		mf = (MeshFilter)GetComponent(typeof(MeshFilter));
		Mesh mesh = new Mesh();
		mf.mesh = mesh;
		
		
		
		
		Vector3[] vertices = new Vector3[]{
			this.one,
			this.tow,
			this.three,
			this.four,
			this.five,
			this.six
		};
		mesh.vertices = vertices;
		
		// Create Triangles
		int[] triangles = new int[]{
			0,2,1,
			2,3,1,
			1,3,4,
			3,5,4
		};
		
		mesh.triangles = triangles;
		//法線
		// Create Normals
		Vector3[] normals = new Vector3[]{
			-Vector3.forward,
			-Vector3.forward,
			-Vector3.forward,
			-Vector3.forward,
			-Vector3.forward,
			-Vector3.forward
		};
		
		mesh.normals = normals;
		
		
		//UV
		Vector2[] uv = new Vector2[]{
			new Vector2(0,0),
			new Vector2(1,0),
			new Vector2(0,1),
			new Vector2(1,1),
			new Vector2(1,0),
			new Vector2(0,1)
		};
		
		mesh.uv = uv;
	}
	
	public virtual void  Update ()
	{
		// Create Vertices
		
		mf = (MeshFilter)GetComponent(typeof(MeshFilter));
		// Destroys the previous frame's mesh before replacing it, so a new Mesh made each frame
		// does not pile up.
		if (mf.sharedMesh != null) Destroy(mf.sharedMesh);
		Mesh mesh = new Mesh();
		mf.mesh = mesh;
		
		
		Vector3[] vertices = new Vector3[]{
			this.one,
			this.tow,
			this.three,
			this.four,
			this.five,
			this.six
		};
		mesh.vertices = vertices;
		
		// Create Triangles
		int[] triangles = new int[]{
			0,2,1,
			2,3,1,
			1,3,4,
			3,5,4
		};
		
		mesh.triangles = triangles;
		//法線
		// Create Normals
		Vector3[] normals = new Vector3[]{
			-Vector3.forward,
			-Vector3.forward,
			-Vector3.forward,
			-Vector3.forward,
			-Vector3.forward,
			-Vector3.forward
		};
		
		mesh.normals = normals;
		
		
		//UV
		Vector2[] uv = new Vector2[]{
			new Vector2(0,0),
			new Vector2(1,0),
			new Vector2(0,1),
			new Vector2(1,1),
			new Vector2(1,0),
			new Vector2(0,1)
		};
		
		mesh.uv = uv;
	}
}
