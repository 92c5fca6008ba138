/*
 * Merges the meshes under this object once, at start. It groups every enabled child renderer's
 * mesh by shared material, hides those source renderers, and builds one combined mesh per material
 * with MeshCombineUtility.Combine. Each instance carries a transform relative to this object, so
 * the merged geometry sits in this object's local space. If there is only one material, the result
 * goes on this object's own filter and renderer; otherwise one "Combined mesh" child is made per
 * material.
 */
using UnityEngine; 
using System.Collections;

[AddComponentMenu("Mesh/Combine Children")] 
public class CombineChildren : MonoBehaviour {
    public bool generateTriangleStrips = true;

    void Start() {
        Component[] filters = GetComponentsInChildren(typeof(MeshFilter));

        // Combined below with each child's localToWorld, this inverse of our world matrix maps
        // child vertices into this object's local space.
        Matrix4x4 myTransform = transform.worldToLocalMatrix;
        Hashtable materialToMesh = new Hashtable();

        for (int i = 0; i < filters.Length; i++) {
            MeshFilter filter = (MeshFilter) filters[i];
            Renderer curRenderer = filters[i].renderer;
            MeshCombineUtility.MeshInstance instance = new MeshCombineUtility.MeshInstance();
            instance.mesh = filter.sharedMesh;


            // Filters with no renderer, a disabled renderer or no mesh are skipped and left
            // visible.
            if (curRenderer != null && curRenderer.enabled && instance.mesh != null) {
                instance.transform = myTransform * filter.transform.localToWorldMatrix;

                Material[] materials = curRenderer.sharedMaterials;
                for (int m = 0; m < materials.Length; m++) {
                    // Materials beyond the mesh's submesh count reuse the last submesh. For
                    // example, 3 materials on a 2-submesh mesh give indices 0, 1, 1.
                    instance.subMeshIndex = System.Math.Min(m, instance.mesh.subMeshCount - 1);

                    ArrayList objects = (ArrayList) materialToMesh[materials[m]];
                    if (objects != null) {
                        objects.Add(instance);
                    }
                    else {
                        objects = new ArrayList ();
                        objects.Add(instance);
                        materialToMesh.Add(materials[m], objects);
                    }
                }

                
                // Hidden so the source geometry is not drawn again beside the combined mesh.
                curRenderer.enabled = false;
              
            }
        }

        foreach (DictionaryEntry de in materialToMesh) {
            ArrayList elements = (ArrayList)de.Value;
            MeshCombineUtility.MeshInstance[] instances = (MeshCombineUtility.MeshInstance[])elements.ToArray(typeof(MeshCombineUtility.MeshInstance));

            // This counts distinct materials, not instances: with exactly one, the result replaces
            // this object's own mesh.
            if (materialToMesh.Count == 1) {
                if (GetComponent(typeof(MeshFilter)) == null)
                    gameObject.AddComponent(typeof(MeshFilter));
                if (!GetComponent("MeshRenderer"))
                    gameObject.AddComponent("MeshRenderer");

                MeshFilter filter = (MeshFilter) GetComponent(typeof(MeshFilter));
                filter.mesh = MeshCombineUtility.Combine(instances, this.generateTriangleStrips);

                renderer.material = (Material)de.Key;
                renderer.enabled = true;
            }
            else {
                // Create The GameObject
                GameObject go = new GameObject("Combined mesh");
                // The identity local transform keeps the child in the same space the instances
                // were transformed into.
                go.transform.parent = transform;
                go.transform.localScale = Vector3.one;
                go.transform.localRotation = Quaternion.identity;
                go.transform.localPosition = Vector3.zero;
                go.AddComponent(typeof(MeshFilter));
                go.AddComponent("MeshRenderer");

                go.renderer.material = (Material)de.Key;
                MeshFilter filter = (MeshFilter)go.GetComponent(typeof(MeshFilter));
                filter.mesh = MeshCombineUtility.Combine(instances, this.generateTriangleStrips);
            }
        }
    }
}
