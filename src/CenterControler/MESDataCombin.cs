/*
 * Builds JSON requests for two MES endpoints, equipment alarms and equipment run status, and posts
 * them with MESApiHelper.HttpPostJsonAPI. Each request combines site, line, equipment and user
 * values from the shared CommonMethods.mesConfig with data from the caller. Each post is timed
 * with a Stopwatch. The request, the elapsed time and the response are appended to a text file in
 * a folder per day, with one file per hour. Exceptions are caught and passed to LoggerHelp, and
 * the response string is always returned, or empty if the post never returned.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using CyleRa.Helper;
using CyleRa.Models;
using CyleRa.MES;
using CyleRa.MES.Models;
using CyleRa.VirtualDataLibrary;
using Newtonsoft.Json;

namespace CyleRa.ControlCenters
{
    /// <summary>
    /// MES数据组合中心
    /// </summary>
    public class MESDataCombin
    {
        /// <summary>
        /// 调用MES 报警接口
        /// </summary>
        public static string EquAlarm(AlarmData alarmObj, int alarmFlag)
        {
            // Captured once, so the log timestamp, the day folder and the hour file all agree. For
            // example, a call at 14:05 writes to folder yyyyMMdd\设备报警\14.txt.
            DateTime dtLogTime = DateTime.Now;
            string strRes = "";
            string strLog = string.Empty;
            try
            {
                UploadAlarmParam uploadAlarmParam = new UploadAlarmParam()
                {
                    siteCode = CommonMethods.mesConfig.siteCode,
                    lineCode = CommonMethods.mesConfig.lineCode,
                    equipNum = CommonMethods.mesConfig.equipNum,
                    materialCode = CommonMethods.mesConfig.MaterialCode,
                    userName = CommonMethods.mesConfig.mesUserName,
                    recordDate = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"),
                    guid = alarmObj.AlarmGuid,
                    seatId = "",
                };
                // The list always carries exactly one alarm item per call.
                List<AlarmLineListItem> alarmLineList = new List<AlarmLineListItem>();
                // When alarmFlag is 1, the end time is sent as an empty string; any other value
                // sends alarmObj.EndTime. Start and end times use the default culture format of
                // DateTime.ToString, unlike recordDate, which uses a fixed pattern.
                AlarmLineListItem item = new AlarmLineListItem()
                {
                    alarmEndTime = alarmFlag == 1 ? "" : alarmObj.EndTime.ToString(),
                    alarmType = alarmObj.AlarmType,
                    alarmName = alarmObj.AlarmContent,
                    alarmStartTime = alarmObj.StartTime.ToString(),
                    faultCode = alarmObj.AlarmCode
                };
                alarmLineList.Add(item);
                uploadAlarmParam.alarmLineList = alarmLineList;
                string json = JsonConvert.SerializeObject(uploadAlarmParam);
                //调用MES接口
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();
                strRes = MESApiHelper.HttpPostJsonAPI(CommonMethods.mesConfig.AlarmCurrencyMesUrl, json);
                stopwatch.Stop();
                // The second timestamp is derived rather than read from the clock. A start of
                // 10:00:00.000 with 250 ms elapsed logs 10:00:00.250.
                strLog = $"{dtLogTime.ToString("yyyy-MM-dd HH:mm:ss.fff")}:调用MES设备报警接口:{ CommonMethods.mesConfig.AlarmCurrencyMesUrl},请求数据为:{json},\n{dtLogTime.AddMilliseconds(stopwatch.ElapsedMilliseconds).ToString("yyyy-MM-dd HH:mm:ss.fff")}:接口耗时:{stopwatch.ElapsedMilliseconds}ms,返回结果:{strRes}";
                //写入txt以免增加系统负担
                TxtHelper.WriteTxt(CommonMethods.strMesLogspath + "\\" + dtLogTime.ToString("yyyyMMdd") + "\\设备报警\\" + dtLogTime.ToString("HH") + ".txt", strLog);

            }
            catch (Exception e)
            {

                // Nothing is rethrown. If the failure came after the post, strRes still holds the
                // response.
                LoggerHelp.WriteEX("调用MES设备报警接口", e);
            }
            return strRes;

        }
        /// <summary>
        /// 封装EqpStatus
        /// </summary>
        public static string EqpStatusParam(string strStatus, string StartDate, string strGuid, List<FaultCodeList> FaultCodeLists = null)
        {
            DateTime dtLogTime = DateTime.Now;

            string strRes = "";
            string strLog = string.Empty;
            // uploadTime is the moment of the call, while recordDate is the caller's StartDate
            // string sent unchanged.
            string alarmTime = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            try
            {
                // With the default null FaultCodeLists, Json.NET's default settings emit
                // faultCodeList as null rather than leaving it out.
                EqpStatusParam req = new EqpStatusParam
                {
                    siteCode = CommonMethods.mesConfig.siteCode,
                    lineCode = CommonMethods.mesConfig.lineCode,
                    equipNum = CommonMethods.mesConfig.equipNum,
                    userName = CommonMethods.mesConfig.mesUserName,
                    seatId = "",
                    recordDate = StartDate,
                    statusCode = strStatus,
                    uploadTime = alarmTime,
                    guid = strGuid,
                    faultCodeList = FaultCodeLists
                };

                string json = JsonConvert.SerializeObject(req);
                //调用MES接口
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();
                strRes = MESApiHelper.HttpPostJsonAPI(CommonMethods.mesConfig.StatusMesUrl, json);
                stopwatch.Stop();
                // Same log format as the alarm call, written under the 设备运行状态 folder.
                strLog = $"{dtLogTime.ToString("yyyy-MM-dd HH:mm:ss.fff")}:调用MES设备运行状态接口:{ CommonMethods.mesConfig.StatusMesUrl},请求数据为:{json},\n{dtLogTime.AddMilliseconds(stopwatch.ElapsedMilliseconds).ToString("yyyy-MM-dd HH:mm:ss.fff")}:接口耗时:{stopwatch.ElapsedMilliseconds}ms,返回结果:{strRes}";
                //写入txt以免增加系统负担
                TxtHelper.WriteTxt(CommonMethods.strMesLogspath + "\\" + dtLogTime.ToString("yyyyMMdd") + "\\设备运行状态\\" + dtLogTime.ToString("HH") + ".txt", strLog);

            }
            catch (Exception e)
            {

                // As with the alarm call, errors are only logged and strRes is returned as it
                // stands.
                LoggerHelp.WriteEX("调用MES设备运行状态接口", e);
            }
            return strRes;

        }
    }
}
