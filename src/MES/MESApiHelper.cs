/*
 * Sends a JSON POST and blocks the calling thread until the response body has been read.
 */
using System.Net.Http;
using System.Text;

namespace CyleRa.MES
{
    /// <summary>
    /// MES接口帮助类
    /// </summary>
    public class MESApiHelper
    {
        /// <summary>
        /// One client serves every call.
        /// </summary>
        private static readonly HttpClient client = new HttpClient();

        /// <summary>
        /// POST JSON并返回结果
        /// </summary>
        public static string HttpPostJsonAPI(string url, string json)
        {
            using HttpResponseMessage res = client.PostAsync(url, new StringContent(json, Encoding.UTF8, "application/json")).Result;
            // The body is returned whatever the status code, and connection failures are thrown
            // from .Result.
            return res.Content.ReadAsStringAsync().Result;
        }
    }
}
