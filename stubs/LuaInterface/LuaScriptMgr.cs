// Stand-in for the uLua LuaInterface binding layer, written over KeraLua: the Lua state manager,
// class registration (RegisterLib), the C#<->Lua value conversions the wraps call, and the
// registration records LuaMethod / LuaField plus LuaStringBuffer.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using LuaInterface;
using CFunction = KeraLua.LuaFunction;
using KLua = KeraLua.Lua;
using LuaRegistry = KeraLua.LuaRegistry;
using LuaStatus = KeraLua.LuaStatus;
using LuaType = KeraLua.LuaType;
using UObject = UnityEngine.Object;

/// <summary>A static method or function entry of a registered class.</summary>
public struct LuaMethod
{
    public string name;
    public LuaCSFunction func;

    public LuaMethod(string str, LuaCSFunction f)
    {
        name = str;
        func = f;
    }
}

/// <summary>A field or property of a registered class: getter and setter (either may be null).</summary>
public struct LuaField
{
    public string name;
    public LuaCSFunction getter;
    public LuaCSFunction setter;

    public LuaField(string str, LuaCSFunction g, LuaCSFunction s)
    {
        name = str;
        getter = g;
        setter = s;
    }
}

/// <summary>Raw bytes that cross to Lua as a binary string.</summary>
public class LuaStringBuffer
{
    public byte[] buffer;

    public LuaStringBuffer(byte[] buf)
    {
        buffer = buf;
    }
}

/// <summary>
/// Owns the Lua state. Objects pushed to Lua are 8-byte userdata holding an id into a table of
/// .NET objects; a weak-valued registry table maps id to userdata, so pushing the same object
/// again gives the same userdata. Each registered class has a global table (methods, plus a
/// metatable for static fields) and an object metatable whose __index / __newindex look up
/// methods, getters and setters along the class and its base types.
/// </summary>
public class LuaScriptMgr
{
    // Runs once per state. Gets the raw C# print/gc/tostring functions; returns the helper table.
    // wrap() puts every C# function behind a Lua closure: the trampoline returns (true, results...)
    // or (false, message), and the closure raises the Lua error, so no longjmp crosses .NET code.
    const string Bootstrap = @"
local logfn, gcfn, tostrfn = ...
local rawget, rawset, type, error, select, tostring, ipairs, pairs, setmetatable =
    rawget, rawset, type, error, select, tostring, ipairs, pairs, setmetatable
local concat, gmatch, sub, traceback = table.concat, string.gmatch, string.sub, debug.traceback
local G = _G

local function check(ok, ...)
    if ok then
        return ...
    end
    error((...), 0)
end

local function wrap(cf)
    return function(...)
        return check(cf(...))
    end
end

local H = { cache = setmetatable({}, { __mode = 'v' }) }
H.wrap = wrap
H.traceback = function(msg)
    return traceback(type(msg) == 'string' and msg or tostring(msg), 2)
end

logfn, gcfn, tostrfn = wrap(logfn), wrap(gcfn), wrap(tostrfn)
G.print = function(...)
    local parts = {}
    for i = 1, select('#', ...) do
        parts[i] = tostring((select(i, ...)))
    end
    logfn(concat(parts, '\t'))
end

H.plainmeta = { __name = 'object', __gc = gcfn, __tostring = tostrfn }

local classes = {}  -- .NET type name -> class table
local info = {}     -- class table -> { get, set, bases, mt }

local function own(c, k, obj)
    local v = rawget(c, k)
    if v ~= nil then
        return true, v
    end
    local g = info[c].get[k]
    if g then
        return true, g(obj, k)
    end
    return false
end

local function index(cls, obj, k)
    local found, v = own(cls, k, obj)
    if found then
        return v
    end
    for _, key in ipairs(info[cls].bases) do
        local c = classes[key]
        if c then
            found, v = own(c, k, obj)
            if found then
                return v
            end
        end
    end
    return nil
end

local function method(cls, k)
    local v = rawget(cls, k)
    if v ~= nil then
        return v
    end
    for _, key in ipairs(info[cls].bases) do
        local c = classes[key]
        v = c and rawget(c, k)
        if v ~= nil then
            return v
        end
    end
end

local function newindex(cls, obj, k, v, isClass)
    local i = info[cls]
    local s, readonly = i.set[k], i.get[k] ~= nil
    if not s and not readonly then
        for _, key in ipairs(i.bases) do
            local c = classes[key]
            if c then
                s, readonly = info[c].set[k], info[c].get[k] ~= nil
                if s or readonly then
                    break
                end
            end
        end
    end
    if s then
        s(obj, k, v)
    elseif readonly then
        error(""property '"" .. tostring(k) .. ""' is read-only"", 3)
    elseif isClass then
        rawset(obj, k, v)
    else
        error(""field or property '"" .. tostring(k) .. ""' does not exist"", 3)
    end
end

function H.register(name, key, bases, methods, getters, setters)
    local parent, last = G, nil
    for part in gmatch(name, '[^%.]+') do
        if last then
            local t = rawget(parent, last)
            if type(t) ~= 'table' then
                t = {}
                rawset(parent, last, t)
            end
            parent = t
        end
        last = part
    end
    local cls = rawget(parent, last)
    if type(cls) ~= 'table' then
        cls = {}
        rawset(parent, last, cls)
    end
    local i = info[cls]
    if not i then
        i = { get = {}, set = {} }
        info[cls] = i
        setmetatable(cls, {
            __index = function(t, k) return index(cls, t, k) end,
            __newindex = function(t, k, v) newindex(cls, t, k, v, true) end,
        })
        i.mt = {
            __name = name, __gc = gcfn, __tostring = tostrfn,
            __index = function(o, k) return index(cls, o, k) end,
            __newindex = function(o, k, v) newindex(cls, o, k, v, false) end,
            __eq = function(a, b)
                local f = method(cls, '__eq')
                if f then
                    return f(a, b)
                end
                return false
            end,
        }
    end
    i.bases = bases
    for k, f in pairs(methods) do
        local w = wrap(f)
        rawset(cls, k, w)
        if sub(k, 1, 2) == '__' and k ~= '__eq' and k ~= '__index' and k ~= '__newindex' and k ~= '__gc' then
            i.mt[k] = w
        end
    end
    for k, f in pairs(getters) do
        i.get[k] = wrap(f)
    end
    for k, f in pairs(setters) do
        i.set[k] = wrap(f)
    end
    classes[key] = cls
    return i.mt
end

function H.getpath(name)
    local v = G
    for part in gmatch(name, '[^%.]+') do
        local t = type(v)
        if t ~= 'table' and t ~= 'userdata' then
            return nil
        end
        v = v[part]
    end
    return v
end

return H
";

