/*
 * Resizes the attached RectTransform once, at Start, to fit the screen aspect. Screens 16:10 or
 * wider keep a height of 720, while narrower screens get a fixed 16:10 width and a taller height.
 */
using UnityEngine;

/// <summary>
/// 这个脚本用于调整UIRoot为匹配16:9~16:10的界面内容处理
/// </summary>
public class RectTransformControl : MonoBehaviour
{
    /// <summary>
    /// 最宽比例，16比9
    /// </summary>
    const float s_targetMaxAspect = 16f / 9f;

    /// <summary>
    /// 最窄比例，16比10
    /// </summary>
    const float s_targetMinAspect = 16f / 10f;

    /// <summary>
    /// 基础适配高度
    /// </summary>
    const float s_baseHeight = 720f;
    
	// Use this for initialization
	void Start () {
        float curAspect = (float)Screen.width / (float)Screen.height;
        RectTransform rect = GetComponent<RectTransform>();
        float destWidth = 0;
        float destHeight = s_baseHeight;
        
        // A screen narrower than 16:10, e.g. 4:3 (1.333), gets a width of 720 × 1.6 = 1152 and a
        // height of 1152 / 1.333 ≈ 864.
        if (curAspect < s_targetMinAspect)
        {
            destWidth = destHeight * s_targetMinAspect;
            destHeight = destWidth / curAspect;
        }
        else if (curAspect > s_targetMaxAspect)
        {
            // Both remaining branches keep the height at 720 and scale the width, so 16:9 gives
            // 1280 × 720.
            destWidth = destHeight * curAspect;
        }
        else
        {
            destWidth = destHeight * curAspect;
        }
        
        rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, destWidth);
        rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, destHeight);
	}
}
