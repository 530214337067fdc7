/*
 * Draws a UI graphic that covers its rect except for a rectangular hole, then frames that hole
 * with a nine-sliced border taken from the sprite's texture. OnPopulateMesh builds the whole mesh
 * in one pass. First it adds twelve vertices and eight triangles for the four bands around the
 * hole, then nine textured quads that fill the hole, all in the rect's pivot-relative local space.
 * The hole's placement and size come from the public fields center and size. The border's
 * thickness, both in mesh units and as a texture fraction, comes from borderSize and srcImageSize.
 * Assigning sprite marks the graphic dirty so that mesh and texture are rebuilt.
 */
using UnityEngine;
using UnityEngine.UI;

public class DynamicMask : MaskableGraphic
{
	[SerializeField]
	private Sprite m_Sprite;	

	/// <summary>
	/// Hole centre, in the same pivot-relative local space as the mesh, so (0,0) is the rect's
	/// pivot point.
	/// </summary>
	public Vector2 center = Vector2.zero;
	/// <summary>
	/// Pixel size of the border texture, used only to turn borderSize into a UV fraction.
	/// </summary>
	public Vector2 srcImageSize = new Vector2(256,256);
	/// <summary>
	/// Full width and height of the hole. It must be at least 2 * borderSize on each axis for the
	/// edge and centre slices to have positive size.
	/// </summary>
	public Vector2 size = new Vector2(10,100);
	/// <summary>
	/// Border thickness, used both as the slice size in local units and, divided by srcImageSize,
	/// as the UV inset.
	/// </summary>
	public float borderSize= 30;


	public Sprite sprite
	{
		get { return m_Sprite; }
		set
		{			
			m_Sprite = value;
			// SetAllDirty asks the UI system to rebuild both vertices and material, so the new
			// texture shows.
			SetAllDirty();
		}
	}
	public override Texture mainTexture
	{
		get
		{
			// With no sprite the built-in white texture is used. With a sprite, the UVs in
			// OnPopulateMesh span its whole texture, not only the sprite's rect.
			return m_Sprite == null ? s_WhiteTexture : m_Sprite.texture;
		}
	}

	public  float pixelsPerUnit
	{
		get
		{
			// Each side falls back to 100 when there is no sprite or canvas; a sprite at 200 with
			// a canvas reference of 100 gives 2.
			float spritePixelsPerUnit = 100;
			if (sprite)
				spritePixelsPerUnit = sprite.pixelsPerUnit;

			float referencePixelsPerUnit = 100;
			if (canvas)
				referencePixelsPerUnit = canvas.referencePixelsPerUnit;

			return spritePixelsPerUnit / referencePixelsPerUnit;
		}
	}

