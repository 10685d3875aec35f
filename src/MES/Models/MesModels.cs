/*
 * Plain data classes for MES uploads. The tests read their field names as JSON keys, so renaming a
 * field changes the request.
 */
using System.Collections.Generic;

namespace CyleRa.MES.Models
{
    /// <summary>
    /// 报警上传参数
    /// </summary>
    public class UploadAlarmParam
    {
        /// <summary>
        /// Every value, dates included, is a string.
        /// </summary>
        public string siteCode, lineCode, equipNum, materialCode, userName, recordDate, guid, seatId;
        /// <summary>
        /// Holds the details of one or more alarms.
        /// </summary>
        public List<AlarmLineListItem> alarmLineList;
    }

    /// <summary>
    /// 报警明细
    /// </summary>
    public class AlarmLineListItem
    {
        /// <summary>
        /// The tests expect alarmEndTime to be empty in a start report (type 1).
        /// </summary>
        public string alarmEndTime, alarmType, alarmName, alarmStartTime, faultCode;
    }

    /// <summary>
    /// 设备运行状态参数
    /// </summary>
    public class EqpStatusParam
    {
        public string siteCode, lineCode, equipNum, userName, seatId, recordDate, statusCode, uploadTime, guid;
        /// <summary>
        /// Lists the fault codes that go with the status.
        /// </summary>
        public List<FaultCodeList> faultCodeList;
    }

    /// <summary>
    /// 故障代码
    /// </summary>
    public class FaultCodeList
    {
        public string faultCode;
    }
}
