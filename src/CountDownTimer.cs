/*
 * Shows the time left until an end time, given in epoch seconds, in the attached Text and
 * refreshes it once a second. An optional Lua function is called on each refresh, and another once
 * the time has run out.
 */
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("Count Down Timer")]
[ExecuteInEditMode]
[RequireComponent(typeof(Text))]
public class CountDownTimer : MonoBehaviour
{
    private int endTime;
    private LuaFunction callback;
    private LuaFunction updateCall;
    private Text txtTime;
    private string formatStr;
    private bool alwaysShowHour = true;

    public void SetCountDownTimer(int endTime, bool alwaysShowHour, LuaFunction callback, string formatStr, LuaFunction updateCall)
    {
        this.endTime = endTime;
        this.callback = callback;
        txtTime = gameObject.GetComponent<Text>();
        this.formatStr = formatStr;
        this.alwaysShowHour = alwaysShowHour;
        this.updateCall = updateCall;
        // Cancels any repeating refresh from an earlier call before the immediate first update.
        // Repeating starts only if that update still found time left.
        this.CancelInvoke();
        if (UpdateCountDown())
        {
            InvokeRepeating("UpdateCountDown", 1.0f, 1.0f); //只用作影响显示  
        }
    }

    private bool UpdateCountDown()
    {
        double now = GameTime.CurrentSecondsSinceEpoch();
        // The cast truncates toward zero, so the display stays at 00:00 and expiry fires only once
        // now is at least a full second past endTime.
        int leftTime = (int)(endTime - now);
        if (leftTime < 0)
        {
            this.CancelInvoke();
            if (callback != null)
            {
                callback.Call();
            }
            return false;
        }
        else
        {
            if (updateCall != null)
            {
                updateCall.Call();
            }
            // Example: 3725 seconds shows 01:02:05. With alwaysShowHour false and less than an
            // hour left, 125 seconds shows 02:05.
            int hour = leftTime / 3600;
            int minute = (leftTime % 3600) / 60;
            int seconds = leftTime % 60;
            string strReturn = null;
            if (hour > 0 || alwaysShowHour)
            {
                strReturn = string.Format("{0:D2}:{1:D2}:{2:D2}", hour, minute, seconds);
            }
            else
            {
                strReturn = string.Format("{0:D2}:{1:D2}", minute, seconds);
            }
            if (string.IsNullOrEmpty(formatStr))
            {
                txtTime.text = strReturn;
            }
            else
            {
                // formatStr receives the time text as argument {0}.
                txtTime.text = string.Format(formatStr, strReturn);
            }
            return true;
        }
    }
}
