/*
 * Reports the ScrollRect's horizontal normalized position to a Lua function every frame after
 * Init, whether or not it changed.
 */
using UnityEngine;
using UnityEngine.UI;
using LuaInterface;

public class HorizontalDragHandler : MonoBehaviour 
{
    public ScrollRect ScrollRectcomp;
	private LuaFunction dragFun;
	public void Init(LuaFunction function1){
		dragFun = function1;

	}

	// Update is called once per frame
	void LateUpdate () {
		if(dragFun!=null)
            dragFun.Call((double)ScrollRectcomp.horizontalNormalizedPosition);

	}
	void OnDestroy(){
		if (dragFun != null)
			dragFun.Dispose ();
		
		dragFun = null;
		
	}

}