    // Delegates handed to native Lua must stay reachable while the state lives.
    static readonly List<CFunction> keepAlive = new List<CFunction>();
    static readonly CFunction logFunction = Trampoline(LuaLog);
    static readonly CFunction gcFunction = Trampoline(LuaGc);
    static readonly CFunction toStringFunction = Trampoline(LuaToString);

    public static LuaScriptMgr Instance { get; private set; }

    internal KLua lua;
    internal IntPtr L;
    internal readonly ConcurrentQueue<int> pendingUnrefs = new ConcurrentQueue<int>();

    readonly Dictionary<long, object> objects = new Dictionary<long, object>();
    readonly Dictionary<object, long> objectIds = new Dictionary<object, long>(ReferenceEqualityComparer.Instance);
    readonly Dictionary<Type, int> metaRefs = new Dictionary<Type, int>();
    readonly Dictionary<Type, int> metaCache = new Dictionary<Type, int>();
    long nextId;
    int cacheRef, tracebackRef, registerRef, getpathRef, plainMetaRef;

    /// <summary>
    /// The constructor is private in this stub, so Init is the only way to get a manager, and Init
    /// also replaces Instance. uLua's LuaScriptMgr has a public constructor that game code calls
    /// directly, as in new LuaScriptMgr() followed by Start().
    /// </summary>
    LuaScriptMgr()
    {
        lua = new KLua(false);
        L = lua.Handle;
    }

    internal bool IsAlive
    {
        get { return lua != null; }
    }

    static LuaScriptMgr Mgr
    {
        get
        {
            LuaScriptMgr mgr = Instance;
            if (mgr == null || !mgr.IsAlive)
            {
                throw new LuaScriptException("LuaScriptMgr is not running");
            }

            return mgr;
        }
    }

    /// <summary>Creates the instance (and its Lua state), destroying any previous one.</summary>
    public static void Init()
    {
        if (Instance != null)
        {
            Instance.Destroy();
        }

        Instance = new LuaScriptMgr();
    }

    /// <summary>Opens the standard libraries, installs the helpers and print, binds every wrap.</summary>
    public void Start()
    {
        KLua l = lua;
        l.OpenLibs();
        if (l.LoadBuffer(Encoding.UTF8.GetBytes(Bootstrap), "=[LuaInterface]") != LuaStatus.OK)
        {
            throw new InvalidOperationException(ErrorText(l, -1));
        }

        l.PushCFunction(logFunction);
        l.PushCFunction(gcFunction);
        l.PushCFunction(toStringFunction);
        if (l.PCall(3, 1, 0) != LuaStatus.OK)
        {
            throw new InvalidOperationException(ErrorText(l, -1));
        }

        cacheRef = RefField(l, "cache");
        tracebackRef = RefField(l, "traceback");
        registerRef = RefField(l, "register");
        getpathRef = RefField(l, "getpath");
        plainMetaRef = RefField(l, "plainmeta");
        l.Pop(1);
        LuaBinder.Bind(L);
    }

    /// <summary>Binds one wrap by its Lua name (for classes loaded later).</summary>
    public void Bind(string className)
    {
        if (IsAlive && !LuaBinder.Bind(L, className))
        {
            UnityEngine.Debug.LogError("LuaScriptMgr.Bind: no wrap for " + className);
        }
    }

