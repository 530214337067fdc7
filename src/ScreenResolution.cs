/*
 * Lowers the render resolution on tall displays according to a saved preference and records the
 * chosen size in GlobalData. SetScreenResolution computes the size once and caches it in
 * scaleWidth and scaleHeight, then on each call reapplies it if the display size differs. Awake
 * and resuming from pause both call it.
 */
using UnityEngine;

using System;

public class ScreenResolution : MonoBehaviour
{

    private int scaleWidth = 0;
    private int scaleHeight = 0;
    private bool needUpdate = false;

    /// <summary>
    /// Setting 1 keeps the native size, while 2 and 3 select the scale tables below. Missing or
    /// out-of-range values become 1.
    /// </summary>
    int GetSRSetting()
    {
        int setting = PlayerPrefs.GetInt("ScreenResolution", 0);
        if (setting <= 0)
            return 1;
        if (setting > 3)
            return 1;
        return setting;
    }

    // Set screen resolution
    public void SetScreenResolution()
    {
        // Both are zero only before the first computation, so later calls reuse the cached size
        // and this instance does not reread a changed preference.
        if (scaleWidth == 0 && scaleHeight == 0)
        {
            int setting = GetSRSetting();

            int w = Screen.currentResolution.width;
            int h = Screen.currentResolution.height;
            scaleWidth = w;
            scaleHeight = h;

            // Setting 2 divides by 1.2 with a 900-pixel floor and setting 3 by 1.5 with a
            // 720-pixel floor, applied only when the height is above that floor. Example:
            // 2560x1440 at setting 3 gives 1706x960. At setting 2, 2400x1000 would drop to 833
            // high, so the height becomes 900 and the width 2160 to keep the aspect ratio.
            if (h > 720 && setting != 1)
            {
                int[] refHeight = new int[2] { 900, 720 };
                float[] scale = new float[2] { 1.2f, 1.5f };
                int i = setting - 2;
                float s = scale[i];
                if (h > refHeight[i])
                {
                    float nw = w / s;
                    float nh = h / s;
                    if (nh >= refHeight[i])
                    {
                        scaleWidth = Mathf.FloorToInt(nw);
                        scaleHeight = Mathf.FloorToInt(nh);
                    }
                    else
                    {
                        scaleHeight = refHeight[i];
                        scaleWidth = Mathf.FloorToInt(((float)w / h) * scaleHeight);
                    }
                }
            }
        }

        // Set screen to the scale settings calculated earlier
        if (scaleWidth > 0 && scaleHeight > 0)
        {
            // A failure is logged, and the sizes are then not stored in GlobalData.
            try
            {
                if (scaleWidth != Screen.currentResolution.width
                    || scaleHeight != Screen.currentResolution.height)
                {
                    Debug.Log("Set resolution " + scaleWidth + " " + scaleHeight);
                    Screen.SetResolution(scaleWidth, scaleHeight, true);

                }
                Singleton<GlobalData>.Instance.ScreenWidth = scaleWidth;
                Singleton<GlobalData>.Instance.ScreenHeight = scaleHeight;

            }
            catch (Exception e)
            {
                Debug.LogError("set screen resolution fail " + e.Message);
            }
        }
    }

    public void Awake()
    {
        SetScreenResolution();
    }

    public void OnApplicationPause(bool pause)
    {
        if (pause == false)
        {
            SetScreenResolution();
        }
    }
}
