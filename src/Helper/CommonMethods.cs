using System;
using System.IO;
using CyleRa.VirtualDataLibrary;

namespace CyleRa.Helper
{
    /// <summary>
    /// 公共方法
    /// </summary>
    public class CommonMethods
    {
        /// <summary>
        /// MES配置
        /// </summary>
        public static MesConfig mesConfig = new MesConfig();
        /// <summary>
        /// MES日志路径
        /// </summary>
        public static string strMesLogspath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MesLogs");
    }
}
