using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using CyleRa.ControlCenters;
using CyleRa.Helper;
using CyleRa.MES.Models;
using CyleRa.Models;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CyleRa.Tests
{
    public class MESDataCombinTests
    {
        string path;
        JObject body;

        /// <summary>
        /// 指向本机空闲端口
        /// </summary>
        static string UseFreeUrl()
        {
            var tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            string url = $"http://127.0.0.1:{((IPEndPoint)tcp.LocalEndpoint).Port}/";
            tcp.Stop();
            CommonMethods.mesConfig.AlarmCurrencyMesUrl = url + "alarm";
            CommonMethods.mesConfig.StatusMesUrl = url + "status";
            return url;
        }

        /// <summary>
        /// 模拟MES应答一次
        /// </summary>
        string Serve(Func<string> call)
        {
            using var listener = new HttpListener();
            listener.Prefixes.Add(UseFreeUrl());
            listener.Start();
            var server = Task.Run(() =>
            {
                var ctx = listener.GetContext();
                path = ctx.Request.Url.AbsolutePath;
                body = JObject.Parse(new StreamReader(ctx.Request.InputStream).ReadToEnd());
                ctx.Response.Close(Encoding.UTF8.GetBytes("ok"), false);
            });
            string res = call();
            server.Wait();
            return res;
        }

        [Fact]
        public void EquAlarmPostsStartThenEndAndLogs()
        {
            CommonMethods.strMesLogspath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            CommonMethods.mesConfig.equipNum = "EQ01";
            var alarm = new AlarmData { AlarmGuid = "g1", AlarmCode = "E100", AlarmContent = "急停", EndTime = new DateTime(2026, 1, 2, 3, 4, 5) };

            Assert.Equal("ok", Serve(() => MESDataCombin.EquAlarm(alarm, 1)));
            var line = body["alarmLineList"][0];
            Assert.Equal("/alarm", path);
            Assert.Equal("g1", (string)body["guid"]);
            Assert.Equal("EQ01", (string)body["equipNum"]);
            Assert.Equal("急停", (string)line["alarmName"]);
            Assert.Equal("E100", (string)line["faultCode"]);
            Assert.Equal("", (string)line["alarmEndTime"]);
            string log = Path.Combine(CommonMethods.strMesLogspath, DateTime.Now.ToString("yyyyMMdd"), "设备报警", DateTime.Now.ToString("HH") + ".txt");
            Assert.Contains(body.ToString(Newtonsoft.Json.Formatting.None), File.ReadAllText(log));

            Serve(() => MESDataCombin.EquAlarm(alarm, 2));
            Assert.Equal(alarm.EndTime.ToString(), (string)body["alarmLineList"][0]["alarmEndTime"]);
        }

        [Fact]
        public void EqpStatusParamPostsStatus()
        {
            var codes = new List<FaultCodeList> { new FaultCodeList { faultCode = "F1" } };
            Assert.Equal("ok", Serve(() => MESDataCombin.EqpStatusParam("2", "2026/12/11 08:00:00", "g2", codes)));
            Assert.Equal("/status", path);
            Assert.Equal("2", (string)body["statusCode"]);
            Assert.Equal("2026/12/11 08:00:00", (string)body["recordDate"]);
            Assert.Equal("g2", (string)body["guid"]);
            Assert.Equal("F1", (string)body["faultCodeList"][0]["faultCode"]);
        }

        [Fact]
        public void UnreachableMesReturnsEmpty()
        {
            UseFreeUrl();
            Assert.Equal("", MESDataCombin.EquAlarm(new AlarmData(), 1));
        }
    }
}
