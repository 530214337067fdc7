/*
 * Static helpers that act on a GameObject's UI and rendering components: text, images, sliders,
 * input fields, materials, canvas order, event triggers, layers and animator state. Setters and
 * getters return silently when the object or the needed component is missing, and getters fall
 * back to an empty string or 0. Callback setters wrap a LuaFunction in a closure, and several
 * clear earlier listeners first so that a rebind replaces the old handler. CallAsyncNextFrames
 * calls Lua once per following frame and stops when SceneVersion changes.
 */
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine;
using LuaInterface;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Unity.IO.Compression;
using System.Linq;

public class UnityWrap
{
    public static void UnloadUnusedAssets()
    {
        Resources.UnloadUnusedAssets();
    }

    public static void ClearCachedSprites()
    {
        CachedSpriteMgr.Clear();
    }

    public static void SetCanvasOrder(GameObject go, int order, bool needRaycaster)
    {
        // Reuses an existing Canvas or adds one. overrideSorting must be on for sortingOrder to
        // place this canvas independently of its parent canvas.
        Canvas c = go.GetComponent<Canvas>();
        if (c == null)
            c = go.AddComponent<Canvas>();
        c.overrideSorting = true;
        c.sortingOrder = order;
        
        // A raycaster is added only when requested and not already present, so repeat calls never
        // stack raycasters.
        if (needRaycaster && go.GetComponent<GraphicRaycaster>() == null)
        {
            go.AddComponent<GraphicRaycaster>();
        }
    }

    public static void SetButtonClickHandle(GameObject go, LuaFunction function)
    {
        if (go == null)
            return;
        // A null Lua function is logged and ignored, which leaves any existing click listeners in
        // place.
        if (function == null)
        {
            Debug.LogError("Set nil to button component in gameObject " + go.name);
            return;
        }
 
        Button btn = go.GetComponent<Button>();
        if (btn == null)
            return;
        // Clearing first makes each call replace the previous handler; otherwise every earlier Lua
        // function would also fire on click. Listeners set up in the Inspector are persistent and
        // are not removed.
        btn.onClick.RemoveAllListeners();
        btn.onClick.AddListener(() =>
        {
            function.Call();
        });
    }

    public static void SetToggleValuechanged(GameObject go, LuaFunction function)
    {
        if (go == null)
            return;
        if (function == null)
        {
            Debug.LogError("Set nil to toggle component in gameObject " + go.name);
            return;
        }

        Toggle toggle = go.GetComponent<Toggle>();
        if (toggle == null)
            return;
        toggle.onValueChanged.RemoveAllListeners();
        toggle.onValueChanged.AddListener((bool arg0) => {
            // Lua receives toggle.isOn as read when the event fires, not the event's own argument.
            function.Call(toggle.isOn);
        });
    }

    public static void SetTextContent(GameObject go, string text, int fontSize)
    {
        if (go == null)
            return;
        if (text == null)
        {
            Debug.LogError("Set nil to text component in gameObject " + go.name);
            return;
        }
        Text tObj = go.GetComponent<Text>();
        if (tObj == null)
        {
            Debug.LogError("Set text to non-Text component in gameObject " + go.name);
            return;
        }
        tObj.text = text;
        // A fontSize of 0 keeps the current size; any other value, including a negative one, is
        // written.
        if (0 != fontSize)
        {
            tObj.fontSize = fontSize;
        }
    }

    public static string GetTextContent(GameObject go)
    {
        if (go == null)
            return string.Empty;
        Text tObj = go.GetComponent<Text>();
        if (tObj == null)
            return string.Empty;
        return tObj.text;
    }

    public static void SetImageFillAmount(GameObject go, float value)
    {
        if (go == null)
            return;
        Image image = go.GetComponent<Image>();
        if (image == null)
            return;
        // Out-of-range values are clamped, so 1.5 becomes 1 and -0.2 becomes 0.
        image.fillAmount = Mathf.Clamp(value, 0, 1);
    }

