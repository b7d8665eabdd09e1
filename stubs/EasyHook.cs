// Stand-in for EasyHook: hooks mouse_event in stubs/user32.c.
using System;
using System.Runtime.InteropServices;

namespace EasyHook
{
    public class LocalHook
    {
        [DllImport("user32.dll")]
        private static extern void SetHook(IntPtr callback);

        [DllImport("user32.dll")]
        private static extern void ExcludeThread();

        public LocalHook ThreadACL => this;

        public static IntPtr GetProcAddress(string module, string symbol)
        {
            return NativeLibrary.GetExport(NativeLibrary.Load(module, typeof(LocalHook).Assembly, null), symbol);
        }

        /// <summary>
        /// Unlike EasyHook, which hooks the function at target, this stub ignores target and
        /// callback.
        /// </summary>
        public static LocalHook Create(IntPtr target, Delegate handler, object callback)
        {
            GCHandle.Alloc(handler);
            SetHook(Marshal.GetFunctionPointerForDelegate(handler));
            return new LocalHook();
        }

        public void SetExclusiveACL(int[] threadIds)
        {
            if (Array.IndexOf(threadIds, 0) >= 0)
            {
                ExcludeThread();
            }
        }
    }
}
