/*
 * Draws a closed polygon whose vertex distances from the pivot animate toward target values.
 * SetVertices2CenterLength stores the targets, repeats the first target as the closing vertex and
 * marks the mesh dirty. Update moves the current distances toward the targets by speed each frame
 * and rebuilds the mesh until they match. OnPopulateMesh emits a filled fan in color and a thin
 * outline in sideColor.
 */
using UnityEngine;
using UnityEngine.UI.Extensions;

namespace UnityEngine.UI.Extensions{
	public class PolygonDraw : MaskableGraphic {
		public int verticesNum = 8;
		private float size;
		private bool loadFini;
		public Color32 sideColor = Color.white;
		public float speed = 0.1f;

		private float thickness = 1f;
		private Vector2[] uvs = new Vector2[4];
		/// <summary>
		/// Holds the current distances used for drawing, while the underscored array holds the
		/// targets. Both start at 0.1.
		/// </summary>
		private float[] vertices2CenterDistance = new float[12];
		private float[] _vertices2CenterDistance = new float[12];
		private UIVertex[] vbo = new UIVertex[4];

		protected override void Awake() {
			base.Awake ();
			for (int i =0; i< vertices2CenterDistance.Length; i++) {
				vertices2CenterDistance[i] = 0.1f;
				_vertices2CenterDistance[i] = vertices2CenterDistance[i];
			}

			uvs [0] = new Vector2 (0, 0);
			uvs [1] = new Vector2 (0, 1);
			uvs [2] = new Vector2 (1, 1);
			uvs [3] = new Vector2 (1, 0);
			// Taken once here, so later changes to the rect don't change the polygon's scale.
			size = Mathf.Min (rectTransform.rect.width, rectTransform.rect.height);

			speed = Mathf.Clamp (speed, 0.005f, 1f);
		}

		protected void SetVertex(Vector2[] vertices, Color32 specColor) {
			for (int i = 0; i < vertices.Length; i++) {
				UIVertex vert = UIVertex.simpleVert;
				vert.color = specColor;
				vert.position = vertices [i];
				vert.uv0 = uvs [i];
				vbo [i] = vert;
			}
		}

		protected override void OnPopulateMesh(VertexHelper vh) {
			vh.Clear();
			Vector2 lastPoint = Vector2.zero;
			Vector2 lastOutpsetPoint = Vector2.zero;

			// The last vertex repeats the first, so 6 vertices give 72° steps with vertex 5 at
			// 360°.
			float angleDelta = 360f/(verticesNum - 1);

			for (int i = 0; i < verticesNum; i ++) {
				// The radius is pivot.x × size × distance, negated. With pivot 0.5, size 200 and
				// distance 1 it is -100, and adding thickness gives -99, a point 1 unit nearer the
				// centre.
				float specSize = -rectTransform.pivot.x * size * vertices2CenterDistance [i];
				float specSize2 = -rectTransform.pivot.x * size * vertices2CenterDistance [i] + thickness;
				float angle = Mathf.Deg2Rad * (i * angleDelta);
				float cos = Mathf.Cos(angle);
				float sin = Mathf.Sin(angle);
				Vector2 UvPoint1 = lastPoint;
				Vector2 Uvpoint2=new Vector2(specSize2 * cos, specSize2 * sin);
				Vector2 UvOutSetpoint1=Vector2.zero;
				Vector2 UvOutSetpoint2 = Vector2.zero;
				lastPoint = Uvpoint2;
				lastOutpsetPoint = UvOutSetpoint1;
				// Each fan quad joins the previous point, the current point and the centre twice;
				// on the first pass lastPoint is zero.
				SetVertex (new Vector2[] { UvPoint1, Uvpoint2, UvOutSetpoint1, UvOutSetpoint2 }, color);
				vh.AddUIVertexQuad (vbo);
			}

			lastPoint =Vector2.zero;
			lastOutpsetPoint = Vector2.zero;
			for (int i = 0; i < verticesNum; i ++) {
				float specSize = -rectTransform.pivot.x * size * vertices2CenterDistance [i];
				float specSize2 = -rectTransform.pivot.x * size * vertices2CenterDistance [i] + thickness;
				float angle = Mathf.Deg2Rad * (i * angleDelta);
				float cos = Mathf.Cos(angle);
				float sin = Mathf.Sin(angle);
				Vector2 UvPoint1 = lastPoint;
				Vector2 Uvpoint2= new Vector2(specSize * cos, specSize * sin);
				Vector2 UvOutSetpoint1= new Vector2(specSize2 * cos, specSize2 * sin);
				Vector2 UvOutSetpoint2 = lastOutpsetPoint;
				// Each outline quad spans the full radius and the thickness-reduced radius, and
				// links to the previous vertex's pair.
				SetVertex (new Vector2[] { UvPoint1, Uvpoint2, UvOutSetpoint1, UvOutSetpoint2 }, sideColor);
				lastPoint = Uvpoint2;
				lastOutpsetPoint = UvOutSetpoint1;

				vh.AddUIVertexQuad (vbo);
			}
		}

		public void SetVertices2CenterLength(float[] distanceArr) {
			verticesNum = distanceArr.Length + 1;
			if (verticesNum > vertices2CenterDistance.Length) {
				// The new arrays start at zero, so with 12 or more targets the shape regrows from
				// the centre.
				vertices2CenterDistance = new float[verticesNum];
				_vertices2CenterDistance = new float[verticesNum];
			}

			for (int i = 0; i < verticesNum - 1; i++) {
				_vertices2CenterDistance [i] = distanceArr [i];
			}
			_vertices2CenterDistance [verticesNum - 1] = _vertices2CenterDistance [0];
			loadFini = false;
			SetVerticesDirty ();
		}

		bool AnmiFini() {
			for (int i = 0; i < verticesNum; i++) {
				if(Mathf.Abs(_vertices2CenterDistance[i] - vertices2CenterDistance[i]) >= 0.001) {
					return false;
				}
			}
			return true;
		}

		public void Update() {
			if (loadFini) {
				return;
			}
			for (int i = 0; i < verticesNum; i++) {
				// Speed is per frame, not per second, so moving from 0.1 to 1 at a speed of 0.1
				// takes 9 frames.
				vertices2CenterDistance [i] = Mathf.MoveTowards (vertices2CenterDistance [i], _vertices2CenterDistance [i], speed);
			}
			SetVerticesDirty ();
			if (AnmiFini ()) {
				loadFini = true;
			}
		}
	}
}
