using System;
using System.Diagnostics;
using System.Windows.Forms;
using OCR340Library;
using GlobalParams;
using OCR3_4;
namespace Launcher
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                // Runs first, so any other copy of this program is ended before the log and the
                // main window start.
                killOtherCopies(Process.GetCurrentProcess());

                GlobalMemory.AppStartFile = Application.ExecutablePath;
                GlobalMemory.AppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // 启动工控机OCR程序
                Form1 form1 = new Form1();
                LogFile.WriteLog(ResourceTable.StringTable.Get(94));
                Application.Run(form1);
            }
            catch (Exception ex)
            {
                // Any failure during startup or the run is logged here rather than leaving Main.
                LogFile.WriteLog(ResourceTable.StringTable.Get(156), ex);
            }
        }

        static void killOtherCopies(Process current)
        {
            string name = null;
            Process[] arrayProcess;

            name = current.ProcessName;
            name = name.ToLower();
            if (name.EndsWith(ResourceTable.StringTable.Get(186)))
            {
                name = name.Substring(0, name.Length - 4);
            }
            if (name.EndsWith(ResourceTable.StringTable.Get(198)))
            {
                name = name.Substring(0, name.Length - 7);
            }

            arrayProcess = Process.GetProcesses();
            for (int i = 0; i < arrayProcess.Length; i++)
            {
                Process p = arrayProcess[i];
                if (p.StartInfo != null)
                {
                    string cmdleft = p.ProcessName;
                    cmdleft = cmdleft.ToLower();
                    if (cmdleft.EndsWith(ResourceTable.StringTable.Get(186)))
                    {
                        cmdleft = cmdleft.Substring(0, cmdleft.Length - 4);
                    }
                    if (cmdleft.EndsWith(ResourceTable.StringTable.Get(198)))
                    {
                        cmdleft = cmdleft.Substring(0, cmdleft.Length - 7);
                    }
                    // The current name was lowercased and trimmed the same way, so only matching
                    // names compare equal.
                    if (cmdleft == name)
                    {
                        // The current process is also in the list, and skipping its Id keeps the
                        // program from ending itself.
                        if (p.Id != current.Id)
                        {
                            try
                            {
                                // Kill throws if the process has already exited or access is
                                // denied, and ignoring that keeps one copy from stopping startup.
                                p.Kill();
                            }
                            catch
                            { }
                        }
                    }
                }
                // Every handle is released, matched or not.
                p.Dispose();
            }
        }
    }
}
