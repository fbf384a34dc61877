using System;
using System.Linq;
using U.Tool.SysWebServices;
using Xunit;

namespace U.Tool.Tests
{
    /// <summary>
    /// WebServiceProvider against the stand-in and its default data.xml.
    /// </summary>
    [Collection("StandIn")]
    public class WebServiceProviderTests
    {
        public WebServiceProviderTests()
        {
            // xUnit runs the constructor once per test, so StartWebServiceProvider is called again
            // before every test.
            WebServiceProvider.StartWebServiceProvider();
        }

        [Fact]
        public void StartLoadsBaseInfo()
        {
            Assert.Equal("门店应用管理系统", WebServiceProvider.baseinfo.SystemName);
        }

        [Fact]
        public void LoginNeedsTheRightPassword()
        {
            Assert.Equal(2, WebServiceProvider.Login("store01", "s01pwd").ManagerId);
            Assert.Null(WebServiceProvider.Login("store01", "admin123"));
        }

        [Fact]
        public void CaseSelectPagesAndFindsOne()
        {
            // Page 2 of size 2 skips (2 − 1) × 2 = 2 cases, which leaves only case 3 of the three.
            DbQueryResultOfCaseInfo page = WebServiceProvider.CaseSelect(new CaseDataQuery { PageIndex = 2, PageSize = 2 });
            Assert.Equal(3, page.TotalRecords);
            Assert.Equal(new[] { 3 }, page.Data.Select(c => c.CaseId));
            Assert.Equal("暑期促销", WebServiceProvider.CaseSelect(2).CaseTitle);
            Assert.Null(WebServiceProvider.CaseSelect(99));
        }

        [Fact]
        public void AppSelectPagesAndUpdateChangesSize()
        {
            DbQueryResultOfAppInfo page = WebServiceProvider.AppSelect(new AppDataQuery { PageIndex = 1, PageSize = 2 });
            Assert.Equal(3, page.TotalRecords);
            Assert.Equal(new[] { "手机助手", "天气" }, page.Data.Select(a => a.AppName));
            // The update goes by package name. The test then reads app 3, so that package name
            // belongs to app 3 in the data.
            WebServiceProvider.UpdateAppIosDownloadAddress("com.store.reader", 5000);
            Assert.Equal(5000, WebServiceProvider.AppSelect(3).AppSize);
        }

        [Fact]
        public void ClassesVersionsAndImages()
        {
            Assert.Equal(new[] { "工具", "生活" }, WebServiceProvider.AppClassSelect(1).Select(c => c.ClassName));
            // The expected order puts the higher version first.
            Assert.Equal(new[] { "1.1", "1.0" }, WebServiceProvider.VersionSelectNews(1).Select(v => v.VersionName));
            Assert.Equal("/images/helper.png", WebServiceProvider.AppImages("手机助手"));
        }

        [Fact]
        public void StoresLogIsSignedAndNumbered()
        {
            Assert.True(WebServiceProvider.StoresLogSeelct(new StoresLogInfo { LogImei = "861111111111111", LogAddtime = new DateTime(2026, 12, 1, 15, 4, 5), AppId = 2 }) > 0);
            // A null log is expected to give 0 rather than throw.
            Assert.Equal(0, WebServiceProvider.StoresLogSeelct(null));
            Assert.False(WebServiceProvider.StoresLogIsnumber("861111111111111"));
            WebServiceProvider.StoresLogUpdate("861111111111111", "N-7");
            Assert.True(WebServiceProvider.StoresLogIsnumber("861111111111111"));
        }

        [Fact]
        public void CreatedHardwareIsFoundByALaterCandidate()
        {
            WebServiceProvider.HardwareCreate("USB\\VID_1234&PID_ABCD", "Test Phone");
            // The first candidate matches nothing. The second, written in lowercase, is expected
            // to find the uppercase id created above, with the id coming back with its &
            // unchanged.
            HardwareInfo model = WebServiceProvider.ModelSelect("VID_9999,vid_1234&pid_abcd");
            Assert.Equal("Test Phone", model.HardwareName);
            Assert.Equal("USB\\VID_1234&PID_ABCD", model.HardwareEnId);
        }

        [Fact]
        public void ModelSelectGivesNullForEmptyOrUnknownIds()
        {
            // Both an empty id string and an id that matches no hardware are expected to give
            // null.
            Assert.Null(WebServiceProvider.ModelSelect(""));
            Assert.Null(WebServiceProvider.ModelSelect("VID_0000&PID_0000"));
        }
    }
}
