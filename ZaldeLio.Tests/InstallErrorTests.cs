/*
 * Checks that failed installs return false with a message: Inkscape 1.0 has no plugin, and a
 * 64-bit CorelDRAW source first lacks its folder and then lacks its plugin file.
 */
using System.IO;
using System.Linq;
using MiteRixSignTools.Plugins;
using Xunit;

namespace ZaldeLio.Tests
{
    public class InstallErrorTests
    {
        [Fact]
        public void FailedInstallsReturnFalseWithTheirMessage()
        {
            TestMachine.Reset();
            TestMachine.AddInkscape("1.0", TestMachine.Temp("Inkscape"));
            // The Config and Draw folders both sit under the same Corel directory.
            TestMachine.AddCorelDraw("22.0", TestMachine.Temp("Corel/Config"));
            Directory.CreateDirectory(TestMachine.Temp("Corel/Draw"));
            SuFileInstallerMo moInstaller = new SuFileInstallerMo(new MiteRixSignPluginsFactoryMo());
            string strError;

            SuDesignerSoftwareVersionMo moInkscape = SuInkscapeVersionMo.GetInstalledInkscapeVersions().First();
            Assert.False(moInstaller.InstallFilesForVersion(moInkscape, ZaldeLioFiles.PluginsAndIcons, out strError));
            Assert.Equal("No Inkscape 1.0 plugin available", strError);
            // No palette install is reported as needed for this Inkscape version.
            Assert.False(moInstaller.IsInstallFilesForVersionNeeded(moInkscape, ZaldeLioFiles.Palettes));

            // Several Corel versions may be listed, so the 64-bit one is selected.
            SuDesignerSoftwareVersionMo moCorel = SuCorelVersionMo.GetInstalledCorelVersions()
                .Single(v => v.Bitness() == SuDesignerSoftwareBitness.TYPE_64bit);
            // The expected source folder is resolved one level above AppDir.
            string strSrcDir = Path.Combine(TestMachine.AppDir, @"..\Plugins\CorelDRAW\plugins64");
            Assert.False(moInstaller.InstallFilesForVersion(moCorel, ZaldeLioFiles.PluginsAndIcons, out strError));
            // The missing folder is reported before any file is checked.
            Assert.Equal("Non-existing directory: " + strSrcDir, strError);

            Directory.CreateDirectory(TestMachine.Source("Plugins/CorelDRAW/plugins64"));
            Assert.False(moInstaller.InstallFilesForVersion(moCorel, ZaldeLioFiles.PluginsAndIcons, out strError));
            // Once the folder exists, the absent .cpg file becomes the error.
            Assert.Equal("Non-existing file: " + Path.Combine(strSrcDir, "MiteRixSignCorelPlugin.cpg"), strError);
        }
    }
}