    /// <summary>Frees registry references dropped by collected LuaFunction / LuaTable handles.</summary>
    public void Update()
    {
        if (IsAlive)
        {
            DrainUnrefs();
        }
    }

    /// <summary>Closes the state (running the userdata finalizers) and drops every .NET reference.</summary>
    public void Destroy()
    {
        if (lua == null)
        {
            return;
        }

        lua.Close();
        lua = null;
        L = IntPtr.Zero;
        objects.Clear();
        objectIds.Clear();
        metaRefs.Clear();
        metaCache.Clear();
        keepAlive.Clear();
    }

    public object[] DoBuffer(byte[] buffer, string chunkName)
    {
        if (!IsAlive || buffer == null)
        {
            return null;
        }

        // A UTF-8 byte order mark is not valid Lua source.
        if (buffer.Length >= 3 && buffer[0] == 0xEF && buffer[1] == 0xBB && buffer[2] == 0xBF)
        {
            byte[] rest = new byte[buffer.Length - 3];
            Array.Copy(buffer, 3, rest, 0, rest.Length);
            buffer = rest;
        }

        return Run(buffer, "@" + chunkName);
    }

    public object[] DoString(string str)
    {
        if (!IsAlive || str == null)
        {
            return null;
        }

        return Run(Encoding.UTF8.GetBytes(str), str);
    }

    object[] Run(byte[] code, string chunkName)
    {
        KLua l = lua;
        int oldTop = l.GetTop();
        try
        {
            PushTraceback(l);
            if (l.LoadBuffer(code, chunkName) != LuaStatus.OK || l.PCall(0, -1, oldTop + 1) != LuaStatus.OK)
            {
                UnityEngine.Debug.LogError(ErrorText(l, -1));
                return null;
            }

            return CollectResults(l, oldTop + 2);
        }
        finally
        {
            l.SetTop(oldTop);
        }
    }

    /// <summary>The function at a dotted global path such as "GameApp.Start", or null.</summary>
    public LuaFunction GetLuaFunction(string name)
    {
        if (!IsAlive || name == null)
        {
            return null;
        }

        KLua l = lua;
        int oldTop = l.GetTop();
        try
        {
            l.RawGetInteger(LuaRegistry.Index, getpathRef);
            PushString(l, name);
            if (l.PCall(1, 1, 0) != LuaStatus.OK || l.Type(-1) != LuaType.Function)
            {
                return null;
            }

            return new LuaFunction(this, NewRef(l, -1));
        }
        finally
        {
            l.SetTop(oldTop);
        }
    }

    /// <summary>Calls the function at a dotted global path; errors are logged, not thrown.</summary>
    public object[] CallLuaFunction(string name, params object[] args)
    {
        LuaFunction func = GetLuaFunction(name);
        if (func == null)
        {
            if (IsAlive)
            {
                UnityEngine.Debug.LogError("Lua function " + name + " does not exist");
            }

            return null;
        }

        try
        {
            return func.Call(args);
        }
        finally
        {
            func.Dispose();
        }
    }

    // ---------------------------------------------------------------- registration

    public static void RegisterLib(IntPtr L, string libName, Type t, LuaMethod[] regs)
    {
        // The enum form: entries named like the enum's members read as values (Enum.Member),
        // the rest (IntToEnum) stay functions.
        string[] valueNames = t != null && t.IsEnum ? Enum.GetNames(t) : null;
        Mgr.Register(KLua.FromIntPtr(L), libName, t, regs, null, t == null ? null : t.BaseType, valueNames);
    }

    public static void RegisterLib(IntPtr L, string libName, Type t, LuaMethod[] regs, LuaField[] fields, Type baseType)
    {
        Mgr.Register(KLua.FromIntPtr(L), libName, t, regs, fields, baseType, null);
    }

    void Register(KLua l, string libName, Type t, LuaMethod[] regs, LuaField[] fields, Type baseType, string[] valueNames)
    {
        int oldTop = l.GetTop();
        try
        {
            l.RawGetInteger(LuaRegistry.Index, registerRef);
            l.PushString(libName);
            l.PushString(TypeKey(t));
            l.NewTable();
            int n = 1;
            for (Type b = baseType; b != null; b = b.BaseType)
            {
                l.PushString(TypeKey(b));
                l.RawSetInteger(-2, n++);
            }

            l.NewTable();
            l.NewTable();
            l.NewTable();
            int methods = l.GetTop() - 2, getters = methods + 1, setters = methods + 2;
            if (regs != null)
            {
                foreach (LuaMethod m in regs)
                {
                    bool isValue = valueNames != null && Array.IndexOf(valueNames, m.name) >= 0;
                    SetFunction(l, isValue ? getters : methods, m.name, m.func);
                }
            }

            if (fields != null)
            {
                foreach (LuaField f in fields)
                {
                    SetFunction(l, getters, f.name, f.getter);
                    SetFunction(l, setters, f.name, f.setter);
                }
            }

            if (l.PCall(6, 1, 0) != LuaStatus.OK)
            {
                UnityEngine.Debug.LogError("RegisterLib " + libName + ": " + ErrorText(l, -1));
                return;
            }

            int old;
            if (t != null && metaRefs.TryGetValue(t, out old))
            {
                l.Unref(LuaRegistry.Index, old);
            }

            int meta = l.Ref(LuaRegistry.Index);
            if (t != null)
            {
                metaRefs[t] = meta;
            }

            metaCache.Clear();
        }
        finally
        {
            l.SetTop(oldTop);
        }
    }

