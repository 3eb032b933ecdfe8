/*
 * Finds installed Inkscape versions through the Windows uninstall entries in HKLM, scanning the
 * 32-bit and then the 64-bit registry view. An entry counts when its DisplayName is Inkscape. The
 * version comes from the first two dot-separated parts of DisplayVersion, and the installation
 * folder comes from InstallLocation. Plugins and icons go to share\inkscape\extensions under that
 * folder, and palettes go to inkscape\palettes under the user's roaming application data. Entries
 * report no particular bitness.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using ZaldeLio.Helper_classes;

namespace ZaldeLio
{
    internal class SuInkscapeVersionMo : SuDesignerSoftwareVersionMo
    {
        private const string _strUninstallRootKeyName = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\";

        private const string _strInkscapePalettesDestSubDir = @"inkscape\palettes";
        private const string _strInkscapePluginsDestSubDir  = @"share\inkscape\extensions";

        /// <summary>
        /// InstallLocation value as read; empty when the uninstall entry has none.
        /// </summary>
        private readonly string _strInkscapeInstallationDir;

        /// <summary>
        /// Returns the stored folder unchanged; no path checks happen here.
        /// </summary>
        private string GetInstallationDir()
        {
            try
            {
                return _strInkscapeInstallationDir;
            }
            catch (Exception e)
            {
                throw new SuException(e.Message);
            }
        }

        protected SuInkscapeVersionMo(int iMajorVersion, int iMinorVersion,
                                      string strInkscapeInstallationDir)
            : base(iMajorVersion, iMinorVersion)
        {
            _strInkscapeInstallationDir = strInkscapeInstallationDir;
        }

        /// <summary>
        /// Icons share the extensions folder, which is created while the plugin files are installed
        /// just before.
        /// </summary>
        public override string GetIconDestDir()
        {
            return GetPluginsDestDir();
        }

        /// <summary>
        /// Palettes go under the current user's roaming application data folder, independent of the
        /// install location.
        /// </summary>
        public override string GetPalettesDestDir()
        {
            string strAppdataDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            return Path.Combine(new []{strAppdataDir, _strInkscapePalettesDestSubDir});
        }

        public override string GetPluginsDestDir()
        {
            // An empty InstallLocation yields the relative path share\inkscape\extensions.
            return Path.Combine(new []{GetInstallationDir(), _strInkscapePluginsDestSubDir});
        }
        
        public override SuDesignerSoftwareBitness Bitness()
        {
            // With this value VersionStrWith32Or64 shows only the version number.
            return SuDesignerSoftwareBitness.TYPE_indifferent;
        }

        public override bool CreatePluginsDestDir
        {
            get { return true; }
        }

        public override SuDesignerSoftware Software
        {
            get { return SuDesignerSoftware.Inkscape; }
        }
        
        public static List<SuDesignerSoftwareVersionMo> GetInstalledInkscapeVersions()
        {
            List<SuDesignerSoftwareVersionMo> lstVersions = new List<SuDesignerSoftwareVersionMo>();
            // Pass 0 scans the 32-bit registry view and pass 1 the 64-bit view; entries found are
            // not tagged by view.
            for (int iLoops = 0; iLoops < 2; iLoops++)
            {
                bool bIs32BitLoop = iLoops == 0;
                using (RegistryKey reghklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, bIs32BitLoop ? RegistryView.Registry32 : RegistryView.Registry64))
                {
                    using (RegistryKey regUninstallRootKey = reghklm.OpenSubKey(_strUninstallRootKeyName, false))
                    {
                        foreach (string strSubKeyName in regUninstallRootKey.GetSubKeyNames())
                        {
                            using (RegistryKey regUnInstallSubKey = regUninstallRootKey.OpenSubKey(strSubKeyName))
                            {
                                // Object.Equals compares the string values, so only a DisplayName
                                // of exactly Inkscape, case included, matches. A missing value is
                                // null and is skipped.
                                if (!Equals(regUnInstallSubKey.GetValue("DisplayName"), "Inkscape"))
                                {
                                    continue;
                                }
                                // A non-string value becomes null through as and is skipped like
                                // an empty one.
                                string strDisplayVersion = regUnInstallSubKey.GetValue("DisplayVersion") as string;
                                if (string.IsNullOrWhiteSpace(strDisplayVersion))
                                {
                                    continue;
                                }
                                try
                                {
                                    // A DisplayVersion of "0.92.4" gives major 0 and minor 92; one
                                    // that does not parse leaves the entry out.
                                    string[] astrDisplayVersion = strDisplayVersion.Split('.');
                                    int iMajorVersion = Convert.ToInt32(astrDisplayVersion[0]);
                                    int iMinorVersion = Convert.ToInt32(astrDisplayVersion[1]);
                                    // A missing InstallLocation converts to an empty string rather
                                    // than failing.
                                    string strInkscapeInstallationDir = Convert.ToString(regUnInstallSubKey.GetValue("InstallLocation"));
                                    lstVersions.Add(new SuInkscapeVersionMo(iMajorVersion, iMinorVersion, strInkscapeInstallationDir));
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }
                }
            }
            return lstVersions;
        }
    }
}
