/*
 * Slides its own RectTransform up with a tween when the keyboard appears and drops it back to y 0
 * when it hides, by subscribing to KeyboardEventHandler.instance. Registration happens in Awake
 * only if that instance already exists, so the handler must wake first; OnDestroy unsubscribes the
 * same methods.
 */
using UnityEngine;

public class KeyboardEventProc : MonoBehaviour
{
    void Awake()
    {
        if (null != KeyboardEventHandler.instance)
        {
            KeyboardEventHandler.instance.RegisterEvent(OnKeyboardWillShow, OnKeyboardHide);
        }
    }


    void OnDestroy()
    {
        if (null != KeyboardEventHandler.instance)
        {
            KeyboardEventHandler.instance.UnRegisterEvent(OnKeyboardWillShow, OnKeyboardHide);
        }
    }

    void OnKeyboardWillShow(float height,float duration)
    {
        var rectTrans = gameObject.GetComponent<RectTransform>();
        if(null == rectTrans)
        {
            Debug.LogError("rect transform should not be null");
            return ;
        }

        var tweenComp = gameObject.GetComponent<garnoNor.UI.TweenAnchoredPosY>();
        if(null == tweenComp)
        {
            Debug.LogError("tween anchored y should not be null");
            return ;
        }

        tweenComp.from = rectTrans.anchoredPosition.y;
        // Target y is the height divided by scaleFactor when positive, less blackSide, floored at
        // 0: height 600, scale 2, blackSide 40 gives 600 / 2 - 40 = 260.
        tweenComp.to = height;
        if(Singleton<GlobalData>.Instance.scaleFactor > 0)
        {
            tweenComp.to /= Singleton<GlobalData>.Instance.scaleFactor;
        }
        Debug.LogError("keyboard wrap 1 " + tweenComp.to);
        tweenComp.to -= Singleton<GlobalData>.Instance.blackSide;
        tweenComp.to = Mathf.Max(tweenComp.to,0);
        Debug.LogError("keyboard wrap 2 " + tweenComp.to);
        tweenComp.duration = duration;
        tweenComp.PlayForward();
    }

    void OnKeyboardHide()
    {
        RectTransform rectTrans = gameObject.GetComponent<RectTransform>() ;
        // Hiding snaps straight to 0 without the tween.
        rectTrans.anchoredPosition = new Vector2(rectTrans.anchoredPosition.x, 0) ;
    }
}