    public static void SetImageFillOrigin(GameObject go, int fillOriginStyle)
    {
        if (go == null)
            return;
        Image image = go.GetComponent<Image>();
        if (image == null)
            return;
        // The int is stored as is, and its meaning depends on the image's fill method.
        image.fillOrigin = fillOriginStyle;
    }

    public static void SetImageColor(GameObject go, float r, float g, float b, float a)
    {
        if (go == null)
            return;
        Image image = go.GetComponent<Image>();
        if (image == null)
            return;
        image.color = new Color(r, g, b, a);
    }

    public static string GetSpriteName(GameObject go)
    {
        if (go == null)
            return string.Empty;
        Image image = go.GetComponent<Image>();
        if (image == null)
            return string.Empty;
        // An Image without a sprite returns an empty string, just as a missing Image does, so
        // callers cannot tell the two cases apart.
        if (image.sprite == null)
            return string.Empty;
        return image.sprite.name;
    }

    public static void SetSliderMaxValue(GameObject go, float value)
    {
        if (go == null)
            return;
        Slider slider = go.GetComponent<Slider>();
        if (slider == null)
            return;
        slider.maxValue = value;
    }

    public static void SetSliderMinValue(GameObject go, float value)
    {
        if (go == null)
            return;
        Slider slider = go.GetComponent<Slider>();
        if (slider == null)
            return;
        slider.minValue = value;
    }

    public static void SetSliderValue(GameObject go, float value)
    {
        if (go == null)
            return;
        Slider slider = go.GetComponent<Slider>();
        if (slider == null)
            return;
        slider.value = value;
    }

    public static void SetSliderOnValueChanged(GameObject go, LuaFunction function)
    {
        if (go == null)
            return;
        Slider slider = go.GetComponent<Slider>();
        if (slider == null)
            return;
        // Earlier listeners are dropped, and Lua gets slider.value as read when the event fires.
        slider.onValueChanged.RemoveAllListeners();
        slider.onValueChanged.AddListener((float arg0) =>
        {
            function.Call(slider.value);
        });
    }

    public static void RemoveSliderOnValueChanged(GameObject go)
    {
        if (go == null)
            return;
        Slider slider = go.GetComponent<Slider>();
        if (slider == null)
            return;
        slider.onValueChanged.RemoveAllListeners();
    }

    public static float GetSliderValue(GameObject go)
    {
        // A missing object or slider reads as 0, which looks the same as a real value of 0.
        if (go == null)
            return 0;
        Slider slider = go.GetComponent<Slider>();
        if (slider == null)
            return 0;
        return slider.value;
    }

    public static float GetSliderMinValue(GameObject go)
    {
        if (go == null)
            return 0;
        Slider slider = go.GetComponent<Slider>();
        if (slider == null)
            return 0;
        return slider.minValue;
    }

    public static float GetSliderMaxValue(GameObject go)
    {
        if (go == null)
            return 0;
        Slider slider = go.GetComponent<Slider>();
        if (slider == null)
            return 0;
        return slider.maxValue;
    }

    public static void FadeColor(GameObject go, Color from, Color to, float duration)
    {
        if (go == null)
            return;
        // This includes the object itself and, by default, only its active children. Every Graphic
        // among them is faded.
        Component[] components = go.GetComponentsInChildren<Component>();
        for(int i = 0; i < components.Length; ++i)
        {
            Component component = components[i];
            if(component is Graphic)
            {
                CanvasRenderer r = component.gameObject.GetComponent<CanvasRenderer>();
                if (r != null)
                {
                    // The renderer is set to the start color first so the fade begins from "from"
                    // rather than the current color. CrossFadeColor then tweens to "to" over
                    // duration seconds, ignoring time scale and changing both RGB and alpha.
                    r.SetColor(from);
                }
                (component as Graphic).CrossFadeColor(to, duration, true, true, true);
            }
        }

    }

