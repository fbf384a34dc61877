/*
 * Wraps a remote web service proxy and one plain HTTP endpoint behind static methods, and holds
 * fixed option lists for store forms. StartWebServiceProvider must run before ModelSelect, because
 * it creates the model cache that ModelSelect reads and loads the base configuration into
 * baseinfo. ModelSelect first searches that cache, then builds a query string through GetKeylist,
 * fetches it with SendRequest and parses the XML reply into a HardwareInfo. Most of the other
 * methods forward straight to one shared AppModule instance. StoresLogSeelct also adds an MD5
 * signature and turns any failure into 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Xml;
using System.Web.Services.Discovery;
using U.Tool.SysWebServices;

namespace U.Tool
{
    /// <summary>
    /// All members are static, so the model cache, the configuration and the module proxy are
    /// shared by every caller in the process.
    /// </summary>
    public class WebServiceProvider
    {
        /// <summary>
        /// 设备型号
        /// </summary>
        private static List<HardwareInfo> modelList;
        /// <summary>
        /// 系统基本配置信息
        /// </summary>
        public static SystemBaseInfo baseinfo;
        /// <summary>
        /// 提交请求并获取响应
        /// </summary>
        /// <param name="key">参数数据</param>
        /// <param name="url">请求URL</param>
        /// <returns></returns>
        public static string SendRequest(List<KeyValuePair<string, string>> key, string url)
        {
            string content;
            try
            {
                // A null key list leaves the URL as given; otherwise GetKeylist's output is
                // appended, e.g. the single pair action=getHardware on base U gives
                // U?action=getHardware&.
                if (key != null)
                {
                    url = url + "?" + GetKeylist(key);
                }
                WebClient wc = new WebClient();
                // Sends the current Windows user's credentials to servers that ask for integrated
                // authentication.
                wc.Credentials = CredentialCache.DefaultCredentials;
                wc.Headers.Set("User-Agent", "Microsoft Internet Explorer");
                Byte[] retval = wc.DownloadData(url);
                // The whole body is decoded as UTF-8 whatever charset the server declares.
                content = Encoding.UTF8.GetString(retval);
            }
            catch (SystemException)
            {
                // Network failures (WebException derives from SystemException) and malformed URLs
                // yield an empty string instead of an exception, which ModelSelect treats as no
                // result.
                content = string.Empty;
            }
            return content;
        }

        /// <summary>
        /// 获取key=vlaue形式的字符串
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        static string GetKeylist(List<KeyValuePair<string, string>> key)
        {
            StringBuilder content = new StringBuilder();
            for (int i = 0; i < key.Count; i++)
            {
                // Keys are written unchanged and values URL-encoded, and every pair, the last
                // included, ends with &.
                content.Append(string.Format("{0}={1}&", key[i].Key, Uri.EscapeDataString(key[i].Value)));
            }
            return content.ToString();
        }

        /// <summary>
        /// 返回对应的手机型号
        /// </summary>
        /// <param name="HardwareEnId"></param>
        /// <returns></returns>
        public static HardwareInfo ModelSelect(string HardwareEnId)
        {
            HardwareInfo model;
            // An empty id returns null without touching the cache or the network.
            if (HardwareEnId != string.Empty)
            {
                // The id may hold comma-separated candidates; a candidate matches a cached model
                // when it appears case-insensitively anywhere in its HardwareEnId, so cached
                // "USB\VID_12&PID_34" matches candidate "vid_12".
                string[] candidates = HardwareEnId.Split(',');
                for (int i = 0; i < candidates.Length; i++)
                {
                    // Throws if StartWebServiceProvider has not yet created modelList.
                    model = modelList.FirstOrDefault(cached => cached.HardwareEnId.ToLower().IndexOf(candidates[i].ToLower()) != -1);
                    if (model != null) { return model; }
                    // Only after every candidate has missed the cache is the service asked.
                    if (i < candidates.Length - 1) { continue; }
                    try
                    {
                        List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
                        list.Add(new KeyValuePair<string, string>("action", "getHardware"));
                        // The full id string is sent, not just the current candidate, with &
                        // swapped for @ so it does not split the query string; the reply's
                        // HardwareEnId reverses the swap.
                        list.Add(new KeyValuePair<string, string>("HardwareEnId", HardwareEnId.Replace("&", "@")));
                        string infoString = SendRequest(list, "http://api.device-data.example/clientData.php");
                        // The endpoint answers the literal text error on failure, and SendRequest
                        // gives an empty string on network failure; both mean no model.
                        if (infoString == "error" || infoString == string.Empty) { return null; }
                        model = new HardwareInfo();
                        XmlDocument xml = new XmlDocument();
                        // Stops the parser from resolving external resources while loading the
                        // reply.
                        xml.XmlResolver = null;
                        xml.LoadXml(infoString);
                        // Iterates the child elements of item/response_content; if that path is
                        // absent, the null enumeration throws and the catch returns null. Unknown
                        // children are ignored, and missing ones leave HardwareInfo fields at
                        // their defaults.
                        foreach (XmlNode node in xml.SelectSingleNode("item/response_content"))
                        {
                            if (node.Name == "HardwareName") { model.HardwareName = node.InnerText; }
                            else if (node.Name == "HardwareDrive") { model.HardwareDrive = node.InnerText; }
                            else if (node.Name == "HardwareEnId") { model.HardwareEnId = node.InnerText.Replace("@", "&"); }
                            else if (node.Name == "HardwareDrive64") { model.HardwareDrive64 = node.InnerText; }
                        }
                        // The fetched model is returned but not added to modelList.
                        return model;
                    }
                    catch (SystemException)
                    {
                        return null;
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// 启动系统初始化参数
        /// </summary>
        public static void StartWebServiceProvider()
        {
            // Only a call with baseinfo still null does any work; if SystemBaseSelect throws, the
            // error is swallowed, baseinfo stays null and the next call retries, recreating an
            // empty modelList first.
            if (baseinfo == null)
            {
                try
                {
                    modelList = new List<HardwareInfo>();
                    baseinfo = module.SystemBaseSelect();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 修改APP下载地址
        /// </summary>
        /// <param name="AppPakName"></param>
        /// <param name="AppSize"></param>
        public static void UpdateAppIosDownloadAddress(string AppPakName, int AppSize)
        {
            module.UpdateAppIosDownloadAddress(AppPakName, AppSize);
        }

        /// <summary>
        /// 新增设备信息
        /// </summary>
        /// <param name="HardwareEnId"></param>
        /// <param name="HardwareName"></param>
        public static void HardwareCreate(string HardwareEnId, string HardwareName)
        {
            module.HardwareCreate(HardwareEnId, HardwareName);
        }

        /// <summary>
        /// Created when the class is first used; every forwarding method calls through this one
        /// instance.
        /// </summary>
        static SysWebServices.AppModule module = new SysWebServices.AppModule();

        #region 用户管理
        /// <summary>
        /// 用户登录 
        /// </summary>
        /// <param name="UserName">登录账户</param>
        /// <param name="UserPwd">登录密码</param>
        /// <returns></returns>
        public static SysWebServices.manager Login(string UserName, string UserPwd)
        {
            // The third argument is the literal string "null", not a null reference.
            return module.NewLogin(UserName, UserPwd, "null");
        }
        #endregion

        #region 资讯管理
        public static SysWebServices.DbQueryResultOfCaseInfo CaseSelect(SysWebServices.CaseDataQuery query)
        {
            return module.CaseSelect(query);
        }
        public static SysWebServices.CaseInfo CaseSelect(int CaseId)
        {
            return module.CaseSelectInfo(CaseId);
        }
        #endregion

        #region 统计总数
        public static int StoresLogSeelct(SysWebServices.StoresLogInfo info)
        {
            int r = 0;
            try
            {
                // The signature is the MD5 of the IMEI, the log time as yyyy-MM-dd HH:mm:ss on a
                // 24-hour clock, the AppId and a fixed suffix joined in that order; changing the
                // order or the time format changes the signature.
                r = module.StoresLogCreate(info, UTool.md5(info.LogImei + info.LogAddtime.ToString("yyyy-MM-dd HH:mm:ss") + info.AppId + "YOUR_SIGN_SALT"));
            }
            catch
            {

            }
            // Any exception, local or remote, leaves r at 0.
            return r;
        }
        #endregion

        #region 软件管理
        public static SysWebServices.DbQueryResultOfAppInfo AppSelect(SysWebServices.AppDataQuery query)
        {
            return module.AppSelect(query);
        }
        public static SysWebServices.AppInfo AppSelect(int id)
        {
            return module.AppSelectInfoWeb(id);
        }
        #endregion

        #region 栏目管理
        public static List<SysWebServices.AppClassInfo> AppClassSelect(int ClassId)
        {
            // Copies the returned array into a new List, so callers may add or remove items
            // freely.
            return module.AppClassSubSelect(ClassId).ToList();
        }
        #endregion

        #region 版本信息
        public static List<SysWebServices.VersionInfo> VersionSelectNews(int VersionLeve)
        {
            return module.VersionSelectNews(VersionLeve).ToList();
        }
        #endregion

        public static bool StoresLogIsnumber(string Imei)
        {
            return module.StoresLogIsnumber(Imei);
        }

        public static void StoresLogUpdate(string Imei, string LogNumber)
        {
            module.StoresLogUpdate(Imei, LogNumber);
        }

        public static string AppImages(string AppName)
        {
            return module.AppImages(AppName);
        }
    }

    /// <summary>
    /// Lookup tables for store forms, keyed from 1. Each is built on first read, then the same
    /// dictionary instance goes to every caller, so a change made by one caller is seen by all.
    /// </summary>
    public class OptionsClass
    {
        private static Dictionary<int, string> StoresStatus;
        private static Dictionary<int, string> StoresType;
        private static Dictionary<int, string> StoresService;
        private static Dictionary<int, string> QuotaLevel;
        public static Dictionary<int, string> GetStoresStatus
        {
            get
            {
                if (StoresStatus == null)
                {
                    StoresStatus = new Dictionary<int, string>();
                    StoresStatus.Add(1, "营业中");
                    StoresStatus.Add(2, "停业装修");
                    StoresStatus.Add(3, "暑期停业");
                    StoresStatus.Add(4, "停业");
                }
                return StoresStatus;
            }
        }

        public static Dictionary<int, string> GetStoresType
        {
            get
            {
                if (StoresType == null)
                {
                    StoresType = new Dictionary<int, string>();
                    StoresType.Add(1, "直营店A店");
                    StoresType.Add(2, "直营店B店");
                    StoresType.Add(3, "加盟店");
                    StoresType.Add(4, "授权店");
                    StoresType.Add(5, "分公司");
                }
                return StoresType;
            }
        }

        public static Dictionary<int, string> GetStoresService
        {
            get
            {
                if (StoresService == null)
                {
                    StoresService = new Dictionary<int, string>();
                    StoresService.Add(1, "全球通VIP会所");
                    StoresService.Add(2, "动感联盟商家");
                    StoresService.Add(3, "商城币线下兑换");
                    StoresService.Add(4, "软件服务");
                    StoresService.Add(5, "配件销售");
                }
                return StoresService;
            }
        }

        public static Dictionary<int, string> GetQuotaLevel
        {
            get
            {
                if (QuotaLevel == null)
                {
                    QuotaLevel = new Dictionary<int, string>();
                    QuotaLevel.Add(1, "日指标");
                    QuotaLevel.Add(2, "月指标");
                }
                return QuotaLevel;
            }
        }

    }
}
