/*
 * Gives each mate type the label the user sees. Full is shown as "Auto", and any type without its
 * own case, including a future one, shows as "Unknown".
 */
using CSharpPlugin.Parts.Matings;

namespace CSharpPlugin.Utils
{
    public static class MBAMateTypeExtensions
    {
        public static string ToFriendlyString(this MatingPair.MateType me)
        {
            switch (me)
            {
                case MatingPair.MateType.Full:
                    return "Auto";

                case MatingPair.MateType.Plane:
                    return "Plane-to-Plane";

                case MatingPair.MateType.Axis:
                    return "Axis-to-Axis";

                default:
                    return "Unknown";
            }
        }
    }
}
