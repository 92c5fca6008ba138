/*
 * At start, builds a flat quad in the local XZ plane, horizon wide and vertical deep, centred on
 * this object. It gives the quad a Diffuse material carrying the chosen texture and color.
 */
using UnityEngine;

public class SimplePlane : MonoBehaviour {

	public float horizon;
	public float vertical;
	public Texture2D texture;
	public Color color;

	private MeshFilter _meshFilter;
	private MeshRenderer _meshRenderer;
	private Mesh _mesh;

	// Use this for initialization
	void Start () {
		// Turned into half-extents; the fields keep these halved values afterwards.
		horizon *= 0.5f;
		vertical *= 0.5f;
		_meshFilter = gameObject.AddComponent<MeshFilter> ();
		_meshRenderer = gameObject.AddComponent<MeshRenderer> ();
		
		_mesh = _meshFilter.mesh;
		if (_mesh != null) {
			_mesh.Clear ();
		} else {
			_mesh = new Mesh ();
			_meshFilter.mesh = _mesh;
		}
		
		_mesh.vertices = new Vector3[] {new Vector3 (-horizon,0,vertical), new Vector3 (horizon,0,vertical), new Vector3 (-horizon,0,-vertical), new Vector3 (horizon,0,-vertical)};
		_mesh.uv = new Vector2[] {new Vector2 (0,0), new Vector2 (1,0), new Vector2 (0,1), new Vector2 (1,1)};
		// Two triangles over the four corners: 0,1,2 and 2,1,3.
		_mesh.triangles = new int[] {0, 1, 2, 2, 1, 3};
		_mesh.RecalculateNormals ();
				
		_meshRenderer.material = new Material (Shader.Find ("Diffuse"));
		_meshRenderer.material.SetTexture ("_MainTex", texture);
		_meshRenderer.material.SetColor ("_Color", color);
	}

}
