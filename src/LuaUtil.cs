/*
 * Static helpers for Lua covering platform checks, position, alpha and scale tweens with new
 * endpoints, mapping a world point into canvas coordinates, and starting an AudioSource. Each
 * tween helper writes from and to, rewinds with ResetToBeginning and then calls PlayForward, so
 * the tween starts from the new start value. All of them return silently when the object or
 * component is missing.
 */
using LuaInterface;
using UnityEngine;
using garnoNor.UI;

/// <summary>
/// 这个类提供给Lua使用。
/// </summary>
public class LuaUtil
{
	public static bool IsAndroidPlatform()
	{
		return Application.platform == RuntimePlatform.Android;
	}

	public static bool IsIosPlatform()
	{
		return Application.platform == RuntimePlatform.IPhonePlayer;
	}

	/// <summary>
	/// Moves horizontally at a fixed y, with z pinned to 0. For example, y 10, start_x -100 and
	/// end_x 0 tween from (-100, 10, 0) to (0, 10, 0).
	/// </summary>
	public static void PlayTweenPositionX(UnityEngine.GameObject go, float y, float start_x, float end_x)
	{
		if(go == null)
		{
			return;
		}
        garnoNor.UI.TweenPosition tp = go.GetComponent<garnoNor.UI.TweenPosition>();
        if(tp == null)
        {
        	return;
        }
    	tp.from = new Vector3(start_x, y, 0);
		tp.to = new Vector3(end_x, y, 0);
        tp.ResetToBeginning();
        tp.PlayForward();
	}

	public static void PlayTweenPositionY(UnityEngine.GameObject go, float x, float start_y, float end_y)
	{
		if(go == null)
		{
			return;
		}
        garnoNor.UI.TweenPosition tp = go.GetComponent<garnoNor.UI.TweenPosition>();
        if(tp == null)
        {
        	return;
        }
    	tp.from = new Vector3(x, start_y, 0);
		tp.to = new Vector3(x, end_y, 0);
        tp.ResetToBeginning();
        tp.PlayForward();
	}

	/// <summary>
	/// Arguments come as start/end pairs per axis: start_x, end_x, then start_y, end_y, then
	/// start_z, end_z.
	/// </summary>
	public static void PlayTweenPosition(UnityEngine.GameObject go, float start_x, float end_x, float start_y, float end_y, float start_z, float end_z)
	{
		if(go == null)
		{
			return;
		}
        garnoNor.UI.TweenPosition tp = go.GetComponent<garnoNor.UI.TweenPosition>();
        if(tp == null)
        {
        	return;
        }
		tp.from = new Vector3(start_x, start_y, start_z);
		tp.to = new Vector3(end_x, end_y, end_z);
        tp.ResetToBeginning();
        tp.PlayForward();
	}

	public static void PlayTweenAlpha(UnityEngine.GameObject go, float src, float dst)
	{
		if(go == null)
		{
			return;
		}
        garnoNor.UI.TweenAlpha ta = go.GetComponent<garnoNor.UI.TweenAlpha>();
        if(ta == null)
        {
        	return;
        }
		ta.from = src;
		ta.to = dst;
        ta.ResetToBeginning();
        ta.PlayForward();
	}

	/// <summary>
	/// Gives a uniform scale: src and dst are copied to all three axes.
	/// </summary>
	public static void PlayTweenScale(UnityEngine.GameObject go, float src, float dst)
	{
		if(go == null)
		{
			return;
		}
        garnoNor.UI.TweenScale ts = go.GetComponent<garnoNor.UI.TweenScale>();
        if(ts == null)
        {
        	return;
        }
    	ts.from = new Vector3(src, src, src);
		ts.to = new Vector3(dst, dst, dst);
        ts.ResetToBeginning();
        ts.PlayForward();
	}

	/// <summary>
	/// Needs Camera.main to be present. The viewport point runs 0..1 across the view; it is scaled
	/// by the canvas size and shifted by the pivot. For example, a 1920x1080 canvas with pivot
	/// (0.5, 0.5) and viewport (0.75, 0.5) gives (480, 0).
	/// </summary>
	public static void GetUIPosFromWorldPos(RectTransform canvas, float wx, float wy, float wz, out float sx, out float sy)
	{
		Vector2 postmp = (Vector2)(Camera.main.WorldToViewportPoint(new Vector3(wx, wy, wz)));
        postmp.x *= canvas.sizeDelta.x;
        postmp.y *= canvas.sizeDelta.y;
        postmp.x -= canvas.sizeDelta.x * canvas.pivot.x;
        postmp.y -= canvas.sizeDelta.y * canvas.pivot.y;
        sx = postmp.x;
        sy = postmp.y;
	}

	/// <summary>
	/// Uses the same mapping with an explicit camera. A null camera or canvas returns (0, 0)
	/// instead of throwing.
	/// </summary>
	public static void GetUIPosFromWorldPosition(Camera camera, RectTransform canvas, float wx, float wy, float wz, out float sx, out float sy)
	{
        sx = 0.0f;
        sy = 0.0f;
        if(camera == null || canvas == null)
        {
           return;
        }
		Vector2 postmp = (Vector2)(camera.WorldToViewportPoint(new Vector3(wx, wy, wz)));
        postmp.x *= canvas.sizeDelta.x;
        postmp.y *= canvas.sizeDelta.y;
        postmp.x -= canvas.sizeDelta.x * canvas.pivot.x;
        postmp.y -= canvas.sizeDelta.y * canvas.pivot.y;
        sx = postmp.x;
        sy = postmp.y;
	}

	public static void PlayAudioSourceIfCan(UnityEngine.GameObject go)
	{
		if(go == null)
		{
			return;
		}
        UnityEngine.AudioSource audioSource = go.GetComponent<UnityEngine.AudioSource>();
        if(audioSource == null)
        {
        	return;
        }

        // Skipping when already playing keeps repeated calls from restarting the clip.
        if(audioSource.isPlaying)
        {
        	return;
        }

        audioSource.Play();
	}
}
