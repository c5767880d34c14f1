using System;
using System.Drawing;

namespace Melnotro.Edp.ComponentSearch.View.Utils.DragAndDrop
{
    /// <summary>The drag images handed to the host's drag and drop.</summary>
    public static class BitMapDragDropHelper
    {
        /// <summary>A bitmap of one transparent pixel: the host drags nothing visible.</summary>
        public static IntPtr CreateInvisibleDragImageHandler()
        {
            using (var bitmap = new Bitmap(1, 1))
            {
                bitmap.SetPixel(0, 0, Color.Transparent);
                return bitmap.GetHbitmap(Color.Transparent);
            }
        }
    }
}
