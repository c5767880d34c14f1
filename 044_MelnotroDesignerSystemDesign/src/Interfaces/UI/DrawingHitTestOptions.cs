using System;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;

namespace Melnotro.Designer.SystemDesign.Interfaces.UI
{
    /// <summary>
    /// Values are powers of two so they can be combined with |. Bit 0 is not used.
    /// </summary>
    [Flags]
    public enum DrawingHitTestOptions
    {
        /// <summary>
        /// None (0) searches page items. PagesOnly narrows the search to pages.
        /// </summary>
        None = 0,                                       // search for page items
        PagesOnly = 1 << 1,                             // search for pages only
        HitThrough = 1 << 2,    
    }
}
