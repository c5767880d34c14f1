/*
 * Windows interop that imports the user32 GetUpdateRect call, which fills a RECT with the bounds
 * of a window's update region. The matching RECT layout computes its width and height from its
 * edges.
 */
using System;
using System.Runtime.InteropServices;

namespace Melnotro.Sch.Layer2Base.Interactive.DragDrop
{
    internal static class SysOps
    {
        [DllImport("user32.dll")]
        internal extern static bool GetUpdateRect(IntPtr hwnd, ref RECT rect, bool erase);

        #region Nested type: RECT

        internal struct RECT
        {
            #region Members

            /// <summary>
            /// These fields must stay in this order, because the native call fills them by
            /// position.
            /// </summary>
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;

            #endregion

            /// <summary>
            /// Computed from the edges: a Left of 10 and a Right of 40 give a width of 30.
            /// </summary>
            public int Width
            {
                get { return Right - Left; }
            }

            public int Height
            {
                get { return Bottom - Top; }
            }
        }

        #endregion
    }
}
