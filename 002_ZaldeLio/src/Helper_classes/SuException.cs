/*
 * Defines the application's exception types: a base type that carries a plain message, and three
 * subclasses that build their message by formatting a localized resource string with the
 * unsupported software version, a missing file path or a missing directory path.
 */
using System;
using ZaldeLio.Properties;

namespace ZaldeLio.Helper_classes
{
    /// <summary>
    /// Catching SuException also catches all three subclasses below, since each passes its finished
    /// message to this constructor.
    /// </summary>
    class SuException : Exception
    {
        public SuException(string strMsg) : base(strMsg) { }
    }

    class SuVersionNotSupportedException : SuException
    {
        public SuVersionNotSupportedException (string strSoftwareName, int iMajorVersion, int iMinorVersion, 
            SuDesignerSoftwareBitness softwareBitness) 
            : base(GetMessage(strSoftwareName, iMajorVersion, iMinorVersion, softwareBitness)) { }

        private static string GetMessage(string strSoftwareName, int iMajorVersion, int iMinorVersion, SuDesignerSoftwareBitness softwareBitness)
        {
            // Major 12 and minor 0 give "12.0", and a 32-bit build then becomes "12.0 (" +
            // Resources.Bit32 + ")".
            string strVersion = iMajorVersion + "." + iMinorVersion;
            // TYPE_indifferent matches neither case, so its version text keeps no bitness label.
            switch (softwareBitness)
            {
                case SuDesignerSoftwareBitness.TYPE_32bit: strVersion += " (" + Resources.Bit32 + ")"; break;
                case SuDesignerSoftwareBitness.TYPE_64bit: strVersion += " (" + Resources.Bit64 + ")"; break;
            }
            return string.Format(Resources.Error_VersionNotSupported, strSoftwareName, strVersion);
        }
    }

    class SuFileNotFoundException : SuException
    {
        public SuFileNotFoundException(string strFilePath): base(string.Format(Resources.Error_NonExistingFile, strFilePath)) { }
    }

    class SuDirNotFoundException : SuException
    {
        public SuDirNotFoundException(string strPath) : base(string.Format(Resources.Error_NonExistingDirectory, strPath)) { }
    }
}
