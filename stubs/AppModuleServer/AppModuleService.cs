/*
 * Stand-in for the AppModule web service: each operation computes its answer from the loaded data
 * and its arguments.
 */
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using System.Xml.Linq;
using System.Xml.Serialization;
using U.Tool.SysWebServices;

/// <summary>The data file's root element.</summary>
public class StandInData
{
    public SystemBaseInfo SystemBase;
    public List<Account> Accounts;
    public List<CaseInfo> Cases;
    public List<AppInfo> Apps;
    public List<AppImage> Images;
    public List<AppClassInfo> Classes;
    public List<VersionInfo> Versions;
    public List<HardwareInfo> Hardware;
}

public class Account
{
    public int ManagerId;
    public string UserName;
    public string UserPwd;
}

public class AppImage
{
    [XmlAttribute] public string AppName;
    [XmlText] public string Address;
}

[ServiceContract(Namespace = "http://tempuri.org/")]
public class AppModuleService(StandInData data, string salt)
{
    readonly List<StoresLogInfo> logs = new();
    readonly Dictionary<string, string> numbers = new();

    static T[] Page<T>(IEnumerable<T> items, int index, int size) => items.Skip((index - 1) * size).Take(size).ToArray();

    [OperationContract]
    public SystemBaseInfo SystemBaseSelect() => data.SystemBase;

    [OperationContract]
    public manager NewLogin(string UserName, string UserPwd, string LoginIp) => data.Accounts
        .Where(a => a.UserName == UserName && a.UserPwd == UserPwd)
        .Select(a => new manager { ManagerId = a.ManagerId, UserName = a.UserName }).FirstOrDefault();

    [OperationContract]
    public DbQueryResultOfCaseInfo CaseSelect(CaseDataQuery query) => new()
    {
        TotalRecords = data.Cases.Count,
        Data = Page(data.Cases.OrderBy(c => c.CaseId), query.PageIndex, query.PageSize)
    };

    [OperationContract]
    public CaseInfo CaseSelectInfo(int CaseId) => data.Cases.FirstOrDefault(c => c.CaseId == CaseId);

    [OperationContract]
    public DbQueryResultOfAppInfo AppSelect(AppDataQuery query) => new()
    {
        TotalRecords = data.Apps.Count,
        Data = Page(data.Apps.OrderBy(a => a.AppId), query.PageIndex, query.PageSize)
    };

    [OperationContract]
    public AppInfo AppSelectInfoWeb(int id) => data.Apps.FirstOrDefault(a => a.AppId == id);

    [OperationContract]
    public AppClassInfo[] AppClassSubSelect(int ClassId) => data.Classes.Where(c => c.ParentId == ClassId).ToArray();

    [OperationContract]
    public VersionInfo[] VersionSelectNews(int VersionLeve) =>
        data.Versions.Where(v => v.VersionLeve == VersionLeve).OrderByDescending(v => v.VersionId).ToArray();

    [OperationContract]
    public string AppImages(string AppName) => data.Images.FirstOrDefault(i => i.AppName == AppName)?.Address ?? "";

    [OperationContract]
    public void UpdateAppIosDownloadAddress(string AppPakName, int AppSize)
    {
        foreach (AppInfo app in data.Apps.Where(a => a.AppPakName == AppPakName))
        {
            app.AppSize = AppSize;
        }
    }

    [OperationContract]
    public void HardwareCreate(string HardwareEnId, string HardwareName) =>
        data.Hardware.Add(new HardwareInfo { HardwareEnId = HardwareEnId, HardwareName = HardwareName });

    /// <summary>Stores the log when sign is md5(LogImei + LogAddtime + AppId + salt); its id, else 0.</summary>
    [OperationContract]
    public int StoresLogCreate(StoresLogInfo info, string sign)
    {
        string text = info.LogImei + info.LogAddtime.ToString("yyyy-MM-dd HH:mm:ss") + info.AppId + salt;
        if (sign != Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(text))))
        {
            return 0;
        }
        logs.Add(info);
        return logs.Count;
    }

    [OperationContract]
    public bool StoresLogIsnumber(string Imei) => !string.IsNullOrEmpty(numbers.GetValueOrDefault(Imei));

    [OperationContract]
    public void StoresLogUpdate(string Imei, string LogNumber) => numbers[Imei] = LogNumber;

    /// <summary>clientData.php?action=getHardware: the first hardware whose id, with @ for &amp;,
    /// holds one of the comma-separated candidates, ignoring case; "error" when none does.</summary>
    public string FindHardware(string HardwareEnId)
    {
        string[] candidates = HardwareEnId.ToLower().Split(',');
        HardwareInfo found = data.Hardware.FirstOrDefault(h => candidates.Any(c => h.HardwareEnId.Replace("&", "@").ToLower().Contains(c)));
        if (found == null)
        {
            return "error";
        }
        return new XElement("item", new XElement("response_content",
            new XElement("HardwareEnId", found.HardwareEnId.Replace("&", "@")),
            new XElement("HardwareName", found.HardwareName),
            new XElement("HardwareDrive", found.HardwareDrive),
            new XElement("HardwareDrive64", found.HardwareDrive64))).ToString(SaveOptions.DisableFormatting);
    }
}
