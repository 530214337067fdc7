/*
 * Sits on an item inside a ScrollRect and decides, drag by drag, whether the gesture belongs to
 * Lua or to the scroll view. The first drag event's direction fixes that choice for the rest of
 * the gesture. Gestures whose upward rise exceeds tanAngle times their sideways movement go to the
 * Lua drag callbacks; all others are forwarded to the scroll view. Clicks with little movement go
 * to the Lua click callback.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using LuaInterface;

public class DragScrollView : EventTrigger {

 	public LuaFunction OnDragBeginCallback { get; set; }
	public LuaFunction OnDragCallback      { get; set; }
	public LuaFunction OnDragEndCallback   { get; set; }
	public LuaFunction OnClickCallback     { get; set; }


	/// <summary>
	/// Tanget of the angle within which the drag operation will be handled by the scroll view.
	/// </summary>
	//这个值是判断是否拖拽的临界值
	public float tanAngle = 0.15f;
	/// <summary>
	/// True while the current gesture is claimed for Lua.
	/// </summary>
	private bool isDrag;
	private Vector2 mousePos;
	/// <summary>
	/// Set at drag start so that only the first OnDrag of a gesture classifies it.
	/// </summary>
	private bool flag = true;
	
	public UnityEngine.UI.ScrollRect scrollView;
	/// <summary>
	/// Serialized value that OnEnable moves into scrollView when scrollView is unset.
	/// </summary>
	[HideInInspector][SerializeField] UnityEngine.UI.ScrollRect draggablePanel;
	
	Transform   mTrans;
	UnityEngine.UI.ScrollRect  mScroll;
	/// <summary>
	/// Set when scrollView came from, or matches, the nearest parent ScrollRect. It is then looked
	/// up again whenever the component is re-enabled.
	/// </summary>
	bool        mAutoFind = false;
	bool        mStarted  = false;
	
	void OnEnable ()
	{
		mTrans = transform;
		if (scrollView == null && draggablePanel != null)
		{
			scrollView = draggablePanel;
			draggablePanel = null;
		}

		// Before Start, OnEnable skips the lookup, and Start performs it instead.
		if (mStarted)
		{
			if (mAutoFind || mScroll == null)
				FindScrollView();
		}
	}
	
	void Start ()
	{
		mStarted = true;
		FindScrollView();
	}

	public void Init(LuaFunction onDragBeginCallback, LuaFunction onDragCallback, LuaFunction onDragEndCallback, LuaFunction onClickCallback){
		OnDragBeginCallback = onDragBeginCallback;
		OnDragCallback = onDragCallback;
		OnDragEndCallback = onDragEndCallback;
		OnClickCallback = onClickCallback;
	}
	
	/// <summary>
	/// Try to find the scroll view on empty objects the object might be attached to.
	/// </summary>
	void FindScrollView ()
	{
		// GetComponentInParent also checks this object itself.
		UnityEngine.UI.ScrollRect sv = mTrans.GetComponentInParent<UnityEngine.UI.ScrollRect>();

		if (scrollView == null || mAutoFind)
		{
			scrollView = sv;
			mAutoFind = true;
		}
		else if (scrollView == sv)
		{
			mAutoFind = true;
		}
		mScroll = scrollView;
	}

	/// <summary>
	/// Drag event mixed with event from the scroll view
	/// </summary>
    public override void OnBeginDrag(PointerEventData eventData)
    {
        flag = true;
        isDrag = false;
        // The scroll view always gets the begin and end events, even for drags claimed by Lua.
        scrollView.OnBeginDrag(eventData);
    }

    public override void OnDrag(PointerEventData eventData)
    {
        if (flag)
        {
            float offsetX = Math.Abs(eventData.pressPosition.x - eventData.position.x);
            float offsetY = eventData.pressPosition.y - eventData.position.y;
            // Raising offsetX to a small minimum avoids dividing by zero when the first move is
            // purely vertical.
            offsetX = Math.Max(offsetX, 0.001f);
            float scale = offsetY / offsetX;
            // Example with tanAngle 0.15: a first move of 10 right and 5 up gives -0.5, so Lua
            // takes the gesture; 10 right and 1 up gives -0.1, so the scroll view does.
            isDrag = scale < -tanAngle ? true : false;
            if (isDrag && OnDragBeginCallback != null)
            {
                OnDragBeginCallback.Call();
            }
            flag = false;
        }
        if (isDrag)
        {
            if (OnDragCallback != null)
            {
                OnDragCallback.Call();
            }
        }
        else
        {
            scrollView.OnDrag(eventData);
        }
    }

    public override void OnInitializePotentialDrag(PointerEventData eventData)
    {
        scrollView.OnInitializePotentialDrag(eventData);
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        if (isDrag)
        {
            if (OnDragEndCallback != null)
            {
                OnDragEndCallback.Call();
            }
        }
        scrollView.OnEndDrag(eventData);
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        // A click counts only if the pointer ended within 5 units of where it went down, on both
        // axes.
        float offsetX = Math.Abs(eventData.pressPosition.x - eventData.position.x);
        float offsetY = Math.Abs(eventData.pressPosition.y - eventData.position.y);
        if (OnClickCallback != null && offsetX <= 5f && offsetY <= 5f)
        {
            OnClickCallback.Call();
        }
    }

}