    static void SetFunction(KLua l, int table, string name, LuaCSFunction f)
    {
        if (f == null || name == null)
        {
            return;
        }

        l.PushString(name);
        l.PushCFunction(Trampoline(f));
        l.RawSet(table);
    }

    static string TypeKey(Type t)
    {
        return t == null ? "?" : (t.FullName ?? t.Name);
    }

    /// <summary>
    /// Wraps f for Lua. Any exception (luaL_error's LuaScriptException included) becomes the
    /// results (false, message); success becomes (true, results...). The Lua closure made by
    /// wrap() raises the error, so Lua never unwinds through .NET frames.
    /// </summary>
    static CFunction Trampoline(LuaCSFunction f)
    {
        CFunction trampoline = delegate (IntPtr state)
        {
            KLua l = KLua.FromIntPtr(state);
            int n;
            try
            {
                n = f(state);
            }
            catch (Exception e)
            {
                string message = e is LuaScriptException ? e.Message : e.GetType().Name + ": " + e.Message;
                l.SetTop(0);
                l.PushBoolean(false);
                PushString(l, message);
                return 2;
            }

            n = Math.Max(0, Math.Min(n, l.GetTop()));
            if (!l.CheckStack(1))
            {
                l.SetTop(0);
                l.PushBoolean(false);
                l.PushString("stack overflow");
                return 2;
            }

            l.PushBoolean(true);
            if (n > 0)
            {
                l.Rotate(-(n + 1), 1);
            }

            return n + 1;
        };
        keepAlive.Add(trampoline);
        return trampoline;
    }

    static int LuaLog(IntPtr L)
    {
        UnityEngine.Debug.Log(GetLuaString(L, 1));
        return 0;
    }

    static int LuaGc(IntPtr L)
    {
        LuaScriptMgr mgr = Instance;
        KLua l = KLua.FromIntPtr(L);
        IntPtr p = l.ToUserData(1);
        if (mgr != null && p != IntPtr.Zero && l.RawLen(1) == 8)
        {
            long id = Marshal.ReadInt64(p);
            object o;
            long current;
            if (mgr.objects.Remove(id, out o) && mgr.objectIds.TryGetValue(o, out current) && current == id)
            {
                mgr.objectIds.Remove(o);
            }
        }

        return 0;
    }

    static int LuaToString(IntPtr L)
    {
        object o = Mgr.ToNetObject(KLua.FromIntPtr(L), 1);
        string text;
        try
        {
            text = o == null ? "nil" : o.ToString();
        }
        catch (Exception)
        {
            text = o.GetType().FullName;
        }

        Push(L, text ?? o.GetType().FullName);
        return 1;
    }

    // ---------------------------------------------------------------- objects

    void PushNetObject(KLua l, object o)
    {
        Type type = o.GetType();
        bool identity = !type.IsValueType;
        long id;
        if (identity && objectIds.TryGetValue(o, out id))
        {
            l.RawGetInteger(LuaRegistry.Index, cacheRef);
            if (l.RawGetInteger(-1, id) == LuaType.UserData)
            {
                l.Remove(-2);
                // The nearest registered type may have been bound since this userdata was made.
                int wanted = MetaRef(type);
                l.GetMetaTable(-1);
                l.RawGetInteger(LuaRegistry.Index, wanted);
                bool same = l.RawEqual(-1, -2);
                l.Pop(2);
                if (!same)
                {
                    l.RawGetInteger(LuaRegistry.Index, wanted);
                    l.SetMetaTable(-2);
                }

                return;
            }

            l.Pop(2);
        }

        id = ++nextId;
        IntPtr p = l.NewUserData(8);
        Marshal.WriteInt64(p, id);
        l.RawGetInteger(LuaRegistry.Index, MetaRef(type));
        l.SetMetaTable(-2);
        objects[id] = o;
        if (identity)
        {
            objectIds[o] = id;
            l.RawGetInteger(LuaRegistry.Index, cacheRef);
            l.PushCopy(-2);
            l.RawSetInteger(-2, id);
            l.Pop(1);
        }
    }

    /// <summary>The metatable of the nearest registered type in t's base chain (or a plain one).</summary>
    int MetaRef(Type t)
    {
        int meta;
        if (metaCache.TryGetValue(t, out meta))
        {
            return meta;
        }

        meta = plainMetaRef;
        for (Type c = t; c != null; c = c.BaseType)
        {
            int found;
            if (metaRefs.TryGetValue(c, out found))
            {
                meta = found;
                break;
            }
        }

        metaCache[t] = meta;
        return meta;
    }

