/*
 * Fills the shared static MES configuration with fixed sample codes and two endpoints built from a
 * base URL, which is the first argument or a local default. It then prints what MESDataCombin
 * returns for an alarm start report, then an end report for the same alarm once EndTime is set,
 * then a status report, and finally the MES log folder.
 */
#:project ../src/CyleRa.csproj
using CyleRa.ControlCenters;
using CyleRa.Helper;
using CyleRa.MES.Models;
using CyleRa.Models;

string mes = args.Length > 0 ? args[0] : "http://127.0.0.1:5000";
var config = CommonMethods.mesConfig;
config.siteCode = "S01";
config.lineCode = "L01";
config.equipNum = "EQ01";
config.MaterialCode = "M01";
config.mesUserName = "admin";
config.AlarmCurrencyMesUrl = mes + "/alarm";
config.StatusMesUrl = mes + "/status";

var alarm = new AlarmData { AlarmGuid = Guid.NewGuid().ToString(), AlarmCode = "E100", AlarmType = "1", AlarmContent = "急停", StartTime = DateTime.Now };
Console.WriteLine(MESDataCombin.EquAlarm(alarm, 1));
alarm.EndTime = DateTime.Now;
Console.WriteLine(MESDataCombin.EquAlarm(alarm, 2));
var faults = new List<FaultCodeList> { new FaultCodeList { faultCode = "E100" } };
Console.WriteLine(MESDataCombin.EqpStatusParam("1", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), Guid.NewGuid().ToString(), faults));
Console.WriteLine(CommonMethods.strMesLogspath);
