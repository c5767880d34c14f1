/*
 * Turns booleans into display text: "True" or "False", and "N/A" when a nullable has no value.
 */
namespace Melnotro.ConstraintsManager.UI.Models.Rules.ValueConverters
{
    public class BoolConverter
    {
        public static string Convert(bool value)
        {
            return value ? "True" : "False";
        }
        public static string Convert(bool? value)
        {
            if (!value.HasValue)
                return "N/A";
            return value.Value ? "True" : "False";
        }
    }
}
