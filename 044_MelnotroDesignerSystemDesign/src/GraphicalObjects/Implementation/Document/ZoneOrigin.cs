/*
 * Zone origin corner; Description attributes give human-readable text for each value.
 */
using System.ComponentModel;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document
{
    public enum ZoneOrigin
    {
        [Description("Upper Left")]
        TopLeft,

        [Description("Lower Right")]
        BottomRight
    }
}
