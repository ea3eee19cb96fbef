/*
 * At start, bakes every MeshFilter here and below into one world-space mesh on this object,
 * deactivating each source.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public class meshCombine : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		MeshFilter[] meshFilters = GetComponentsInChildren<MeshFilter>();
		CombineInstance[] combine = new CombineInstance[meshFilters.Length];
		
		for (int ctr = 0; ctr < meshFilters.Length; ctr++)
		{
			combine[ctr].mesh = meshFilters[ctr].sharedMesh;
			combine[ctr].transform = meshFilters[ctr].transform.localToWorldMatrix;
			meshFilters[ctr].gameObject.active = false;
		}
		transform.GetComponent<MeshFilter>().mesh = new Mesh();
		transform.GetComponent<MeshFilter>().mesh.CombineMeshes(combine);
		// The loop also deactivated this object, because its own MeshFilter is included, so it is
		// reactivated here.
		gameObject.active = true;
	}
}
