// Stand-in for the Standard Assets' MeshCombineUtility that src/CombineChildren.cs calls:
// merges mesh instances into one mesh on the engine stand-in's Mesh.
using System.Collections.Generic;
using UnityEngine;

public class MeshCombineUtility
{
	public struct MeshInstance
	{
		public Mesh mesh;
		public int subMeshIndex;
		public Matrix4x4 transform;
	}

	/// <summary>
	/// Puts every instance's vertices, in the space its matrix gives, into one mesh and joins the
	/// triangle lists. Strips are a drawing format only, so generateStrips changes nothing here.
	/// </summary>
	public static Mesh Combine(MeshInstance[] combines, bool generateStrips)
	{
		List<Vector3> vertices = new List<Vector3>();
		List<Vector2> uv = new List<Vector2>();
		List<int> triangles = new List<int>();
		foreach (MeshInstance combine in combines)
		{
			if (combine.mesh == null) continue;
			int offset = vertices.Count;
			Vector3[] source = combine.mesh.vertices;
			for (int i = 0; i < source.Length; i++)
				vertices.Add(combine.transform.MultiplyPoint(source[i]));
			Vector2[] sourceUv = combine.mesh.uv;
			for (int i = 0; i < source.Length; i++)
				uv.Add(i < sourceUv.Length ? sourceUv[i] : Vector2.zero);
			foreach (int index in combine.mesh.triangles)
				triangles.Add(index + offset);
		}
		Mesh mesh = new Mesh();
		mesh.name = "Combined Mesh";
		mesh.vertices = vertices.ToArray();
		mesh.uv = uv.ToArray();
		mesh.triangles = triangles.ToArray();
		return mesh;
	}
}
