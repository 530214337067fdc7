using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Camera))]  
public class CreateRenderTexture : MonoBehaviour {

	private Camera camera;
	private RenderTexture renderTexture;

	public RawImage rawImage;	

	public void LoadRenderTexture(int width, int height)
	{
		if(camera == null)
	 		camera = GetComponent<Camera>();

		// Depth argument 1 is passed as given; each call makes a new texture and releases the
		// previous one.
		if(renderTexture != null)
			renderTexture.Release();
		renderTexture = new RenderTexture(width, height, 1);
		camera.targetTexture = renderTexture;
		rawImage.texture = renderTexture;
	}

	void OnDestroy()
	{
		// The image is detached before the texture is released, so it does not keep drawing a
		// released texture.
		if(rawImage != null)
			rawImage.texture = null;
		if(renderTexture != null)
			renderTexture.Release();
	}
}
