/*
 * Read-only view of a differential pair electrical constraint set, giving impedance, diff pair,
 * gap, uncoupled length and tolerance values as strings.
 */
namespace InteractiveProperties.Providers.CSTR.DataModel.Wrappers
{
    public interface IElectricalDiffPairsConstraintSetWrapper
    {
        string MinImpedance { get; }

        string MaxImpedance { get; }

        string MinDiffPair { get; }

        string PrefDiffPair { get; }

        string MaxDiffPair { get; }

        string MinDiffPairGap { get; }

        string PrefDiffPairGap { get; }

        string MaxDiffPairGap { get; }

        string MaxUncoupledLength { get; }

        string Tolerance { get; }

        /// <summary>
        /// Returns the wrapped object behind these strings, so callers can cast it back to its
        /// entity type.
        /// </summary>
        object GetSourceObject();
    }
}
