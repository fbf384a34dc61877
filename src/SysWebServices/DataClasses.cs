/*
 * The data classes of the AppModule web service, as the client and the stand-in service both
 * serialize them (XmlSerializer, public fields).
 */
using System;

namespace U.Tool.SysWebServices
{
    /// <summary>
    /// XmlSerializer writes each public field as an element named after the field. Renaming a field
    /// therefore changes the XML the service exchanges.
    /// </summary>
    public class HardwareInfo
    {
        public string HardwareEnId;
        public string HardwareName;
        public string HardwareDrive;
        public string HardwareDrive64;
    }

    public class SystemBaseInfo
    {
        public string SystemName;
    }

    public class manager
    {
        public int ManagerId;
        public string UserName;
    }

    public class CaseDataQuery
    {
        /// <summary>
        /// 页码，从1开始
        /// </summary>
        public int PageIndex;
        /// <summary>
        /// PageSize is the number of items on one page. With PageIndex 2 and PageSize 2, the first
        /// two items are skipped, so out of three cases only the third is returned.
        /// </summary>
        public int PageSize;
    }

    public class AppDataQuery
    {
        /// <summary>
        /// 页码，从1开始
        /// </summary>
        public int PageIndex;
        public int PageSize;
    }

    public class CaseInfo
    {
        public int CaseId;
        public string CaseTitle;
    }

    /// <summary>
    /// TotalRecords counts every record, while Data holds only the requested page. The tests expect
    /// 3 and 1 for page 2 of size 2.
    /// </summary>
    public class DbQueryResultOfCaseInfo
    {
        public int TotalRecords;
        public CaseInfo[] Data;
    }

    public class AppInfo
    {
        public int AppId;
        public string AppName;
        public string AppPakName;
        public int AppSize;
    }

    public class DbQueryResultOfAppInfo
    {
        public int TotalRecords;
        public AppInfo[] Data;
    }

    public class AppClassInfo
    {
        public int ClassId;
        /// <summary>
        /// ParentId ties a class to the class above it. Asking for the classes under an id lists
        /// those whose ParentId equals that id.
        /// </summary>
        public int ParentId;
        public string ClassName;
    }

    public class VersionInfo
    {
        public int VersionId;
        public int VersionLeve;
        public string VersionName;
    }

    public class StoresLogInfo
    {
        public string LogImei;
        /// <summary>
        /// XmlSerializer sends a DateTime as xs:dateTime text.
        /// </summary>
        public DateTime LogAddtime;
        public int AppId;
    }
}
