/*
 * Exposes the static helpers of UnityWrap to Lua as a library named UnityWrap. Register builds a
 * table that pairs each Lua-visible name with a static callback in this class and hands it to
 * LuaScriptMgr.RegisterLib, so Register must run on a Lua state before scripts can call any of
 * these names. Most callbacks follow the same path: they check how many arguments Lua passed, read
 * and convert them from the Lua stack by 1-based position, forward them to the same-named static
 * method on UnityWrap, push any result back, and return how many values they pushed. The only
 * state kept here is the cached class type.
 */
using UnityEngine.UI;
using System;
using LuaInterface;

/// <summary>
/// All members are static, so nothing here needs an instance of this class.
/// </summary>
public class UnityWrapWrap
{
	/// <summary>
	/// Must be called on a Lua state L before scripts can use the UnityWrap library. To add a Lua
	/// entry point, write a callback below and add a LuaMethod line for it here; without that line
	/// the callback cannot be reached from Lua.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry binds the string Lua sees to a callback. The names match the C# callback
		// names except New, which maps to _CreateUnityWrap. A typo in one of these strings changes
		// the Lua name without any compile error.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("UnloadUnusedAssets", UnloadUnusedAssets),
			new LuaMethod("ClearCachedSprites", ClearCachedSprites),
			new LuaMethod("SetCanvasOrder", SetCanvasOrder),
			new LuaMethod("SetButtonClickHandle", SetButtonClickHandle),
			new LuaMethod("SetToggleValuechanged", SetToggleValuechanged),
			new LuaMethod("SetTextContent", SetTextContent),
			new LuaMethod("GetTextContent", GetTextContent),
			new LuaMethod("SetImageFillAmount", SetImageFillAmount),
			new LuaMethod("SetImageFillOrigin", SetImageFillOrigin),
			new LuaMethod("SetImageColor", SetImageColor),
			new LuaMethod("GetSpriteName", GetSpriteName),
			new LuaMethod("SetSliderMaxValue", SetSliderMaxValue),
			new LuaMethod("SetSliderMinValue", SetSliderMinValue),
			new LuaMethod("SetSliderValue", SetSliderValue),
			new LuaMethod("SetSliderOnValueChanged", SetSliderOnValueChanged),
			new LuaMethod("RemoveSliderOnValueChanged", RemoveSliderOnValueChanged),
			new LuaMethod("GetSliderValue", GetSliderValue),
			new LuaMethod("GetSliderMinValue", GetSliderMinValue),
			new LuaMethod("GetSliderMaxValue", GetSliderMaxValue),
			new LuaMethod("FadeColor", FadeColor),
			new LuaMethod("FadeAlpha", FadeAlpha),
			new LuaMethod("SetInputFieldOnEditCB", SetInputFieldOnEditCB),
			new LuaMethod("SetInputFieldOnValChgCB", SetInputFieldOnValChgCB),
			new LuaMethod("SetInputFieldText", SetInputFieldText),
			new LuaMethod("GetInputFieldText", GetInputFieldText),
			new LuaMethod("ChangeMaterial", ChangeMaterial),
			new LuaMethod("ChangeMaterials", ChangeMaterials),
			new LuaMethod("ChangeSpriteMaterial", ChangeSpriteMaterial),
			new LuaMethod("ChangeMaterialColor", ChangeMaterialColor),
			new LuaMethod("GetCurSceneName", GetCurSceneName),
			new LuaMethod("CallAsyncNextFrames", CallAsyncNextFrames),
			new LuaMethod("SetEventTrigger", SetEventTrigger),
			new LuaMethod("ClearEventTrigger", ClearEventTrigger),
			new LuaMethod("ForceRebuildLayoutImmediate", ForceRebuildLayoutImmediate),
			new LuaMethod("SetGameObjectLayer", SetGameObjectLayer),
			new LuaMethod("IsAnimatorInStateInfo", IsAnimatorInStateInfo),
			new LuaMethod("ResetAllTrigger", ResetAllTrigger),
			new LuaMethod("New", _CreateUnityWrap),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Empty, so the library exposes no fields to Lua, only the methods above.
		LuaField[] fields = new LuaField[]
		{
		};

