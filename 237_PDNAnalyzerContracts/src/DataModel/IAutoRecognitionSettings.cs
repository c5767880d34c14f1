/*
 * Groups the string lists and boolean switches that recognition reads; every member is get-only,
 * so consumers can read these settings but not change them.
 */
namespace PDNAnalyzer.Contracts.DataModel
{
    public interface IAutoRecognitionSettings
    {
        /// <summary>
        /// Masks are plain strings, and this contract sets no pattern syntax for them.
        /// </summary>
        IReadOnlyList<string> NetNameMasks { get; }

        IReadOnlyList<string> ResistorDesignators { get; }

        IReadOnlyList<string> DefaultConnectorsDesignators { get; }

        IReadOnlyList<string> Capacitors { get; }

        IReadOnlyList<string> InductorsDesignators { get; }

        IReadOnlyList<string> CustomSeriesDesignators { get; }

        IReadOnlyList<string> VRMKeywords { get; }

        bool UsePowerPort { get; }

        bool UseSupplyNet { get; }

        bool UseNetName { get; }
    }
}
