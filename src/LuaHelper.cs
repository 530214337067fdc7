/*
 * Static entry points that Lua scripts call for engine work. They cover asynchronous prefab,
 * scene, atlas and Lua-file loading, UI component settings, timers, input handlers and sprite
 * animation. Most methods look up one component on the given GameObject, forward the arguments to
 * it, and return silently when the object or component is absent. Asynchronous loads take a
 * LuaFunction and wrap it in a C# callback, so Lua is called with the loaded object once the
 * loader invokes that callback. Many methods catch any exception and only log its message, so
 * failures inside them do not propagate back to the Lua caller.
 */
using System;
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;
using garnoNor.UI;
using garnoNor.Fx;
using UnityEngine.UI.Extensions;
using System.Security.Cryptography;
/// <summary>
/// 这个类提供给Lua使用。(lua不能做复杂计算，复杂计算由C#完成；同时lua不能做异步操作，异步的操作由C#做，做完后通知LUA)
/// </summary>
public class LuaHelper
{
    /// <summary>
    /// Writes the message to the Unity console and to GameLog. If either call throws, only the
    /// exception's message is logged to the console and nothing is rethrown, so a logging failure
    /// never reaches the Lua caller.
    /// </summary>
    public static void LogError(string str)
   	{
        try
        {
        	Debug.LogError(str);
            GameLog.Instance().LogError(str);
        }
        catch(Exception e)
        {
        	Debug.LogError("C# exception "+e.Message);
        }
   	}

	/// <summary>
	/// Loads with a null parent and calls the Lua function with the resulting GameObject when
	/// ResourceMgr invokes the callback. The lambda holds on to function until then.
	/// </summary>
	public static void LoadPrefab(string prefabName, LuaFunction function)
    {
		ResourceMgr.LoadPrefab(prefabName, null, (UnityEngine.GameObject gameobject) => {
			function.Call(gameobject);
		});
	}

	/// <summary>
	/// Same as the overload above, except that parent is passed through to ResourceMgr.LoadPrefab
	/// instead of null.
	/// </summary>
	public static void LoadPrefab(string prefabName, GameObject parent, LuaFunction function)
    {
		ResourceMgr.LoadPrefab(prefabName, parent, (UnityEngine.GameObject gameobject) => {
			function.Call(gameobject);
		});
	}

	/// <summary>
	/// Unlike the prefab loaders, the LuaFunction is handed to ResourceMgr unwrapped, so when and
	/// with what arguments it is called is decided there.
	/// </summary>
	public static void LoadScene(string sceneName, LuaFunction function)
    {
		ResourceMgr.LoadScene(sceneName, function);
	}

    public static void LoadAtlas(string atlasName, LuaFunction function)
    {
        // Adapts the LuaFunction to the OnAssetLoaded delegate that AtlasSpriteLoader expects. The
        // loaded asset reaches Lua as a UnityEngine.Object.
        OnAssetLoaded callback = delegate(UnityEngine.Object asset) {
            function.Call(asset);
        };
        AtlasSpriteLoader.LoadAtlas(atlasName, callback);
    }

	public static void LoadLuaFile(string filepath)
	{
		ResourceMgr.LoadLuaFile(filepath);
	}

    /// <summary>
    /// Runs the string as Lua source through the shared LuaScriptMgr instance. Any exception
    /// DoString throws is not caught here.
    /// </summary>
    public static void ExecuteLuaCode(string code)
    {
        LuaScriptMgr.Instance.DoString(code);
    }

    /// <summary>
    /// Returns whatever int GameSprite.SetImageComponent produces. It passes null where
    /// SetImageComponentAndResize passes its resize callback.
    /// </summary>
    public static int SetImageComponent(GameObject go, string imageFileName, bool resetPivot = false){
		return GameSprite.SetImageComponent(go, imageFileName, null, resetPivot);
    }

    /// <summary>
    /// The scale coefficients default to 1, so a call with only go and imageFileName forwards 1, 1,
    /// 1 to GameSprite.
    /// </summary>
    public static int SetSpriteRendererComponent(GameObject go, string imageFileName, float xScaleCoeff = 1.0f, float yScaleCoeff = 1.0f, float zScaleCoeff = 1.0f)
    {
        return GameSprite.SetSpriteRendererComponent(go, imageFileName, xScaleCoeff, yScaleCoeff, zScaleCoeff);
    }

