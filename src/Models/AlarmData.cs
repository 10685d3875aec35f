using System;

namespace CyleRa.Models
{
    /// <summary>
    /// 报警数据
    /// </summary>
    public class AlarmData
    {
        public string AlarmGuid { get; set; }
        public string AlarmCode { get; set; }
        public string AlarmType { get; set; }
        public string AlarmContent { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
    }
}
