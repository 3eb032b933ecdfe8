/*
 * Describes which add-in files belong to which design program, build bitness and version range.
 * GetAvailablePlugins creates a new SuDesignerSoftwarePluginsMo on each call and fills it from the
 * constants at the top, so file names and lower version bounds are kept in one place. Adobe
 * Illustrator gets three plugin files split by major version, each added once for 32-bit and once
 * for 64-bit. CorelDRAW gets one plugin file plus six icon files for both bitnesses. Inkscape gets
 * one bitness-independent entry bundling eight script and description files with a palette file.
 * The class holds no state, so calls may come in any order.
 */
using System.Collections.Generic;
using ZaldeLio;
using ZaldeLio.Plugins;

namespace MiteRixSignTools.Plugins
{
    public class MiteRixSignPluginsFactoryMo : ISuDesignerSoftwarePluginsFactoryMo
    {
        #region "Constants"

        /// <summary>
        /// Lowest Illustrator major version for the newest plugin file; both of its entries set
        /// int.MaxValue as the upper major limit.
        /// </summary>
        private const int _iAiCC2022MinMajorVersion = 26;
        private const int _iAiCC2022MinMinorVersion = 0;

        /// <summary>
        /// Lower major bound for the 2018 file, one above the literal cap of 21 on the oldest
        /// Illustrator entries, so those two ranges meet with no gap between them.
        /// </summary>
        private const int _iAiCc2018MinMajorVersion = 22;
        private const int _iAiCc2018MinMinorVersion = 0;

        /// <summary>
        /// Lower bound of the oldest Illustrator range, whose upper limit of 21 is written as a
        /// literal in GetAvailablePlugins rather than as a constant.
        /// </summary>
        private const int _iAiCcMinMajorVersion = 17;
        private const int _iAiCcMinMinorVersion = 0;

        /// <summary>
        /// The CorelDRAW range starts at major 13, minor 0, and neither Corel entry sets an upper
        /// limit.
        /// </summary>
        private const int _iCorelMinMajorVersion = 13;
        private const int _iCorelMinMinorVersion = 0;

        /// <summary>
        /// Inkscape is the only target whose minimum minor version is above zero, giving major 1
        /// with minor 1 as its lower bound.
        /// </summary>
        private const int _iInkscapeMinMajorVersion = 1;
        private const int _iInkscapeMinMinorVersion = 1;

        /// <summary>
        /// Illustrator plugin file names; each one is shared by the 32-bit and 64-bit entry of its
        /// version range.
        /// </summary>
        private const string _strAiCc2022PluginName = "MiteRixSignAiCC2022Plugin.aip";
        private const string _strAiCc2018PluginName = "MiteRixSignAiCC2018Plugin.aip";
        private const string _strAiCcPluginName = "MiteRixSignAiCCPlugin.aip";

        /// <summary>
        /// Six icon files, attached in this order to both CorelDRAW entries through IconFileNames.
        /// </summary>
        private const string _strCorelIconFileName1 = "pdf_16.ico";
        private const string _strCorelIconFileName2 = "opos_16.ico";
        private const string _strCorelIconFileName3 = "taltevan_marks_16.ico";
        private const string _strCorelIconFileName4 = "gosign.ico";
        private const string _strCorelIconFileName5 = "new-template-2-layers.ico";
        private const string _strCorelIconFileName6 = "new-template-3-layers.ico";
        private const string _strCorelPluginName = "MiteRixSignCorelPlugin.cpg";

        /// <summary>
        /// Python script and .inx description file pairs; all eight go into the single Inkscape
        /// entry's FileNames list.
        /// </summary>
        private const string _strInkscapeOposCamRegmarkPluginName = "gosign_opos_cam_regmarks.py";
        private const string _strInkscapeOposCamRegmarkInxName = "gosign_opos_cam_regmarks.inx";
        private const string _strInkscapeOposRegmarkPluginName = "gosign_opos_regmarks.py";
        private const string _strInkscapeOposRegmarkInxName = "gosign_opos_regmarks.inx";
        private const string _strInkscapeSendToGoSignPluginName = "gosign_send.py";
        private const string _strInkscapeSendToGoSignInxName = "gosign_send.inx";
        private const string _strInkscapeTemplatePluginName = "gosign_template.py";
        private const string _strInkscapeTemplateInxName = "gosign_template.inx";
        
        private const string _strInkscapePaletteFileName = "Taltevan Palette.gpl";

        #endregion

        public MiteRixSignPluginsFactoryMo()
        {
        }

