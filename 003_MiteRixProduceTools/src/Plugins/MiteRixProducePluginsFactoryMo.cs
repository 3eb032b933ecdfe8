/*
 * Builds, on each call, a new list of the plugin packages this product can install into desktop
 * design applications, each tied to one application, a bitness and a major/minor version range.
 * Version bounds, plugin file names, icon names and palette names are private constants, and
 * GetAvailablePlugins combines them into nine entries in a fixed order: six Illustrator entries,
 * newest range first, then two Corel entries and one Inkscape entry. The class holds no state, so
 * every call returns an independent list that the caller may change freely.
 */
using System.Collections.Generic;
using ZaldeLio;
using ZaldeLio.Plugins;

namespace MiteRixProduceTools.Plugins
{
    /// <summary>
    /// Implements the plugin factory interface with constants only; adding a supported application
    /// or version range means adding constants here and matching Add calls in GetAvailablePlugins.
    /// </summary>
    public class MiteRixProducePluginsFactoryMo : ISuDesignerSoftwarePluginsFactoryMo
    {
        #region Private Constants

        // MINIMUM MAJOR AND MINOR VERSIONS FOR THE Adobe Illustrator CC 2022 PLUGIN.
        private const int _iAiCC2022MinMajorVersion = 26;
        /// <summary>
        /// A minor minimum of zero combined with an int.MaxValue minor maximum places no minor
        /// limit beyond the one the major bound already sets.
        /// </summary>
        private const int _iAiCC2022MinMinorVersion = 0;

        /// <summary>
        /// These two constants have no heading of their own and define the CC 2018 range, which
        /// starts at major 22, one above the MaxMajorVersion of 21 written directly into the two CC
        /// entries.
        /// </summary>
        private const int _iAiCc2018MinMajorVersion = 22;
        /// <summary>
        /// Used for both the 32-bit and 64-bit CC 2018 entries, like every minimum in this region,
        /// which is shared by both bitness entries of its application.
        /// </summary>
        private const int _iAiCc2018MinMinorVersion = 0;

        // MINIMUM MAJOR AND MINOR VERSIONS FOR THE Adobe Illustrator CC PLUGIN.
        private const int _iAiCcMinMajorVersion = 17;
        /// <summary>
        /// The CC range has no upper-bound constant; its maximum of 21 is written inline in both CC
        /// entries, so moving that bound means editing both Add calls. For example, Illustrator
        /// major 21 falls only in the CC range (17 to 21), while 22 falls outside it.
        /// </summary>
        private const int _iAiCcMinMinorVersion = 0;

        // MINIMUM MAJOR AND MINOR VERSIONS FOR THE Corel DRAW PLUGIN.
        private const int _iCorelMinMajorVersion = 13;
        /// <summary>
        /// Both Corel entries use this minimum with int.MaxValue as the major maximum, so the Corel
        /// range has no upper end.
        /// </summary>
        private const int _iCorelMinMinorVersion = 0;

        // MINIMUM MAJOR AND MINOR VERSIONS FOR THE Inkscape PLUGIN.
        private const int _iInkscapeMinMajorVersion = 1;
        /// <summary>
        /// Unlike the other applications, Inkscape has a non-zero minor minimum, giving a lower
        /// bound of 1.1.
        /// </summary>
        private const int _iInkscapeMinMinorVersion = 1;

        // PLUGIN FILE NAMES.
        private const string _strAiCc2018PluginName = "MiteRixProduceAiCC2018Plugin.aip";
        /// <summary>
        /// One file name serves both bitness entries of a range, so each Illustrator range uses a
        /// single file for 32-bit and 64-bit alike.
        /// </summary>
        private const string _strAiCc2022PluginName = "MiteRixProduceAiCC2022Plugin.aip";
        /// <summary>
        /// Used only by the two CC entries capped at major 21.
        /// </summary>
        private const string _strAiCcPluginName = "MiteRixProduceAiCCPlugin.aip";
        /// <summary>
        /// Shared by both Corel entries, which differ only in bitness.
        /// </summary>
        private const string _strCorelPluginName = "MiteRixProduceCorelPlugin.cpg";
        /// <summary>
        /// The Inkscape names form two pairs, each .py script listed next to the .inx file with the
        /// same base name; all four go into the single Inkscape entry's FileNames.
        /// </summary>
        private const string _strInkscapeOposCamRegmarkPluginName = "goproduce_opos_cam_regmarks.py";
        /// <summary>
        /// Pairs with the regmark script above.
        /// </summary>
        private const string _strInkscapeOposCamRegmarkInxName = "goproduce_opos_cam_regmarks.inx";
        /// <summary>
        /// Second script of the Inkscape entry, listed before its .inx partner.
        /// </summary>
        private const string _strInkscapeTemplatePluginName = "goproduce_template.py";
        /// <summary>
        /// Last of the four Inkscape FileNames, in the order given there.
        /// </summary>
        private const string _strInkscapeTemplateInxName = "goproduce_template.inx";

