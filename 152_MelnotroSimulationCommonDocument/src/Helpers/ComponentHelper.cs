using System;
using System.Globalization;
using RT_Workspace;
using SCHInterfaces;

namespace Melnotro.Simulation.Common.DocumentViews.Helpers
{
    /// <summary>
    /// What the dashboard reads of a design-model component: its schematic object (through the
    /// project's data model, loading its sheet), whether its sheet is open, and whether its
    /// simulation model makes it a source (Spice prefix V or I) and at which frequency it runs.
    /// </summary>
    public static class ComponentHelper
    {
        public static ISchComponent GetSchComponent(this IComponent component)
        {
            var document = component?.DM_OwnerDocument();
            var dataModel = document?.DM_Project()?.DM_DataModel();
            if (dataModel == null)
                return null;

            if (!document.DM_DocumentIsLoaded())
                document.DM_LoadDocument();

            dataModel.SupportsInterface(component.DM_SchHandle(), out var obj);
            return obj as ISchComponent;
        }

        public static bool IsOwnerDocumentLoaded(this IComponent component)
        {
            return component?.DM_OwnerDocument()?.DM_DocumentIsLoaded() == true;
        }

        public static bool IsSource(IComponent component)
        {
            var prefix = GetSpicePrefix(component);
            return IsVoltagePrefix(prefix) || string.Equals(prefix, "I", StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsVoltageSource(IComponent component)
        {
            return IsVoltagePrefix(GetSpicePrefix(component));
        }

        /// <summary>
        /// The source's frequency: its Frequency parameter, else one over its Period; 0 when it has
        /// neither (a DC source) or they are no positive numbers.
        /// </summary>
        public static double GetSignalFrequency(IComponent component)
        {
            var frequency = ParseSpiceNumber(GetParameterValue(component, "Frequency"));
            if (frequency > 0)
                return frequency;

            var period = ParseSpiceNumber(GetParameterValue(component, "Period"));
            return period > 0 ? 1 / period : 0;
        }

        private static bool IsVoltagePrefix(string prefix) => string.Equals(prefix, "V", StringComparison.OrdinalIgnoreCase);

        private static string GetSpicePrefix(IComponent component) => GetParameterValue(component, "Spice Prefix")?.Trim();

        private static string GetParameterValue(IComponent component, string name)
        {
            var parameter = component?.DM_GetParameterByName(name)
                ?? component?.DM_CurrentImplementation("SIM")?.DM_GetParameterByName(name);
            return parameter?.DM_Value();
        }

        /// <summary>
        /// A SPICE number: digits with an optional scale suffix (f p n u m k meg g t, any case) and
        /// unit letters after it, e.g. "1k" 1000, "2.5MEG" 2.5e6, "10uF" 1e-5; NaN when it is none.
        /// </summary>
        internal static double ParseSpiceNumber(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return double.NaN;

            text = text.Trim();
            var end = 0;
            while (end < text.Length && (char.IsDigit(text[end]) || text[end] == '.' || text[end] == '+' || text[end] == '-'
                   || ((text[end] == 'e' || text[end] == 'E') && end + 1 < text.Length && (char.IsDigit(text[end + 1]) || text[end + 1] == '-' || text[end + 1] == '+'))))
                end++;

            if (!double.TryParse(text.Substring(0, end), NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
                return double.NaN;

            var suffix = text.Substring(end).ToLowerInvariant();
            if (suffix.StartsWith("meg")) return value * 1e6;
            if (suffix.StartsWith("mil")) return value * 25.4e-6;
            if (suffix.Length == 0) return value;
            switch (suffix[0])
            {
                case 'f': return value * 1e-15;
                case 'p': return value * 1e-12;
                case 'n': return value * 1e-9;
                case 'u': return value * 1e-6;
                case 'm': return value * 1e-3;
                case 'k': return value * 1e3;
                case 'g': return value * 1e9;
                case 't': return value * 1e12;
                default: return value;
            }
        }
    }
}
