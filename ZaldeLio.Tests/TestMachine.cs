using System;
using System.IO;
using System.Linq;
using Microsoft.Win32;

namespace ZaldeLio.Tests
{
    /// <summary>
    /// What a run meets on a machine: registry entries in the tests' own registry store,
    /// installations under a temp folder and the product's source folders beside ZaldeLio.dll's
    /// folder. Each test starts with Reset, which clears what an earlier test laid out.
    /// </summary>
    internal static class TestMachine
    {
        public static readonly string AppDir = Path.GetDirectoryName(typeof(SuFileInstallerMo).Assembly.Location);
        public static readonly string TempDir = Path.Combine(Path.GetTempPath(), "ZaldeLio.Tests");
        private static readonly string[] _astrSourceDirs = { "Plugins", "Icons", "Palettes" };
        private static readonly string _strStoreDir = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");
        private static readonly string _strClassesStoreDir = Path.Combine(Path.GetFullPath(_strStoreDir ?? "."), "LocalMachine/software/classes");

        public static void Reset()
        {
            // The tests clear HKLM\SOFTWARE: only ever in a store of their own, never in a real registry.
            if (string.IsNullOrEmpty(_strStoreDir))
            {
                throw new InvalidOperationException("The tests run under Mono with MONO_REGISTRY_PATH set (ZaldeLio.Tests.runsettings).");
            }
            // The store's own key folders are lower case; one that is not was laid out by
            // AddClassKeyFolder, and the registry cannot delete it.
            if (Directory.Exists(_strClassesStoreDir))
            {
                foreach (string strDir in Directory.GetDirectories(_strClassesStoreDir).Where(d => Path.GetFileName(d) != Path.GetFileName(d).ToLowerInvariant()))
                {
                    Directory.Delete(strDir, true);
                }
            }
            Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE", false);
            foreach (string strDir in _astrSourceDirs.Select(Source).Concat(new[] { TempDir }))
            {
                if (Directory.Exists(strDir))
                {
                    Directory.Delete(strDir, true);
                }
            }
            Directory.CreateDirectory(TempDir);
        }

        /// <summary>
        /// A source folder of the run, e.g. "Plugins/CorelDRAW/plugins64" beside the app folder.
        /// </summary>
        public static string Source(string strSubDir)
        {
            return Path.GetFullPath(Path.Combine(AppDir, "..", strSubDir));
        }

        public static string Temp(string strSubDir)
        {
            return Path.Combine(TempDir, strSubDir);
        }

        public static void SetValues(string strKey, params string[] astrNamesAndValues)
        {
            using (RegistryKey regKey = Registry.LocalMachine.CreateSubKey(strKey))
            {
                for (int i = 0; i < astrNamesAndValues.Length; i += 2)
                {
                    regKey.SetValue(astrNamesAndValues[i], astrNamesAndValues[i + 1]);
                }
            }
        }

        /// <summary>
        /// The store folds key names to lower case, but lists the folder names as they stand on
        /// disk: an empty folder with the exact name lets a scan list it as Windows would.
        /// </summary>
        public static void AddClassKeyFolder(string strClassKey)
        {
            Directory.CreateDirectory(Path.Combine(_strClassesStoreDir, strClassKey));
        }

        public static void AddCorelDraw(string strVersion, string strConfigDir)
        {
            SetValues(@"SOFTWARE\COREL\CorelDRAW\" + strVersion, "ConfigDir", strConfigDir);
            SetValues(@"SOFTWARE\COREL\CorelDRAW\" + strVersion + @"\Setup", "Installed", "Yes");
        }

        public static void AddInkscape(string strVersion, string strInstallLocation)
        {
            SetValues(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\Inkscape " + strVersion,
                      "DisplayName", "Inkscape", "DisplayVersion", strVersion, "InstallLocation", strInstallLocation);
        }

        public static void WriteFiles(string strDir, params string[] astrFileNames)
        {
            Directory.CreateDirectory(strDir);
            foreach (string strFileName in astrFileNames)
            {
                File.WriteAllText(Path.Combine(strDir, strFileName), strFileName);
            }
        }

        public static string[] FileNames(string strDir)
        {
            return Directory.GetFiles(strDir).Select(Path.GetFileName).OrderBy(s => s, StringComparer.Ordinal).ToArray();
        }

        public static string[] Sorted(params string[] astrNames)
        {
            return astrNames.OrderBy(s => s, StringComparer.Ordinal).ToArray();
        }
    }
}