        // ICON FILE NAMES.
        private const string _strCorelIconFileName1 = "pdf_16.ico";
        /// <summary>
        /// The three icon names are attached only to the Corel entries; no Illustrator or Inkscape
        /// entry sets IconFileNames.
        /// </summary>
        private const string _strCorelIconFileName2 = "taltevan_marks_16.ico";
        /// <summary>
        /// Third and last icon in the Corel IconFileNames list.
        /// </summary>
        private const string _strCorelIconFileName3 = "template_St.ico";

        // PALETTE FILE NAMES.
        private const string _strAiPaletteFileName1 = "Methods.ase";
        /// <summary>
        /// Both Illustrator palettes are attached, in this order, to all six Illustrator entries.
        /// </summary>
        private const string _strAiPaletteFileName2 = "CutContour_Methods.ase";
        /// <summary>
        /// The only palette for Corel, shared by both of its entries.
        /// </summary>
        private const string _strCorelPaletteFileName1 = "Methods.xml";
        /// <summary>
        /// This palette name contains a space, and the single Inkscape entry carries it.
        /// </summary>
        private const string _strInkscapePaletteFileName = "Taltevan Palette.gpl";

        #endregion

        /// <summary>
        /// Returns the plugins for this software product.
        /// </summary>
        public SuDesignerSoftwarePluginsMo GetAvailablePlugins()
        {
            // Each Illustrator and Corel add-in is added once per bitness, 32-bit and 64-bit, with the
            // same file names, so a new version range needs both entries.
            SuDesignerSoftwarePluginsMo plugins = new SuDesignerSoftwarePluginsMo();

            // ADD AI CC 2022 PLUGINS.
            plugins.Add(new SuDesignerSoftwarePluginMo
            {
                FileNames = new List<string> { _strAiCc2022PluginName },
                Bitness = SuDesignerSoftwareBitness.TYPE_32bit,
                MinMajorVersion = _iAiCC2022MinMajorVersion,
                MaxMajorVersion = int.MaxValue,
                MinMinorVersion = _iAiCC2022MinMinorVersion,
                MaxMinorVersion = int.MaxValue,
                Software = SuDesignerSoftware.AdobeIllustrator,
                PaletteFileNames = new List<string> { _strAiPaletteFileName1, _strAiPaletteFileName2 }
            });
            // Same file and range as the 32-bit entry above; only the bitness differs.
            plugins.Add(new SuDesignerSoftwarePluginMo
            {
                FileNames = new List<string> { _strAiCc2022PluginName },
                Bitness = SuDesignerSoftwareBitness.TYPE_64bit,
                MinMajorVersion = _iAiCC2022MinMajorVersion,
                MaxMajorVersion = int.MaxValue,
                MinMinorVersion = _iAiCC2022MinMinorVersion,
                MaxMinorVersion = int.MaxValue,
                Software = SuDesignerSoftware.AdobeIllustrator,
                PaletteFileNames = new List<string> { _strAiPaletteFileName1, _strAiPaletteFileName2 }
            });

            // ADD AI CC 2018 PLUGINS.
            plugins.Add(new SuDesignerSoftwarePluginMo
            {
                FileNames = new List<string> { _strAiCc2018PluginName },
                Bitness = SuDesignerSoftwareBitness.TYPE_32bit,
                MinMajorVersion = _iAiCc2018MinMajorVersion,
                MaxMajorVersion = int.MaxValue,
                MinMinorVersion = _iAiCc2018MinMinorVersion,
                MaxMinorVersion = int.MaxValue,
                Software = SuDesignerSoftware.AdobeIllustrator,
                PaletteFileNames = new List<string> { _strAiPaletteFileName1, _strAiPaletteFileName2 }
            });
            // Same file and range as the 32-bit CC 2018 entry; only the bitness differs.
            plugins.Add(new SuDesignerSoftwarePluginMo
            {
                FileNames = new List<string> { _strAiCc2018PluginName },
                Bitness = SuDesignerSoftwareBitness.TYPE_64bit,
                MinMajorVersion = _iAiCc2018MinMajorVersion,
                MaxMajorVersion = int.MaxValue,
                MinMinorVersion = _iAiCc2018MinMinorVersion,
                MaxMinorVersion = int.MaxValue,
                Software = SuDesignerSoftware.AdobeIllustrator,
                PaletteFileNames = new List<string> { _strAiPaletteFileName1, _strAiPaletteFileName2 }
            });

            // ADD AI CC PLUGINS.
            plugins.Add(new SuDesignerSoftwarePluginMo
            {
                FileNames = new List<string> { _strAiCcPluginName },
                Bitness = SuDesignerSoftwareBitness.TYPE_32bit,
                MinMajorVersion = _iAiCcMinMajorVersion,
                MaxMajorVersion = 21,
                MinMinorVersion = _iAiCcMinMinorVersion,
                MaxMinorVersion = int.MaxValue,
                Software = SuDesignerSoftware.AdobeIllustrator,
                PaletteFileNames = new List<string> { _strAiPaletteFileName1, _strAiPaletteFileName2 }
            });
            // The 64-bit twin of the entry above, with the same inline major maximum of 21, so
            // both entries must change together.
            plugins.Add(new SuDesignerSoftwarePluginMo
            {
                FileNames = new List<string> { _strAiCcPluginName },
                Bitness = SuDesignerSoftwareBitness.TYPE_64bit,
                MinMajorVersion = _iAiCcMinMajorVersion,
                MaxMajorVersion = 21,
                MinMinorVersion = _iAiCcMinMinorVersion,
                MaxMinorVersion = int.MaxValue,
                Software = SuDesignerSoftware.AdobeIllustrator,
                PaletteFileNames = new List<string> { _strAiPaletteFileName1, _strAiPaletteFileName2 }
            });

            // ADD COREL PLUGINS.
            plugins.Add(new SuDesignerSoftwarePluginMo
            {
                FileNames = new List<string> { _strCorelPluginName },
                Bitness = SuDesignerSoftwareBitness.TYPE_64bit,
                MinMajorVersion = _iCorelMinMajorVersion,
                MaxMajorVersion = int.MaxValue,
                MinMinorVersion = _iCorelMinMinorVersion,
                MaxMinorVersion = int.MaxValue,
                Software = SuDesignerSoftware.CorelDRAW,
                IconFileNames = new List<string> { _strCorelIconFileName1, _strCorelIconFileName2, _strCorelIconFileName3 },
                PaletteFileNames = new List<string> { _strCorelPaletteFileName1 }
            });
            // The Corel entries list 64-bit before 32-bit, unlike the Illustrator ones; this only
            // changes their order in the list.
            plugins.Add(new SuDesignerSoftwarePluginMo
            {
                FileNames = new List<string> { _strCorelPluginName },
                Bitness = SuDesignerSoftwareBitness.TYPE_32bit,
                MinMajorVersion = _iCorelMinMajorVersion,
                MaxMajorVersion = int.MaxValue,
                MinMinorVersion = _iCorelMinMinorVersion,
                MaxMinorVersion = int.MaxValue,
                Software = SuDesignerSoftware.CorelDRAW,
                IconFileNames = new List<string> { _strCorelIconFileName1, _strCorelIconFileName2, _strCorelIconFileName3 },
                PaletteFileNames = new List<string> { _strCorelPaletteFileName1 }
            });

            // ADD INKSCAPE PLUGINS.
            plugins.Add(new SuDesignerSoftwarePluginMo
            {
                FileNames = new List<string> { _strInkscapeOposCamRegmarkPluginName, _strInkscapeOposCamRegmarkInxName, _strInkscapeTemplatePluginName, _strInkscapeTemplateInxName },
                Bitness = SuDesignerSoftwareBitness.TYPE_indifferent,
                MinMajorVersion = _iInkscapeMinMajorVersion,
                MaxMajorVersion = int.MaxValue,
                MinMinorVersion = _iInkscapeMinMinorVersion,
                MaxMinorVersion = int.MaxValue,
                Software = SuDesignerSoftware.Inkscape,
                PaletteFileNames = new List<string> { _strInkscapePaletteFileName }
            });

            // A new list is created per call, so changes a caller makes to the returned list or
            // its entries are not seen by later calls.
            return plugins;
        }
    }
}
