/*
 * Holds site, line, equipment, user and endpoint settings.
 */
namespace CyleRa.VirtualDataLibrary
{
    /// <summary>
    /// MES配置
    /// </summary>
    public class MesConfig
    {
        public string siteCode, lineCode, equipNum, MaterialCode, mesUserName, AlarmCurrencyMesUrl, StatusMesUrl;
    }
}
