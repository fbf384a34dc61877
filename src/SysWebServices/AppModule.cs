/*
 * The client of the AppModule web service (SOAP 1.1, document/literal, namespace
 * http://tempuri.org/). Its address is the appSettings key U.Tool.SysWebServices.AppModule of the
 * host program's config.
 */
using System.Configuration;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace U.Tool.SysWebServices
{
    /// <summary>
    /// AppModule服务代理，每个方法对应服务的一个同名操作
    /// </summary>
    [WebServiceBinding(Name = "AppModuleSoap", Namespace = "http://tempuri.org/")]
    public class AppModule : SoapHttpClientProtocol
    {
        /// <summary>
        /// When the appSettings key is absent, the assignment is skipped. Url then keeps whatever
        /// value the base class gave it, so calls still need an address from somewhere else.
        /// </summary>
        public AppModule()
        {
            string url = ConfigurationManager.AppSettings["U.Tool.SysWebServices.AppModule"];
            if (url != null)
            {
                Url = url;
            }
        }

        /// <summary>
        /// Each operation is sent with the default SOAP action: the binding namespace followed by
        /// the method name. The arguments go in parameter order. Invoke returns the response's
        /// values with the operation's return value first, hence the [0].
        /// </summary>
        [SoapDocumentMethod]
        public SystemBaseInfo SystemBaseSelect()
        {
            return (SystemBaseInfo)Invoke("SystemBaseSelect", new object[0])[0];
        }

        [SoapDocumentMethod]
        public manager NewLogin(string UserName, string UserPwd, string LoginIp)
        {
            // LoginIp travels to the service along with the credentials. The method itself adds
            // nothing to them.
            return (manager)Invoke("NewLogin", new object[] { UserName, UserPwd, LoginIp })[0];
        }

        [SoapDocumentMethod]
        public DbQueryResultOfCaseInfo CaseSelect(CaseDataQuery query)
        {
            return (DbQueryResultOfCaseInfo)Invoke("CaseSelect", new object[] { query })[0];
        }

        [SoapDocumentMethod]
        public CaseInfo CaseSelectInfo(int CaseId)
        {
            return (CaseInfo)Invoke("CaseSelectInfo", new object[] { CaseId })[0];
        }

        [SoapDocumentMethod]
        public int StoresLogCreate(StoresLogInfo info, string sign)
        {
            // The sign argument is passed through unchanged. The caller has to compute it, and the
            // service's answer is unboxed to int.
            return (int)Invoke("StoresLogCreate", new object[] { info, sign })[0];
        }

        [SoapDocumentMethod]
        public bool StoresLogIsnumber(string Imei)
        {
            return (bool)Invoke("StoresLogIsnumber", new object[] { Imei })[0];
        }

        [SoapDocumentMethod]
        public void StoresLogUpdate(string Imei, string LogNumber)
        {
            // This operation returns nothing, so the array that Invoke returns is not read.
            Invoke("StoresLogUpdate", new object[] { Imei, LogNumber });
        }

        [SoapDocumentMethod]
        public DbQueryResultOfAppInfo AppSelect(AppDataQuery query)
        {
            return (DbQueryResultOfAppInfo)Invoke("AppSelect", new object[] { query })[0];
        }

        [SoapDocumentMethod]
        public AppInfo AppSelectInfoWeb(int id)
        {
            return (AppInfo)Invoke("AppSelectInfoWeb", new object[] { id })[0];
        }

        [SoapDocumentMethod]
        public AppClassInfo[] AppClassSubSelect(int ClassId)
        {
            // The service's array is returned as it arrives, with no copying or sorting on this
            // side.
            return (AppClassInfo[])Invoke("AppClassSubSelect", new object[] { ClassId })[0];
        }

        [SoapDocumentMethod]
        public VersionInfo[] VersionSelectNews(int VersionLeve)
        {
            return (VersionInfo[])Invoke("VersionSelectNews", new object[] { VersionLeve })[0];
        }

        [SoapDocumentMethod]
        public string AppImages(string AppName)
        {
            return (string)Invoke("AppImages", new object[] { AppName })[0];
        }

        [SoapDocumentMethod]
        public void UpdateAppIosDownloadAddress(string AppPakName, int AppSize)
        {
            Invoke("UpdateAppIosDownloadAddress", new object[] { AppPakName, AppSize });
        }

        [SoapDocumentMethod]
        public void HardwareCreate(string HardwareEnId, string HardwareName)
        {
            Invoke("HardwareCreate", new object[] { HardwareEnId, HardwareName });
        }
    }
}
