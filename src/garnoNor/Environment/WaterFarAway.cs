/*
 * Drives a water material's _WaveOffset by hand each frame, also in edit mode, from its WaveSpeed
 * and _WaveScale. Awake takes the water object as the first child of the first child. Without that
 * grandchild, Update does nothing.
 */
using UnityEngine;

namespace garnoNor.Environment {
	[ExecuteInEditMode]
	public class WaterFarAway : MonoBehaviour {
        private GameObject _water;

		void Awake() {
			if (gameObject.transform.childCount <= 0) {
				return;
			}

			Transform child = gameObject.transform.GetChild (0);
			if (child.childCount <= 0) {
				return;
			}

			_water = child.GetChild (0).gameObject;
		}

		void Update () {
			if (null == _water) {
				return;
			}

			Renderer waterRenderer = _water.GetComponent<Renderer> ();
			if (null == waterRenderer) {
				return;
			}

			Material waterMat = waterRenderer.sharedMaterial;
			if (null == waterMat) {
				return;
			}

			// thus, water at far away can also has some tiny appearance.
			Vector4 waveSpeed = waterMat.GetVector ("WaveSpeed");
			float waveScale = waterMat.GetFloat("_WaveScale");
			// Time is slowed twentyfold, and each component wraps into [0,1). Example: time 200,
			// scale 1 and speed 5 give 5 × 10 × 0.03 = 1.5, which wraps to 0.5.
			float t = Time.time / 20.0f;
			Vector4 offsetClamped = new Vector4 (
				             Mathf.Repeat (waveSpeed.x * (t * waveScale * 0.03f), 1.0f),
				             Mathf.Repeat (waveSpeed.y * (t * waveScale * 0.03f), 1.0f),
				             Mathf.Repeat (waveSpeed.z * (t * waveScale * 0.03f), 1.0f),
				             Mathf.Repeat (waveSpeed.w * (t * waveScale * 0.03f), 1.0f)
			             );
			waterMat.SetVector ("_WaveOffset", offsetClamped);
		}
	}
}