	protected override void OnPopulateMesh(VertexHelper toFill)
	{
		// The mesh is rebuilt from scratch on every populate.
		toFill.Clear();

        // 控件自身区域
		Vector4 selfSize = new Vector4 (-rectTransform.pivot.x * rectTransform.rect.width,
            -rectTransform.pivot.y * rectTransform.rect.height,
            (1 - rectTransform.pivot.x) * rectTransform.rect.width,
            (1 - rectTransform.pivot.y) * rectTransform.rect.height);

        // 镂空区域
        Vector4 osPos = new Vector4 (center.x-size.x/2f, center.y-size.y/2f, center.x +size.x*0.5f , center.y +size.y*0.5f);

		// Outer-band vertices: x is the left edge, hole left, hole right or right edge, and y
		// comes from the control's or the hole's bottom or top. With pivot (0.5,0.5), a 200x100
		// rect and the default hole, selfSize is (-100,-50,100,50) and osPos is (-5,-50,5,50).
		UIVertex[] uiV = new UIVertex[12];

		for (int i = 0; i < uiV.Length; i++) 
		{
			// Starting from simpleVert gives unset fields its defaults; the outer bands are drawn
			// in the graphic's color.
			uiV[i] = UIVertex.simpleVert;
			uiV[i].color = color;
		}
		// Indices 0-5 walk the left edge and the hole's left side, and 6-11 walk the hole's right
		// side and the right edge; the triangle indices below depend on this order.
		uiV [0].position = new Vector2 (selfSize.x, selfSize.y);
		uiV [1].position = new Vector2 (selfSize.x, selfSize.w); 
		uiV [2].position = new Vector2 (osPos.x, selfSize.w);
		uiV [3].position = new Vector2 (osPos.x, osPos.w);
        uiV [4].position = new Vector2(osPos.x, osPos.y);
        uiV [5].position = new Vector2 (osPos.x, selfSize.y);

        uiV [6].position = new Vector2 (osPos.z, selfSize.y);
        uiV [7].position = new Vector2 (osPos.z, osPos.y);
        uiV [8].position = new Vector2 (osPos.z, osPos.w);
        uiV [9].position = new Vector2 (osPos.z, selfSize.w);
        uiV [10].position = new Vector2 (selfSize.z, selfSize.w); 
		uiV [11].position = new Vector2 (selfSize.z, selfSize.y);

		for (int i = 0; i < uiV.Length; i++) 
		{
			toFill.AddVert (uiV [i]);
		}

        // 镂空区域外的四块区域
		toFill.AddTriangle (0, 1, 2); // 左
        // 0-1-2 and 0-2-5 cover x from the left edge to the hole at full height. The other pairs
        // cover above the hole, the right band and below the hole, leaving only the hole
        // uncovered.
        toFill.AddTriangle(0, 2, 5); 
		toFill.AddTriangle (2, 3, 9); // 上
        toFill.AddTriangle(3, 8, 9); 
        toFill.AddTriangle(6, 9, 10); // 右
        toFill.AddTriangle(6, 10, 11); 
        toFill.AddTriangle(4, 5, 7); // 下
        toFill.AddTriangle(5, 6, 7);

        

        // 镂空区域内按九宫格绘制边框图片
        UIVertex[] uiVertex = new UIVertex[4];

        // One four-vertex buffer is reused for all nine slices, and every slice sets all four
        // positions and UVs before it is added.
        for (int i = 0; i < uiVertex.Length; i++)
        {
            uiVertex[i] = UIVertex.simpleVert;
            uiVertex[i].color = color;
        }

        // UV inset of the border; for example, borderSize 30 with a 256x256 source gives uPer =
        // vPer of about 0.117.
        float uPer = borderSize / srcImageSize.x;
        float vPer = borderSize / srcImageSize.y;

        // 左下图片
        uiVertex[0].position = new Vector2(osPos.x, osPos.y);
        // Corners go counter-clockwise from bottom-left, the order AddUIVertexQuad triangulates.
        // Corner slices are borderSize square and sample the texture's corners unscaled in
        // proportion.
        uiVertex[0].uv0 = new Vector2(0,0);

        uiVertex[1].position = new Vector2(osPos.x + borderSize, osPos.y);
        uiVertex[1].uv0 = new Vector2(uPer, 0);

        uiVertex[2].position = new Vector2(osPos.x + borderSize, osPos.y + borderSize);
        uiVertex[2].uv0 = new Vector2(uPer, vPer);

        uiVertex[3].position = new Vector2(osPos.x, osPos.y + borderSize);
        uiVertex[3].uv0 = new Vector2(0, vPer);
        
        toFill.AddUIVertexQuad(uiVertex);

        // 下中图片
        uiVertex[0].position = new Vector2(osPos.x + borderSize, osPos.y);
        uiVertex[0].uv0 = new Vector2(uPer, 0);

        uiVertex[1].position = new Vector2(osPos.z - borderSize, osPos.y);
        // Edge slices stretch between the corners in mesh space but sample only the band from uPer
        // to 1 - uPer, so only the border's middle art stretches.
        uiVertex[1].uv0 = new Vector2(1-uPer, 0);

        uiVertex[2].position = new Vector2(osPos.z - borderSize, osPos.y + borderSize);
        uiVertex[2].uv0 = new Vector2(1-uPer, vPer);

        uiVertex[3].position = new Vector2(osPos.x + borderSize, osPos.y + borderSize);
        uiVertex[3].uv0 = new Vector2(uPer, vPer);

        toFill.AddUIVertexQuad(uiVertex);

        // 右下图片
        uiVertex[0].position = new Vector2(osPos.z - borderSize, osPos.y);
        uiVertex[1].position = new Vector2(osPos.z, osPos.y);
        uiVertex[2].position = new Vector2(osPos.z, osPos.y + borderSize);
        uiVertex[3].position = new Vector2(osPos.z - borderSize, osPos.y + borderSize);

        uiVertex[0].uv0 = new Vector2(1 - uPer, 0);
        uiVertex[1].uv0 = new Vector2(1, 0);
        uiVertex[2].uv0 = new Vector2(1, vPer);
        uiVertex[3].uv0 = new Vector2(1 - uPer, vPer);

        toFill.AddUIVertexQuad(uiVertex);

        // 右中图片
        uiVertex[0].position = new Vector2(osPos.z - borderSize, osPos.y + borderSize);
        uiVertex[1].position = new Vector2(osPos.z, osPos.y + borderSize);
        // Side slices run from borderSize above the hole's bottom to borderSize below its top.
        uiVertex[2].position = new Vector2(osPos.z, osPos.w - borderSize);
        uiVertex[3].position = new Vector2(osPos.z - borderSize, osPos.w - borderSize);

        uiVertex[0].uv0 = new Vector2(1 - uPer, vPer);
        uiVertex[1].uv0 = new Vector2(1, vPer);
        uiVertex[2].uv0 = new Vector2(1, 1 - vPer);
        uiVertex[3].uv0 = new Vector2(1 - uPer, 1 - vPer);

        toFill.AddUIVertexQuad(uiVertex);

        // 右上图片
        uiVertex[0].position = new Vector2(osPos.z - borderSize, osPos.w - borderSize);
        uiVertex[1].position = new Vector2(osPos.z, osPos.w - borderSize);
        uiVertex[2].position = new Vector2(osPos.z, osPos.w);
        uiVertex[3].position = new Vector2(osPos.z - borderSize, osPos.w);

        uiVertex[0].uv0 = new Vector2(1 - uPer, 1 - vPer);
        uiVertex[1].uv0 = new Vector2(1, 1 - vPer);
        uiVertex[2].uv0 = new Vector2(1, 1);
        uiVertex[3].uv0 = new Vector2(1 - uPer, 1);

        toFill.AddUIVertexQuad(uiVertex);

        // 上中图片
        uiVertex[0].position = new Vector2(osPos.x + borderSize, osPos.w - borderSize);
        uiVertex[1].position = new Vector2(osPos.z - borderSize, osPos.w - borderSize);
        uiVertex[2].position = new Vector2(osPos.z - borderSize, osPos.w);
        uiVertex[3].position = new Vector2(osPos.x + borderSize, osPos.w);

        uiVertex[0].uv0 = new Vector2(uPer, 1 - vPer);
        uiVertex[1].uv0 = new Vector2(1 - uPer, 1 - vPer);
        uiVertex[2].uv0 = new Vector2(1 - uPer, 1);
        uiVertex[3].uv0 = new Vector2(uPer, 1);

        toFill.AddUIVertexQuad(uiVertex);

        // 左上图片
        uiVertex[0].position = new Vector2(osPos.x, osPos.w - borderSize);
        uiVertex[1].position = new Vector2(osPos.x + borderSize, osPos.w - borderSize);
        uiVertex[2].position = new Vector2(osPos.x + borderSize, osPos.w);
        uiVertex[3].position = new Vector2(osPos.x, osPos.w);

        uiVertex[0].uv0 = new Vector2(0, 1 - vPer);
        uiVertex[1].uv0 = new Vector2(uPer, 1 - vPer);
        uiVertex[2].uv0 = new Vector2(uPer, 1);
        uiVertex[3].uv0 = new Vector2(0, 1);

        toFill.AddUIVertexQuad(uiVertex);

        // 左中图片
        uiVertex[0].position = new Vector2(osPos.x, osPos.y + borderSize);
        uiVertex[1].position = new Vector2(osPos.x + borderSize, osPos.y + borderSize);
        uiVertex[2].position = new Vector2(osPos.x + borderSize, osPos.w - borderSize);
        uiVertex[3].position = new Vector2(osPos.x, osPos.w - borderSize);

        uiVertex[0].uv0 = new Vector2(0, vPer);
        uiVertex[1].uv0 = new Vector2(uPer, vPer);
        uiVertex[2].uv0 = new Vector2(uPer, 1- vPer);
        uiVertex[3].uv0 = new Vector2(0, 1 - vPer);

        toFill.AddUIVertexQuad(uiVertex);

        // 中图片
        uiVertex[0].position = new Vector2(osPos.x + borderSize, osPos.y + borderSize);
        uiVertex[1].position = new Vector2(osPos.z - borderSize, osPos.y + borderSize);
        uiVertex[2].position = new Vector2(osPos.z - borderSize, osPos.w - borderSize);
        uiVertex[3].position = new Vector2(osPos.x + borderSize, osPos.w - borderSize);

        // The centre slice samples the inner part of the texture inside all four insets.
        uiVertex[0].uv0 = new Vector2(uPer, vPer);
        uiVertex[1].uv0 = new Vector2(1- uPer, vPer);
        uiVertex[2].uv0 = new Vector2(1 - uPer, 1 - vPer);
        uiVertex[3].uv0 = new Vector2(uPer, 1 - vPer);


        for(int i = 0; i <= 3; i ++)
        {
            // Only the centre slice overrides its colour, with Color32(1,1,1,1), about 1/255 per
            // channel, so it is drawn almost fully transparent rather than in the graphic's
            // colour.
            uiVertex[i].color = new Color32(1, 1, 1, 1);
        }

        toFill.AddUIVertexQuad(uiVertex);
    }
}