    /// <summary>
    /// Sets the image as SetImageComponent does. When GameSprite invokes the OnImageFilled
    /// callback, it resizes the RectTransform to the sprite's pixel rect times scale. For example,
    /// a 128x64 sprite with scale 0.5 gives a sizeDelta of 64x32.
    /// </summary>
    public static int SetImageComponentAndResize(GameObject go, string imageFileName, float scale, bool resetPivot = false){
        OnImageFilled callback = delegate(UnityEngine.GameObject gameobject) {
            // Checks the captured go rather than the gameobject argument, and skips resizing if go
            // has been destroyed before the callback runs.
            if(go != null)
            {
                Image image = go.GetComponent<Image>();

                RectTransform rectRransform = go.GetComponent<RectTransform>();
                // Without a RectTransform the size cannot be set, so an error naming the object is
                // logged instead.
                if(rectRransform != null)
                {
                    rectRransform.sizeDelta = image.sprite.rect.size * scale;
                }else{
                    UnityEngine.Debug.LogError("Missing RectTransform in gameObject "+go.name);
                }
            }
        };
		return GameSprite.SetImageComponent(go, imageFileName, callback, resetPivot);
    }

    /// <summary>
    /// Converts the GameLanguage value to int for Lua. SetCurrentLanguage takes the same int back.
    /// </summary>
    public static int GetCurrentLanguage(){
        return (int)(GameLanguage.GetCurrentLanguage());
    }

    public static void SetCurrentLanguage(int lang){
        GameLanguage.SetCurrentLanguage(lang);
    }

    /// <summary>
    /// GetComponent on a null go throws, and the catch turns that into a logged message. A missing
    /// CircularScrollList is silently ignored.
    /// </summary>
    public static void SetCircularScrollListSelectedIndex(UnityEngine.GameObject go, int index)
    {
        try
        {
            CircularScrollList ist = go.GetComponent<CircularScrollList>();
            if(ist != null)
            {
                ist.SetSelectedIndex(index);
            }
        }
        catch(Exception e)
        {
        	Debug.LogError("C# exception "+e.Message);
        }
    }

    /// <summary>
    /// Registers a lambda that forwards each new integer value to func. The lambda holds func for
    /// as long as the list keeps the handler.
    /// </summary>
    public static void SetCircularScrollListOnValueChanged(UnityEngine.GameObject go, LuaFunction func)
    {
        try
        {
            CircularScrollList ist = go.GetComponent<CircularScrollList>();
            if(ist != null)
            {
                ist.SetOnValueChanged((int val) =>
                {
                    func.Call(val);
                });
            }
        }
        catch(Exception e)
        {
        	Debug.LogError("C# exception "+e.Message);
        }
    }

     /// <summary>
     /// Writes LayoutElement.preferredHeight, which layout groups read when sizing this child. Does
     /// nothing when go or the component is missing.
     /// </summary>
     public static void SetLayoutElementHeight(GameObject go, float val)
    {
        if(go == null)
        {
            return;
        }
        LayoutElement element = go.GetComponent<LayoutElement>();
        if(element == null)
        {
            return;
        }
        element.preferredHeight = val;
    }

    public static void SetLayoutElementWidth(GameObject go, float val)
    {
        if(go == null)
        {
            return;
        }
        LayoutElement element = go.GetComponent<LayoutElement>();
        if(element == null)
        {
            return;
        }
        element.preferredWidth = val;
    }

    /// <summary>
    /// Applies the window layer to one object's UIEffectControl. SetTopWindowLayer below notifies
    /// the manager instead and involves no object.
    /// </summary>
    public static void SetWindowLayer2Show(UnityEngine.GameObject go, int windowLayer)
    {
        try
        {
            UIEffectControl ce = go.GetComponent<UIEffectControl>();
            if(ce != null)
            {
                ce.SetWindowLayer2Show(windowLayer);
            }
        }
        catch(Exception e)
        {
            Debug.LogError("C# exception "+e.Message);
        }
    }

