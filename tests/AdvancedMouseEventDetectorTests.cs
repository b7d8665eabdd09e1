/*
 * Runs a copy of sleep named Rust, installs the detector's hook, calls mouse_event from a fresh
 * thread, then expects detection and that process to exit.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace ZenreDor.Tests
{
    public class AdvancedMouseEventDetectorTests
    {
        [Fact]
        public void MouseEventFromAnotherThreadIsDetectedAndClosesRust()
        {
            var path = Path.Combine(Path.GetTempPath(), "Rust");
            File.Copy("/bin/sleep", path, true);
            // Sleeping 30 seconds outlasts the five-second wait, so the exit check passes only if
            // the process is ended early.
            var rust = Process.Start(path, "30");
            AdvancedMouseEventDetector.InstallHook();
            var thread = new Thread(() => AdvancedMouseEventDetector.mouse_event(1, 0, 0, 0, IntPtr.Zero));
            thread.Start();
            thread.Join();
            Assert.True(AdvancedMouseEventDetector.IsCheatDetected());
            Assert.True(rust.WaitForExit(5000));
        }
    }
}
