/*
 * Reads Windows shell information: the target, icon, description and arguments of a shortcut
 * inside a special folder, and the disk path of a special folder. GetShortcutLink drives the
 * Shell.Application COM object through Visual Basic late binding, going from folder to item to
 * link object. GetSpecialFolderPath calls shell32 directly through P/Invoke. Both take a
 * CSIDL_Folder value cast to its integer folder id.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace U.Tool
{
    /// <summary>
    /// Holds what GetShortcutLink reads; IconLocation's initial value is also what GetIconLocation
    /// receives as its in-out argument.
    /// </summary>
    public class LinkInfo
    {
        public string TargetPath = "";
        public string IconLocation = "";
        public string Description = "";
        public string Arguments = "";
    }
    /// <summary>
    /// 特殊的系統的Folder對象. 
    /// </summary>
    public class SystemFolder
    {
        /// <summary>
        /// 获取指定快捷方式的源文件信息
        /// </summary>
        /// <param name="folderID">CSIDL（对应于系统特殊文件夹的ID）</param>
        /// <param name="relativePath">快捷方式位于指定的特殊系统文件夹中的相对路径及文件名（相对路径精确到文件名与扩展名）</param>
        /// <returns>源文件信息类</returns>
        /// <remarks>
        /// 示例：
        /// <code>
        ///    LinkInfo info = SystemFolder.GetShortcutLink(CSIDL_Folder.CSIDL_FONTS, "Symbol.TTF.lnk");
        /// </code>
        /// </remarks>
        public static LinkInfo GetShortcutLink(CSIDL_Folder folderID, string relativePath)
        {
            LinkInfo linkInfo = null;
            object shortcutEx = null;	//file information link object
            object oShortcut = null;	//file information object

            try
            {
                // Creates the shell object by ProgID, then Namespace(id) returns the folder object
                // for that CSIDL number.
                oShortcut = Interaction.CreateObject("shell.application", "");
                oShortcut = NewLateBinding.LateGet(oShortcut, null, "Namespace", new Object[] { (int)folderID }, null, null, null);

                object[] arguments = new object[] { relativePath };
                bool[] copyBack = new bool[] { true };
                // ParseName looks up the relative file name inside that folder; a null result
                // skips the rest and leaves linkInfo null.
                oShortcut = NewLateBinding.LateGet(oShortcut, null, "ParseName", arguments, null, null, copyBack);

                if (oShortcut != null)
                {
                    // GetLink yields the shortcut's link object, from which Path, icon,
                    // Description and Arguments are read; a null result leaves linkInfo null.
                    shortcutEx = NewLateBinding.LateGet(oShortcut, null, "GetLink", new Object[] { }, null, null, null);
                    if (shortcutEx != null)
                    {
                        linkInfo = new LinkInfo();

                        linkInfo.TargetPath = Conversions.ToString(NewLateBinding.LateGet(shortcutEx, null, "Path", new Object[] { }, null, null, null));

                        // GetIconLocation hands the icon path back through its argument; the
                        // one-element array with a true copy-back flag lets late binding write the
                        // new value into arguments[0].
                        arguments = new object[] { linkInfo.IconLocation };
                        copyBack = new bool[] { true };

                        // The final true discards the method's return value, the icon index, so
                        // only the path is kept.
                        NewLateBinding.LateCall(shortcutEx, null, "GetIconLocation", arguments, null, null, copyBack, true);

                        // The flag is true only when late binding copied the argument back, so
                        // IconLocation keeps its empty default otherwise.
                        if (copyBack[0])
                            linkInfo.IconLocation = (string)Conversions.ChangeType(arguments[0], typeof(string));

                        linkInfo.Description = Conversions.ToString(NewLateBinding.LateGet(shortcutEx, null, "Description", new Object[] { }, null, null, null));

                        linkInfo.Arguments = Conversions.ToString(NewLateBinding.LateGet(shortcutEx, null, "Arguments", new Object[] { }, null, null, null));
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Clears the local references to the shell objects; any exception above was
                // already swallowed, so the caller sees only null.
                shortcutEx = null;
                oShortcut = null;
            }
            return linkInfo;
        }

        /// <summary>
        /// Gets a special system folder from its id.
        /// </summary>
        /// <param name="folderID">The id of the system folder.</param>
        /// <returns>The path of the system folder.</returns>
        /// <remarks>
        /// 示例：
        /// <code>
        ///    string Path = SystemFolder.GetSpecialFolderPath(CSIDL_Folder.CSIDL_FONTS);
        /// </code>
        /// </remarks>
        public static string GetSpecialFolderPath(CSIDL_Folder folderID)
        {
            // 260 characters is the Windows MAX_PATH size the API expects for its output buffer.
            StringBuilder FolderPath = new StringBuilder(260);
            // With fCreate false a missing folder is not created; the bool result is not checked,
            // so the caller gets whatever the buffer holds.
            SHGetSpecialFolderPath(IntPtr.Zero, FolderPath, (int)folderID, false);
            return FolderPath.ToString();
        }

        [DllImport("shell32.dll", EntryPoint = "SHGetSpecialFolderPath")]
        private static extern bool SHGetSpecialFolderPath(IntPtr hwndOwner, [Out] StringBuilder lpszPath, int nFolder, bool fCreate);
    }
}
