using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using ResourceTable;
using Xunit;
namespace Launcher.Tests
{
    // Each test runs the built Launcher.exe under mono and reads the Log.txt beside it.
    public class ProgramTests
    {
        static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        static readonly string Log = Path.Combine(Dir, "Log.txt");
        static readonly string Exe = Path.Combine(Dir, "Launcher.exe");

        static Process Start(string file, string arguments, string display)
        {
            var info = new ProcessStartInfo(file, arguments);
            info.UseShellExecute = false;
            info.EnvironmentVariables["DISPLAY"] = display;
            return Process.Start(info);
        }

        static Process StartCopy(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            File.Copy("/bin/sleep", Path.Combine(dir, name));
            return Start(Path.Combine(dir, name), "600", "");
        }

        static string RunUntilExit()
        {
            File.Delete(Log);
            Process launcher = Start("mono", Exe, "");
            Assert.True(launcher.WaitForExit(60000));
            return File.ReadAllText(Log);
        }

        [Fact]
        public void StartWritesEntryAndKeepsWindowOpen()
        {
            File.Delete(Log);
            Process launcher = Start("mono", Exe, Environment.GetEnvironmentVariable("DISPLAY"));
            try
            {
                for (int i = 0; i < 600 && !File.Exists(Log); i++)
                {
                    Thread.Sleep(100);
                }
                Thread.Sleep(2000);
                Assert.False(launcher.HasExited);
                Assert.EndsWith(StringTable.Get(94), File.ReadAllText(Log).TrimEnd());
            }
            finally
            {
                launcher.Kill();
            }
        }

        [Fact]
        public void FailureIsLoggedWithException()
        {
            Assert.Contains(StringTable.Get(156) + Environment.NewLine + "System.", RunUntilExit());
        }

        [Fact]
        public void OtherCopiesEndedOthersKept()
        {
            Process lower = StartCopy("Launcher");
            Process upper = StartCopy("LAUNCHER");
            Process other = StartCopy("Launcher2");
            try
            {
                RunUntilExit();
                Assert.True(lower.WaitForExit(5000));
                Assert.True(upper.WaitForExit(5000));
                Assert.False(other.HasExited);
            }
            finally
            {
                foreach (Process p in new[] { lower, upper, other })
                {
                    if (!p.HasExited)
                    {
                        p.Kill();
                    }
                    Directory.Delete(Path.GetDirectoryName(p.StartInfo.FileName), true);
                }
            }
        }
    }
}
