/*
 * Moves its object in equal steps from src to dst on a repeating Invoke timer; SetArmy cancels any
 * earlier timer before starting again.
 */
using UnityEngine;
using System;

[AddComponentMenu("March Army")]
[DisallowMultipleComponent]
public class MarchArmy : MonoBehaviour
{
	private Transform transform;
	private Vector3 src;
	private Vector3 dst;
	
	private int curUpdateNum;
	private int maxUpdateNum;

    private float repeatRate;

	private DateTime leaveTime = DateTime.Now;

	public void SetArmy(Vector3 src, Vector3 dst, float firstCall, float repeatRate, float totalTime)
	{
		this.src = src;
		this.dst = dst;

		// Step count rounds up: 10 seconds at 0.3 gives 34 steps, so the last step lands slightly
		// after totalTime.
		this.maxUpdateNum = Mathf.CeilToInt(totalTime/repeatRate);
		this.curUpdateNum = 0;

		transform = gameObject.transform;

        this.repeatRate=repeatRate;
		CancelInvoke();
		InvokeRepeating("UpdateArmy", firstCall, repeatRate);
	}

	void UpdateArmy()
	{
		// The tick after the last step snaps to dst and stops.
		if(curUpdateNum >= maxUpdateNum)
		{
			transform.localPosition = dst;
			CancelInvoke();
            return;
		}

		curUpdateNum++;
		// Step n of N places the object at src + (dst - src) * n / N.
		transform.localPosition = src + (dst - src) * curUpdateNum/maxUpdateNum;
	}

	void OnApplicationPause(bool pauseStatus)
	{
		if(pauseStatus)
		{
			leaveTime = DateTime.Now;
			return;
		}

		double deltaTime = (DateTime.Now - leaveTime).TotalSeconds;
        if (deltaTime > 0 && repeatRate > 0)
		{
			// On resume, ticks missed while paused are skipped: 3 seconds at 0.3 adds 10;
			// overshooting the step count makes the next tick snap to dst.
			curUpdateNum += (int)(deltaTime / repeatRate);
		}
	}
}
