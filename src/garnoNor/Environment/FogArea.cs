/*
 * Supplies a fog material with height fog, distance fog and the scene's fog settings for whichever
 * camera is rendering. Start caches the renderer's shared material. OnWillRenderObject then fills
 * _HeightParams, _DistanceParams, _SceneFogParams and _SceneFogMode from that camera's position.
 * Because the material is shared, every renderer using it sees the values set last.
 */
using UnityEngine;

namespace garnoNor.Environment {
	public class FogArea : MonoBehaviour {

		[Tooltip("Distance fog is based on radial distance from camera when checked")]
		public bool useRadialDistance = false;
		
		[Tooltip("Push fog away from the camera by this amount")]
		public float startDistance = 0.0f;

		[Tooltip("Fog top Y coordinate")]
		public float height = 1.0f;
		[Range(0.001f, 10.0f)]
		public float heightDensity = 2.0f;

		[Tooltip("Fog fixed end point")]
		public Transform endPoint = null;

		private Material _fogMaterial;
		private Renderer _fogRenderer;

		void Start() {
			_fogRenderer = GetComponent<Renderer> ();

			// no renderer, nothing to fog.
			if (null == _fogRenderer) {
				return;
			}

			_fogMaterial = _fogRenderer.sharedMaterial;
		}

		void OnWillRenderObject () {
			// fog area component is disabled, or no render or no material, return.
			if (null == _fogRenderer 
				|| null == _fogMaterial 
				|| !_fogRenderer.enabled
				|| !enabled) {
				return;
			}

			Camera cam = Camera.current;
			if (!cam) {
				return;
			}
			
			Transform camTrans = cam.transform;
			Vector3 camPos = camTrans.position;
			// The camera's height relative to the fog top; a positive value means the camera is
			// above the fog.
			float camY = camPos.y - height;
			
			// The value is 1 when camY is at most 0, so a camera exactly at the fog top counts as
			// in fog.
			float shouldBeInFog = camY > 0.0f ? 0.0f : 1.0f;
			
			float fogEndDist = startDistance;
			if (endPoint != null) {
				// Example: a camera 50 from the end point with startDistance 5 gives 45.
				fogEndDist = Vector3.Distance(camPos, endPoint.position) - startDistance;
			}

			// Shader uniforms
			_fogMaterial.SetVector ("_HeightParams", new Vector4 (height, camY, shouldBeInFog, heightDensity * 0.5f));
			// The distance is negated, and values below zero are sent as 0.
			_fogMaterial.SetVector ("_DistanceParams", new Vector4 (-Mathf.Max (fogEndDist, 0.0f), 0, 0, 0));

			// get many fog info from render settings.
			FogMode sceneMode = RenderSettings.fogMode;
			float sceneDensity = RenderSettings.fogDensity;
			float sceneStart = RenderSettings.fogStartDistance;
			float sceneEnd = RenderSettings.fogEndDistance;
			Vector4 sceneParams;
			bool linear = (sceneMode == FogMode.Linear);
			float diff = linear ? sceneEnd - sceneStart : 0.0f;
			// A linear range of nearly zero gives invDiff 0, so nothing is divided by zero.
			float invDiff = Mathf.Abs(diff) > 0.0001f ? 1.0f / diff : 0.0f;
			sceneParams.x = sceneDensity * 1.2011224087f; // density / sqrt(ln(2)), used by Exp2 fog mode
			sceneParams.y = sceneDensity * 1.4426950408f; // density / ln(2), used by Exp fog mode
			sceneParams.z = linear ? -invDiff : 0.0f;
			// Example: start 10 and end 30 give invDiff 0.05, so z is -0.05 and w is 1.5.
			sceneParams.w = linear ? sceneEnd * invDiff : 0.0f;
			_fogMaterial.SetVector("_SceneFogParams", sceneParams);
			// The fog mode is passed as its enum integer, and y carries the radial-distance flag.
			_fogMaterial.SetVector("_SceneFogMode", new Vector4((int)sceneMode, useRadialDistance ? 1 : 0, 0, 0));

		}

	}
}
