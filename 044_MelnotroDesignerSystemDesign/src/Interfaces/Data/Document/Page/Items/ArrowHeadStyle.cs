/*
 * Ten arrow-head styles, each with Description text for display; the values are implicit, running
 * 0 to 9 in declaration order.
 */
using System.ComponentModel;

namespace Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items
{
    public enum ArrowHeadStyle
    {
        /// <summary>
        /// None is value 0, so a default-initialized field of this type means no arrow head.
        /// </summary>
        [Description("None")]
        None,
        [Description("Filled Arrow")]
        FilledArrow,
        [Description("Filled Circle")]
        FilledCircle,
        [Description("Hollow Arrow")]
        HollowArrow,
        [Description("Hollow Circle")]
        HollowCircle,
        [Description("Open Arrow")]
        OpenArrow,
        [Description("Slash")]
        Slash,
        [Description("GOST Arrow")]
        GostArrow,
        [Description("Filled Arrow Top Only")]
        FilledArrowTopOnly,
        [Description("Filled Arrow Bottom Only")]
        FilledArrowBottomOnly
    }
}
