using System.Collections.Generic;

namespace ZaldeLio.Plugins
{
    public class SuDesignerSoftwarePluginsMo
    {
        #region FIELDS: COLLECTIONS
        private List<SuDesignerSoftwarePluginMo> _plugins;
        #endregion

        #region CTOR
        public SuDesignerSoftwarePluginsMo()
        { 
            _plugins = new List<SuDesignerSoftwarePluginMo>();
        }
        #endregion

        #region PUBLIC FUNCTIONS
        public void Add(SuDesignerSoftwarePluginMo plugin)
        { _plugins.Add(plugin); }
        #endregion

        #region INTERNAL FUNCTIONS
        /// <summary>
        /// The first match in insertion order wins, so add narrower ranges first. Major and minor
        /// are compared as a pair, so a minor bound counts only at its own major number: with min
        /// 1.0 and max 2.5, version 1.7 is accepted. Bitness must be equal, with no fallback to
        /// indifferent.
        /// Returns null when nothing matches.
        /// </summary>
        internal SuDesignerSoftwarePluginMo GetPluginForVersion(SuDesignerSoftwareVersionMo moVersion)
        {
            foreach (SuDesignerSoftwarePluginMo moPlugin in _plugins)
            {
                if (moPlugin.Software == moVersion.Software &&
                    (moVersion.MajorVersion > moPlugin.MinMajorVersion || moVersion.MajorVersion == moPlugin.MinMajorVersion && moVersion.MinorVersion >= moPlugin.MinMinorVersion) &&
                    (moVersion.MajorVersion < moPlugin.MaxMajorVersion || moVersion.MajorVersion == moPlugin.MaxMajorVersion && moVersion.MinorVersion <= moPlugin.MaxMinorVersion) &&
                    moVersion.Bitness() == moPlugin.Bitness)
                    return moPlugin;
            }
            return null;
        }

        internal bool SupportsVersion(SuDesignerSoftwareVersionMo moVersion)
        { return GetPluginForVersion(moVersion) != null; }
        #endregion
    }
}
