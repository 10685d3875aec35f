/*
 * Appends one line to a text file, creating any missing folders first.
 */
using System.IO;

namespace CyleRa.Helper
{
    /// <summary>
    /// 文本文件帮助类
    /// </summary>
    public class TxtHelper
    {
        /// <summary>
        /// 追加写入一行
        /// </summary>
        public static void WriteTxt(string path, string content)
        {
            // Lets Windows-style paths from callers such as LoggerHelp work on other systems.
            path = path.Replace('\\', Path.DirectorySeparatorChar);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // The line ends with "\n" on every platform.
            File.AppendAllText(path, content + "\n");
        }
    }
}
