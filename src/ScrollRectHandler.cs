/*
 * Passes drag input on a ScrollRect to Lua callbacks. Begin, drag and end events are forwarded as
 * they arrive. During a drag, the Up or Down callback fires once when the content is dragged past
 * a normalized-position threshold, and ending the drag rearms it. ScrollToValue jumps to a
 * vertical position after suspending inertia until the end of the frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent (typeof(ScrollRect))]
public class ScrollRectHandler : MonoBehaviour, IDragHandler, IEndDragHandler, IBeginDragHandler
{
    public LuaFunction UpCallback { get; set; }
    public LuaFunction DownCallback { get; set; }

    public LuaFunction EndDragCallback { get; set; }
    public LuaFunction BeginDragCallback { get; set; }
    public LuaFunction OnDragCallback { get; set; }

    /// <summary>
    /// Both are compared with verticalNormalizedPosition, where 1 is the top and 0 the bottom.
    /// Awake sets them to 1 and 0.25.
    /// </summary>
    public float UpThresholdPos { get; set; }
    public float DownThresholdPos { get; set; }

    private ScrollRect scrollRect;
    private float cacheDecelerationRate;
    private float cacheScrollSensitivity;
    /// <summary>
    /// Cleared when Up or Down fires and set again only in OnEndDrag, so one drag triggers at most
    /// one of them.
    /// </summary>
    private bool flag = true;
    void Awake()
    {
        this.UpThresholdPos = 1;
        this.DownThresholdPos = 0.25f;
        scrollRect = this.GetComponent<ScrollRect>();
        // These are cached so ScrollMove can restore them after ScrollToValue sets them to zero.
        cacheDecelerationRate = scrollRect.decelerationRate;
        cacheScrollSensitivity = scrollRect.scrollSensitivity;
    }
    public void Init(LuaFunction upCallback)
    {
        UpCallback = upCallback;
    }

    public void InitWithDarg(LuaFunction upCallback, LuaFunction downCallback)
    {
        UpCallback = upCallback;
        DownCallback = downCallback;
        var tempScrollRect = this.gameObject.GetComponent<ScrollRect>();
    }
    #region IDragHandler implementation
    public void OnDrag(PointerEventData data)
    {
        // Dragging upward (positive delta.y) with the default of 0.25 fires Down once the view is
        // in its bottom quarter.
        if (data.delta.y > 0)
        {
            if (DownCallback != null && scrollRect.verticalNormalizedPosition <= DownThresholdPos && flag)
            {
                DownCallback.Call();
                flag = false;
            }
        }
        else if(data.delta.y < 0)
        {
            // Dragging downward fires Up only at the very top, with the position at least 1 by
            // default.
            if (UpCallback != null && scrollRect.verticalNormalizedPosition >= UpThresholdPos && flag)
            {
                UpCallback.Call();
                flag = false;
            }
        }

        if (OnDragCallback != null)
        {
            OnDragCallback.Call(data.delta);
        }
    }
    #endregion

    public void OnEndDrag(PointerEventData eventData)
    {
        flag = true;

        if (EndDragCallback != null)
        {
            EndDragCallback.Call();
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (BeginDragCallback != null)
        {
            BeginDragCallback.Call();
        }
    }

    /// <summary>
    /// 将竖直滚动移动到某一位置
    /// </summary>
    public void ScrollToValue(float val)
    {
        // Inertia, deceleration and scroll sensitivity are suspended until the coroutine restores
        // them after the end of the frame.
        scrollRect.decelerationRate = 0;
        scrollRect.scrollSensitivity = 0;
        scrollRect.inertia = false;
        AsyncLoader.Instance().StartCoroutine(ScrollMove(val));
    }

    IEnumerator ScrollMove(float val)
    {
        yield return new WaitForEndOfFrame();

        scrollRect.inertia = true;
        scrollRect.decelerationRate = cacheDecelerationRate;
        scrollRect.scrollSensitivity = cacheScrollSensitivity;
        // StopMovement drops any leftover velocity, and Clamp01 limits the target, so 1.3 becomes
        // 1, the top.
        scrollRect.StopMovement();

        scrollRect.verticalNormalizedPosition = Mathf.Clamp01(val);
    }

    public void SetOnValueChangedCallback(LuaFunction func)
    {
        ScrollRect scrollRect = this.gameObject.GetComponent<ScrollRect>();
        if (scrollRect != null)
        {
            // This also drops other runtime listeners, such as the one ScrollItemAutoDetecter
            // adds, so only func stays on this ScrollRect.
            scrollRect.onValueChanged.RemoveAllListeners();
            scrollRect.onValueChanged.AddListener((Vector2 v2)=> {
                func.Call(v2);
            });
        }         
    }

    
}
