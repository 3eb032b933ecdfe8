/*
 * Copies the files of one matching plugin into a detected installation. The plugin set is fetched
 * from the factory when the installer is built. Each call looks up the plugin for the given
 * version, then copies either the plugin files plus optional icons, or the palettes, overwriting
 * existing files. Any failure becomes an SuException inside Install and then a false return with
 * the message from InstallFilesForVersion.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ZaldeLio.Helper_classes;
using ZaldeLio.Plugins;

namespace ZaldeLio
{
    internal class SuFileInstallerMo
    {
        private SuDesignerSoftwarePluginsMo _pluginsAvailable;

        /// <summary>
        /// Checks the source folder first, then creates or demands the destination folder. Copying
        /// stops at the first missing source file, and files already copied stay in place.
        /// </summary>
        private static void InstallFiles(IEnumerable<string> lstFileNames, string strSrcDir, string strDestDir, bool bCreateDestDir)
        {
            if (!Directory.Exists(strSrcDir))
            {
                throw new SuDirNotFoundException(strSrcDir);
            }
            if (!Directory.Exists(strDestDir))
            {
                if (bCreateDestDir)
                {
                    Directory.CreateDirectory(strDestDir);
                }
                else
                {
                    throw new SuDirNotFoundException(strDestDir);
                }
            }

            foreach (string strSrcFileName in lstFileNames)
            {
                string strSrcFile = Path.Combine(strSrcDir, strSrcFileName);
                string strDestFile = Path.Combine(strDestDir, strSrcFileName);
                if (!File.Exists(strSrcFile))
                {
                    throw new SuFileNotFoundException(strSrcFile);
                }
                // Overwrite is on, so reinstalling replaces earlier copies.
                File.Copy(strSrcFile, strDestFile, true);
            }
        }

        private void Install(SuDesignerSoftwareVersionMo moVersion, ZaldeLioFiles eFiles)
        {
            try
            {
                SuDesignerSoftwarePluginMo moPlugin = _pluginsAvailable.GetPluginForVersion(moVersion);

                if (moPlugin == null)
                {
                    // A missing plugin is an error for both file kinds, so a PluginsAndIcons
                    // request for an unsupported version fails here.
                    throw new SuVersionNotSupportedException(moVersion.SoftwareName, moVersion.MajorVersion, moVersion.MinorVersion, moVersion.Bitness());
                }
                if (eFiles == ZaldeLioFiles.PluginsAndIcons)
                {
                    InstallFiles(moPlugin.FileNames, moPlugin.GetSrcDir(), moVersion.GetPluginsDestDir(), moVersion.CreatePluginsDestDir);
                    if (moPlugin.HasIcons)
                    {
                        // Icons go only to an existing folder; for CorelDRAW and Inkscape this is
                        // the plugins folder filled just above.
                        InstallFiles(moPlugin.IconFileNames, moPlugin.GetIconSrcDir(), moVersion.GetIconDestDir(), false);
                    }
                }
                else if (eFiles == ZaldeLioFiles.Palettes && moPlugin.HasPalettes)
                {
                    // Palettes are copied only when the plugin has them, creating the folder if
                    // needed. A Palettes request without them copies nothing and still counts as
                    // success.
                    InstallFiles(moPlugin.PaletteFileNames, moPlugin.GetPalettesSrcDir(), moVersion.GetPalettesDestDir(), true);
                }
            }
            catch (SuException)
            {
                // SuException instances pass through unchanged, so their own messages reach the
                // caller.
                throw;
            }
            catch (Exception e)
            {
                // Other exceptions are reduced to an SuException with the same message.
                throw new SuException(e.Message);
            }
        }

        /// <summary>
        /// Fetches the available plugins at construction, so each new installer asks the factory
        /// again.
        /// </summary>
        public SuFileInstallerMo(ISuDesignerSoftwarePluginsFactoryMo moPluginsFactory)
        {
            _pluginsAvailable = moPluginsFactory.GetAvailablePlugins();
        }

        /// <summary>
        /// Plugins are always attempted. Palettes are attempted only when a plugin matches the
        /// version and provides them.
        /// </summary>
        public bool IsInstallFilesForVersionNeeded(SuDesignerSoftwareVersionMo moVersion, ZaldeLioFiles eFiles)
        {
            if (eFiles == ZaldeLioFiles.PluginsAndIcons)
            {
                return true;
            }
            // Only the Palettes case needs the plugin lookup; without a match, or without
            // palettes, nothing is installed.
            SuDesignerSoftwarePluginMo moPlugin = _pluginsAvailable.GetPluginForVersion(moVersion);
            if (eFiles == ZaldeLioFiles.Palettes && moPlugin != null && moPlugin.HasPalettes)
            {
                return true;
            }
            return false;
        }

        public bool InstallFilesForVersion(SuDesignerSoftwareVersionMo moVersion, ZaldeLioFiles eFiles, out string strError)
        {
            // Stays empty on success. On failure it holds the exception message, and the method
            // returns false instead of throwing.
            strError = string.Empty;
            try
            {
                Install(moVersion, eFiles);
            }
            catch (Exception e)
            {
                strError = e.Message;
                return false;
            }
            return true;
        }
    }
}
