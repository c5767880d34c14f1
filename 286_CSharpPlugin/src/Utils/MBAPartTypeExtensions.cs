/*
 * Gives the display name of a part type: PCB, MBA or STEP. Any other value, including a future
 * one, is shown as "Unknown".
 */
using RT_MBA.Types;

namespace CSharpPlugin.Utils
{
    public static class MBAPartTypeExtensions
    {
        public static string ToFriendlyString(this TMBAPartType me)
        {
            switch (me)
            {
                case TMBAPartType.ptPCB:
                    return "PCB";

                case TMBAPartType.ptMBA:
                    return "MBA";

                case TMBAPartType.ptSTEP:
                    return "STEP";

                default:
                    return "Unknown";
            }
        }
    }
}
