/*
 * Turns viewer result codes into messages for the user. The bend error explains its usual causes,
 * and any code without a case, including a future one, gives "Unknown".
 */
using CSharpPlugin.ViewerCallback;

namespace CSharpPlugin.Utils
{
    public static class ResultCodeExtensions
    {
        public static string ToFriendlyString(this ResultCode me)
        {
            switch (me)
            {
                case ResultCode.SUCCESS:
                    return "Success";

                case ResultCode.BEND_ERROR:
                    return "Failed to bend flex part. Ensure bending lines do not intersect and bending areas are completely inside flex region.";

                case ResultCode.UNKNOWN_ERROR:
                    return "Unknown error";

                default:
                    return "Unknown";
            }
        }
    }
}