    /// <summary>The .NET object behind a userdata made by PushNetObject, else null.</summary>
    internal object ToNetObject(KLua l, int idx)
    {
        if (l.Type(idx) != LuaType.UserData || l.RawLen(idx) != 8)
        {
            return null;
        }

        object o;
        objects.TryGetValue(Marshal.ReadInt64(l.ToUserData(idx)), out o);
        return o;
    }

    int NewRef(KLua l, int idx)
    {
        DrainUnrefs();
        l.PushCopy(idx);
        return l.Ref(LuaRegistry.Index);
    }

    void DrainUnrefs()
    {
        int r;
        while (pendingUnrefs.TryDequeue(out r))
        {
            lua.Unref(LuaRegistry.Index, r);
        }
    }

    internal void PushTraceback(KLua l)
    {
        l.RawGetInteger(LuaRegistry.Index, tracebackRef);
    }

    internal object[] CollectResults(KLua l, int from)
    {
        int count = Math.Max(0, l.GetTop() - from + 1);
        object[] results = new object[count];
        for (int i = 0; i < count; i++)
        {
            results[i] = ToVar(l, from + i, true);
        }

        return results;
    }

    static int RefField(KLua l, string name)
    {
        l.PushString(name);
        l.RawGet(-2);
        return l.Ref(LuaRegistry.Index);
    }

    // ---------------------------------------------------------------- conversions

    internal static string ErrorText(KLua l, int idx)
    {
        LuaType t = l.Type(idx);
        return t == LuaType.String || t == LuaType.Number ? ReadString(l, idx) : "(error object is a " + l.TypeName(t) + " value)";
    }

    static string ReadString(KLua l, int idx)
    {
        if (l.Type(idx) == LuaType.String)
        {
            return Encoding.UTF8.GetString(l.ToBuffer(idx, false));
        }

        // lua_tolstring turns a number into a string in place, so convert a copy.
        l.PushCopy(idx);
        string s = Encoding.UTF8.GetString(l.ToBuffer(-1, false));
        l.Pop(1);
        return s;
    }

    static void PushString(KLua l, string s)
    {
        if (s == null)
        {
            l.PushNil();
        }
        else
        {
            l.PushBuffer(Encoding.UTF8.GetBytes(s));
        }
    }

    /// <summary>Integral values go as Lua integers so that they print as in Lua 5.1 ("3", not "3.0").</summary>
    static void PushNumber(KLua l, double d)
    {
        if (d == Math.Floor(d) && Math.Abs(d) < 9007199254740992.0)
        {
            l.PushInteger((long)d);
        }
        else
        {
            l.PushNumber(d);
        }
    }

    static LuaScriptException BadArgument(KLua l, int idx, string expected)
    {
        return new LuaScriptException("bad argument #" + idx + " (" + expected + " expected, got " + l.TypeName(l.Type(idx)) + ")");
    }

    /// <summary>Any Lua value as .NET: nil, bool, double, string, userdata object; tables and
    /// functions as LuaTable / LuaFunction when refs, else null.</summary>
    internal static object ToVar(KLua l, int idx, bool refs)
    {
        switch (l.Type(idx))
        {
            case LuaType.Boolean:
                return l.ToBoolean(idx);
            case LuaType.Number:
                return l.ToNumber(idx);
            case LuaType.String:
                return ReadString(l, idx);
            case LuaType.Table:
                return refs ? new LuaTable(Mgr, Mgr.NewRef(l, idx)) : null;
            case LuaType.Function:
                return refs ? new LuaFunction(Mgr, Mgr.NewRef(l, idx)) : null;
            case LuaType.UserData:
                return Mgr.ToNetObject(l, idx);
            default:
                return null;
        }
    }

    static object ConvertValue(KLua l, int idx, Type t)
    {
        LuaType type = l.Type(idx);
        if (type == LuaType.Nil || type == LuaType.None)
        {
            return t.IsValueType ? Activator.CreateInstance(t) : null;
        }

        if (t == typeof(string))
        {
            return type == LuaType.String || type == LuaType.Number ? ReadString(l, idx) : Convert.ToString(ToVar(l, idx, false));
        }

        if (type == LuaType.Number)
        {
            return Convert.ChangeType(l.ToNumber(idx), t);
        }

        object o = ToVar(l, idx, true);
        return o == null || t.IsInstanceOfType(o) ? o : Convert.ChangeType(o, t, CultureInfo.InvariantCulture);
    }

    internal static T[] ReadArray<T>(KLua l, int idx)
    {
        idx = l.AbsIndex(idx);
        int n = l.RawLen(idx);
        T[] result = new T[n];
        for (int i = 0; i < n; i++)
        {
            l.RawGetInteger(idx, i + 1);
            result[i] = (T)ConvertValue(l, -1, typeof(T));
            l.Pop(1);
        }

        return result;
    }

    static float RawNumber(KLua l, int table, string key, float missing)
    {
        l.PushString(key);
        l.RawGet(table);
        float value = l.Type(-1) == LuaType.Number ? (float)l.ToNumber(-1) : missing;
        l.Pop(1);
        return value;
    }

