namespace CyleRa.VirtualDataLibrary
{
    /// <summary>
    /// MES配置
    /// </summary>
    public class MesConfig
    {
        public string siteCode { get; set; }
        public string lineCode { get; set; }
        public string equipNum { get; set; }
        public string MaterialCode { get; set; }
        public string mesUserName { get; set; }
        public string AlarmCurrencyMesUrl { get; set; }
        public string StatusMesUrl { get; set; }
    }
}
