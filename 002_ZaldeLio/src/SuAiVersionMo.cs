/*
 * Finds installed Adobe Illustrator versions in the local machine registry and works out where
 * each one receives plugin and palette files. GetInstalledAiVersions scans the subkeys of
 * SOFTWARE\Classes whose names contain "Adobe.Illustrator.". For each one it reads the executable
 * path from the default value of protocol\StdFileEditing\server and takes the major and minor
 * version from that executable's file version. Each instance finds its installation folder by
 * climbing four levels up from the executable. Plugins go under Plug-ins\Extensions there, and
 * palettes go beside the first VisiBone2.ai found below it. Bitness is read from the executable on
 * first request and cached, and failures surface as SuException.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using ZaldeLio.Helper_classes;
using ZaldeLio.Properties;

namespace ZaldeLio
{
    internal class SuAiVersionMo : SuDesignerSoftwareVersionMo
    {
        /// <summary>
        /// Relative to each matching Classes subkey; the default value of this key holds the
        /// executable path.
        /// </summary>
        private const string _strAiExePathSubKeyName = @"protocol\StdFileEditing\server";
        private const string _strAiInstalledRootKeyName = @"SOFTWARE\Classes\";
        private const string _strAiInstalledSubKeyName = "Adobe.Illustrator.";
        private const string _strAiPalettesDestDirReferenceFileName = "VisiBone2.ai";
        private const string _strAiPluginsDestSubDir = @"Plug-ins\Extensions";

        /// <summary>
        /// Path with its first and last characters already cut off in GetInstalledAiVersions; every
        /// folder lookup of this instance starts from it.
        /// </summary>
        private readonly string _strAiExePath;
        private bool _bIs32Bit;
        /// <summary>
        /// Set only after Is32BitExe succeeds, so a failed check runs again on the next Bitness
        /// call.
        /// </summary>
        private bool _bIs32BitKnown;

        /// <summary>
        /// Climbs four parents from the executable. For X\A\B\C\app.exe the steps give X\A\B\C,
        /// then X\A\B, then X\A, then X. A path with fewer levels reaches a null parent, and the
        /// resulting exception is rethrown as an SuException that carries only its message.
        /// </summary>
        private string GetAiInstallationDir()
        {
            string strAiInstallationDir = _strAiExePath;
            try
            {
                const int iDepthToRemove = 4;
                for (int iCnt = 0; iCnt < iDepthToRemove; iCnt++)
                {
                    strAiInstallationDir = Directory.GetParent(strAiInstallationDir).FullName;
                }
            }
            catch (Exception e)
            {
                throw new SuException(e.Message);
            }
            return strAiInstallationDir;
        }

        protected SuAiVersionMo(int iMajorVersion, int iMinorVersion,
                                string strAiExePath)
            : base(iMajorVersion, iMinorVersion)
        {
            _strAiExePath = strAiExePath;
            _bIs32BitKnown = false;
            _bIs32Bit = false;
        }

        /// <summary>
        /// Only reached when the matching plugin reports icons; Install then turns this exception
        /// into an SuException with the same message.
        /// </summary>
        public override string GetIconDestDir()
        {
            // not needed for AI
            throw new NotSupportedException();
        }

        public override string GetPalettesDestDir()
        {
            // Searches the whole installation tree recursively for the reference palette file. The
            // folder holding the first match returned is the destination, and no match is an
            // error.
            string[] astrVisiBone2DestFileNames = Directory.GetFiles(GetAiInstallationDir(), _strAiPalettesDestDirReferenceFileName, SearchOption.AllDirectories);
            if (astrVisiBone2DestFileNames.Length == 0)
            {
                throw new SuException(Resources.Error_PaletteDirectoryNotFound);
            }
            try
            {
                return Directory.GetParent(astrVisiBone2DestFileNames[0]).FullName;
            }
            catch (Exception)
            {
                throw new SuException(Resources.Error_PaletteDirectoryNotFound);
            }
        }

        public override string GetPluginsDestDir()
        {
            return Path.Combine(new string[] { GetAiInstallationDir(), _strAiPluginsDestSubDir });
        }

        /// <summary>
        /// Throws while the executable is missing; otherwise the 32-bit check runs once and later
        /// calls reuse the cached answer.
        /// </summary>
        public override SuDesignerSoftwareBitness Bitness()
        {
            if (!_bIs32BitKnown)
            {
                if (File.Exists(_strAiExePath) == false)
                {
                    throw new SuException(string.Format(Resources.Error_NonExistingFile, _strAiExePath));
                }
                try
                {
                    _bIs32Bit = SuCommonUtils.Is32BitExe(_strAiExePath);
                    _bIs32BitKnown = true;
                }
                catch (Exception e)
                {
                    throw new SuException(e.Message);
                }
            }
            return _bIs32Bit ? SuDesignerSoftwareBitness.TYPE_32bit : SuDesignerSoftwareBitness.TYPE_64bit;
        }

        /// <summary>
        /// False makes InstallFiles fail with SuDirNotFoundException when Plug-ins\Extensions does
        /// not already exist.
        /// </summary>
        public override bool CreatePluginsDestDir
        {
            get { return false; }
        }

        public override SuDesignerSoftware Software
        {
            get { return SuDesignerSoftware.AdobeIllustrator; }
        }

        public static List<SuDesignerSoftwareVersionMo> GetInstalledAiVersions()
        {
            List<SuDesignerSoftwareVersionMo> lstVersions = new List<SuDesignerSoftwareVersionMo>();
            // RegistryView.Default follows the bitness of the running process, so a 32-bit process
            // sees the 32-bit view of HKLM.
            using (RegistryKey reghklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Default))
            {
                using (RegistryKey regAiRootKey = reghklm.OpenSubKey(_strAiInstalledRootKeyName, false))
                {
                    if (regAiRootKey != null)
                    {
                        foreach (string strSubKeyName in regAiRootKey.GetSubKeyNames())
                        {
                            // Substring match: any Classes subkey containing the prefix anywhere
                            // in its name is tried.
                            if (strSubKeyName.Contains(_strAiInstalledSubKeyName))
                            {
                                try
                                {
                                    using (RegistryKey regVersionKey = regAiRootKey.OpenSubKey(strSubKeyName, false))
                                    {
                                        if (regVersionKey == null)
                                        {
                                            // continue inside the using blocks still disposes the
                                            // keys opened so far.
                                            continue;
                                        }
                                        using (RegistryKey regSub = regVersionKey.OpenSubKey(_strAiExePathSubKeyName, false))
                                        {
                                            if (regSub == null)
                                            {
                                                continue;
                                            }
                                            string strAiExePath = Convert.ToString(regSub.GetValue(null));
                                            // Drops the first and last characters, so a quoted
                                            // "C:\x\a.exe" becomes C:\x\a.exe. A value shorter
                                            // than two characters makes Substring throw, and the
                                            // entry is skipped by the catch.
                                            strAiExePath = strAiExePath.Substring(1, strAiExePath.Length - 2);
                                            string[] astrFileVersion = FileVersionInfo.GetVersionInfo(strAiExePath).FileVersion.Split('.');
                                            int iMajorVersion = Convert.ToInt32(astrFileVersion[0]);
                                            int iMinorVersion = Convert.ToInt32(astrFileVersion[1]);
                                            lstVersions.Add(new SuAiVersionMo(iMajorVersion, iMinorVersion, strAiExePath));
                                        }
                                    }
                                }
                                catch (Exception e)
                                {
                                    // Failed entries are written to the console and left out of
                                    // the result, and the scan moves on to the next subkey.
                                    Console.WriteLine(e);
                                };
                            }
                        }
                    }
                }
            }
            return lstVersions;
        }
    }
}
