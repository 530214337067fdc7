// Stands in for the iOS app binary that the game's "__Internal" imports (iosBridge) bind to: maps
// "__Internal" in the game's assembly to libInternal.so (stubs/iOSNative) next to that assembly, and
// hands the library its setting.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using UnityEngine;

namespace Player
{
    public static class IosInternal
    {
        static readonly object gate = new object();
        static bool resolving;

        /// <summary>Sets the resolver once, and passes StandInSettings.iosWXInstalled to the library.</summary>
        public static void Use()
        {
            lock (gate)
            {
                if (!resolving)
                {
                    NativeLibrary.SetDllImportResolver(typeof(GameMain).Assembly, Resolve);
                    resolving = true;
                }
            }
            stand_in_set_wx_installed(StandInSettings.iosWXInstalled ? 1 : 0);
        }

        static IntPtr Resolve(string name, Assembly assembly, DllImportSearchPath? searchPath)
        {
            return name == "__Internal"
                ? NativeLibrary.Load(Path.Combine(Path.GetDirectoryName(assembly.Location), "libInternal.so"))
                : IntPtr.Zero;
        }

        /// <summary>The library's last call with its arguments, e.g. "_zw_ios_tourist_login()".</summary>
        public static string LastCall()
        {
            return Marshal.PtrToStringUTF8(stand_in_last_call());
        }

        [DllImport("Internal")]
        static extern void stand_in_set_wx_installed(int installed);

        [DllImport("Internal")]
        static extern IntPtr stand_in_last_call();
    }
}
