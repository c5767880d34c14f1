using System.Collections.Generic;

namespace Melnotro.Sch.Data.Project.Project
{
    /// <summary>
    /// Defaults shared by all callers. They are exposed as IReadOnlyList, which offers no add or
    /// remove members.
    /// </summary>
    public static class XNetsGenDefaults
    {
        // Prefixes for the designator of the source/destination parts for the generated X Net pairs
        public static readonly IReadOnlyList<string> XNetsSourceDestinationPrefixes = new List<string> { "U", "X" };
        // Prefixes for the designator of the discrete elements for generated X Net pairs
        public static readonly IReadOnlyList<string> XNetsDiscretesPrefixes = new List<string> { "R", "L", "C", "VD" };
    }
}
