using System;
using System.Collections.Generic;

namespace Melnotro.ConstraintsManager.Module.PcbIntegrations.Helpers
{
    /// <summary>
    /// The names of the board's super classes, the classes the board keeps of all objects of one kind
    /// (a scope group of such a class is a predefined one).
    /// </summary>
    public static class PcbClassNames
    {
        private static readonly HashSet<string> SuperClassNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "All Nets", "All Components", "All Pads", "All From-Tos", "All Layers", "All Differential Pairs", "All Polygons", "All xSignals",
        };

        public static bool IsSuperClassName(this string name) => name != null && SuperClassNames.Contains(name);
    }
}
