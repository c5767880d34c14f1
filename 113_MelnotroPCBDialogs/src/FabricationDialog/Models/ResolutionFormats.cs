/*
 * Lists Gerber coordinate resolution formats. Each member carries a Description attribute with its
 * display text, given in mil for the f2_ members and in mm for the f4_ members.
 */
using System.ComponentModel;

namespace Melnotro.PCB.Dialogs.FabricationDialog.Models
{
    public enum ResolutionFormats
    {
        [Description("1 mil")]
        f2_3,
        [Description("0.1 mil")]
        f2_4,
        [Description("0.01 mil")]
        f2_5,
        [Description("0.001 mil")]
        f2_6,
        /// <summary>
        /// The metric members follow the imperial ones, so ordinals 0–3 are mil and 4–7 are mm.
        /// </summary>
        [Description("0.01 mm")]
        f4_2,
        [Description("0.001 mm")]
        f4_3,
        [Description("0.0001 mm")]
        f4_4,
        [Description("0.00001 mm")]
        f4_5,
    }
}
