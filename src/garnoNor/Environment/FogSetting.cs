/*
 * Publishes height-fog values each frame, also in edit mode, as global shader properties taken
 * from the main camera. Shaders therefore read them without a material reference. Start resolves
 * the property IDs into static fields shared by every instance, and Update needs those IDs. The
 * height vector has the same layout as FogArea's _HeightParams.
 */
using UnityEngine;

namespace garnoNor.Environment {
	[ExecuteInEditMode]
	public class FogSetting : MonoBehaviour {
		[Tooltip("Push fog away from the camera by this amount")]
		public float startDistance = 0.0f;

		[Tooltip("Fog top Y coordinate")]
		public float height = 1.0f;
		[Range(0.001f, 10.0f)]
		public float heightDensity = 2.0f;
		
		[Tooltip("Fog fixed end point")]
		public Transform endPoint = null;
		
		static private int startDistancePropertyID;
		static private int heightParamsPropertyID;

		void Start() {
			startDistancePropertyID = Shader.PropertyToID ("garnoNor_fogStartDistance");
			heightParamsPropertyID = Shader.PropertyToID ("garnoNor_fogHeightParams");
		}

		void Update () {
			Camera cam = Camera.main;
			if (null == cam) {
				return;
			}

			Transform camTrans = cam.transform;
			Vector3 camPos = camTrans.position;
			float camY = camPos.y - height;
			
			float shouldBeInFog = camY > 0.0f ? 0.0f : 1.0f;

			float fogEndDist = startDistance;
			if (endPoint != null) {
				fogEndDist = Vector3.Distance(camPos, endPoint.position) - startDistance;
			}
			
			// The distance is negated and, unlike in FogArea, not clamped at zero.
			Shader.SetGlobalFloat (startDistancePropertyID, -fogEndDist);
			Shader.SetGlobalVector (heightParamsPropertyID, new Vector4 (height, camY, shouldBeInFog, heightDensity * 0.5f));
		}
	}
}
