/*
 * Checks the 64-bit CorelDRAW path end to end. A CorelDRAW 22.0 registered in the tests' registry
 * store is found by the version scan. Installing plugins and icons then copies the 64-bit plugin
 * and every icon from the source folders into that installation's Plugins64 folder.
 */
using System.IO;
using System.Linq;
using MiteRixSignTools.Plugins;
using Xunit;

namespace ZaldeLio.Tests
{
    public class CorelDrawTests
    {
        private static readonly string[] _astrSignIcons =
        {
            "pdf_16.ico", "opos_16.ico", "taltevan_marks_16.ico", "gosign.ico", "new-template-2-layers.ico", "new-template-3-layers.ico"
        };

        [Fact]
        public void SignToolsInstallsPluginAndIconsInto64BitCorelDraw()
        {
            TestMachine.Reset();
            TestMachine.AddCorelDraw("22.0", TestMachine.Temp("Corel/Config"));
            Directory.CreateDirectory(TestMachine.Temp("Corel/Draw"));
            TestMachine.WriteFiles(TestMachine.Source("Plugins/CorelDRAW/plugins64"), "MiteRixSignCorelPlugin.cpg");
            TestMachine.WriteFiles(TestMachine.Source("Icons/CorelDRAW"), _astrSignIcons);

            // Single fails the test unless exactly one 64-bit version is reported for the one
            // registered installation.
            SuDesignerSoftwareVersionMo moVersion = SuCorelVersionMo.GetInstalledCorelVersions()
                .Single(v => v.Bitness() == SuDesignerSoftwareBitness.TYPE_64bit);
            Assert.Equal("22.0 (64 bit)", moVersion.VersionStrWith32Or64);

            string strError;
            Assert.True(new SuFileInstallerMo(new MiteRixSignPluginsFactoryMo()).InstallFilesForVersion(moVersion, ZaldeLioFiles.PluginsAndIcons, out strError), strError);
            // Both sides are sorted ordinally, so the order in which the files were written does
            // not matter.
            Assert.Equal(TestMachine.Sorted(_astrSignIcons.Concat(new[] { "MiteRixSignCorelPlugin.cpg" }).ToArray()),
                         TestMachine.FileNames(TestMachine.Temp("Corel/Draw/Plugins64")));
        }
    }
}
