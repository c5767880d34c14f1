using System;

namespace Melnotro.Designer.SystemDesign.Implementation.Hosting
{
    /// <summary>
    /// Specifies possible highlight methods of cross-probing.
    /// </summary>
    [Flags]
    public enum HighlightMethod
    {
        /// <summary>
        /// Zoom method of cross-probing.
        /// </summary>
        Zoom = 0, 
        
        /// <summary>
        /// Select method of cross-probing.
        /// </summary>
        Select = 1
    }
}