    static void SetNumber(KLua l, string key, double value)
    {
        PushNumber(l, value);
        l.SetField(-2, key);
    }

    /// <summary>Pushes any .NET value by its runtime type (used by LuaFunction.Call and PushObject).</summary>
    internal static void PushVarObject(KLua l, object o)
    {
        if (o == null)
        {
            l.PushNil();
            return;
        }

        if (o is Enum)
        {
            l.PushInteger(Convert.ToInt64(o));
            return;
        }

        switch (Type.GetTypeCode(o.GetType()))
        {
            case TypeCode.Boolean:
                l.PushBoolean((bool)o);
                return;
            case TypeCode.String:
                PushString(l, (string)o);
                return;
            case TypeCode.Char:
                PushString(l, o.ToString());
                return;
            case TypeCode.SByte:
            case TypeCode.Byte:
            case TypeCode.Int16:
            case TypeCode.UInt16:
            case TypeCode.Int32:
            case TypeCode.UInt32:
            case TypeCode.Int64:
                l.PushInteger(Convert.ToInt64(o));
                return;
            case TypeCode.UInt64:
            case TypeCode.Single:
            case TypeCode.Double:
            case TypeCode.Decimal:
                PushNumber(l, Convert.ToDouble(o));
                return;
        }

        if (o is LuaStringBuffer)
        {
            PushBytes(l, ((LuaStringBuffer)o).buffer);
        }
        else if (o is LuaBase)
        {
            if (!((LuaBase)o).PushRef(l))
            {
                l.PushNil();
            }
        }
        else if (o is UnityEngine.Vector2)
        {
            UnityEngine.Vector2 v = (UnityEngine.Vector2)o;
            l.CreateTable(0, 2);
            SetNumber(l, "x", v.x);
            SetNumber(l, "y", v.y);
        }
        else if (o is UnityEngine.Vector3)
        {
            PushVector3(l, (UnityEngine.Vector3)o);
        }
        else if (o is UnityEngine.Quaternion)
        {
            PushQuaternion(l, (UnityEngine.Quaternion)o);
        }
        else if (o is UnityEngine.Color)
        {
            UnityEngine.Color c = (UnityEngine.Color)o;
            l.CreateTable(0, 4);
            SetNumber(l, "r", c.r);
            SetNumber(l, "g", c.g);
            SetNumber(l, "b", c.b);
            SetNumber(l, "a", c.a);
        }
        else if (o is UObject && (UObject)o == null)
        {
            // A destroyed Unity object reads as nil, as in Unity.
            l.PushNil();
        }
        else
        {
            Mgr.PushNetObject(l, o);
        }
    }

    static void PushBytes(KLua l, byte[] bytes)
    {
        if (bytes == null)
        {
            l.PushNil();
        }
        else
        {
            l.PushBuffer(bytes);
        }
    }

    static void PushVector3(KLua l, UnityEngine.Vector3 v)
    {
        l.CreateTable(0, 3);
        SetNumber(l, "x", v.x);
        SetNumber(l, "y", v.y);
        SetNumber(l, "z", v.z);
    }

    static void PushQuaternion(KLua l, UnityEngine.Quaternion q)
    {
        l.CreateTable(0, 4);
        SetNumber(l, "x", q.x);
        SetNumber(l, "y", q.y);
        SetNumber(l, "z", q.z);
        SetNumber(l, "w", q.w);
    }

    // ---------------------------------------------------------------- wrap-facing statics

    public static void CheckArgsCount(IntPtr L, int count)
    {
        KLua l = KLua.FromIntPtr(L);
        int n = l.GetTop();
        if (n != count)
        {
            throw new LuaScriptException("no overload for method '" + CallerName(l) + "' takes '" + n + "' arguments");
        }
    }

    /// <summary>The name the script called the current C# function by (level 1 is its Lua wrapper).</summary>
    static string CallerName(KLua l)
    {
        try
        {
            KeraLua.LuaDebug ar = new KeraLua.LuaDebug();
            if (l.GetStack(1, ref ar) != 0 && l.GetInfo("n", ref ar) && ar.Name != null)
            {
                return ar.Name;
            }
        }
        catch (Exception)
        {
        }

        return "?";
    }

    public static void Push(IntPtr L, bool b)
    {
        KLua.FromIntPtr(L).PushBoolean(b);
    }

    public static void Push(IntPtr L, int d)
    {
        KLua.FromIntPtr(L).PushInteger(d);
    }

    public static void Push(IntPtr L, uint d)
    {
        KLua.FromIntPtr(L).PushInteger(d);
    }

    public static void Push(IntPtr L, float d)
    {
        PushNumber(KLua.FromIntPtr(L), d);
    }

    public static void Push(IntPtr L, double d)
    {
        PushNumber(KLua.FromIntPtr(L), d);
    }

    public static void Push(IntPtr L, string str)
    {
        PushString(KLua.FromIntPtr(L), str);
    }

    /// <summary>Enums cross as their number.</summary>
    public static void Push(IntPtr L, Enum e)
    {
        PushVarObject(KLua.FromIntPtr(L), e);
    }