    public static void FadeAlpha(GameObject go, float from, float to, float duration)
    {
        if (go == null)
            return;
        Component[] components = go.GetComponentsInChildren<Component>();
        for (int i = 0; i < components.Length; ++i)
        {
            Component component = components[i];
            if (component is Graphic)
            {
                CanvasRenderer r = component.gameObject.GetComponent<CanvasRenderer>();
                if (r != null)
                {
                    // Same pattern for alpha alone: start at "from", then tween to "to", ignoring
                    // time scale.
                    r.SetAlpha(from);
                }
                (component as Graphic).CrossFadeAlpha(to, duration, true);
            }
        }
    }


    public static void SetInputFieldOnEditCB(GameObject go, LuaFunction function)
    {
        if (go == null)
            return;
        if (function == null)
        {
            return;
        }
        InputField input = go.GetComponent<InputField>();
        if (input == null)
            return;
        // 结束编辑的时候回调
        input.onEndEdit.AddListener((string val) =>
        {
            // End-edit listeners are not cleared first, so each call adds another handler, and
            // every handler added stays active.
            function.Call(input.text);
        });
    }

    public static void SetInputFieldOnValChgCB(GameObject go, LuaFunction function)
    {
        if (go == null)
            return;
        if (function == null)
        {
            return;
        }
        InputField input = go.GetComponent<InputField>();
        if (input == null)
            return;
        // Value-change listeners, by contrast, are cleared first so only the latest Lua function
        // runs.
        input.onValueChanged.RemoveAllListeners();
        // 内容改变的时候回调
        input.onValueChanged.AddListener((string val) =>
        {
            function.Call(input.text);
        });
    }

    public static void SetInputFieldText(GameObject go, string text)
    {
        if (go == null)
            return;
        // A null text is ignored, but an empty string clears the field.
        if (text == null)
        {
            return;
        }
        InputField input = go.GetComponent<InputField>();
        if (input == null)
            return;
        input.text = text;
    }

    public static string GetInputFieldText(GameObject go)
    {
        if (go == null)
            return string.Empty;
        InputField input = go.GetComponent<InputField>();
        if (input == null)
            return string.Empty;
        return input.text;
    }

    public static void ChangeMaterial(GameObject go, int index)
    {
        if (go == null)
            return;
        MaterialContainer mc = go.GetComponent<MaterialContainer>();
        if (mc == null)
            return;
        // An index at or past the array length leaves the material unchanged, and any negative
        // index resets it to null. With 3 materials, 3 is ignored, 2 applies the last one and -1
        // clears.
        if (mc.materials.Length <= index)
            return;
        Image image = go.GetComponent<Image>();
        if (image == null)
            return;
        if (index < 0)
        {
            image.material = null;
        }
        else
        {
            image.material = mc.materials[index];
        }
    }

    public static void ChangeMaterials(GameObject go, int index)
    {
        if (go == null)
            return;
        MaterialContainer mc = go.GetComponent<MaterialContainer>();
        if (mc == null)
            return;
        if (mc.materials.Length <= index)
            return;
        // The root's own Image and those of its active children all get the same material.
        Image[] images = go.GetComponentsInChildren<Image>();
        if (images == null)
            return;
        for (int i = 0; i < images.Length; ++i)
        {
            if (index < 0)
            {
                images[i].material = null;
            }
            else
            {
                images[i].material = mc.materials[index];
            }
        }
    }

    public static void ChangeSpriteMaterial(GameObject go, int index)
    {
        if (go == null)
            return;
        MaterialContainer mc = go.GetComponent<MaterialContainer>();
        if (mc == null)
            return;
        if (mc.materials.Length <= index)
            return;
        SpriteRenderer spr = go.GetComponent<SpriteRenderer>();
        if (spr == null)
            return;
        if (index < 0)
        {
            spr.material = null;
        }
        else
        {
            spr.material = mc.materials[index];
        }
    }

