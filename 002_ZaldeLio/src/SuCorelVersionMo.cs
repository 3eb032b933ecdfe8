/*
 * Finds installed CorelDRAW versions in HKLM and works out their destination folders. Detection
 * runs once in the 32-bit registry view and once in the 64-bit view, and each view tags its
 * entries with that bitness. Under SOFTWARE\COREL it picks the first subkey whose name contains
 * CorelDRAW. Below that, each "major.minor" subkey whose Setup\Installed is Yes yields an instance
 * holding the ConfigDir value. The installation folder is the parent of ConfigDir. Plugins and
 * icons go to its first Draw* folder plus Plugins or Plugins64, and palettes go to a fixed folder
 * under common application data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using ZaldeLio.Helper_classes;

namespace ZaldeLio
{
    internal class SuCorelVersionMo : SuDesignerSoftwareVersionMo
    {
        private const string _strCorelConfigDirValueName = "ConfigDir";
        private const string _strCorelInstalledRootKeyName = @"SOFTWARE\COREL\";
        private const string _strCorelInstalledSubKeyName = @"Setup";
        private const string _strCorelInstalledValueName = @"Installed";
        private const string _strCorelPalettesDestSubDir = @"Taltevan GoSign Tools\Palettes\CorelDRAW";
        private const string _strCorelPluginsDestSubDir32 = "Plugins";
        private const string _strCorelPluginsDestSubDir64 = "Plugins64";

        /// <summary>
        /// Fixed by the registry view the entry was found in, not read from any executable.
        /// </summary>
        private readonly SuDesignerSoftwareBitness _bitnessType;
        /// <summary>
        /// ConfigDir value as read; an absent value is an empty string, which makes
        /// GetInstallationDir fail later.
        /// </summary>
        private readonly string _strCorelConfigDir;

        /// <summary>
        /// Returns the parent of ConfigDir, so ...\Corel\Config gives ...\Corel. An empty or
        /// invalid path throws, and the error is rethrown as an SuException carrying only the
        /// message.
        /// </summary>
        private string GetInstallationDir()
        {
            try
            {
                return Directory.GetParent(_strCorelConfigDir).FullName;
            }
            catch (Exception e)
            {
                throw new SuException(e.Message);
            }
        }

        protected SuCorelVersionMo(int iMajorVersion, int iMinorVersion,
                                   SuDesignerSoftwareBitness bitnessType,
                                   string strCorelConfigDir)
            : base(iMajorVersion, iMinorVersion)
        {
            _bitnessType = bitnessType;
            _strCorelConfigDir = strCorelConfigDir;
        }

        /// <summary>
        /// Icons share the plugins folder. Install copies the plugin files first with folder
        /// creation allowed, so the folder exists by the time the icons are copied.
        /// </summary>
        public override string GetIconDestDir()
        {
            return GetPluginsDestDir();
        }

        public override string GetPalettesDestDir()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), _strCorelPalettesDestSubDir);
        }

        public override string GetPluginsDestDir()
        {
            // Falls back to a Draw subfolder when no folder name under the installation folder
            // starts with Draw; otherwise the first match returned wins. GetDirectories returns
            // full paths and throws if the installation folder is missing.
            var strPluginsDestSubDir = Path.Combine(GetInstallationDir(), "Draw");
            foreach (string strDir in Directory.GetDirectories(GetInstallationDir(), "Draw*"))
            {
                if (strDir != null)
                {
                    strPluginsDestSubDir = strDir;
                    break;
                }
            }
            // A 32-bit entry uses Plugins, and any other bitness uses Plugins64.
            if (_bitnessType == SuDesignerSoftwareBitness.TYPE_32bit)
            {
                return Path.Combine(strPluginsDestSubDir, _strCorelPluginsDestSubDir32);
            }
            return Path.Combine(strPluginsDestSubDir, _strCorelPluginsDestSubDir64);
        }

        public override SuDesignerSoftwareBitness Bitness()
        {
            return _bitnessType;
        }

        /// <summary>
        /// True lets InstallFiles create the plugins folder when it is absent.
        /// </summary>
        public override bool CreatePluginsDestDir
        {
            get { return true; }
        }

        public override SuDesignerSoftware Software
        {
            get { return SuDesignerSoftware.CorelDRAW; }
        }

        public static List<SuDesignerSoftwareVersionMo> GetInstalledCorelVersions()
        {
            List<SuDesignerSoftwareVersionMo> lstVersions = new List<SuDesignerSoftwareVersionMo>();
            // Default parent key when no CorelDRAW-named subkey is found. It is declared outside
            // the loop, so a name picked in the 32-bit pass stays in effect for the 64-bit pass
            // unless that pass finds its own.
            string strCorelDrawSubKeyName = @"SOFTWARE\COREL\CorelDRAW\";
            // Pass 0 reads the 32-bit registry view and pass 1 the 64-bit view.
            for (int iLoop = 0; iLoop < 2; iLoop++)
            {
                bool bIs32BitLoop = iLoop == 0;
                using (RegistryKey reghklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, bIs32BitLoop ? RegistryView.Registry32 : RegistryView.Registry64))
                {
                    // we take the 1st CorelDRAW<versionno> subkey under \COREL
                    using (RegistryKey reg = reghklm.OpenSubKey(_strCorelInstalledRootKeyName))
                    {
                        if (reg == null)
                        {
                            // Without SOFTWARE\COREL in this view, the whole pass is skipped,
                            // including the default key.
                            continue;
                        }
                        foreach (string strSubKeyName in reg.GetSubKeyNames())
                        {
                            if (!strSubKeyName.Contains("CorelDRAW"))
                            {
                                continue;
                            }
                            // A subkey named CorelDRAW X under COREL gives
                            // SOFTWARE\COREL\CorelDRAW X\; only the first such name in enumeration
                            // order is used.
                            strCorelDrawSubKeyName = _strCorelInstalledRootKeyName + strSubKeyName + "\\";
                            break;
                        }
                    }
                    using (RegistryKey regCorelRootKey = reghklm.OpenSubKey(strCorelDrawSubKeyName, false))
                    {
                        if (regCorelRootKey != null)
                        {
                            foreach (string strSubKeyName in regCorelRootKey.GetSubKeyNames())
                            {
                                // Only subkey names with a dot count as version keys. "22.0"
                                // splits into major 22 and minor 0. "22.0.1" leaves "0.1" as the
                                // minor part, which Convert.ToInt32 rejects, so that key is
                                // skipped by the empty catch.
                                int iDotIndex = strSubKeyName.IndexOf('.');
                                if (iDotIndex < 0)
                                {
                                    continue;
                                }
                                string strMajorVersionSubKey = strSubKeyName.Substring(0, iDotIndex);
                                string strMinorVersionSubKey = strSubKeyName.Substring(iDotIndex + 1, strSubKeyName.Length - iDotIndex - 1);
                                try
                                {
                                    int iMajorVersion = Convert.ToInt32(strMajorVersionSubKey);
                                    int iMinorVersion = Convert.ToInt32(strMinorVersionSubKey);
                                    using (RegistryKey regVersionKey = regCorelRootKey.OpenSubKey(strSubKeyName, false))
                                    {
                                        using (RegistryKey regSetupKey = regVersionKey.OpenSubKey(_strCorelInstalledSubKeyName, false))
                                        {
                                            // An install counts only if Setup\Installed equals Yes
                                            // in any letter case; a missing value converts to an
                                            // empty string and fails the test.
                                            if (regSetupKey == null ||
                                                !string.Equals(Convert.ToString(regSetupKey.GetValue(_strCorelInstalledValueName)), "Yes", StringComparison.OrdinalIgnoreCase))
                                            {
                                                continue;
                                            }
                                            // ConfigDir is read from the version key itself, not
                                            // from its Setup subkey.
                                            string strCorelConfigDir = Convert.ToString(regVersionKey.GetValue(_strCorelConfigDirValueName));
                                            if (bIs32BitLoop)
                                            {
                                                lstVersions.Add(new SuCorelVersionMo(iMajorVersion, iMinorVersion, SuDesignerSoftwareBitness.TYPE_32bit, strCorelConfigDir));
                                            }
                                            else
                                            {
                                                lstVersions.Add(new SuCorelVersionMo(iMajorVersion, iMinorVersion, SuDesignerSoftwareBitness.TYPE_64bit, strCorelConfigDir));
                                            }
                                        }
                                    }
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
