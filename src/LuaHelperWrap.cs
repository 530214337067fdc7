/*
 * Exposes the static methods of LuaHelper to Lua scripts as a library named LuaHelper. Register
 * builds a table that pairs each Lua-visible name with a wrapper in this class, then hands it to
 * LuaScriptMgr.RegisterLib. Register must run on a Lua state before any script on that state calls
 * LuaHelper functions. Each wrapper receives the raw state pointer, reads its arguments from the
 * Lua stack by 1-based position, converts them to C# types, forwards them to the matching
 * LuaHelper method and pushes any result back. The int a wrapper returns is the number of values
 * it left on the stack for Lua to receive.
 */
using LuaInterface;
using System;
using UnityEngine;
using UObject = UnityEngine.Object;

/// <summary>
/// Holds no instance data. Every member is static and is reached from Lua only through the function
/// table built in Register.
/// </summary>
public class LuaHelperWrap
{
    /// <summary>
    /// Called with the native Lua state pointer. The strings in the table below are the exact names
    /// scripts call, so changing a string breaks every script that uses the old name, even if the
    /// C# wrapper keeps its name.
    /// </summary>
    public static void Register(System.IntPtr L)
    {
        // Each entry binds one Lua name to one wrapper, and the wrapper decides which LuaHelper
        // method runs. New is bound to _CreateLuaHelper and GetClassType returns the Type, so
        // these two do not forward to LuaHelper.
        LuaMethod[] arrayMethod = new LuaMethod[]
        {
            new LuaMethod("LogError", LogError),
            new LuaMethod("LoadPrefab", LoadPrefab),
            new LuaMethod("LoadScene", LoadScene),
            new LuaMethod("LoadAtlas", LoadAtlas),
            new LuaMethod("LoadLuaFile", LoadLuaFile),
            new LuaMethod("ExecuteLuaCode", ExecuteLuaCode),
            new LuaMethod("SetImageComponent", SetImageComponent),
            new LuaMethod("SetSpriteRendererComponent", SetSpriteRendererComponent),
            new LuaMethod("SetImageComponentAndResize", SetImageComponentAndResize),
            new LuaMethod("GetCurrentLanguage", GetCurrentLanguage),
            new LuaMethod("SetCurrentLanguage", SetCurrentLanguage),
            new LuaMethod("SetCircularScrollListSelectedIndex", SetCircularScrollListSelectedIndex),
            new LuaMethod("SetCircularScrollListOnValueChanged", SetCircularScrollListOnValueChanged),
            new LuaMethod("SetLayoutElementHeight", SetLayoutElementHeight),
            new LuaMethod("SetLayoutElementWidth", SetLayoutElementWidth),
            new LuaMethod("SetWindowLayer2Show", SetWindowLayer2Show),
            new LuaMethod("SetTopWindowLayer", SetTopWindowLayer),
            new LuaMethod("BatchCloneGameObject", BatchCloneGameObject),
            new LuaMethod("SetCountDownTimer", SetCountDownTimer),
            new LuaMethod("FollowTarget", FollowTarget),
            new LuaMethod("SetUpdateInvokerCallbackFunction", SetUpdateInvokerCallbackFunction),
            new LuaMethod("ResetTypeWriterEffect", ResetTypeWriterEffect),
            new LuaMethod("SetTypeWriterEffectOnFinish", SetTypeWriterEffectOnFinish),
            new LuaMethod("SetBackgroundLoadingPriority", SetBackgroundLoadingPriority),
            new LuaMethod("SetPolygonDraw", SetPolygonDraw),
            new LuaMethod("SetCanvasGroupAlpha", SetCanvasGroupAlpha),
            new LuaMethod("BatchLoadLuaAsync", BatchLoadLuaAsync),
            new LuaMethod("SetLongPressHanlder", SetLongPressHanlder),
            new LuaMethod("BoxBlur", BoxBlur),
            new LuaMethod("SetComponentStatus", SetComponentStatus),
            new LuaMethod("PlaySpriteAnimation", PlaySpriteAnimation),
            new LuaMethod("SetDynamicMask", SetDynamicMask),
            new LuaMethod("SetEzTouchCharacter", SetEzTouchCharacter),
            new LuaMethod("SetEzTouchCameraTarget", SetEzTouchCameraTarget),
            new LuaMethod("BindEzTouchCamera", BindEzTouchCamera),
            new LuaMethod("SetCustomPointHandler", SetCustomPointHandler),
            new LuaMethod("SetSequenceAnimation", SetSequenceAnimation),
            new LuaMethod("SetAnimationTrans", SetAnimationTrans),
            new LuaMethod("New", _CreateLuaHelper),
            new LuaMethod("GetClassType", GetClassType),
        };

        // Empty, so the library exposes functions only and no readable or writable fields.
        LuaField[] arrayField = new LuaField[]
        {
        };

        // Registers the functions under the name LuaHelper, tied to typeof(LuaHelper), with object
        // given as the base type.
        LuaScriptMgr.RegisterLib(L, "LuaHelper", typeof(LuaHelper), arrayMethod, arrayField, typeof(object));
    }

