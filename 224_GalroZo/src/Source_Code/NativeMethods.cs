using System.Runtime.InteropServices;

namespace Melnotro.DM
{
    internal static class NativeMethods
    {
        /// <summary>
        /// Windows' logical string order: digit runs compare by numeric value, case is ignored.
        /// </summary>
        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        public static extern int StrCmpLogicalW(string psz1, string psz2);
    }
}
