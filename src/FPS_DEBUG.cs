using UnityEngine;

/// <summary>
/// Shows the average frame rate over each measuring window, for example 50 frames in 1.02 s shows
/// about 49.
/// </summary>
public class FPS_DEBUG : MonoBehaviour
{

    #region Public fields

    ///<summary>
    /// FPS受评估的时间间隔 Estimate FPS time delta
    ///</summary>
    public float fpsMeasuringDelta = 1.0f;

    #endregion

    ///<summary>
    /// GUI Display Style
    ///</summary>
    public GUIStyle style;

    #region private fields

    ///<summary>
    /// 前一次估算 时间差值 Previous estimation delta
    ///</summary>
    private float timePassed;

    ///<summary>
    /// 帧数计数器 Frame Counter
    ///</summary>
    private int m_FrameCount = 0;

    ///<summary>
    /// FPS
    ///</summary>
    private float m_FPS = 0.0f;

    #endregion

    #region System methods

    void Start()
    {
        timePassed = 0.0f;
    }

    void Update()
    {
        m_FrameCount = m_FrameCount + 1;
        timePassed = timePassed + Time.deltaTime;

        if (timePassed > fpsMeasuringDelta)
        {
            // Averages over the real elapsed time, which can run a little past fpsMeasuringDelta.
            m_FPS = m_FrameCount / timePassed;

            timePassed = 0.0f;
            m_FrameCount = 0;
        }
    }
    /// <summary>
    /// 显示FPS
    /// </summary>
    private void OnGUI()
    {        
            GUI.Label(new Rect(10, 10, 100, 50), m_FPS.ToString(), style);
        
    }
    #endregion
}
