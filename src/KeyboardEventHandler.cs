/*
 * Turns keyboard show and hide messages into calls on registered delegates. The first instance to
 * wake becomes the static instance and later ones do not replace it; listeners subscribe with
 * RegisterEvent and unsubscribe with the same delegates.
 */
using UnityEngine;

public class KeyboardEventHandler : MonoBehaviour
{
    public delegate void OnKeyboardWillShow(float height,float duration);
    public delegate void OnKeyboardHide();

    private OnKeyboardWillShow _onKeyboardWillShow = null;
    private OnKeyboardHide _onKeyboardHide = null;

    public static KeyboardEventHandler instance = null;

    void Awake()
    {
        if(null == instance)
            instance = this;
    }

    public void iOSOnKeyboardWillShow(string param)
    {
        // param is read as two space-separated numbers, height then duration; float.Parse throws
        // if either is missing or malformed.
        string[] delim = param.Split(new char[] { ' ' });
        Debug.LogError("on will show called ");
        Debug.LogError(float.Parse(delim[0]));
        Debug.LogError(float.Parse(delim[1]));
        if(null != _onKeyboardWillShow)
        {
            _onKeyboardWillShow(float.Parse(delim[0]),float.Parse(delim[1]));
        }
    }

    public void iOSOnKeyboardHide()
    {
        if (null != _onKeyboardHide)
        {
            _onKeyboardHide();
        }
    }

    public void RegisterEvent(OnKeyboardWillShow onShow,OnKeyboardHide onHide)
    {
        _onKeyboardWillShow += onShow;
        _onKeyboardHide += onHide;
    }

    public void UnRegisterEvent(OnKeyboardWillShow onShow,OnKeyboardHide onHide)
    {
        _onKeyboardWillShow -= onShow;
        _onKeyboardHide -= onHide;
    }

}