    public static void Push(IntPtr L, Type o)
    {
        PushVarObject(KLua.FromIntPtr(L), o);
    }

    /// <summary>Null or destroyed objects are pushed as nil.</summary>
    public static void Push(IntPtr L, UObject obj)
    {
        PushVarObject(KLua.FromIntPtr(L), obj);
    }

    public static void Push(IntPtr L, LuaFunction func)
    {
        PushVarObject(KLua.FromIntPtr(L), func);
    }

    public static void Push(IntPtr L, LuaStringBuffer lsb)
    {
        PushBytes(KLua.FromIntPtr(L), lsb == null ? null : lsb.buffer);
    }

    /// <summary>
    /// This stub pushes a bare {x, y, z} table with no metatable. uLua instead hands the three
    /// numbers to a Lua-side Vector3 constructor, so a Vector3 pushed here has none of the Lua
    /// Vector3 methods.
    /// </summary>
    public static void Push(IntPtr L, UnityEngine.Vector3 v3)
    {
        PushVector3(KLua.FromIntPtr(L), v3);
    }

    public static void Push(IntPtr L, UnityEngine.Quaternion q)
    {
        PushQuaternion(KLua.FromIntPtr(L), q);
    }

    public static void PushObject(IntPtr L, object o)
    {
        PushVarObject(KLua.FromIntPtr(L), o);
    }

    public static void PushValue(IntPtr L, object obj)
    {
        PushVarObject(KLua.FromIntPtr(L), obj);
    }

    /// <summary>Pushes the array as a Lua table 1..n.</summary>
    public static void PushArray(IntPtr L, Array o)
    {
        KLua l = KLua.FromIntPtr(L);
        if (o == null)
        {
            l.PushNil();
            return;
        }

        l.CreateTable(o.Length, 0);
        int i = 1;
        foreach (object item in o)
        {
            PushVarObject(l, item);
            l.RawSetInteger(-2, i++);
        }
    }

    public static double GetNumber(IntPtr L, int stackPos)
    {
        KLua l = KLua.FromIntPtr(L);
        double? d = l.ToNumberX(stackPos);
        if (d == null)
        {
            throw BadArgument(l, stackPos, "number");
        }

        return d.Value;
    }

    /// <summary>A boolean; nil counts as false.</summary>
    public static bool GetBoolean(IntPtr L, int stackPos)
    {
        KLua l = KLua.FromIntPtr(L);
        LuaType t = l.Type(stackPos);
        if (t != LuaType.Boolean && t != LuaType.Nil && t != LuaType.None)
        {
            throw BadArgument(l, stackPos, "boolean");
        }

        return l.ToBoolean(stackPos);
    }

    /// <summary>A string (UTF-8); numbers are converted, nil gives null.</summary>
    public static string GetLuaString(IntPtr L, int stackPos)
    {
        KLua l = KLua.FromIntPtr(L);
        switch (l.Type(stackPos))
        {
            case LuaType.String:
            case LuaType.Number:
                return ReadString(l, stackPos);
            case LuaType.Nil:
            case LuaType.None:
                return null;
            case LuaType.Boolean:
                return l.ToBoolean(stackPos) ? "true" : "false";
            case LuaType.UserData:
                object o = Mgr.ToNetObject(l, stackPos);
                return o == null ? null : o.ToString();
            default:
                throw BadArgument(l, stackPos, "string");
        }
    }

    /// <summary>The Lua string's bytes, embedded zeros included; nil gives null.</summary>
    public static LuaStringBuffer GetStringBuffer(IntPtr L, int stackPos)
    {
        KLua l = KLua.FromIntPtr(L);
        LuaType t = l.Type(stackPos);
        if (t == LuaType.Nil || t == LuaType.None)
        {
            return null;
        }

        if (t == LuaType.String)
        {
            return new LuaStringBuffer(l.ToBuffer(stackPos, false));
        }

        if (t == LuaType.Number)
        {
            return new LuaStringBuffer(Encoding.UTF8.GetBytes(ReadString(l, stackPos)));
        }

        throw BadArgument(l, stackPos, "string");
    }

    public static LuaFunction GetLuaFunction(IntPtr L, int stackPos)
    {
        KLua l = KLua.FromIntPtr(L);
        LuaType t = l.Type(stackPos);
        if (t == LuaType.Nil || t == LuaType.None)
        {
            return null;
        }

        if (t != LuaType.Function)
        {
            throw BadArgument(l, stackPos, "function");
        }

        return new LuaFunction(Mgr, Mgr.NewRef(l, stackPos));
    }

    public static LuaTable GetLuaTable(IntPtr L, int stackPos)
    {
        KLua l = KLua.FromIntPtr(L);
        LuaType t = l.Type(stackPos);
        if (t == LuaType.Nil || t == LuaType.None)
        {
            return null;
        }

        if (t != LuaType.Table)
        {
            throw BadArgument(l, stackPos, "table");
        }

        return new LuaTable(Mgr, Mgr.NewRef(l, stackPos));
    }

