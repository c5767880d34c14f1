/*
 * Default parameter names and initial string values for harness wires and harness cables, held as
 * read-only maps. Numeric defaults are stored as the string "0".
 */
namespace Melnotro.Sch.Base
{
    public static class HarnessWireParametersNames
    {
        public static readonly IReadOnlyDictionary<string, string> DefaultParametersName = new Dictionary<string, string>()
        {
            { "Gauge", "0"},
            { "Color", "Blue"},
            { "Min. Bending Radius", "0"},
            { "Thickness", "0"},
            { "Include Cut", "Yes"}
        };
    }

    public static class HarnessCableParametersNames
    {
        /// <summary>
        /// Same keys as the wire map minus "Include Cut", with Black instead of Blue.
        /// </summary>
        public static readonly IReadOnlyDictionary<string, string> DefaultParametersName = new Dictionary<string, string>()
        {
            { "Gauge", "0"},
            { "Color", "Black"},
            { "Min. Bending Radius", "0"},
            { "Thickness", "0"},
        };
    }
}
