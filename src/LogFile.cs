using System;
using System.IO;
namespace OCR340Library
{
    public static class LogFile
    {
        // Log.txt lies beside the executable: Main's catch can run before GlobalMemory is set.
        public static void WriteLog(string message)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log.txt");
            File.AppendAllText(path, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + message + Environment.NewLine);
        }

        public static void WriteLog(string message, Exception ex)
        {
            WriteLog(message + Environment.NewLine + ex.ToString());
        }
    }
}
