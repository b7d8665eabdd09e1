using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using EasyHook;

namespace ZenreDor
{
    public class AdvancedMouseEventDetector
    {
        private static LocalHook _mouseHook;
        private static bool _isDetected = false;

        [DllImport("user32.dll")]
        public static extern void mouse_event(uint dwFlags, uint dx, uint dy, uint dwData, IntPtr dwExtraInfo);

        public static void InstallHook()
        {
            _mouseHook = LocalHook.Create(
                LocalHook.GetProcAddress("user32.dll", "mouse_event"),
                new MouseEventDelegate(MouseEvent_Hooked),
                null);

            _mouseHook.ThreadACL.SetExclusiveACL(new int[1]);
        }

        private static void MouseEvent_Hooked(uint dwFlags, uint dx, uint dy, uint dwData, IntPtr dwExtraInfo)
        {
            // The flag is only ever set and never cleared, so one call marks cheating for the rest
            // of the process.
            _isDetected = true;
            KillProcessIfRunning("Rust");
            // The call goes through even after detection, so input is never dropped; the only
            // effect is the flag and the closed process.
            mouse_event(dwFlags, dx, dy, dwData, dwExtraInfo);
        }

        private static void KillProcessIfRunning(string processName)
        {
            foreach (var process in Process.GetProcessesByName(processName))
            {
                try
                {
                    process.Kill();
                }
                catch {}
                process.Dispose();
            }
        }

        public static bool IsCheatDetected()
        {
            return _isDetected;
        }

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void MouseEventDelegate(uint dwFlags, uint dx, uint dy, uint dwData, IntPtr dwExtraInfo);
    }
}
