/*
 * Holds ten dimension stage names as const strings, one per dimension kind, each value being its
 * own display text. Because they are const, the C# compiler copies the text into every caller, so
 * a changed value reaches only callers that are rebuilt.
 */
namespace DXPInterfaces
{
    /// <summary>
    /// The dimension stages a PCB comparison reports to its execution callback.
    /// </summary>
    public static class Serialization_State
    {
        public const string AngularDimensions = "Angular Dimensions";
        public const string BaselineDimensions = "Baseline Dimensions";
        public const string CenterDimensions = "Center Dimensions";
        public const string LeaderDimensions = "Leader Dimensions";
        public const string LinearDiameterDimensions = "Linear Diameter Dimensions";
        public const string LinearDimensions = "Linear Dimensions";
        public const string OrdinateDimensions = "Ordinate Dimensions";
        public const string RadialDiameterDimensions = "Radial Diameter Dimensions";
        public const string RadialDimensions = "Radial Dimensions";
        public const string StandardDimensions = "Standard Dimensions";
    }
}
