/*
 * Appends a timestamp, an optional message and the exception text to a per-day log file under the
 * current directory.
 */
using System;
using System.IO;

namespace belmeto
{
    /// <summary>
    /// 把异常追加到 .\log\ 下当天的日志文件。
    /// </summary>
    public class Logger
    {
        public static readonly Logger Instance = new Logger();

        public void WriteException(Exception error, string message)
        {
            DateTime now = DateTime.Now;
            // CreateDirectory does nothing if the folder already exists, so every call can run it.
            Directory.CreateDirectory(".\\log");
            string text = now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine;
            if (!string.IsNullOrEmpty(message))
            {
                text += message + Environment.NewLine;
            }
            // The yyyyMMdd file name gives one file per day, and AppendAllText creates that file
            // on the first write.
            File.AppendAllText(".\\log\\" + now.ToString("yyyyMMdd") + ".log", text + error + Environment.NewLine);
        }
    }
}
