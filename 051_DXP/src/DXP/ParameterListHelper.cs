namespace DXP
{
    /// <summary>Typed reads of a process parameter list.</summary>
    public static class ParameterListHelper
    {
        /// <summary>
        /// Sets the value from the named parameter when it is there and reads as a boolean
        /// ("true"/"false", any case); otherwise the value stays as it was.
        /// </summary>
        public static bool GetParameterIfExists(ParameterList parameters, string name, ref bool value)
        {
            string valueText = null;
            if (parameters == null || !parameters.GetParameterAsString(name, ref valueText) || !bool.TryParse(valueText, out var parsed))
            {
                return false;
            }

            value = parsed;
            return true;
        }
    }
}
