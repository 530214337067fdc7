/*
 * Tracks whether a scroll-list item overlaps its scroll view's viewport and reports each change to
 * a Lua callback. Start captures the viewport's world rect once, subscribes to the ScrollRect's
 * value changes and runs a first check. Each scroll event then compares the item's world rect with
 * that stored rect.
 */
using UnityEngine;
using LuaInterface;
using UnityEngine.UI;
using System;

[RequireComponent(typeof(RectTransform))]
[AddComponentMenu("ScrollItemAutoDetecter")]
public class ScrollItemAutoDetecter : MonoBehaviour
{
    public LuaFunction OnVisibilityChanged { get; set; }
    private RectTransform _rectTransorm;
    private bool _visible;
    private Rect _viewportRect = Rect.zero;
    private ScrollRect _scrollComp;

    // Use this for initialization
    void Start()
    {
        _visible = false;
        _rectTransorm = this.gameObject.GetComponent<RectTransform>();

        // Expects the item under a content object under the viewport, with the ScrollRect on the
        // viewport's parent; any other nesting makes these lookups fail.
        var scrollRect = this.transform.parent.parent;
        var viewport = scrollRect.GetComponent<RectTransform>();
        var conners = new Vector3[4];
        viewport.GetWorldCorners(conners);
        // World corners run bottom-left, top-left, top-right, bottom-right, so [0] and [2] span
        // the rect. The rect is not refreshed if the viewport later moves or resizes.
        _viewportRect = new Rect(conners[0], conners[2] - conners[0]);

        _scrollComp = scrollRect.parent.GetComponent<ScrollRect>();
        _scrollComp.onValueChanged.AddListener(OnScrollValueChanged);
        RecalcVisibility();
    }

    void OnDestroy()
    {
        // The scroll view may outlive its items, so the listener goes with the item.
        if (_scrollComp != null)
        {
            _scrollComp.onValueChanged.RemoveListener(OnScrollValueChanged);
        }
    }

    private void OnScrollValueChanged(Vector2 value)
    {
        this.RecalcVisibility();
    }

    private void RecalcVisibility()
    {
        if (!this.gameObject.activeSelf) return;

        var visible = IsVisible();
        // The script callback fires only on a change. Visibility is checked at Start and then on
        // scroll events.
        if (visible != _visible)
        {
            if (OnVisibilityChanged != null)
            {
                OnVisibilityChanged.Call(visible);
            }
        }
        _visible = visible;
    }

    void OnDisable()
    {
        // Clearing the flag means the first check after re-enabling reports a visible item as a
        // change again.
        _visible = false;
    }

    private bool IsVisible()
    {
        var conners = new Vector3[4];
        _rectTransorm.GetWorldCorners(conners);
        var r =new Rect(conners[0], conners[2] - conners[0]);
        return r.Overlaps(_viewportRect);
    }
}
