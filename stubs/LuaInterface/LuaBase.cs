// Stand-in for the uLua LuaInterface binding layer, written over KeraLua: C# handles on Lua
// functions and tables, each holding a reference in the Lua registry.
using System;
using KLua = KeraLua.Lua;
using LuaRegistry = KeraLua.LuaRegistry;
using LuaStatus = KeraLua.LuaStatus;

namespace LuaInterface
{
    public abstract class LuaBase : IDisposable
    {
        internal readonly LuaScriptMgr owner;
        internal readonly int reference;
        bool disposed;

        internal LuaBase(LuaScriptMgr owner, int reference)
        {
            this.owner = owner;
            this.reference = reference;
        }

        ~LuaBase()
        {
            // Runs on the finalizer thread: the Lua state is not touched here; the owner frees
            // the reference on its next Update.
            if (!disposed && owner.IsAlive)
            {
                owner.pendingUnrefs.Enqueue(reference);
            }
        }

        /// <summary>Releases the registry reference. Safe to call twice or after Destroy.</summary>
        public void Dispose()
        {
            if (disposed)
            {
                return;
            }

            disposed = true;
            GC.SuppressFinalize(this);
            if (owner.IsAlive)
            {
                owner.lua.Unref(LuaRegistry.Index, reference);
            }
        }

        internal bool IsAlive
        {
            get { return !disposed && owner.IsAlive; }
        }

        /// <summary>Pushes the referenced value onto l's stack; false (nothing pushed) if gone.</summary>
        internal bool PushRef(KLua l)
        {
            if (!IsAlive)
            {
                return false;
            }

            l.RawGetInteger(LuaRegistry.Index, reference);
            return true;
        }
    }

    public class LuaFunction : LuaBase
    {
        internal LuaFunction(LuaScriptMgr owner, int reference) : base(owner, reference)
        {
        }

        public object[] Call()
        {
            return Call(null);
        }

        /// <summary>
        /// Calls the function with the arguments (each pushed by its runtime type) and returns
        /// its results; a Lua error is logged with its traceback and null is returned.
        /// </summary>
        public object[] Call(params object[] args)
        {
            if (!IsAlive)
            {
                return null;
            }

            KLua l = owner.lua;
            int oldTop = l.GetTop();
            int count = args == null ? 0 : args.Length;
            try
            {
                if (!l.CheckStack(count + 3))
                {
                    UnityEngine.Debug.LogError("LuaFunction.Call: Lua stack overflow");
                    return null;
                }

                owner.PushTraceback(l);
                PushRef(l);
                for (int i = 0; i < count; i++)
                {
                    LuaScriptMgr.PushVarObject(l, args[i]);
                }

                if (l.PCall(count, -1, oldTop + 1) != LuaStatus.OK)
                {
                    UnityEngine.Debug.LogError(LuaScriptMgr.ErrorText(l, -1));
                    return null;
                }

                return owner.CollectResults(l, oldTop + 2);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError("LuaFunction.Call: " + e.Message);
                return null;
            }
            finally
            {
                l.SetTop(oldTop);
            }
        }

        /// <summary>Pushes the error handler and the function; push the arguments, then PCall.</summary>
        public int BeginPCall()
        {
            if (!owner.IsAlive)
            {
                return 0;
            }

            KLua l = owner.lua;
            int oldTop = l.GetTop();
            owner.PushTraceback(l);
            if (!PushRef(l))
            {
                l.PushNil();
            }

            return oldTop;
        }

        public IntPtr GetLuaState()
        {
            return owner.L;
        }

        /// <summary>Calls the function pushed by BeginPCall with the args pushed after it.</summary>
        public bool PCall(int oldTop, int args)
        {
            if (!owner.IsAlive)
            {
                return false;
            }

            KLua l = owner.lua;
            if (l.PCall(args, -1, oldTop + 1) != LuaStatus.OK)
            {
                UnityEngine.Debug.LogError(LuaScriptMgr.ErrorText(l, -1));
                l.SetTop(oldTop);
                return false;
            }

            return true;
        }

        public void EndPCall(int oldTop)
        {
            if (owner.IsAlive)
            {
                owner.lua.SetTop(oldTop);
            }
        }
    }

    public class LuaTable : LuaBase
    {
        internal LuaTable(LuaScriptMgr owner, int reference) : base(owner, reference)
        {
        }

        /// <summary>
        /// The array part 1..n as T[]: numbers converted with Convert.ChangeType, strings as
        /// strings.
        /// </summary>
        public T[] ToArray<T>()
        {
            if (!IsAlive)
            {
                return null;
            }

            KLua l = owner.lua;
            int top = l.GetTop();
            try
            {
                PushRef(l);
                return LuaScriptMgr.ReadArray<T>(l, -1);
            }
            finally
            {
                l.SetTop(top);
            }
        }
    }
}
