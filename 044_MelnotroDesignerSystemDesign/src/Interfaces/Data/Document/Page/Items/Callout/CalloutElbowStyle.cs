/*
 * Three elbow styles with Description display text; NoElbow is value 0, so a default value means
 * no elbow.
 */
using System.ComponentModel;

namespace Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Callout
{
    public enum CalloutElbowStyle
    {
        [Description("No Elbow")]
        NoElbow,
        [Description("Elbow Before Tag")]
        ElbowBeforeTag,
        [Description("Elbow Under Tag")]
        ElbowUnderTag
    }
}
