using UnityEngine;
using UnityEngine.EventSystems;
using LuaInterface;

//IDis一定要有，否则lua中调用不了
public class CustomPointerHandler : MonoBehaviour ,IPointerDownHandler, IPointerUpHandler 
{
	private LuaFunction pointerDownFun;
	private LuaFunction pointerUpFun;

	/// <summary>
	/// Disposes the held Lua references before they are replaced or the handler is destroyed, so
	/// the old functions are freed.
	/// </summary>
	private void Cleanup()
	{
		if (pointerDownFun != null)
		{
			pointerDownFun.Dispose();
			pointerDownFun = null;
		}
		if (pointerUpFun != null)
		{
			pointerUpFun.Dispose();
			pointerUpFun = null;
		}
	}

	public void Init (LuaFunction function1, LuaFunction function2) {
		Cleanup();
		pointerDownFun 		= function1;
		pointerUpFun 		= function2;

	}


	/// <summary>
	/// Pointer down and up only call the scripts with no event data; a null function is skipped.
	/// </summary>
	public void OnPointerDown(PointerEventData eventData) {
     if(pointerDownFun!=null)
       pointerDownFun.Call();
    }
 
     public void OnPointerUp(PointerEventData eventData) {
	 if(pointerUpFun!=null)
       pointerUpFun.Call();
    }
		
	void OnDestroy() {
		Cleanup();
	}

}
