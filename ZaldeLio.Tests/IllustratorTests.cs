/*
 * Tests that an Illustrator install found through its class key and executable feeds the file
 * installer, which copies the plugin into Plug-ins/Extensions and the palettes into the en_US
 * swatches folder, and that missing target folders make installs fail with their own messages.
 * Each test first calls FindIllustrator, which calls TestMachine.Reset and then builds the
 * executable and registry entries the scan needs. Both tests use the same installation folder, so
 * that reset must come first.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using MiteRixProduceTools.Plugins;
using Xunit;
using ZaldeLio.Helper_classes;

namespace ZaldeLio.Tests
{
    public class IllustratorTests
    {
        private static readonly string _strInstallationDir = TestMachine.Temp("Adobe Illustrator");

        /// <summary>
        /// Registers Illustrator 26.3: a 32-bit stand-in Illustrator.exe with that file version,
        /// four folders below the installation, behind the class key that the scan reads.
        /// </summary>
        private static SuDesignerSoftwareVersionMo FindIllustrator()
        {
            TestMachine.Reset();
            string strExeDir = Path.Combine(_strInstallationDir, "Support Files/Contents/Windows");
            Directory.CreateDirectory(strExeDir);
            // The assembly version 26.3 together with DefineVersionInfoResource gives the
            // executable the file version that the scan reads. AssemblyBuilderAccess.Save writes
            // an IL-only I386 image by default, which is why the version is reported as 32 bit.
            AssemblyBuilder asmBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(
                new AssemblyName("Illustrator") { Version = new Version(26, 3, 0, 0) }, AssemblyBuilderAccess.Save, strExeDir);
            asmBuilder.DefineDynamicModule("Illustrator", "Illustrator.exe");
            asmBuilder.DefineVersionInfoResource();
            asmBuilder.Save("Illustrator.exe");

            const string strClassKey = "Adobe.Illustrator.26";
            // The empty value name writes the key's default value, which holds the executable path
            // in quotes.
            TestMachine.SetValues(@"SOFTWARE\Classes\" + strClassKey + @"\protocol\StdFileEditing\server",
                                  "", "\"" + Path.Combine(strExeDir, "Illustrator.exe") + "\"");
            TestMachine.AddClassKeyFolder(strClassKey);

            // Single also asserts that the scan found exactly one version.
            return SuAiVersionMo.GetInstalledAiVersions().Single();
        }

        [Fact]
        public void ProduceToolsInstallsPluginAndPalettesIntoIllustrator()
        {
            SuDesignerSoftwareVersionMo moVersion = FindIllustrator();
            // The string joins the file version 26.3 with the bitness of the I386 image.
            Assert.Equal("26.3 (32 bit)", moVersion.VersionStrWith32Or64);
            Directory.CreateDirectory(Path.Combine(_strInstallationDir, "Plug-ins/Extensions"));
            // VisiBone2.ai is already in the swatches folder, so the later check shows that
            // installing palettes adds files and keeps what was there.
            TestMachine.WriteFiles(Path.Combine(_strInstallationDir, "Presets/en_US/Swatches"), "VisiBone2.ai");
            TestMachine.WriteFiles(TestMachine.Source("Plugins/Adobe Illustrator/plugins32"), "MiteRixProduceAiCC2022Plugin.aip");
            TestMachine.WriteFiles(TestMachine.Source("Palettes/Adobe Illustrator"), "Methods.ase", "CutContour_Methods.ase");

            SuFileInstallerMo moInstaller = new SuFileInstallerMo(new MiteRixProducePluginsFactoryMo());
            string strError;
            // strError is the assertion message, so a failing install shows its reason.
            Assert.True(moInstaller.InstallFilesForVersion(moVersion, ZaldeLioFiles.PluginsAndIcons, out strError), strError);
            Assert.True(moInstaller.InstallFilesForVersion(moVersion, ZaldeLioFiles.Palettes, out strError), strError);

            Assert.Equal(new[] { "MiteRixProduceAiCC2022Plugin.aip" }, TestMachine.FileNames(Path.Combine(_strInstallationDir, "Plug-ins/Extensions")));
            Assert.Equal(TestMachine.Sorted("CutContour_Methods.ase", "Methods.ase", "VisiBone2.ai"),
                         TestMachine.FileNames(Path.Combine(_strInstallationDir, "Presets/en_US/Swatches")));
        }

        [Fact]
        public void MissingIllustratorFoldersFailWithTheirMessage()
        {
            SuDesignerSoftwareVersionMo moVersion = FindIllustrator();
            string strExePath = Path.Combine(_strInstallationDir, "Support Files/Contents/Windows/Illustrator.exe");
            byte[] abExe = File.ReadAllBytes(strExePath);
            // With text in place of a PE image, Bitness throws. The original bytes are written
            // back before installing, because both installs below read the executable.
            File.WriteAllText(strExePath, "not an executable");
            Assert.Throws<SuException>(() => moVersion.Bitness());
            File.WriteAllBytes(strExePath, abExe);
            TestMachine.WriteFiles(TestMachine.Source("Plugins/Adobe Illustrator/plugins32"), "MiteRixProduceAiCC2022Plugin.aip");
            TestMachine.WriteFiles(TestMachine.Source("Palettes/Adobe Illustrator"), "Methods.ase", "CutContour_Methods.ase");
            SuFileInstallerMo moInstaller = new SuFileInstallerMo(new MiteRixProducePluginsFactoryMo());
            string strError;

            Assert.False(moInstaller.InstallFilesForVersion(moVersion, ZaldeLioFiles.PluginsAndIcons, out strError));
            // The expected path is built with a backslash so that it matches the separator in the
            // installer's message.
            Assert.Equal("Non-existing directory: " + Path.Combine(_strInstallationDir, @"Plug-ins\Extensions"), strError);
            // A failed plugin install must not create the missing target folder.
            Assert.False(Directory.Exists(Path.Combine(_strInstallationDir, "Plug-ins/Extensions")));

            Assert.False(moInstaller.InstallFilesForVersion(moVersion, ZaldeLioFiles.Palettes, out strError));
            // The Presets/en_US/Swatches folder is never created in this test, so the palette
            // install fails.
            Assert.Equal("Palette directory not found", strError);
        }
    }
}