    /// <summary>
    /// Makes a static call on UIEffectControlManager. Exceptions are logged rather than rethrown.
    /// </summary>
    public static void SetTopWindowLayer(int windowLayer)
    {
        try
        {
            UIEffectControlManager.OnTopWindowLayerUpdated(windowLayer);
        }
        catch(Exception e)
        {
            Debug.LogError("C# exception "+e.Message);
        }
    }

    /// <summary>
    /// Creates number copies of cloned under parent, named namePrefix followed by consecutive
    /// integers starting at beginIndex. For example, prefix "item", beginIndex 3 and number 2 give
    /// item3 and item4.
    /// </summary>
    public static void BatchCloneGameObject(GameObject cloned, GameObject parent, int number, string namePrefix, int beginIndex)
    {
        try
        {
            // A zero or negative number creates nothing. If parent is null or an Instantiate
            // throws partway, the loop stops there, the copies already made remain, and the error
            // is only logged.
            for(int i = 0;i<number;++i)
            {
                GameObject newGo = (GameObject)GameObject.Instantiate(cloned, parent.transform);
                newGo.name = namePrefix + (beginIndex + i);
            }
        }
        catch(Exception e)
        {
            Debug.LogError("C# exception "+e.Message);
        }
    }

    /// <summary>
    /// Passes endTime, the format string and both LuaFunctions untouched to the object's
    /// CountDownTimer. What endTime is measured against is decided by that component.
    /// </summary>
    public static void SetCountDownTimer(GameObject go, int endTime, bool alwaysShowHour, LuaFunction endCallback, string formatStr, LuaFunction updateCall)
    {
        try
        {
            CountDownTimer timer = go.GetComponent<CountDownTimer>();
            if(timer != null)
            {
                timer.SetCountDownTimer(endTime, alwaysShowHour, endCallback, formatStr, updateCall);
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError("C# exception "+e.Message);
        }
    }

    public static void FollowTarget(UnityEngine.GameObject go, UnityEngine.GameObject target)
    {
        try
        {
            FollowTarget t = go.GetComponent<FollowTarget>();
            if(t != null)
            {
                t.Follow(target);
            }
        }
        catch(Exception e)
        {
            Debug.LogError("C# exception "+e.Message);
        }
    }

    /// <summary>
    /// Stores function in the object's UpdateInvoker. When and how often it is called is up to that
    /// component.
    /// </summary>
    public static void SetUpdateInvokerCallbackFunction(GameObject go, LuaFunction function)
    {
        try
        {
            UpdateInvoker invoker = go.GetComponent<UpdateInvoker>();
            if(invoker != null)
            {
                invoker.SetCallbackFunction(function);
            }
        }
        catch(Exception e)
        {
            Debug.LogError("C# exception "+e.Message);
        }
    }

    public static void ResetTypeWriterEffect(UnityEngine.GameObject go)
    {
        try
        {
            TypewriterEffect effect = go.GetComponent<TypewriterEffect>();
            if(effect != null)
            {
                effect.Reset();
            }
        }
        catch(Exception e)
        {
            Debug.LogError("C# exception "+e.Message);
        }
    }

    /// <summary>
    /// Hands function to the TypewriterEffect as its finished callback. Nothing is registered when
    /// the component is missing.
    /// </summary>
    public static void SetTypeWriterEffectOnFinish(UnityEngine.GameObject go, LuaFunction function)
    {
        try
        {
            TypewriterEffect effect = go.GetComponent<TypewriterEffect>();
            if(effect != null)
            {
                effect.SetOnFinishedCallback(function);
            }
        }
        catch(Exception e)
        {
            Debug.LogError("C# exception "+e.Message);
        }
    }

    /// <summary>
    /// true maps to ThreadPriority.High and false to ThreadPriority.Low. Unity uses this setting to
    /// trade background asset-loading speed against frame time.
    /// </summary>
    public static void SetBackgroundLoadingPriority(bool high)
    {
        Application.backgroundLoadingPriority = high ? ThreadPriority.High : ThreadPriority.Low;
    }

    /// <summary>
    /// Passes distanceArr to PolygonDraw.SetVertices2CenterLength as is. Its expected length and
    /// per-vertex meaning are defined by that component.
    /// </summary>
    public static void SetPolygonDraw(UnityEngine.GameObject gameObject, float[] distanceArr)
    {
        try
        {
            if(gameObject == null)
            {
                return;
            }

            PolygonDraw polygonDraw = gameObject.GetComponent<PolygonDraw>();
            if(polygonDraw == null)
            {
                return;
            }

            polygonDraw.SetVertices2CenterLength(distanceArr);
        }
        catch(System.Exception e)
        {
            Debug.LogError("C# exception "+e.Message);
        }
    }

    /// <summary>
    /// A CanvasGroup's alpha also applies to every graphic beneath it in the hierarchy.
    /// </summary>
    public static void SetCanvasGroupAlpha(UnityEngine.GameObject gameObject, float alpha)
    {
        try
        {
            if(gameObject == null)
            {
                return;
            }

            CanvasGroup canvasGroup = gameObject.GetComponent<CanvasGroup>();
            if(canvasGroup == null)
            {
                return;
            }

            canvasGroup.alpha = alpha;
        }
        catch(System.Exception e)
        {
            Debug.LogError("C# exception "+e.Message);
        }
    }

    /// <summary>
    /// Runs ResourceMgr.BatchLoadLuaAsync as a coroutine on the AsyncLoader instance, with the
    /// per-frame counts and func handed to it. The try covers only starting the coroutine; its
    /// later steps run outside it.
    /// </summary>
    public static void BatchLoadLuaAsync(string[] classList, int numClassPerFrame, string[] fileList, int numFilePerFrame, LuaFunction func)
    {
        try
        {
            AsyncLoader.Instance().StartCoroutine(ResourceMgr.BatchLoadLuaAsync(classList, numClassPerFrame, fileList, numFilePerFrame, func));
        }
        catch(Exception e)
        {
            Debug.LogError("C# exception "+e.Message);
        }
    }


    /// <summary>
    /// Passes all three Lua handlers and the delay to LongPress.SetEventHandler. Nothing is
    /// registered when obj or the component is missing.
    /// </summary>
    public static void SetLongPressHanlder(GameObject obj, LuaFunction handlerOnPointDown, LuaFunction handlerOnPointUp, LuaFunction handlerOnPointLeave, float delay)
    {
        if(obj == null)
        {
            return;
        }
        LongPress lp = obj.GetComponent<LongPress>();
        if(lp == null)
        {
            return;
        }
        lp.SetEventHandler(handlerOnPointDown, handlerOnPointUp, handlerOnPointLeave, delay);
    }

    /// <summary>
    /// Each call asks UIBoxBlur to render once.
    /// </summary>
    public static void BoxBlur(UnityEngine.GameObject go)
    {
        if(go == null)
        {
            return;
        }

        UIBoxBlur blur = go.GetComponent<UIBoxBlur>();
        if(blur == null)
        {
            return;
        }

        blur.RenderImage();
    }

    /// <summary>
    /// Looks up the component by its type name, so componentName must match the class name.
    /// Components that are not MonoBehaviours become null through the as cast and are ignored.
    /// </summary>
    public static void SetComponentStatus(UnityEngine.GameObject go, string componentName, bool enabled)
    {
        if(go == null)
        {
            return;
        }
        try
        {
            MonoBehaviour comp = (go.GetComponent(componentName) as MonoBehaviour);
            if(comp != null)
            {
                if(comp.enabled != enabled)
                {
                    comp.enabled = enabled;
                }
            }
        }
        catch(System.Exception e)
        {
            Debug.LogError("C# exception "+e.Message);
        }
    }

    /// <summary>
    /// Unlike the other helpers, this one adds a SpriteAnimation to go when it has none, so no
    /// setup is needed in advance. All arguments go unchanged to SpriteAnimation.Play.
    /// </summary>
    public static void PlaySpriteAnimation(UnityEngine.GameObject go, string imageNamePattern, int fromImageId, int toImageId, int maxImageId, bool useShortest, int style, float scale, float repeatInterval)
    {
        if(go == null)
        {
            return;
        }
        try
        {
            SpriteAnimation sa = go.GetComponent<SpriteAnimation>();
            if(sa == null)
            {
                sa = go.AddComponent<SpriteAnimation>();
            }
            if(sa != null)
            {
                sa.Play(imageNamePattern, fromImageId, toImageId, maxImageId, useShortest, style, scale, repeatInterval);
            }
        }
        catch(System.Exception e)
        {
            Debug.LogError("C# exception "+e.Message);
        }
    }

    public static void SetDynamicMask(UnityEngine.GameObject go, float posX, float posY, float sizeX, float sizeY)
    {
        if(go == null)
        {
            return;
        }
        DynamicMask mask = go.GetComponent<DynamicMask>();
        if(mask == null)
        {
            return;
        }
        // Rejects a non-positive width or height with a logged error before touching the mask. For
        // example, sizeX 0 leaves both size and center as they were.
        if(sizeX <= 0 || sizeY <= 0)
        {
            Debug.LogError("wrong parameter "+sizeX+" "+sizeY);
            return;
        }
        mask.size = new Vector2(sizeX, sizeY);
        mask.center = new Vector2(posX, posY);
    }

    /// <summary>
    /// Both objects must be non-null and goEasyTouchObject must carry an ETCJoystick, because none
    /// of the three joystick setters here checks them.
    /// </summary>
    public static void SetEzTouchCharacter(UnityEngine.GameObject goEasyTouchObject, UnityEngine.GameObject target)
    {
        ETCJoystick joystick = goEasyTouchObject.GetComponent<ETCJoystick>();
        // Sets the transform that the joystick's X axis drives directly.
        joystick.axisX.directTransform = target.transform;
    }

    public static void SetEzTouchCameraTarget(UnityEngine.GameObject goEasyTouchObject, UnityEngine.GameObject target)
    {
        ETCJoystick joystick = goEasyTouchObject.GetComponent<ETCJoystick>();
        joystick.cameraLookAt = target.transform;
    }

    public static void BindEzTouchCamera(UnityEngine.GameObject goEasyTouchObject, UnityEngine.GameObject goCamera)
    {
        ETCJoystick joystick = goEasyTouchObject.GetComponent<ETCJoystick>();
        joystick.cameraTransform = goCamera.transform;
    }

    /// <summary>
    /// Initialises the object's CustomPointerHandler with the pointer-down and pointer-up Lua
    /// functions.
    /// </summary>
    public static void SetCustomPointHandler(GameObject go, LuaFunction onPointDownFunc, LuaFunction onPointUpFunc)
    {
        if(go == null)
        {
            return;
        }
        CustomPointerHandler pointerHandler = go.GetComponent<CustomPointerHandler>();
        if(pointerHandler == null)
        {
            return;
        }
        pointerHandler.Init(onPointDownFunc, onPointUpFunc);
    }

    /// <summary>
    /// This overload always passes loop as true to SetCurAnimation.
    /// </summary>
    public static void SetSequenceAnimation(GameObject go, string name)
    {
        if (go == null)
        {
            return;
        }

        SequenceAnimator animator = go.GetComponent<SequenceAnimator>();
        if (animator == null)
        {
            return;
        }
        animator.SetCurAnimation(name, true);
    }

    public static void SetSequenceAnimation(GameObject go, string name, bool loop)
    {
        if (go == null)
        {
            return;
        }

        SequenceAnimator animator = go.GetComponent<SequenceAnimator>();
        if (animator == null)
        {
            return;
        }
        animator.SetCurAnimation(name, loop);
    }

    /// <summary>
    /// Passes the source and destination animation names to SequenceAnimator.SetAnimationTrans.
    /// </summary>
    public static void SetAnimationTrans(GameObject go, string srcName, string dstName)
    {
        if (go == null)
        {
            return;
        }

        SequenceAnimator animator = go.GetComponent<SequenceAnimator>();
        if (animator == null)
        {
            return;
        }
        animator.SetAnimationTrans(srcName, dstName);
    }
}
