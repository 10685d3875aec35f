/*
 * Appends the exception's full text, prefixed with a millisecond timestamp and title, to a log
 * file for the current day.
 */
using System;

namespace CyleRa.Helper
{
    /// <summary>
    /// 日志帮助类
    /// </summary>
    public class LoggerHelp
    {
        /// <summary>
        /// 记录异常
        /// </summary>
        public static void WriteEX(string title, Exception e)
        {
            DateTime now = DateTime.Now;
            // The backslash is replaced by the platform separator in TxtHelper.WriteTxt.
            TxtHelper.WriteTxt(AppDomain.CurrentDomain.BaseDirectory + "Logs\\" + now.ToString("yyyyMMdd") + ".txt", $"{now:yyyy-MM-dd HH:mm:ss.fff}:{title}:{e}");
        }
    }
}
