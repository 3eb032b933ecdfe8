/*
 * Common shape of one detected design program installation. Major and minor version are fixed at
 * construction, and subclasses supply the destination folders, bitness, software kind and whether
 * the plugins folder may be created.
 */
using ZaldeLio.Properties;

namespace ZaldeLio
{
    internal abstract class SuDesignerSoftwareVersionMo
    {
        protected SuDesignerSoftwareVersionMo(int iMajorVersion, int iMinorVersion)
        {
            MajorVersion = iMajorVersion;
            MinorVersion = iMinorVersion;
        }

        public int MajorVersion { get; }
        public int MinorVersion { get; }

        public string SoftwareName
        {
            get { return Software.GetName(); }
        }

        public string VersionStrWith32Or64
        {
            get
            {
                // Major 24, minor 1 and 64-bit give "24.1 (" + the Bit64 text + ")", while an
                // indifferent bitness adds nothing. Bitness() may run twice here, and for
                // Illustrator it can throw.
                return MajorVersion + "." + MinorVersion + (Bitness() == SuDesignerSoftwareBitness.TYPE_32bit ? " (" + Resources.Bit32 + ")" : Bitness() == SuDesignerSoftwareBitness.TYPE_64bit ? " (" + Resources.Bit64 + ")" : "");
            }
        }

        public abstract string GetIconDestDir();
        public abstract string GetPalettesDestDir();
        public abstract string GetPluginsDestDir();
        public abstract SuDesignerSoftwareBitness Bitness();
        public abstract bool CreatePluginsDestDir { get; }
        public abstract SuDesignerSoftware Software { get; }
    }
}
