/*
 * Maps each colour option from the colour configuration to the colour identifier used by the
 * legacy MBA format. Only the twelve options listed here have a counterpart. Any other option maps
 * to clidUnknown, so an option added to ColorOptionName needs a case here before it reaches the
 * legacy side.
 */
using CSharpPlugin.PCBLoad.Legacy;

namespace CSharpPlugin.Utils
{
    public static class ColorOptionNameExtensions
    {
        public static MBAColorID ToLegacyColorID(this ColorConfiguration.ColorOptionName me)
        {
            switch (me)
            {
                case ColorConfiguration.ColorOptionName.Background:
                    // The background maps only to the starting colour of the workspace gradient,
                    // so the gradient's other end is not driven by this option.
                    return MBAColorID.clidWorkspaceGradientFrom;

                case ColorConfiguration.ColorOptionName.GizmoXAxis:
                    return MBAColorID.clidGizmoAxisX;

                case ColorConfiguration.ColorOptionName.GizmoYAxis:
                    return MBAColorID.clidGizmoAxisY;

                case ColorConfiguration.ColorOptionName.GizmoZAxis:
                    return MBAColorID.clidGizmoAxisZ;

                case ColorConfiguration.ColorOptionName.Violations:
                    return MBAColorID.clidViolation;

                case ColorConfiguration.ColorOptionName.Selection:
                    return MBAColorID.clidSelection;

                case ColorConfiguration.ColorOptionName.PersistentHighlight:
                    return MBAColorID.clidHighlight;

                case ColorConfiguration.ColorOptionName.UnderCursorHighlighting:
                    // Under-cursor highlighting maps to the hot-part colour, while persistent
                    // highlight maps to the general highlight colour.
                    return MBAColorID.clidHotPart;

                case ColorConfiguration.ColorOptionName.MeasureDistanceLine:
                    // The measurement line uses the dimension-line colour.
                    return MBAColorID.clidDimensionLine;

                case ColorConfiguration.ColorOptionName.SectionPlaneX:
                    return MBAColorID.clidSectionPlaneX;

                case ColorConfiguration.ColorOptionName.SectionPlaneY:
                    return MBAColorID.clidSectionPlaneY;

                case ColorConfiguration.ColorOptionName.SectionPlaneZ:
                    return MBAColorID.clidSectionPlaneZ;

                // This default also catches enum values with no name, such as a cast integer out
                // of range.
                default:
                    return MBAColorID.clidUnknown;
            }
        }
    }
}
