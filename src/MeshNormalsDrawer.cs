/*
 * Draws each vertex normal of the MeshFilter's shared mesh as a world-space gizmo ray, skipped
 * while the component is disabled.
 */
using UnityEngine;

public class MeshNormalsDrawer : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	
	}
	
	void OnDrawGizmos(){
		if (!this.enabled){
			return ;
		}
		
		Mesh mesh = gameObject.GetComponent<MeshFilter>().sharedMesh;
		Vector3[] normals = mesh.normals;
		Vector3[] vertices = mesh.vertices;
		
		int n = vertices.Length;
		for(int i = 0; i < n; i++) {
			
			// The ray's length is the normal's own length, because TransformDirection ignores
			// scale.
			Gizmos.DrawRay(transform.TransformPoint(vertices[i]), transform.TransformDirection(normals[i]));
		}
	}	
}
