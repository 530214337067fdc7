/// <summary>
/// Exposes the static members of TransformHelper to Lua as a library named "TransformHelper".
/// Register builds a table pairing script-visible names with callbacks and passes it to
/// LuaScriptMgr.RegisterLib. Every callback follows one path: check the Lua argument count, read
/// the target GameObject from stack slot 1 and any numbers from the following slots, call the
/// matching TransformHelper method, then return how many values it pushed back to Lua. Register
/// must run on a Lua state before scripts can reach any of these names, and the only shared state
/// is the static classType field.
/// </summary>
public class TransformHelperWrap
{
	public TransformHelperWrap()
	{
	}
	/// <summary>
	/// Registers every callback below under the library name "TransformHelper" on the given Lua
	/// state; a callback left out of this array cannot be called from scripts.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		 // Each string is the exact name scripts call, so spellings such as "SetRectTransfromSize"
		 // and "SetRectTransfromPos" must be kept as they are or existing Lua calls stop
		 // resolving.
		 var array = new LuaMethod[]
		{
			new LuaMethod("SetRectTransfromSize", (LuaInterface.LuaCSFunction)TransformHelperWrap.SetRectTransfromSize), 
			new LuaMethod("SetRectTransfromPos", (LuaInterface.LuaCSFunction)TransformHelperWrap.SetRectTransfromPos), 
			new LuaMethod("SetGameObjectPos", (LuaInterface.LuaCSFunction)TransformHelperWrap.SetGameObjectPos), 
			new LuaMethod("SetAnchoredPosition", (LuaInterface.LuaCSFunction)TransformHelperWrap.SetAnchoredPosition), 
			new LuaMethod("SetAnchoredPosition3D", (LuaInterface.LuaCSFunction)TransformHelperWrap.SetAnchoredPosition3D), 
			new LuaMethod("GetGameObjectPos", (LuaInterface.LuaCSFunction)TransformHelperWrap.GetGameObjectPos), 
			new LuaMethod("SetGameObjectLocalPos", (LuaInterface.LuaCSFunction)TransformHelperWrap.SetGameObjectLocalPos), 
			new LuaMethod("GetGameObjectLocalPos", (LuaInterface.LuaCSFunction)TransformHelperWrap.GetGameObjectLocalPos), 
			new LuaMethod("SetGameObjectRotation", (LuaInterface.LuaCSFunction)TransformHelperWrap.SetGameObjectRotation), 
			new LuaMethod("SetGameObjectRotationByEuler", (LuaInterface.LuaCSFunction)TransformHelperWrap.SetGameObjectRotationByEuler), 
			new LuaMethod("GetGameObjectLocalAngles", (LuaInterface.LuaCSFunction)TransformHelperWrap.GetGameObjectLocalAngles), 
			new LuaMethod("SetGameObjectLocalScale", (LuaInterface.LuaCSFunction)TransformHelperWrap.SetGameObjectLocalScale), 
			new LuaMethod("HideGameObject", (LuaInterface.LuaCSFunction)TransformHelperWrap.HideGameObject), 
			new LuaMethod("ShowGameObject", (LuaInterface.LuaCSFunction)TransformHelperWrap.ShowGameObject), 
			new LuaMethod("SetRectTransformHeight", (LuaInterface.LuaCSFunction)TransformHelperWrap.SetRectTransformHeight), 
			new LuaMethod("SetRectTransformWidth", (LuaInterface.LuaCSFunction)TransformHelperWrap.SetRectTransformWidth), 
			new LuaMethod("New", (LuaInterface.LuaCSFunction)TransformHelperWrap._CreateTransformHelper), 
			new LuaMethod("GetClassType", (LuaInterface.LuaCSFunction)TransformHelperWrap.GetClassType)
		};
		 // The library exposes no fields, only the methods listed above.
		 var array2 = new LuaField[0];
		// typeof(object) is passed as the base type, so no parent library is named for
		// TransformHelper.
		LuaScriptMgr.RegisterLib(L, "TransformHelper", typeof(TransformHelper), array, array2, typeof(object));
	}
	/// <summary>
	/// Backs TransformHelper.New in Lua and accepts only a call with no arguments.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateTransformHelper(System.IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, which here is the number of
		// arguments the script passed.
		int num = LuaInterface.LuaDLL.lua_gettop(L);
		// With zero arguments, a new instance is pushed and the return value of 1 tells Lua that
		// one result is waiting on the stack.
		if (num == 0)
		{
			var transformHelper = new TransformHelper();
			LuaScriptMgr.PushObject(L, transformHelper);
			return 1;
		}
		// Any other argument count is reported as a Lua error naming the method, and no result is
		// returned.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: TransformHelper.New");
		return 0;
	}
	/// <summary>
	/// Lets scripts obtain the System.Type of TransformHelper, taken from the static classType
	/// field.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, TransformHelperWrap.classType);
		return 1;
	}
	/// <summary>
	/// Lua values are read by stack position: slot 1 is the GameObject and slots 2 and 3 are
	/// numbers.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetRectTransfromSize(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		var gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The int casts drop the fractional part, truncating toward zero: 12.9 becomes 12 and -3.7
		// becomes -3 before TransformHelper sees them.
		var num = (int)LuaScriptMgr.GetNumber(L, 2);
		var num2 = (int)LuaScriptMgr.GetNumber(L, 3);
		TransformHelper.SetRectTransfromSize(gameObject, num, num2);
		// Setters push nothing, so they return 0 and the Lua call yields no values.
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetRectTransfromPos(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		var gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// As in SetRectTransfromSize, both numbers are truncated to int, so 100.6 arrives as 100.
		var num = (int)LuaScriptMgr.GetNumber(L, 2);
		var num2 = (int)LuaScriptMgr.GetNumber(L, 3);
		TransformHelper.SetRectTransfromPos(gameObject, num, num2);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetGameObjectPos(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		var gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Unlike the RectTransform size and position setters, these coordinates are converted to
		// float and keep their fractions.
		var num = (float)LuaScriptMgr.GetNumber(L, 2);
		var num2 = (float)LuaScriptMgr.GetNumber(L, 3);
		var num3 = (float)LuaScriptMgr.GetNumber(L, 4);
		TransformHelper.SetGameObjectPos(gameObject, num, num2, num3);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetAnchoredPosition(System.IntPtr L)
	{
		// Takes only two coordinates after the GameObject, while SetAnchoredPosition3D below takes
		// three.
		LuaScriptMgr.CheckArgsCount(L, 3);
		var gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		var num = (float)LuaScriptMgr.GetNumber(L, 2);
		var num2 = (float)LuaScriptMgr.GetNumber(L, 3);
		TransformHelper.SetAnchoredPosition(gameObject, num, num2);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetAnchoredPosition3D(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		var gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		var num = (float)LuaScriptMgr.GetNumber(L, 2);
		var num2 = (float)LuaScriptMgr.GetNumber(L, 3);
		var num3 = (float)LuaScriptMgr.GetNumber(L, 4);
		TransformHelper.SetAnchoredPosition3D(gameObject, num, num2, num3);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetGameObjectPos(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		var gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		float num;
		float num2;
		float num3;
		// The three out values are filled by TransformHelper and then pushed in that same order.
		TransformHelper.GetGameObjectPos(gameObject, out num, out num2, out num3);
		LuaScriptMgr.Push(L, num);
		LuaScriptMgr.Push(L, num2);
		LuaScriptMgr.Push(L, num3);
		// Returning 3 hands all three pushed numbers to Lua as multiple results, so a script can
		// write local a, b, c = TransformHelper.GetGameObjectPos(obj, ...).
		return 3;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetGameObjectLocalPos(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		var gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		var num = (float)LuaScriptMgr.GetNumber(L, 2);
		var num2 = (float)LuaScriptMgr.GetNumber(L, 3);
		var num3 = (float)LuaScriptMgr.GetNumber(L, 4);
		TransformHelper.SetGameObjectLocalPos(gameObject, num, num2, num3);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetGameObjectLocalPos(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		var gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		float num;
		float num2;
		float num3;
		// Follows the same pattern as GetGameObjectPos: three out values are pushed in order, and
		// Lua receives three results.
		TransformHelper.GetGameObjectLocalPos(gameObject, out num, out num2, out num3);
		LuaScriptMgr.Push(L, num);
		LuaScriptMgr.Push(L, num2);
		LuaScriptMgr.Push(L, num3);
		return 3;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetGameObjectRotation(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		var gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		var num = (float)LuaScriptMgr.GetNumber(L, 2);
		var num2 = (float)LuaScriptMgr.GetNumber(L, 3);
		var num3 = (float)LuaScriptMgr.GetNumber(L, 4);
		// Forwards the three numbers unchanged apart from the float conversion, in stack order
		// from slots 2, 3 and 4.
		TransformHelper.SetGameObjectRotation(gameObject, num, num2, num3);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetGameObjectRotationByEuler(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		var gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		var num = (float)LuaScriptMgr.GetNumber(L, 2);
		var num2 = (float)LuaScriptMgr.GetNumber(L, 3);
		var num3 = (float)LuaScriptMgr.GetNumber(L, 4);
		// Takes the same argument layout as SetGameObjectRotation: a GameObject followed by three
		// numbers.
		TransformHelper.SetGameObjectRotationByEuler(gameObject, num, num2, num3);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetGameObjectLocalAngles(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		var gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		float num;
		float num2;
		float num3;
		// The three angle values come back to Lua as three separate results rather than as a
		// table.
		TransformHelper.GetGameObjectLocalAngles(gameObject, out num, out num2, out num3);
		LuaScriptMgr.Push(L, num);
		LuaScriptMgr.Push(L, num2);
		LuaScriptMgr.Push(L, num3);
		return 3;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetGameObjectLocalScale(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		var gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		var num = (float)LuaScriptMgr.GetNumber(L, 2);
		var num2 = (float)LuaScriptMgr.GetNumber(L, 3);
		var num3 = (float)LuaScriptMgr.GetNumber(L, 4);
		// Each of the three scale components is converted to float and passed in stack order.
		TransformHelper.SetGameObjectLocalScale(gameObject, num, num2, num3);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int HideGameObject(System.IntPtr L)
	{
		// Exactly one argument is required, and it is the GameObject to act on.
		LuaScriptMgr.CheckArgsCount(L, 1);
		var gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		TransformHelper.HideGameObject(gameObject);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ShowGameObject(System.IntPtr L)
	{
		// Like HideGameObject, this takes only the GameObject and returns nothing to Lua.
		LuaScriptMgr.CheckArgsCount(L, 1);
		var gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		TransformHelper.ShowGameObject(gameObject);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetRectTransformHeight(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		var gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The height stays a float here, whereas SetRectTransfromSize truncates its numbers to
		// int.
		var num = (float)LuaScriptMgr.GetNumber(L, 2);
		TransformHelper.SetRectTransformHeight(gameObject, num);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetRectTransformWidth(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		var gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The width is converted to float and keeps its fraction, as in SetRectTransformHeight.
		var num = (float)LuaScriptMgr.GetNumber(L, 2);
		TransformHelper.SetRectTransformWidth(gameObject, num);
		return 0;
	}
	/// <summary>
	/// As a static field initializer, this value is set before any static method of the class runs,
	/// so GetClassType never pushes an unset value.
	/// </summary>
	private static System.Type classType = typeof(TransformHelper);
}
