/*
 * Turns viewer callback message codes into text for the user. Any code without its own case,
 * including codes added later, becomes "Unknown".
 */
using CSharpPlugin.ViewerCallback;

namespace CSharpPlugin.Utils
{
    public static class CallbackMessageExtensions
    {
        public static string ToFriendlyString(this CallbackMessage me)
        {
            switch (me)
            {
                case CallbackMessage.CANNOT_MAKE_MATE:
                    // The embedded newline splits the text into two lines in the message box.
                    return "Constraint cannot be added due to unsolvable conditions or conflicts with other mates.\nPlease check Multiboard Assembly Tree panel for existing constraints";

                case CallbackMessage.CANNOT_CANCEL_MATE:
                    return "Cannot cancel mate";

                case CallbackMessage.CANNOT_TUNE_MATE:
                    return "Cannot tune mate";

                default:
                    return "Unknown";
            }
        }
    }
}
