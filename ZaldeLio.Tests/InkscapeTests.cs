/*
 * Covers Inkscape in two ways: installing the sign tools' extensions and palette into a registered
 * Inkscape, and choosing a plugin by version. Installations come from uninstall entries in the
 * tests' registry store. The palette's destination follows XDG_CONFIG_HOME, which the first test
 * points under the temp folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MiteRixSignTools.Plugins;
using ZaldeLio.Plugins;
using Xunit;

namespace ZaldeLio.Tests
{
    public class InkscapeTests
    {
        private static readonly string[] _astrSignExtensions =
        {
            "gosign_opos_cam_regmarks.py", "gosign_opos_cam_regmarks.inx", "gosign_opos_regmarks.py", "gosign_opos_regmarks.inx",
            "gosign_send.py", "gosign_send.inx", "gosign_template.py", "gosign_template.inx"
        };

        [Fact]
        public void SignToolsInstallsExtensionsAndPaletteIntoInkscape()
        {
            TestMachine.Reset();
            // Points the user config folder into the temp folder, where the palette is expected to
            // land under inkscape/palettes.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", TestMachine.Temp("AppData"));
            TestMachine.AddInkscape("1.2.2", TestMachine.Temp("Inkscape"));
            TestMachine.WriteFiles(TestMachine.Source("Plugins/Inkscape"), _astrSignExtensions);
            TestMachine.WriteFiles(TestMachine.Source("Palettes/Inkscape"), "Taltevan Palette.gpl");

            SuDesignerSoftwareVersionMo moVersion = SuInkscapeVersionMo.GetInstalledInkscapeVersions().First();
            // The registered 1.2.2 is reported as its major and minor numbers only.
            Assert.Equal("1.2", moVersion.VersionStrWith32Or64);
            SuFileInstallerMo moInstaller = new SuFileInstallerMo(new MiteRixSignPluginsFactoryMo());
            string strError;
            Assert.True(moInstaller.InstallFilesForVersion(moVersion, ZaldeLioFiles.PluginsAndIcons, out strError), strError);
            // Palettes are a separate file set, so after plugins and icons are installed they are
            // still reported as needed.
            Assert.True(moInstaller.IsInstallFilesForVersionNeeded(moVersion, ZaldeLioFiles.Palettes));
            Assert.True(moInstaller.InstallFilesForVersion(moVersion, ZaldeLioFiles.Palettes, out strError), strError);

            Assert.Equal(TestMachine.Sorted(_astrSignExtensions), TestMachine.FileNames(TestMachine.Temp("Inkscape/share/inkscape/extensions")));
            Assert.Equal(new[] { "Taltevan Palette.gpl" }, TestMachine.FileNames(TestMachine.Temp("AppData/inkscape/palettes")));
        }

        [Fact]
        public void VersionRangeComparesMajorAndMinorAsAPair()
        {
            TestMachine.Reset();
            foreach (string strVersion in new[] { "1.0", "1.1", "2.0" })
            {
                TestMachine.AddInkscape(strVersion, TestMachine.Temp("Inkscape " + strVersion));
            }
            SuDesignerSoftwarePluginsMo plugins = new MiteRixSignPluginsFactoryMo().GetAvailablePlugins();

            var found = new SortedDictionary<string, bool>();
            foreach (SuDesignerSoftwareVersionMo moVersion in SuInkscapeVersionMo.GetInstalledInkscapeVersions())
            {
                SuDesignerSoftwarePluginMo moPlugin = plugins.GetPluginForVersion(moVersion);
                // False covers both cases: no plugin at all, or a plugin for other software.
                found[moVersion.VersionStrWith32Or64] = moPlugin != null && moPlugin.Software == SuDesignerSoftware.Inkscape;
            }
            Assert.Equal(new Dictionary<string, bool> { { "1.0", false }, { "1.1", true }, { "2.0", true } }, found);
        }
    }
}
