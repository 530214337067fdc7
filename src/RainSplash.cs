/*
 * Gives a child the shared pre-generated mesh of its parent RainSplashManager and resets its local
 * rotation.
 */
using UnityEngine;

public class RainSplash : MonoBehaviour {

	private MeshFilter _meshFilter;
	private RainSplashManager _rainSplashMgr;
	
	// Use this for initialization
	void Start () {
		_rainSplashMgr = transform.parent.GetComponent<RainSplashManager>();
		transform.localRotation = Quaternion.identity;
		_meshFilter = gameObject.GetComponent<MeshFilter>();
		_meshFilter.sharedMesh = _rainSplashMgr.GetPreGennedMesh();
	}
	
	public void OnDrawGizmos() {
	}
}
