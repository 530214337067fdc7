// Stand-in for Unity's script messages: a message (Awake, Update, OnDestroy, ...) is a method of that name
// declared on the behaviour's class or a base below MonoBehaviour, with any access modifier, found by
// reflection. An exception it throws is logged and does not reach the caller.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class MessageDispatch
    {
        const BindingFlags Declared = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        static readonly Dictionary<(Type, string, Type), MethodInfo> s_Methods = new Dictionary<(Type, string, Type), MethodInfo>();

        static readonly Dictionary<(Type, string, Type, Type), MethodInfo> s_Pairs = new Dictionary<(Type, string, Type, Type), MethodInfo>();

        // The method taking two arguments of these types, such as OnRenderImage(source, destination).
        internal static MethodInfo Find(Type type, string name, Type first, Type second)
        {
            (Type, string, Type, Type) key = (type, name, first, second);
            if (!s_Pairs.TryGetValue(key, out MethodInfo found))
            {
                for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    found = t.GetMethod(name, Declared, null, new[] { first, second }, null);
                }
                s_Pairs[key] = found;
            }
            return found;
        }

        // The method taking no argument, or (with argumentType) one argument of that type or none.
        internal static MethodInfo Find(Type type, string name, Type argumentType = null)
        {
            (Type, string, Type) key = (type, name, argumentType);
            if (!s_Methods.TryGetValue(key, out MethodInfo found))
            {
                found = Search(type, name, argumentType) ?? (argumentType != null ? Search(type, name, null) : null);
                s_Methods[key] = found;
            }
            return found;
        }

        static MethodInfo Search(Type type, string name, Type argumentType)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo method in t.GetMethods(Declared))
                {
                    if (method.Name != name || method.IsGenericMethodDefinition)
                    {
                        continue;
                    }
                    ParameterInfo[] parameters = method.GetParameters();
                    if (argumentType == null ? parameters.Length == 0
                        : parameters.Length == 1 && parameters[0].ParameterType.IsAssignableFrom(argumentType))
                    {
                        return method;
                    }
                }
            }
            return null;
        }

        internal static object Send(MonoBehaviour target, string name)
        {
            MethodInfo method = Find(target.GetType(), name);
            return method == null ? null : Call(target, method, null);
        }

        internal static object Send(MonoBehaviour target, string name, object argument, Type argumentType)
        {
            MethodInfo method = Find(target.GetType(), name, argumentType);
            return method == null ? null : Call(target, method, argument);
        }

        internal static void Send(MonoBehaviour target, string name, RenderTexture first, RenderTexture second)
        {
            MethodInfo method = Find(target.GetType(), name, typeof(RenderTexture), typeof(RenderTexture));
            if (method != null)
            {
                CallWith(target, method, new object[] { first, second });
            }
        }

        internal static object Call(MonoBehaviour target, MethodInfo method, object argument)
        {
            return CallWith(target, method, method.GetParameters().Length == 0 ? null : new object[] { argument });
        }

        static object CallWith(MonoBehaviour target, MethodInfo method, object[] arguments)
        {
            try
            {
                return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                return null;
            }
        }
    }
}
