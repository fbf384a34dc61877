/*
 * Tests SystemFolder's special-folder lookup and shortcut reading. Each test sets SHELL_FOLDERS to
 * a new temporary root containing a subfolder named 20, the number of CSIDL_FONTS. The tests
 * expect the fonts folder to be that subfolder, with shortcuts read from Key=value text files.
 */
using System;
using System.IO;
using Xunit;

namespace U.Tool.Tests
{
    /// <summary>
    /// SystemFolder through the shell stand-ins, with SHELL_FOLDERS pointing at a new folder.
    /// </summary>
    public class SystemFolderTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so every test gets its own root
        /// under the temp folder.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public SystemFolderTests()
        {
            Environment.SetEnvironmentVariable("SHELL_FOLDERS", root);
            Directory.CreateDirectory(Path.Combine(root, "20"));
        }

        [Fact]
        public void SpecialFolderPathIsTheFolderOfTheId()
        {
            // The expected path joins the root and the id with a forward slash, so this assertion
            // holds only where that is the separator.
            Assert.Equal(root + "/20", SystemFolder.GetSpecialFolderPath(CSIDL_Folder.CSIDL_FONTS));
        }

        [Fact]
        public void ShortcutLinkReadsTheShortcutOrGivesNull()
        {
            // IconLocation is split at its last comma. The path before it becomes
            // LinkInfo.IconLocation and the index 3 is not part of the checked value.
            File.WriteAllLines(Path.Combine(root, "20", "Symbol.TTF.lnk"), new[] { "Path=/fonts/symbol.ttf", "Arguments=-v", "Description=Symbol font", "IconLocation=/icons/font.ico,3" });
            LinkInfo info = SystemFolder.GetShortcutLink(CSIDL_Folder.CSIDL_FONTS, "Symbol.TTF.lnk");
            Assert.Equal("/fonts/symbol.ttf", info.TargetPath);
            Assert.Equal("/icons/font.ico", info.IconLocation);
            Assert.Equal("Symbol font", info.Description);
            Assert.Equal("-v", info.Arguments);
            Assert.Null(SystemFolder.GetShortcutLink(CSIDL_Folder.CSIDL_FONTS, "Missing.lnk"));
        }
    }
}
