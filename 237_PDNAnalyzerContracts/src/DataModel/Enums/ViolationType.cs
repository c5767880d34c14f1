/*
 * Violation kinds with explicit values 0, 1 and 2; VoltageDrop is the default.
 */
namespace PDNAnalyzer.Contracts.DataModel.Enums
{
    public enum ViolationType
    {
        VoltageDrop = 0,
        CurrentDensity = 1,
        ViaCurrent = 2
    }
}
