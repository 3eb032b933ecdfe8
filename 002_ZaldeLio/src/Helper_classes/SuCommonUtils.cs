using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace ZaldeLio.Helper_classes
{
    static class SuCommonUtils
    {
        #region ENUMS
        private enum BinaryType : uint
        {
            SCS_32BIT_BINARY = 0, // A 32-bit Windows-based application
            SCS_64BIT_BINARY = 6, // A 64-bit Windows-based application
            SCS_DOS_BINARY = 1, // An MS-DOS – based application
            SCS_OS216_BINARY = 5, // A 16-bit OS/2-based application
            SCS_PIF_BINARY = 3, // A PIF file that executes an MS-DOS – based application
            SCS_POSIX_BINARY = 4, // A POSIX – based application
            SCS_WOW_BINARY = 2 // A 16-bit Windows-based application
        }
        #endregion

        #region FUNCTIONS: EXTERNAL
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool GetBinaryType(string lpApplicationName, out BinaryType lpBinaryType);
        #endregion

        #region INTERNAL FUNCTIONS
        /// <summary>
        /// True only when the reported type is SCS_32BIT_BINARY, so 64-bit and DOS executables give
        /// false. A file that is not an executable throws.
        /// </summary>
        public static bool Is32BitExe(string strExePath)
        {
            BinaryType binaryType;
            if (!GetBinaryType(strExePath, out binaryType))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
            return binaryType == BinaryType.SCS_32BIT_BINARY;
        }

        public static string GetCurrentApplicationDir()
        {
            string mainFolder = new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;
            return Directory.GetParent(mainFolder).FullName;
        }
        #endregion
    }
}
