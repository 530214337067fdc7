/*
 * Switches the canvas to constant pixel size scaling, with a factor taken from the screen height
 * over a 720 base height. It then stores that factor, and on narrow screens a band height, in the
 * GlobalData singleton.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasControl : MonoBehaviour {
	private const float s_targetMaxAspect = 1.7777778f; //16: 9

	private const float s_targetMinAspect = 1.6f;  //16：10

	const float s_baseHeight = 720;

	void Start () {
		SetCanvasScaler();
		
	}

	public void SetCanvasScaler()
	{
		//使用实际Screen
		int curWidth=Screen.width;
		int curHeight=Screen.height;
		
		//使用代码中主动设置的值
		if(Singleton<GlobalData>.Instance.ScreenWidth>0
		   &&Singleton<GlobalData>.Instance.ScreenHeight>0)
		{
			// A positive width and height set in GlobalData take precedence over the real screen
			// size.
			curWidth = Singleton<GlobalData>.Instance.ScreenWidth;
			curHeight = Singleton<GlobalData>.Instance.ScreenHeight;
		}
		
		float realAspect = (float)curWidth/(float)curHeight;
		CanvasScaler canvasScaler = this.GetComponent<CanvasScaler>();
		canvasScaler.uiScaleMode = CanvasScaler.ScaleMode.ConstantPixelSize;	
		float curMin = curHeight/s_baseHeight;
		if(realAspect < s_targetMinAspect)
		{
			// Example: 1280x1024 (1.25) gives curMin 1.422 and factor 1.111; blackSide is then
			// (1024 - 800) / 2 / 1.111, about 100.8 canvas units.
			canvasScaler.scaleFactor = curMin * realAspect/s_targetMinAspect;
			Singleton<GlobalData>.Instance.blackSide = (curHeight - curWidth/s_targetMinAspect)/2/canvasScaler.scaleFactor;
		}else if(realAspect > s_targetMaxAspect)
		{
			// Screens wider than 16:9 and the in-range case both use the plain height ratio, and
			// blackSide is not written, so any value set earlier stays.
			canvasScaler.scaleFactor = curMin;
		}else
		{
			canvasScaler.scaleFactor = curMin;
		}
		
		Singleton<GlobalData>.Instance.scaleFactor = canvasScaler.scaleFactor;
	} 
}