    public static void ChangeMaterialColor(GameObject go, int colorIndex)
    {
        if (go == null)
            return;
        MaterialColor mc = go.GetComponent<MaterialColor>();
        if (mc == null)
            return;
        mc.SetColorIndex(colorIndex);
    }

    public static string GetCurSceneName()
    {
        return SceneManager.GetActiveScene().name;
    }

    static IEnumerator _CallAsyncNextFrames(LuaFunction func, int callNumber)
    {
        // The scene version is recorded before the first wait, so a scene change anywhere in the
        // sequence ends it.
        int preSceneVersion = SceneVersion.CurrentVersion();
        for(int i = 0; i < callNumber; ++i)
        {
            // Each call waits one frame first. With callNumber 3, Lua runs on the next three
            // frames with 0, 1 and 2. A zero or negative count makes no calls.
            yield return 0;
            if(preSceneVersion != SceneVersion.CurrentVersion())
            {
                yield break;
            }
            func.Call(i);
        }
    }

    public static void CallAsyncNextFrames(LuaFunction func, int callNumber)
    {
        // The coroutine runs on AsyncLoader's instance, so it lives as long as that object does,
        // not the caller.
        AsyncLoader.Instance().StartCoroutine(_CallAsyncNextFrames(func, callNumber));
    }

    public static void SetEventTrigger(GameObject gameObject, int triggerType, LuaFunction function)
    {
        if (gameObject == null)
            return;
        EventTrigger eventTrigger = gameObject.GetComponent<EventTrigger>();
        if (eventTrigger == null)
        {
            return;
        }
        EventTrigger.Entry entry = new EventTrigger.Entry();
        // triggerType is cast straight to EventTriggerType, so it must use that enum's numeric
        // values.
        entry.eventID = (EventTriggerType)triggerType;
        entry.callback.AddListener((baseEventData) =>
        {
          function.Call();
        });
        // Entries accumulate until ClearEventTrigger drops them. An object without an EventTrigger
        // is skipped, not given one.
        eventTrigger.triggers.Add(entry);
    }

    public static void ClearEventTrigger(GameObject gameObject)
    {
        if (gameObject == null)
            return;
        EventTrigger eventTrigger = gameObject.GetComponent<EventTrigger>();
        if (eventTrigger == null)
        {
            return;
        }
        eventTrigger.triggers.Clear();
    }

    public static void ForceRebuildLayoutImmediate(RectTransform transform)
    {
        if (transform != null)
        {
            LayoutRebuilder.ForceRebuildLayoutImmediate(transform);
        }
    }

    public static void SetGameObjectLayer(GameObject go, string layerName)
    {
        int layer = LayerMask.NameToLayer(layerName);
        // Returns early when the object is already on the target layer, which skips the SetLayer
        // call.
        if (go.layer == layer)
        {
            return;
        }
        go.SetLayer(layer);
    }

    public static bool IsAnimatorInStateInfo(GameObject go, string stateInfoName)
    {
        if (go == null)
        {
            return false;
        }
        Animator animator = go.GetComponent<Animator>();
        if (animator == null)
        {
            return false;
        }
        // Only animator layer 0 is checked, so states on other layers never match.
        return animator.GetCurrentAnimatorStateInfo(0).IsName(stateInfoName);
    }

    public static void ResetAllTrigger(GameObject go)
    {
        if (go == null)
        {
            return;
        }
        Animator animator = go.GetComponent<Animator>();
        if (animator == null)
        {
            return;
        }
        // Every Trigger parameter is reset by name so that no pending trigger fires a transition
        // later. Other parameter types are left alone.
        AnimatorControllerParameter[] parameters = animator.parameters;
        if (parameters == null)
        {
            return;
        }
        for (int i = 0; i < parameters.Length; ++i)
        {
            AnimatorControllerParameter parameter = parameters[i];
            if (parameter.type == AnimatorControllerParameterType.Trigger)
            {
                animator.ResetTrigger(parameter.name);
            }
        }
    }

}
