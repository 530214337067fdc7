/*
 * Turns a horizontal drag into at most one Lua page-turn call per drag gesture. It holds two Lua
 * callbacks from Init and disposes them on destroy.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using LuaInterface;
using garnoNor.UI;

public class HFlipDragHandler : MonoBehaviour,IDragHandler,IEndDragHandler
{
	private LuaFunction pageUp;
	private LuaFunction pageDown;
	private bool flag = true;

	public void Init(LuaFunction fun1, LuaFunction fun2){
		pageUp = fun1;
		pageDown = fun2;

	}

	public void OnDrag(PointerEventData data){
		// Leftward motion past -0.3 of the normalized delta calls pageUp, and rightward past 0.7
		// calls pageDown. flag blocks further calls until OnEndDrag resets it.
		if(data.delta.normalized.x < -0.3f){
				if(pageUp!=null && flag == true){
					pageUp.Call();
					flag = false;
				}
		}
		else if(data.delta.normalized.x > 0.7f){
			if(pageDown!=null && flag == true){
				pageDown.Call();
				flag = false;
			}
		}	
	}

	public void OnEndDrag(PointerEventData eventData){
		flag = true;
	}

	void OnDestroy(){
		if(pageUp != null)
			pageUp.Dispose();
		pageUp = null;
		if(pageDown != null)
			pageDown.Dispose();
		pageDown = null;
	}
}
