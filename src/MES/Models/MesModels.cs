using System.Collections.Generic;

namespace CyleRa.MES.Models
{
    /// <summary>
    /// 报警上传参数
    /// </summary>
    public class UploadAlarmParam
    {
        public string siteCode { get; set; }
        public string lineCode { get; set; }
        public string equipNum { get; set; }
        public string materialCode { get; set; }
        public string userName { get; set; }
        public string recordDate { get; set; }
        public string guid { get; set; }
        public string seatId { get; set; }
        public List<AlarmLineListItem> alarmLineList { get; set; }
    }

    /// <summary>
    /// 报警明细
    /// </summary>
    public class AlarmLineListItem
    {
        public string alarmEndTime { get; set; }
        public string alarmType { get; set; }
        public string alarmName { get; set; }
        public string alarmStartTime { get; set; }
        public string faultCode { get; set; }
    }

    /// <summary>
    /// 设备运行状态参数
    /// </summary>
    public class EqpStatusParam
    {
        public string siteCode { get; set; }
        public string lineCode { get; set; }
        public string equipNum { get; set; }
        public string userName { get; set; }
        public string seatId { get; set; }
        public string recordDate { get; set; }
        public string statusCode { get; set; }
        public string uploadTime { get; set; }
        public string guid { get; set; }
        public List<FaultCodeList> faultCodeList { get; set; }
    }

    /// <summary>
    /// 故障代码
    /// </summary>
    public class FaultCodeList
    {
        public string faultCode { get; set; }
    }
}
