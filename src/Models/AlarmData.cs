/*
 * Holds one alarm in memory before it is reported.
 */
using System;

namespace CyleRa.Models
{
    /// <summary>
    /// 报警数据
    /// </summary>
    public class AlarmData
    {
        public string AlarmGuid, AlarmCode, AlarmType, AlarmContent;
        /// <summary>
        /// If not set, these stay DateTime.MinValue.
        /// </summary>
        public DateTime StartTime, EndTime;
    }
}