		// Ties the library name UnityWrap to typeof(UnityWrap) and passes System.Object as the
		// final type argument.
		LuaScriptMgr.RegisterLib(L, "UnityWrap", typeof(UnityWrap), methods, fields, typeof(System.Object));
	}

	/// <summary>
	/// Constructor entry for Lua's UnityWrap.New, which accepts exactly zero arguments. Called with
	/// the dot form, it sees zero arguments and pushes a new UnityWrap. Called as UnityWrap:New(),
	/// Lua passes the table as a hidden first argument, so the count becomes 1 and the call ends in
	/// the error below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityWrap(IntPtr L)
	{
		// lua_gettop gives the number of values Lua passed, because a C function starts with only
		// its arguments on the stack.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			UnityWrap obj = new UnityWrap();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// Any non-zero count lands here. luaL_error raises a Lua error with this message, and the
		// return value of 0 reports no results.
		LuaDLL.luaL_error(L, "invalid arguments to method: UnityWrap.New");
		return 0;
	}

	/// <summary>
	/// Pushes the System.Type cached in classType so Lua code can obtain UnityWrap's type. It does
	/// not check the argument count, so any arguments are ignored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// CheckArgsCount is given the exact count expected, here zero. Returning 0 tells Lua that
	/// nothing was pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnloadUnusedAssets(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);

		UnityWrap.UnloadUnusedAssets();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearCachedSprites(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);

		UnityWrap.ClearCachedSprites();
		return 0;
	}

	/// <summary>
	/// Expects three arguments in order: a GameObject, a number and a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCanvasOrder(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// Position 1 is the first Lua argument. GetUnityObject is told the expected type, and its
		// result is cast to GameObject.
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// GetNumber yields a Lua number as a double, and the explicit int cast truncates toward
		// zero, so 3.9 becomes 3 and -2.5 becomes -2. Every int argument in this class goes
		// through the same conversion.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 3);

		UnityWrap.SetCanvasOrder(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// The Lua function at position 2 is wrapped as a LuaFunction and handed to UnityWrap together
	/// with the GameObject, and UnityWrap decides what to do with it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetButtonClickHandle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);

		UnityWrap.SetButtonClickHandle(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetToggleValuechanged(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);

		UnityWrap.SetToggleValuechanged(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Takes a GameObject, a string and an integer, with the integer truncated from the Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTextContent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);

		UnityWrap.SetTextContent(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Getters like this one push the string returned by UnityWrap and return 1, so Lua receives
	/// exactly one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTextContent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));

		string o = UnityWrap.GetTextContent(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The fill amount is narrowed from double to float before it is passed on, so very precise Lua
	/// numbers lose digits.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetImageFillAmount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);

		UnityWrap.SetImageFillAmount(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// The origin arrives as a number and is truncated to int; for example, 1.0 becomes 1 and 1.8
	/// also becomes 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetImageFillOrigin(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);

		UnityWrap.SetImageFillOrigin(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Needs exactly five arguments: the GameObject followed by four numbers, each narrowed to
	/// float and passed on in the order they appear in Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetImageColor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);

		UnityWrap.SetImageColor(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}

	/// <summary>
	/// Returns one string from UnityWrap.GetSpriteName for the GameObject at position 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSpriteName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));

		string o = UnityWrap.GetSpriteName(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The three slider setters share one shape: a GameObject followed by a number narrowed to
	/// float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSliderMaxValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);

		UnityWrap.SetSliderMaxValue(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSliderMinValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);

		UnityWrap.SetSliderMinValue(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSliderValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);

		UnityWrap.SetSliderValue(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Pairs with RemoveSliderOnValueChanged below, which takes only the GameObject and no
	/// function.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSliderOnValueChanged(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);

		UnityWrap.SetSliderOnValueChanged(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveSliderOnValueChanged(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));

		UnityWrap.RemoveSliderOnValueChanged(arg0);
		return 0;
	}

	/// <summary>
	/// The three slider getters each push one float, which Lua sees as an ordinary number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSliderValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));

		float o = UnityWrap.GetSliderValue(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSliderMinValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));

		float o = UnityWrap.GetSliderMinValue(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSliderMaxValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));

		float o = UnityWrap.GetSliderMaxValue(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Reads two colors at positions 2 and 3 with GetColor, then a float at position 4, and passes
	/// all four values on in that order.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FadeColor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		UnityEngine.Color arg1 = LuaScriptMgr.GetColor(L, 2);
		UnityEngine.Color arg2 = LuaScriptMgr.GetColor(L, 3);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);

		UnityWrap.FadeColor(arg0, arg1, arg2, arg3);
		return 0;
	}

	/// <summary>
	/// Same layout as FadeColor, but with two plain numbers at positions 2 and 3 in place of
	/// colors.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FadeAlpha(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);

		UnityWrap.FadeAlpha(arg0, arg1, arg2, arg3);
		return 0;
	}

	/// <summary>
	/// Hands a Lua function for the GameObject at position 1 to UnityWrap. The companion below does
	/// the same through SetInputFieldOnValChgCB.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetInputFieldOnEditCB(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);

		UnityWrap.SetInputFieldOnEditCB(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetInputFieldOnValChgCB(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);

		UnityWrap.SetInputFieldOnValChgCB(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Takes a GameObject and a Lua string and forwards both to UnityWrap.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetInputFieldText(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);

		UnityWrap.SetInputFieldText(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Pushes the single string returned by UnityWrap.GetInputFieldText.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInputFieldText(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));

		string o = UnityWrap.GetInputFieldText(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The four material callbacks below share one signature: a GameObject and an integer truncated
	/// from the Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeMaterial(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);

		UnityWrap.ChangeMaterial(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeMaterials(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);

		UnityWrap.ChangeMaterials(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeSpriteMaterial(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);

		UnityWrap.ChangeSpriteMaterial(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeMaterialColor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);

		UnityWrap.ChangeMaterialColor(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Takes no arguments and pushes the scene name string returned by UnityWrap.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCurSceneName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);

		string o = UnityWrap.GetCurSceneName();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Unlike the other callbacks, the Lua function comes first and the integer second. Swapping
	/// them in Lua would hand the wrong types to GetLuaFunction and GetNumber.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CallAsyncNextFrames(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);

		UnityWrap.CallAsyncNextFrames(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Takes three arguments: the GameObject, an integer read from position 2, and the Lua function
	/// at position 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEventTrigger(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		LuaFunction arg2 = LuaScriptMgr.GetLuaFunction(L, 3);

		UnityWrap.SetEventTrigger(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearEventTrigger(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));

		UnityWrap.ClearEventTrigger(arg0);
		return 0;
	}

	/// <summary>
	/// The only callback that reads a RectTransform instead of a GameObject at position 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ForceRebuildLayoutImmediate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.RectTransform arg0 = (UnityEngine.RectTransform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.RectTransform));

		UnityWrap.ForceRebuildLayoutImmediate(arg0);
		return 0;
	}

	/// <summary>
	/// The second argument is read as a string, not a number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetGameObjectLayer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);

		UnityWrap.SetGameObjectLayer(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Forwards the GameObject and a string, then pushes the boolean result, which Lua receives as
	/// true or false.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsAnimatorInStateInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);

		bool o = UnityWrap.IsAnimatorInStateInfo(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes only the GameObject and returns nothing to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetAllTrigger(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));

		UnityWrap.ResetAllTrigger(arg0);
		return 0;
	}

	/// <summary>
	/// Set once when the type is initialised and read by GetClassType on every call.
	/// </summary>
	static Type classType = typeof(UnityWrap);
}
