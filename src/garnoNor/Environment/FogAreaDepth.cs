/*
 * Turns on depth textures for this object's camera, but only on devices that support image
 * effects, render textures and the depth format.
 */
using UnityEngine;

namespace garnoNor.Environment {
	public class FogAreaDepth : MonoBehaviour {
		void Start() {
			if (!SystemInfo.supportsImageEffects || !SystemInfo.supportsRenderTextures) {
				return;
			}

			if (SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.Depth)) {
				GetComponent<Camera>().depthTextureMode |= DepthTextureMode.Depth;
			}
		}

	}
}