    /// <summary>
    /// MonoPInvokeCallback marks a static method that native code calls through a function pointer.
    /// AOT-compiled Mono and IL2CPP builds need this attribute, and every wrapper below carries it
    /// for the same reason.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateLuaHelper(IntPtr L)
    {
        // lua_gettop returns the number of values on this call's stack, which is the number of
        // arguments the script passed.
        int count = LuaDLL.lua_gettop(L);

        // Only a call with no arguments constructs an object.
        if (count == 0)
        {
            LuaHelper obj = new LuaHelper();
            // The new instance goes back to Lua as one value, which is why the method returns 1.
            LuaScriptMgr.PushObject(L, obj);                
            return 1;
        }

        // Any argument count other than zero ends here. luaL_error raises a Lua error with this
        // message, so the script gets an error and not nil. The return after it is there because
        // C# requires a value on every path.
        LuaDLL.luaL_error(L, "invalid arguments to method: LuaHelper.New");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        // Pushes the Type cached in classType, so Lua receives the same Type instance on every
        // call.
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    /// <summary>
    /// Static field initializers run before the class is first used. The field is therefore set
    /// when GetClassType reads it, even though it is declared after that method.
    /// </summary>
    static Type classType = typeof(LuaHelper);


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int LogError(IntPtr L)
    {
        // The expected count is checked before any argument is read, and the single argument in
        // slot 1 is read as a string.
        LuaScriptMgr.CheckArgsCount(L, 1);
        System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
        LuaHelper.LogError(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int LoadPrefab(IntPtr L)
    {
        // LuaHelper.LoadPrefab has two overloads. This wrapper picks one by the number of
        // arguments instead of calling CheckArgsCount with a fixed count.
        int count = LuaDLL.lua_gettop(L);

        if (count == 2)
        {
            // Two-argument form: a path string in slot 1 and a callback function in slot 2, with
            // no GameObject.
            System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
            LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
            LuaHelper.LoadPrefab(arg0, arg1);
            return 0;
        }
        else if (count == 3)
        {
            System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
            // Three-argument form: the GameObject sits in slot 2 and the callback moves to slot 3.
            // A script that passes three arguments with the callback second will have slot 2 read
            // as a GameObject.
            UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
            LuaInterface.LuaFunction arg2 = LuaScriptMgr.GetLuaFunction(L, 3);
            LuaHelper.LoadPrefab(arg0, arg1, arg2);
            return 0;
        }

        // Counts other than two or three fall through to a Lua error that names the method.
        LuaDLL.luaL_error(L, "invalid arguments to method: LuaHelper.LoadPrefab");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int LoadScene(IntPtr L)
    {
        // Nothing is pushed back, so the Lua call itself evaluates to no values. The only thing
        // passed to LuaHelper besides the name is the function in slot 2.
        LuaScriptMgr.CheckArgsCount(L, 2);
        System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
        LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
        LuaHelper.LoadScene(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int LoadAtlas(IntPtr L)
    {
        // Same shape as LoadScene: a string in slot 1, a function in slot 2, and no return value
        // to Lua.
        LuaScriptMgr.CheckArgsCount(L, 2);
        System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
        LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
        LuaHelper.LoadAtlas(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int LoadLuaFile(IntPtr L)
    {
        // Takes one string and returns no values to Lua.
        LuaScriptMgr.CheckArgsCount(L, 1);
        System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
        LuaHelper.LoadLuaFile(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ExecuteLuaCode(IntPtr L)
    {
        // The string in slot 1 is forwarded as read, with no checks in this wrapper.
        LuaScriptMgr.CheckArgsCount(L, 1);
        System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
        LuaHelper.ExecuteLuaCode(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetImageComponent(IntPtr L)
    {
        // Arguments are read in order: GameObject in slot 1, string in slot 2, boolean in slot 3.
        LuaScriptMgr.CheckArgsCount(L, 3);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
        System.Boolean arg2 = LuaScriptMgr.GetBoolean(L, 3);
        System.Int32 o = LuaHelper.SetImageComponent(arg0, arg1, arg2);
        // The int result is pushed and the method returns 1, so a script can use it as the call's
        // return value.
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetSpriteRendererComponent(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 5);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
        // GetNumber gives a Lua number that is narrowed to float here. Each of slots 3 to 5 gets
        // the same narrowing, which can drop digits beyond float precision.
        System.Single arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
        System.Single arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
        System.Single arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
        System.Int32 o = LuaHelper.SetSpriteRendererComponent(arg0, arg1, arg2, arg3, arg4);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetImageComponentAndResize(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 4);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
        System.Single arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
        System.Boolean arg3 = LuaScriptMgr.GetBoolean(L, 4);
        // Mixes a float in slot 3 and a boolean in slot 4 after the GameObject and string, and
        // returns LuaHelper's int result to Lua.
        System.Int32 o = LuaHelper.SetImageComponentAndResize(arg0, arg1, arg2, arg3);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetCurrentLanguage(IntPtr L)
    {
        // Accepts no arguments. The language comes back to Lua as a plain integer.
        LuaScriptMgr.CheckArgsCount(L, 0);
        System.Int32 o = LuaHelper.GetCurrentLanguage();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetCurrentLanguage(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // The cast to int truncates toward zero, so a script that passes 2.9 sets language 2 and
        // one that passes -1.5 sets -1.
        System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
        LuaHelper.SetCurrentLanguage(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetCircularScrollListSelectedIndex(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        // The index goes through the same truncation, so 3.7 is read as 3.
        System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
        LuaHelper.SetCircularScrollListSelectedIndex(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetCircularScrollListOnValueChanged(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        // The Lua function in slot 2 is wrapped as a LuaFunction object that C# code can hold and
        // invoke.
        LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
        LuaHelper.SetCircularScrollListOnValueChanged(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetLayoutElementHeight(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        // The height is read as a Lua number and narrowed to float.
        System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
        LuaHelper.SetLayoutElementHeight(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetLayoutElementWidth(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        // Mirrors SetLayoutElementHeight, with the float in slot 2 forwarded as the width.
        System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
        LuaHelper.SetLayoutElementWidth(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetWindowLayer2Show(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        // The layer number in slot 2 is truncated to int, so 1.9 becomes 1.
        System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
        LuaHelper.SetWindowLayer2Show(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetTopWindowLayer(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // Takes only a number, truncated to int in the same way.
        System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
        LuaHelper.SetTopWindowLayer(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int BatchCloneGameObject(IntPtr L)
    {
        // Five arguments in fixed order: two GameObjects, an int, a string and a second int. Both
        // ints are truncated from Lua numbers, so a count of 4.5 becomes 4.
        LuaScriptMgr.CheckArgsCount(L, 5);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
        System.Int32 arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
        System.String arg3 = LuaScriptMgr.GetLuaString(L, 4);
        System.Int32 arg4 = (int)LuaScriptMgr.GetNumber(L, 5);
        LuaHelper.BatchCloneGameObject(arg0, arg1, arg2, arg3, arg4);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetCountDownTimer(IntPtr L)
    {
        // Six arguments, with Lua functions in slots 4 and 6 and a string between them. Each slot
        // is converted to a fixed type, so scripts must keep this exact order.
        LuaScriptMgr.CheckArgsCount(L, 6);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
        System.Boolean arg2 = LuaScriptMgr.GetBoolean(L, 3);
        LuaInterface.LuaFunction arg3 = LuaScriptMgr.GetLuaFunction(L, 4);
        System.String arg4 = LuaScriptMgr.GetLuaString(L, 5);
        LuaInterface.LuaFunction arg5 = LuaScriptMgr.GetLuaFunction(L, 6);
        LuaHelper.SetCountDownTimer(arg0, arg1, arg2, arg3, arg4, arg5);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int FollowTarget(IntPtr L)
    {
        // Two GameObjects, in slots 1 and 2, are passed in that order.
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
        LuaHelper.FollowTarget(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetUpdateInvokerCallbackFunction(IntPtr L)
    {
        // A GameObject in slot 1 and a callback function in slot 2.
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
        LuaHelper.SetUpdateInvokerCallbackFunction(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ResetTypeWriterEffect(IntPtr L)
    {
        // Takes only the GameObject in slot 1.
        LuaScriptMgr.CheckArgsCount(L, 1);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        LuaHelper.ResetTypeWriterEffect(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetTypeWriterEffectOnFinish(IntPtr L)
    {
        // Pairs the GameObject with a function in slot 2 and returns no values to Lua.
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
        LuaHelper.SetTypeWriterEffectOnFinish(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetBackgroundLoadingPriority(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // The single argument is read as a boolean.
        System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 1);
        LuaHelper.SetBackgroundLoadingPriority(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetPolygonDraw(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        // Slot 2 must hold a Lua table of numbers. GetArrayNumber turns it into a float array for
        // LuaHelper.
        float[] arg1 = LuaScriptMgr.GetArrayNumber<System.Single>(L, 2);
        LuaHelper.SetPolygonDraw(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetCanvasGroupAlpha(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        // The alpha is read as a Lua number and narrowed to float. No range check happens in this
        // wrapper.
        System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
        LuaHelper.SetCanvasGroupAlpha(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int BatchLoadLuaAsync(IntPtr L)
    {
        // Slots 1 and 3 are Lua tables read as string arrays, and each is followed by an int read
        // by truncation. Slot 5 holds the callback.
        LuaScriptMgr.CheckArgsCount(L, 5);
        string[] arg0 = LuaScriptMgr.GetArrayString(L, 1);
        System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
        string[] arg2 = LuaScriptMgr.GetArrayString(L, 3);
        System.Int32 arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
        LuaInterface.LuaFunction arg4 = LuaScriptMgr.GetLuaFunction(L, 5);
        LuaHelper.BatchLoadLuaAsync(arg0, arg1, arg2, arg3, arg4);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetLongPressHanlder(IntPtr L)
    {
        // Three function slots (2 to 4) come before the float in slot 5. A script that passes
        // fewer handlers shifts every later argument.
        LuaScriptMgr.CheckArgsCount(L, 5);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
        LuaInterface.LuaFunction arg2 = LuaScriptMgr.GetLuaFunction(L, 3);
        LuaInterface.LuaFunction arg3 = LuaScriptMgr.GetLuaFunction(L, 4);
        System.Single arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
        LuaHelper.SetLongPressHanlder(arg0, arg1, arg2, arg3, arg4);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int BoxBlur(IntPtr L)
    {
        // Takes one GameObject and returns nothing to Lua.
        LuaScriptMgr.CheckArgsCount(L, 1);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        LuaHelper.BoxBlur(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetComponentStatus(IntPtr L)
    {
        // The component is named by the string in slot 2, and the boolean in slot 3 is forwarded
        // with it.
        LuaScriptMgr.CheckArgsCount(L, 3);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
        System.Boolean arg2 = LuaScriptMgr.GetBoolean(L, 3);
        LuaHelper.SetComponentStatus(arg0, arg1, arg2);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int PlaySpriteAnimation(IntPtr L)
    {
        // Nine fixed-position arguments: four ints truncated from Lua numbers, a boolean in slot 6
        // and two floats at the end. This wrapper has no shorter form, unlike the count-dispatched
        // ones.
        LuaScriptMgr.CheckArgsCount(L, 9);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
        System.Int32 arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
        System.Int32 arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
        System.Int32 arg4 = (int)LuaScriptMgr.GetNumber(L, 5);
        System.Boolean arg5 = LuaScriptMgr.GetBoolean(L, 6);
        System.Int32 arg6 = (int)LuaScriptMgr.GetNumber(L, 7);
        System.Single arg7 = (float)LuaScriptMgr.GetNumber(L, 8);
        System.Single arg8 = (float)LuaScriptMgr.GetNumber(L, 9);
        LuaHelper.PlaySpriteAnimation(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetDynamicMask(IntPtr L)
    {
        // Four floats follow the GameObject, each narrowed from a Lua number.
        LuaScriptMgr.CheckArgsCount(L, 5);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
        System.Single arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
        System.Single arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
        System.Single arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
        LuaHelper.SetDynamicMask(arg0, arg1, arg2, arg3, arg4);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetEzTouchCharacter(IntPtr L)
    {
        // Two GameObjects in slots 1 and 2, forwarded in that order.
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
        LuaHelper.SetEzTouchCharacter(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetEzTouchCameraTarget(IntPtr L)
    {
        // Same two-GameObject shape as SetEzTouchCharacter.
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
        LuaHelper.SetEzTouchCameraTarget(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int BindEzTouchCamera(IntPtr L)
    {
        // Two GameObjects again, forwarded in slot order.
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
        LuaHelper.BindEzTouchCamera(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetCustomPointHandler(IntPtr L)
    {
        // Two Lua functions follow the GameObject, in slots 2 and 3.
        LuaScriptMgr.CheckArgsCount(L, 3);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
        LuaInterface.LuaFunction arg2 = LuaScriptMgr.GetLuaFunction(L, 3);
        LuaHelper.SetCustomPointHandler(arg0, arg1, arg2);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetSequenceAnimation(IntPtr L)
    {
        // SetSequenceAnimation has two LuaHelper overloads, so the argument count selects which
        // one is called.
        int count = LuaDLL.lua_gettop(L);

        if (count == 2)
        {
            UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
            // Two-argument form: a GameObject and a string only.
            System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
            LuaHelper.SetSequenceAnimation(arg0, arg1);
            return 0;
        }
        else if (count == 3)
        {
            UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
            System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
            // Three-argument form: adds a boolean in slot 3.
            System.Boolean arg2 = LuaScriptMgr.GetBoolean(L, 3);
            LuaHelper.SetSequenceAnimation(arg0, arg1, arg2);
            return 0;
        }

        // Counts other than two or three raise a Lua error that names the method.
        LuaDLL.luaL_error(L, "invalid arguments to method: LuaHelper.SetSequenceAnimation");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetAnimationTrans(IntPtr L)
    {
        // A GameObject and two strings, in slots 1 to 3.
        LuaScriptMgr.CheckArgsCount(L, 3);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
        System.String arg2 = LuaScriptMgr.GetLuaString(L, 3);
        LuaHelper.SetAnimationTrans(arg0, arg1, arg2);
        return 0;
    }
}
