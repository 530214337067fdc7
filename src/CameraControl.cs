/*
 * Letterboxes or pillarboxes the attached camera once at start, so that its viewport keeps an
 * aspect between 16:10 and 16:9 and the shrunk rect is centred.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour {
	// Use this for initialization
	void Start () {

		//实际是16：10,但是用unity查看是16：9。所以这样处理
		//理想情况下是1600*1000，宽高比是16：10

		//16:10
		float targetMaxAspect = 16.0f/9.0f;
		float targetMinAspect = 16.0f/10.0f;
		float realAspect 	  = (float)Screen.width / (float)Screen.height;
		Camera   cameraComp	  = GetComponent<Camera>();

		// Aspects from 16:10 to 16:9 leave the rect as it is. Example: 1024x768 gives 1.333, below
		// 1.6, so scaleRate is 0.833 and the viewport is full width, 0.833 high, starting at y
		// 0.083.
		if(realAspect < targetMinAspect){
			//上下加黑边
			float scaleRate = realAspect / targetMinAspect;
			Rect cameraRect = cameraComp.rect;
			cameraRect.width = 1.0f;
			cameraRect.height = scaleRate;
			cameraRect.x = 0.0f;
			cameraRect.y = (1.0f - scaleRate) / 2.0f;
			cameraComp.rect = cameraRect;
		}else if(realAspect > targetMaxAspect){
			//左右加黑边
			float scaleRate = targetMaxAspect / realAspect;
			// Example: 2560x1080 gives 2.37, so scaleRate is 0.75 and the viewport is 0.75 wide,
			// offset 0.125 from the left.
			Rect cameraRect = cameraComp.rect;
			cameraRect.width = scaleRate;
			cameraRect.height = 1.0f;
			cameraRect.x = (1.0f - scaleRate) / 2.0f;
			cameraRect.y = 0.0f;
			cameraComp.rect = cameraRect;
		}
	}
}
