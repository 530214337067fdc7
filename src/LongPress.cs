/*
 * Selectable that reports a long press, a release and a pointer leave to Lua functions.
 * OnPointerDown starts a timer that Update checks each frame; once delay seconds pass, the
 * long-press function runs once for that press. Release and leave both end the timer, so only the
 * first of them after a press calls its function.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using LuaInterface;

public class LongPress : Selectable, IPointerDownHandler, IPointerUpHandler
{
    public float delay = 0.5f;
    private bool startCountDown;
    private float pointDownTime;
    private bool IsLongPressCalled;

    private LuaFunction onLongPress = null;
    private LuaFunction onPointLeave = null;
    private LuaFunction onPointUp = null;


    public void SetEventHandler(LuaFunction handlerOnPointDown, LuaFunction handlerOnPointUp, LuaFunction handlerOnPointLeave, float delay)
    {
        // Old functions are disposed before being replaced and OnDestroy disposes the last ones,
        // so this component owns each function passed in; the first argument is the long-press
        // handler.
        if (onLongPress != null)
        {
            onLongPress.Dispose();
        }
        onLongPress = handlerOnPointDown;

        if (onPointUp != null)
        {
            onPointUp.Dispose();
        }
        onPointUp = handlerOnPointUp;

        if (onPointLeave != null)
        {
            onPointLeave.Dispose();
        }
        onPointLeave = handlerOnPointLeave;
        this.delay = delay;
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        base.OnPointerDown(eventData);
        IsLongPressCalled = false;
        startCountDown = true;
        pointDownTime = Time.time;
    }

    public override void OnPointerExit(PointerEventData eventData)
    {
        base.OnPointerExit(eventData);
        if (startCountDown && onPointLeave != null)
        {
            onPointLeave.Call();
        }
        startCountDown = false;
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        base.OnPointerUp(eventData);
        // The release handler runs even if the long press already fired.
        if (startCountDown && onPointUp != null)
        {
            onPointUp.Call();
        }
        startCountDown = false;
    }

    protected void Update()
    {
        if (!IsLongPressCalled && startCountDown)
        {
            // With delay 0.5, a press at time 10.0 fires once Time.time reaches 10.5.
            if ((Time.time - pointDownTime) >= delay)
            {
                IsLongPressCalled = true;
                if (onLongPress != null)
                {

                    onLongPress.Call();
                }
            }
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (onLongPress != null)
        {
            onLongPress.Dispose();
        }
        if (onPointLeave != null)
        {
            onPointLeave.Dispose();
        }
        if (onPointUp != null)
        {
            onPointUp.Dispose();
        }
    }

}
