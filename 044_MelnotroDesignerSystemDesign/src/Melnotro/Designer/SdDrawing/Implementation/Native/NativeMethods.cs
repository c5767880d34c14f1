using System;
using System.Runtime.InteropServices;

namespace Melnotro.Designer.SdDrawing.Implementation.Native
{
    // The Windows calls of the drawing layer, which no file of the tree held: written from its callers (the GDI bitmap
    // handles they make for page screenshots and PDF images are freed with DeleteObject).
    internal static class NativeMethods
    {
        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool DeleteObject(IntPtr hObject);
    }
}
