/*
 * Moves a rain mesh down each frame at its parent RainManager's falling speed, then lifts it by
 * twice the area height once it drops below the manager's minimum Y, so the rain loops. Start must
 * run first, since it caches those settings and the shared mesh.
 */
using UnityEngine;

public class Rain : MonoBehaviour {

	private RainManager _rainMgr;
	private MeshFilter _meshFilter;
	private Transform _cachedTransform;
	private float _cachedMinY;
	private float _cachedAreaHeight;
	private float _cachedFallingSpeed;

	void Start () {
		_rainMgr = transform.parent.GetComponent<RainManager>();
		_meshFilter = gameObject.GetComponent<MeshFilter>();
		_meshFilter.sharedMesh = _rainMgr.GetPreGennedMesh();
		_cachedTransform = transform;
		_cachedMinY = _rainMgr.minYPosition;
		_cachedAreaHeight = _rainMgr.areaHeight;
		_cachedFallingSpeed = _rainMgr.fallingSpeed;
	}
	
	// Update is called once per frame
	void Update () {
		_cachedTransform.position -= (Vector3.up * Time.deltaTime * _cachedFallingSpeed);
		
		if (_cachedTransform.position.y + _cachedAreaHeight < _cachedMinY) {
			// Example: areaHeight 10, minY 0; once y falls below -10 it jumps up by 20, to about
			// 10.
			_cachedTransform.position = _cachedTransform.position + (Vector3.up * _cachedAreaHeight * 2.0f);
		}		
	}
	
	public void OnDrawGizmos() {
	}
}
