// 结合UiEffect使用的对象池，由于UiEffect中的unsafe关键字没法导入Mono工程
// 故拷贝Pool相关代码并去掉unsafe关键字
using System.Collections.Generic;
using UnityEngine.Events;

namespace UiEffect
{
    /// <summary>
    /// Ui effect using object pool for List object.
    /// you can use this by Zero aloc for List object.
    /// </summary>
    public static class UiEffectListPool<T>
    {
        /// <summary>
        /// Lists are cleared when released and may be handed out again by Get. Do not keep using a
        /// list after Release.
        /// </summary>
        static readonly UiEffectObjectPool<List<T>> s_ListPool = new UiEffectObjectPool<List<T>>(null, l => l.Clear());

        public static List<T> Get()
        {
            return s_ListPool.Get();
        }

        public static void Release(List<T> toRelease)
        {
            s_ListPool.Release(toRelease);
        }
    }
}
