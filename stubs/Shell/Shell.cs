/*
 * Stand-in for the Windows shell's Shell.Application object, with only what
 * SystemFolder.GetShortcutLink calls. A special folder is the path that shell32's
 * SHGetSpecialFolderPath gives for its id; a shortcut is a text file of Key=value lines (Path,
 * Arguments, Description, IconLocation as path,index).
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace Shell
{
    [ProgId("Shell.Application")]
    public class ShellApplication
    {
        [DllImport("shell32.dll")]
        static extern bool SHGetSpecialFolderPath(IntPtr hwndOwner, StringBuilder lpszPath, int nFolder, bool fCreate);

        public ShellFolder Namespace(int folder)
        {
            StringBuilder path = new StringBuilder(260);
            SHGetSpecialFolderPath(IntPtr.Zero, path, folder, false);
            return new ShellFolder(path.ToString());
        }
    }

    public class ShellFolder
    {
        readonly string path;

        public ShellFolder(string path)
        {
            this.path = path;
        }

        /// <summary>The item of that file in the folder; null when there is none.</summary>
        public ShellItem ParseName(string name)
        {
            string file = System.IO.Path.Combine(path, name);
            return File.Exists(file) ? new ShellItem(file) : null;
        }
    }

    public class ShellItem
    {
        readonly string file;

        public ShellItem(string file)
        {
            this.file = file;
        }

        public ShellLink GetLink
        {
            get { return new ShellLink(File.ReadAllLines(file)); }
        }
    }

    public class ShellLink
    {
        readonly string[] lines;

        public ShellLink(string[] lines)
        {
            this.lines = lines;
        }

        string Value(string key)
        {
            return lines.Where(l => l.StartsWith(key + "=")).Select(l => l.Substring(key.Length + 1)).FirstOrDefault() ?? "";
        }

        public string Path { get { return Value("Path"); } }
        public string Description { get { return Value("Description"); } }
        public string Arguments { get { return Value("Arguments"); } }

        /// <summary>Gives the icon's path through the argument and returns its index.</summary>
        public int GetIconLocation(ref string path)
        {
            string icon = Value("IconLocation");
            int comma = icon.LastIndexOf(',');
            path = comma < 0 ? icon : icon.Substring(0, comma);
            return comma < 0 ? 0 : int.Parse(icon.Substring(comma + 1));
        }
    }
}
