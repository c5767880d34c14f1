using System;

namespace DXP
{
    public static partial class Utils
    {
        /// <summary>A 32-bit window handle the host gives, as a handle.</summary>
        public static IntPtr ToIntPtr(uint handle) => new IntPtr(handle);
    }
}