        /// <summary>
        /// Each call builds and returns a new collection, so a caller may change the result without
        /// affecting later calls.
        /// </summary>
        public SuDesignerSoftwarePluginsMo GetAvailablePlugins()
        {
            SuDesignerSoftwarePluginsMo availablePlugins = new SuDesignerSoftwarePluginsMo();

            // Each Illustrator plugin is listed twice, once for 32-bit and once for 64-bit, with the
            // same file and range. Dropping one copy leaves that build without an add-in.
            availablePlugins.Add(new SuDesignerSoftwarePluginMo()
            {
                FileNames = new List<string>() { _strAiCc2022PluginName },
                Bitness = SuDesignerSoftwareBitness.TYPE_32bit,
                MinMajorVersion = _iAiCC2022MinMajorVersion,
                MaxMajorVersion = int.MaxValue,
                MinMinorVersion = _iAiCC2022MinMinorVersion,
                MaxMinorVersion = int.MaxValue,
                Software = SuDesignerSoftware.AdobeIllustrator
            });

            availablePlugins.Add(new SuDesignerSoftwarePluginMo()
            {
                FileNames = new List<string>() { _strAiCc2022PluginName },
                Bitness = SuDesignerSoftwareBitness.TYPE_64bit,
                MinMajorVersion = _iAiCC2022MinMajorVersion,
                MaxMajorVersion = int.MaxValue,
                MinMinorVersion = _iAiCC2022MinMinorVersion,
                MaxMinorVersion = int.MaxValue,
                Software = SuDesignerSoftware.AdobeIllustrator
            });

            // The 2018 file starts at major 22 and, like the 2022 file, sets no upper limit, so
            // majors 26 and above fall within both files' ranges.
            availablePlugins.Add(new SuDesignerSoftwarePluginMo()
            {
                FileNames = new List<string>() { _strAiCc2018PluginName },
                Bitness = SuDesignerSoftwareBitness.TYPE_32bit,
                MinMajorVersion = _iAiCc2018MinMajorVersion,
                MaxMajorVersion = int.MaxValue,
                MinMinorVersion = _iAiCc2018MinMinorVersion,
                MaxMinorVersion = int.MaxValue,
                Software = SuDesignerSoftware.AdobeIllustrator
            });

            availablePlugins.Add(new SuDesignerSoftwarePluginMo()
            {
                FileNames = new List<string>() { _strAiCc2018PluginName },
                Bitness = SuDesignerSoftwareBitness.TYPE_64bit,
                MinMajorVersion = _iAiCc2018MinMajorVersion,
                MaxMajorVersion = int.MaxValue,
                MinMinorVersion = _iAiCc2018MinMinorVersion,
                MaxMinorVersion = int.MaxValue,
                Software = SuDesignerSoftware.AdobeIllustrator
            });

            // The oldest file is the only Illustrator entry with an upper major limit; for
            // example, major 20 lies only in this 17 to 21 range.
            availablePlugins.Add(new SuDesignerSoftwarePluginMo()
            {
                FileNames = new List<string>() { _strAiCcPluginName },
                Bitness = SuDesignerSoftwareBitness.TYPE_32bit,
                MinMajorVersion = _iAiCcMinMajorVersion,
                MaxMajorVersion = 21,
                MinMinorVersion = _iAiCcMinMinorVersion,
                MaxMinorVersion = int.MaxValue,
                Software = SuDesignerSoftware.AdobeIllustrator
            });

            availablePlugins.Add(new SuDesignerSoftwarePluginMo()
            {
                FileNames = new List<string>() { _strAiCcPluginName },
                Bitness = SuDesignerSoftwareBitness.TYPE_64bit,
                MinMajorVersion = _iAiCcMinMajorVersion,
                MaxMajorVersion = 21,
                MinMinorVersion = _iAiCcMinMinorVersion,
                MaxMinorVersion = int.MaxValue,
                Software = SuDesignerSoftware.AdobeIllustrator
            });

            // Both Corel builds get the same plugin file and the same six icons. Keep the 64-bit and
            // 32-bit entries in step when changing either one.
            availablePlugins.Add(new SuDesignerSoftwarePluginMo()
            {
                FileNames = new List<string>() { _strCorelPluginName },
                Bitness = SuDesignerSoftwareBitness.TYPE_64bit,
                MinMajorVersion = _iCorelMinMajorVersion,
                MaxMajorVersion = int.MaxValue,
                MinMinorVersion = _iCorelMinMinorVersion,
                MaxMinorVersion = int.MaxValue,
                Software = SuDesignerSoftware.CorelDRAW,
                IconFileNames = new List<string>() { _strCorelIconFileName1, _strCorelIconFileName2, _strCorelIconFileName3, _strCorelIconFileName4, _strCorelIconFileName5, _strCorelIconFileName6 }
            });

            // This is the 32-bit twin of the entry above. The icon list is written out again
            // rather than shared, so each entry holds its own list instance.
            availablePlugins.Add(new SuDesignerSoftwarePluginMo()
            {
                FileNames = new List<string>() { _strCorelPluginName },
                Bitness = SuDesignerSoftwareBitness.TYPE_32bit,
                MinMajorVersion = _iCorelMinMajorVersion,
                MaxMajorVersion = int.MaxValue,
                MinMinorVersion = _iCorelMinMinorVersion,
                MaxMinorVersion = int.MaxValue,
                Software = SuDesignerSoftware.CorelDRAW,
                IconFileNames = new List<string>() { _strCorelIconFileName1, _strCorelIconFileName2, _strCorelIconFileName3, _strCorelIconFileName4, _strCorelIconFileName5, _strCorelIconFileName6 }
            });

            // Inkscape takes one entry for every build, with its eight files listed as script then
            // description for each of four pairs.
            availablePlugins.Add(new SuDesignerSoftwarePluginMo()
            {
                FileNames = new List<string>()
                {
                    _strInkscapeOposCamRegmarkPluginName,
                    _strInkscapeOposCamRegmarkInxName,
                    _strInkscapeOposRegmarkPluginName,
                    _strInkscapeOposRegmarkInxName,
                    _strInkscapeSendToGoSignPluginName,
                    _strInkscapeSendToGoSignInxName,
                    _strInkscapeTemplatePluginName,
                    _strInkscapeTemplateInxName
                }, 
                Bitness = SuDesignerSoftwareBitness.TYPE_indifferent,
                MinMajorVersion = _iInkscapeMinMajorVersion,
                MaxMajorVersion = int.MaxValue,
                MinMinorVersion = _iInkscapeMinMinorVersion,
                MaxMinorVersion = int.MaxValue,
                Software = SuDesignerSoftware.Inkscape,
                PaletteFileNames = new List<string>()
                {
                    _strInkscapePaletteFileName
                }
            });
            
            // The result holds nine entries in the order they were added: six Illustrator, two
            // CorelDRAW and one Inkscape.
            return availablePlugins;
        }
    }
}
