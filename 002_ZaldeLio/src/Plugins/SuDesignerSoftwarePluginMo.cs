/*
 * Describes one plugin package: the designer software it serves, the version range and bitness it
 * accepts, and its plugin, icon and palette file names. It also builds the source folders for
 * these files, each relative to the folder of the running assembly.
 */
using System.Collections.Generic;
using System.IO;
using ZaldeLio.Helper_classes;

namespace ZaldeLio.Plugins
{
    public class SuDesignerSoftwarePluginMo
    {
        #region FIELDS & CONST
        /// <summary>
        /// {0} takes Software.GetName() and {1} takes "32" or "64". Path.Combine keeps the leading
        /// .. segment, which points to the application folder's parent.
        /// </summary>
        const string _strPluginsSrcSubDir = @"..\Plugins\{0}\plugins{1}";
        const string _strPluginsSrcSubDirIndifferntBitness = @"..\Plugins\{0}";
        const string _strIconsSrcSubDir = @"..\Icons\{0}";
        const string _strPalettesSrcSubDir = @"..\Palettes\{0}";
        #endregion

        #region CTOR
        /// <summary>
        /// The lists start empty, so HasIcons and HasPalettes stay false until names are added.
        /// </summary>
        public SuDesignerSoftwarePluginMo()
        {
            FileNames = new List<string>();
            IconFileNames = new List<string>();
            PaletteFileNames = new List<string>();
        }
        #endregion

        #region PROPERTIES
        public List<string> FileNames { get; set; }
        public SuDesignerSoftwareBitness Bitness { get; set; }

        /// <summary>
        /// Bounds are inclusive, and SuDesignerSoftwarePluginsMo compares them as major/minor
        /// pairs.
        /// </summary>
        public int MaxMajorVersion { get; set; }
        public int MinMajorVersion { get; set; }
        public int MaxMinorVersion { get; set; }
        public int MinMinorVersion { get; set; }

        public SuDesignerSoftware Software { get; set; }

        public bool HasIcons { get { return IconFileNames.Count > 0; } }
        public bool HasPalettes { get { return PaletteFileNames.Count > 0; } }

        public List<string> IconFileNames { get; set; }
        public List<string> PaletteFileNames { get; set; }
        #endregion

        #region INTERNAL FUNCTIONS
        internal string GetSrcDir()
        {
            // For a 64-bit plugin this gives <app dir>\..\Plugins\<name>\plugins64. An indifferent
            // plugin drops the pluginsNN level.
            if (Bitness == SuDesignerSoftwareBitness.TYPE_indifferent)
                return Path.Combine(SuCommonUtils.GetCurrentApplicationDir(), 
                    string.Format(_strPluginsSrcSubDirIndifferntBitness, Software.GetName()));
            else
                return Path.Combine(SuCommonUtils.GetCurrentApplicationDir(), 
                    string.Format(_strPluginsSrcSubDir, Software.GetName(), Bitness == SuDesignerSoftwareBitness.TYPE_32bit ? "32" : "64"));
        }
        internal string GetIconSrcDir()
        { return Path.Combine(SuCommonUtils.GetCurrentApplicationDir(), 
            string.Format(_strIconsSrcSubDir, Software.GetName())); }
        internal string GetPalettesSrcDir()
        { return Path.Combine(SuCommonUtils.GetCurrentApplicationDir(), 
            string.Format(_strPalettesSrcSubDir, Software.GetName())); }
        #endregion

    }
}
