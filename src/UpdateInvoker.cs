/*
 * Calls the Lua function set through SetCallbackFunction once per frame with no arguments; a null
 * function stops the calls.
 */
using LuaInterface;
using UnityEngine;

public class UpdateInvoker : MonoBehaviour
{
    private LuaFunction function;

    private void Update()
    {
        if (function != null) {
            function.Call();
        }
    }

    public void SetCallbackFunction(LuaFunction function)
    {
        this.function = function;
    }
}
