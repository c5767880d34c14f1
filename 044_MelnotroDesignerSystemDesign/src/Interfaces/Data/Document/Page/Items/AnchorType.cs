/*
 * Nine anchor positions laid out as a three-by-three grid. The rows Top, Middle and Bottom each
 * run Left, Center, Right, so the implicit values go 0 to 8, each with Description display text.
 */
using System.ComponentModel;

namespace Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items
{
    /// <summary>
    /// Defines anchor position for drawing items
    /// </summary>
    public enum AnchorType
    {
        [Description("Top Left")]
        TopLeft,
        [Description("Top Center")]
        TopCenter,
        [Description("Top Right")]
        TopRight,
        [Description("Middle Left")]
        MiddleLeft,
        /// <summary>
        /// MiddleCenter is value 4, the centre cell of the grid.
        /// </summary>
        [Description("Middle Center")]
        MiddleCenter,
        [Description("Middle Right")]
        MiddleRight,
        [Description("Bottom Left")]
        BottomLeft,
        [Description("Bottom Center")]
        BottomCenter,
        [Description("Bottom Right")]
        BottomRight
    }
}
