/*
 * xUnit tests that point the shared static MES configuration at a local HttpListener, which
 * answers one request with "ok". Each test calls MESDataCombin, then checks the request path and
 * the parsed JSON body the listener captured. The tests change static state (mesConfig,
 * strMesLogspath), so each one sets what it relies on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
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
        /// <summary>
        /// The listener thread writes these. They are read only after server.Wait(), so the reads
        /// see the writes.
        /// </summary>
        string path, body;

        // 两个MES地址指向本机空闲端口
        static string UseFreeUrl()
        {
            // Port 0 lets the system choose a free port, which is released again so HttpListener
            // can bind it.
            var tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            string url = $"http://127.0.0.1:{((IPEndPoint)tcp.LocalEndpoint).Port}/";
            tcp.Stop();
            // Both endpoints point at the same port, so either kind of report reaches the
            // listener.
            CommonMethods.mesConfig.AlarmCurrencyMesUrl = url + "alarm";
            CommonMethods.mesConfig.StatusMesUrl = url + "status";
            return url;
        }

        // 模拟MES应答一次
        JObject Serve(Func<string> call)
        {
            using var listener = new HttpListener();
            listener.Prefixes.Add(UseFreeUrl());
            listener.Start();
            var server = Task.Run(() =>
            {
                // Blocks until exactly one request arrives.
                var ctx = listener.GetContext();
                path = ctx.Request.Url.AbsolutePath;
                body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                // Sends "ok" and closes the response.
                ctx.Response.Close("ok"u8.ToArray(), false);
            });
            // The call runs on the test thread while the listener waits, and its return value must
            // be the response body.
            Assert.Equal("ok", call());
            // Ensures path and body are set, and rethrows any listener exception.
            server.Wait();
            return JObject.Parse(body);
        }

        [Fact]
        public void EquAlarmPostsStartThenEndAndLogs()
        {
            // A fresh temporary log folder keeps the log check from matching text from earlier
            // runs.
            CommonMethods.strMesLogspath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            CommonMethods.mesConfig.equipNum = "EQ01";
            // AlarmType and StartTime are left at their defaults.
            var alarm = new AlarmData { AlarmGuid = "g1", AlarmCode = "E100", AlarmContent = "急停", EndTime = new DateTime(2026, 1, 2) };

            var req = Serve(() => MESDataCombin.EquAlarm(alarm, 1));
            var line = req["alarmLineList"][0];
            Assert.Equal("/alarm", path);
            Assert.Equal("g1", (string)req["guid"]);
            Assert.Equal("EQ01", (string)req["equipNum"]);
            Assert.Equal("急停", (string)line["alarmName"]);
            Assert.Equal("E100", (string)line["faultCode"]);
            // Even though EndTime is set, a type 1 report must send an empty end time.
            Assert.Equal("", (string)line["alarmEndTime"]);
            var now = DateTime.Now;
            // The expected log path is date folder, then 设备报警, then an hour file, and it must
            // contain the exact posted body.
            Assert.Contains(body, File.ReadAllText(Path.Combine(CommonMethods.strMesLogspath, now.ToString("yyyyMMdd"), "设备报警", now.ToString("HH") + ".txt")));

            req = Serve(() => MESDataCombin.EquAlarm(alarm, 2));
            // A type 2 report must send EndTime in its default ToString format.
            Assert.Equal(alarm.EndTime.ToString(), (string)req["alarmLineList"][0]["alarmEndTime"]);
        }

        [Fact]
        public void EqpStatusParamPostsStatus()
        {
            var req = Serve(() => MESDataCombin.EqpStatusParam("2", "2026/12/11 08:00:00", "g2", new List<FaultCodeList> { new FaultCodeList { faultCode = "F1" } }));
            Assert.Equal("/status", path);
            Assert.Equal("2", (string)req["statusCode"]);
            Assert.Equal("2026/12/11 08:00:00", (string)req["recordDate"]);
            Assert.Equal("g2", (string)req["guid"]);
            Assert.Equal("F1", (string)req["faultCodeList"][0]["faultCode"]);
        }

        [Fact]
        public void UnreachableMesReturnsEmpty()
        {
            UseFreeUrl();
            // Nothing listens on the new port, so the call must return an empty string instead of
            // throwing, even with an alarm whose fields are all unset.
            Assert.Equal("", MESDataCombin.EquAlarm(new AlarmData(), 1));
        }
    }
}
