/*
 * Two elbow sides; Right comes first, so it is the default 0.
 */
using System.ComponentModel;

namespace Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Callout
{
    public enum CalloutElbowPosition
    {
        [Description("Right")]
        Right,
        [Description("Left")]
        Left
    }
}
