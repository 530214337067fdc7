/*
 * Static helpers that configure tween components already present on a GameObject, for calls from
 * Lua. The Play methods set the range and duration, reset and play forward, some with a Lua
 * callback. The Set methods only store values and a delay without starting anything. Each method
 * returns silently when the object or the component is missing.
 */
using UnityEngine;
using garnoNor.UI;
using LuaInterface;

//以下脚本是为服务lua脚本所写，如果不是需要，尽量使用Unity脚本
public class TweenHelper {
	
	public static void PlayTweenValueComponent(GameObject obj, float from, float to, float time, LuaFunction fun)
	{
		if(obj==null)
			return;
		
		TweenValue tween = obj.GetComponent<TweenValue>();
		
		if(tween == null)
			return;
			
		tween.from 			= from;
		tween.to 			= to;
		tween.duration		= time;
		
		// The Lua function goes through Init here, while the other play methods use
		// SetOnFinishedCallback.
		tween.Init(fun);
		tween.ResetToBeginning();
		tween.tweenFactor = 0.0f;
		tween.Play(true);
	}
	
	public static void PlayTweenRotationComponent(GameObject obj, float from, float to, float time, LuaFunction fun)
	{		
		if(obj==null)
			return;
		
		TweenRotation tween = obj.GetComponent<TweenRotation>();
		
		if(tween == null)
			return;
			
		// Rotation only turns about the z axis, between the two given angles.
		tween.from 			= new Vector3(0.0f, 0.0f, from);
		tween.to 			= new Vector3(0.0f, 0.0f, to);
		tween.duration		= time;
		
		tween.SetOnFinishedCallback(fun);
		tween.ResetToBeginning();
		tween.tweenFactor = 0.0f;
		tween.Play(true);
	}
	
	
	/// <summary>
	/// The scale is uniform on all three axes, and no finish callback is set.
	/// </summary>
	public static void PlayTweenScaleComponent(GameObject obj, float from, float to, float duration)
	{
		if(obj==null)
			return;
		
		TweenScale tween = obj.GetComponent<TweenScale>();
		
		if(tween == null)
			return;
		
		tween.from			= new Vector3(from, from, from);
		tween.to 			= new Vector3(to, to, to);
		tween.duration		= duration;
		
		tween.ResetToBeginning();
		tween.Play(true);
		
		
	}
	
	/// <summary>
	/// Unlike PlayTweenScaleComponent, this also stores a delay and does not start the tween.
	/// </summary>
	public static void SetTweenScaleComponent(GameObject obj, float from, float to, float duration, float delay)
	{
		if(obj==null)
			return;
		
		TweenScale tween = obj.GetComponent<TweenScale>();
		if(tween == null)
			return;
		tween.from.Set(from,from,from);
		tween.to.Set(to,to,to);
		tween.duration = duration;
		tween.delay = delay;

	}

	/// <summary>
	/// Stores the anchored y range and timing without playing; ReplayTweenComponent can start it.
	/// </summary>
	public static void SetTweenAnchoredPosYComponent(GameObject obj, float from, float to, float duration, float delay)
	{
		if(obj==null)
			return;
		
		TweenAnchoredPosY tween = obj.GetComponent<TweenAnchoredPosY>();
		if(tween == null)
			return;
		
		tween.from 			= from;
		tween.to 			= to;
		tween.delay 		= delay;
		tween.duration		= duration;
	}
	
	public static void SetUITweenPositionComponent(GameObject obj, float xFrom, float xTo, float yFrom, float yTo, float duration, float delay)
	{
		if(obj==null)
			return;
		
		TweenPosition tween = obj.GetComponent<TweenPosition>();
		if(tween == null)
		return;

		// z is fixed at 0 for both ends of the move.
		tween.from = new Vector3(xFrom,yFrom,0);
	    tween.to = new Vector3(xTo,yTo,0);
		tween.duration = duration;
		tween.delay = delay;
	}

	public static void SetTweenAlphaComponent(GameObject obj, float alphaFrom, float alphaTo, float duration, float delay)
	{
		if(obj==null)
			return;
		TweenAlpha tween = obj.GetComponent<TweenAlpha>();
		if(tween == null)
		return;
		tween.from = alphaFrom;
		tween.to = alphaTo;
		tween.duration = duration;
		tween.delay = delay;
	}

	public static void PlayTweenAmountComponent(GameObject obj, float from, float to, float duration, LuaFunction func)
	{
		if(obj==null)
			return;
		
		TweenAmount tween = obj.GetComponent<TweenAmount>();
		
		if(tween == null)
			return;
		
		tween.from			= from;
		tween.to 			= to;
		tween.duration		= duration;

		// The finish callback is attached before the tween is reset and played forward.
		tween.SetOnFinishedCallback(func);
		tween.ResetToBeginning();
		tween.Play(true);
	}

	public static void ReplayTweenComponent(GameObject obj)
	{
		if(obj==null)
			return;

		// Restarts every Tweener component on the object from its beginning, playing forward, so
		// values stored by the Set methods take effect together.
		Tweener[] tweens = obj.GetComponents<Tweener>();
		for (int i = 0; i < tweens.Length; i++)
		{
			tweens[i].ResetToBeginning();
			tweens[i].PlayForward();
		}
	}
}
