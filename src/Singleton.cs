/*
 * Lazily creates one shared T for each closed generic type. A double-checked lock makes concurrent
 * first reads create it once.
 */
using System;
 /// <summary>
 /// T: GenericityType; 泛型
 /// new():约束 泛型必须要有一个public 无参构造
 /// </summary>
public class Singleton<T> where T : new()
{
 
    private static T _instance = default(T);
    private static object _guard = new object();
    public static T Instance
    {
        get
        {
            //DCL（双重锁定）
            if (_instance == null)
            {
                lock (_guard)
                {
                    // Checks again inside the lock because another thread may have created the
                    // instance while this one waited.
                    if (_instance == null)
                    {
                        _instance =  Activator.CreateInstance<T>();
                    }
                }
            }
            return _instance;
        }
    }
}