    /// <summary>
    /// The value as .NET: the object of a userdata, or bool / double / string; null for nil,
    /// tables and functions (so a wrap's getter sees null when a class table is indexed).
    /// </summary>
    public static object GetLuaObject(IntPtr L, int stackPos)
    {
        return ToVar(KLua.FromIntPtr(L), stackPos, false);
    }

    /// <summary>The object of a userdata (nil gives null); an error if it is not a t.</summary>
    public static object GetNetObject(IntPtr L, int stackPos, Type type)
    {
        KLua l = KLua.FromIntPtr(L);
        LuaType t = l.Type(stackPos);
        if (t == LuaType.Nil || t == LuaType.None)
        {
            return null;
        }

        object o = Mgr.ToNetObject(l, stackPos);
        if (o == null || (type != null && !type.IsInstanceOfType(o)))
        {
            throw BadArgument(l, stackPos, type == null ? "object" : type.Name);
        }

        return o;
    }

    /// <summary>The receiver of a method call (slot 1 with obj:Method()); an error if missing.</summary>
    public static object GetNetObjectSelf(IntPtr L, int stackPos, string type)
    {
        KLua l = KLua.FromIntPtr(L);
        object o = Mgr.ToNetObject(l, stackPos);
        if (o == null)
        {
            throw BadArgument(l, stackPos, type);
        }

        return o;
    }

    public static UObject GetUnityObject(IntPtr L, int stackPos, Type type)
    {
        return (UObject)GetNetObject(L, stackPos, type ?? typeof(UObject));
    }

    /// <summary>As GetNetObjectSelf; a destroyed Unity object is an error too.</summary>
    public static object GetUnityObjectSelf(IntPtr L, int stackPos, string type)
    {
        object o = GetNetObjectSelf(L, stackPos, type);
        if (o is UObject && (UObject)o == null)
        {
            throw new LuaScriptException("attempt to use a destroyed " + type);
        }

        return o;
    }

    public static UnityEngine.Vector3 GetVector3(IntPtr L, int stackPos)
    {
        KLua l = KLua.FromIntPtr(L);
        if (l.Type(stackPos) == LuaType.UserData && Mgr.ToNetObject(l, stackPos) is UnityEngine.Vector3)
        {
            return (UnityEngine.Vector3)Mgr.ToNetObject(l, stackPos);
        }

        if (l.Type(stackPos) != LuaType.Table)
        {
            throw BadArgument(l, stackPos, "Vector3");
        }

        int t = l.AbsIndex(stackPos);
        UnityEngine.Vector3 v = new UnityEngine.Vector3();
        v.x = RawNumber(l, t, "x", 0f);
        v.y = RawNumber(l, t, "y", 0f);
        v.z = RawNumber(l, t, "z", 0f);
        return v;
    }

    public static UnityEngine.Quaternion GetQuaternion(IntPtr L, int stackPos)
    {
        KLua l = KLua.FromIntPtr(L);
        if (l.Type(stackPos) != LuaType.Table)
        {
            throw BadArgument(l, stackPos, "Quaternion");
        }

        int t = l.AbsIndex(stackPos);
        UnityEngine.Quaternion q = new UnityEngine.Quaternion();
        q.x = RawNumber(l, t, "x", 0f);
        q.y = RawNumber(l, t, "y", 0f);
        q.z = RawNumber(l, t, "z", 0f);
        q.w = RawNumber(l, t, "w", 0f);
        return q;
    }

    /// <summary>A {r,g,b,a} table; a missing alpha is 1.</summary>
    public static UnityEngine.Color GetColor(IntPtr L, int stackPos)
    {
        KLua l = KLua.FromIntPtr(L);
        if (l.Type(stackPos) != LuaType.Table)
        {
            throw BadArgument(l, stackPos, "Color");
        }

        int t = l.AbsIndex(stackPos);
        UnityEngine.Color c = new UnityEngine.Color();
        c.r = RawNumber(l, t, "r", 0f);
        c.g = RawNumber(l, t, "g", 0f);
        c.b = RawNumber(l, t, "b", 0f);
        c.a = RawNumber(l, t, "a", 1f);
        return c;
    }

    public static T[] GetArrayNumber<T>(IntPtr L, int stackPos)
    {
        return GetArray<T>(KLua.FromIntPtr(L), stackPos, "number array");
    }

    public static string[] GetArrayString(IntPtr L, int stackPos)
    {
        return GetArray<string>(KLua.FromIntPtr(L), stackPos, "string array");
    }

    static T[] GetArray<T>(KLua l, int stackPos, string expected)
    {
        switch (l.Type(stackPos))
        {
            case LuaType.Nil:
            case LuaType.None:
                return null;
            case LuaType.Table:
                return ReadArray<T>(l, stackPos);
            case LuaType.UserData:
                T[] array = Mgr.ToNetObject(l, stackPos) as T[];
                if (array != null)
                {
                    return array;
                }

                break;
        }

        throw BadArgument(l, stackPos, expected);
    }
}
