/*
 * Uses U.Tool as a host program would: SystemFolder on the fonts folder, then every
 * WebServiceProvider call, against the service that App.config names.
 */
using System;
using U.Tool;
using U.Tool.SysWebServices;

namespace U.Tool.Example
{
    class Program
    {
        static void Main(string[] args)
        {
            // GetSpecialFolderPath turns the CSIDL_FONTS id into the folder's path on disk.
            // GetShortcutLink on the next line looks for the shortcut file inside that same
            // folder.
            Console.WriteLine("Fonts folder: " + SystemFolder.GetSpecialFolderPath(CSIDL_Folder.CSIDL_FONTS));
            LinkInfo link = SystemFolder.GetShortcutLink(CSIDL_Folder.CSIDL_FONTS, "Symbol.TTF.lnk");
            // A shortcut that is not found comes back as null, so the check avoids reading fields
            // off a missing link.
            Console.WriteLine("Symbol.TTF.lnk: " + (link == null ? "none" : link.TargetPath + " | " + link.IconLocation + " | " + link.Description + " | " + link.Arguments));

            // StartWebServiceProvider runs before any other WebServiceProvider call here. The
            // baseinfo read on the next line depends on it having run.
            WebServiceProvider.StartWebServiceProvider();
            Console.WriteLine("System: " + WebServiceProvider.baseinfo.SystemName);

            // Login gives null for a refused user name and password pair, which is why the next
            // line checks for null before printing.
            manager user = WebServiceProvider.Login("admin", "admin123");
            Console.WriteLine("Login: " + (user == null ? "refused" : user.ManagerId + " " + user.UserName));

            // PageIndex counts from 1, so PageIndex 1 with PageSize 2 asks for the first two
            // cases. TotalRecords is the count over all cases, not over this page.
            DbQueryResultOfCaseInfo cases = WebServiceProvider.CaseSelect(new CaseDataQuery { PageIndex = 1, PageSize = 2 });
            Console.WriteLine("Cases: " + cases.TotalRecords + " in all");
            foreach (CaseInfo item in cases.Data)
            {
                Console.WriteLine("  " + item.CaseId + " " + item.CaseTitle);
            }
            Console.WriteLine("Case 3: " + WebServiceProvider.CaseSelect(3).CaseTitle);

            DbQueryResultOfAppInfo apps = WebServiceProvider.AppSelect(new AppDataQuery { PageIndex = 1, PageSize = 2 });
            Console.WriteLine("Apps: " + apps.TotalRecords + " in all");
            foreach (AppInfo item in apps.Data)
            {
                Console.WriteLine("  " + item.AppId + " " + item.AppName + " " + item.AppPakName + " " + item.AppSize);
            }
            AppInfo app = WebServiceProvider.AppSelect(1);
            WebServiceProvider.UpdateAppIosDownloadAddress(app.AppPakName, app.AppSize + 1);
            Console.WriteLine("App 1 size after update: " + WebServiceProvider.AppSelect(1).AppSize);
            Console.WriteLine("Images of " + app.AppName + ": " + WebServiceProvider.AppImages(app.AppName));

            foreach (AppClassInfo item in WebServiceProvider.AppClassSelect(1))
            {
                Console.WriteLine("Class under 1: " + item.ClassId + " " + item.ClassName);
            }
            foreach (VersionInfo item in WebServiceProvider.VersionSelectNews(1))
            {
                Console.WriteLine("Version of level 1: " + item.VersionId + " " + item.VersionName);
            }

            WebServiceProvider.HardwareCreate("USB\\VID_2717&PID_FF48", "Mi 6");
            // Several candidate ids are passed in one string, separated by commas. Only the second
            // candidate, in lowercase, names the hardware created on the line above.
            HardwareInfo model = WebServiceProvider.ModelSelect("VID_0000,vid_2717&pid_ff48");
            Console.WriteLine("Model: " + (model == null ? "none" : model.HardwareName + " " + model.HardwareEnId));

            // The returned int is printed as is. The tests treat a value above 0 as a stored log
            // and 0 as a refused one.
            int logId = WebServiceProvider.StoresLogSeelct(new StoresLogInfo { LogImei = "860000000000001", LogAddtime = DateTime.Now, AppId = app.AppId });
            Console.WriteLine("Store log: " + logId);
            // Storing a number for this IMEI is what makes StoresLogIsnumber report true on the
            // next line.
            WebServiceProvider.StoresLogUpdate("860000000000001", "A001");
            Console.WriteLine("Has number: " + WebServiceProvider.StoresLogIsnumber("860000000000001"));
        }
    }
}
