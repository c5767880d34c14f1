using PDNAnalyzer.Common;

namespace PDNAnalyzer.Interfaces.View
{
    /// <summary>
    /// Interface for source model view, extends IPinModelView with source-specific properties
    /// </summary>
    public interface ISourceModelView : IPinModelView
    {
        /// <summary>
        /// Output voltage value. Format: [Magnitude][Prefix]. Example: 1kV
        /// </summary>
        string VoltageText { get; set; }

        /// <summary>
        /// Resistance value. Format: [Magnitude][Prefix]. Example: 10kΩ
        /// </summary>
        string ResistanceText { get; set; }

        /// <summary>
        /// Maximum current value. Format: [Magnitude][Prefix]. Example: 10A
        /// </summary>
        string MaxCurrentText { get; set; }

        /// <summary>
        /// Maximum power pin current value in text format. Format: [Magnitude][Prefix]. Example: 10A
        /// </summary>
        string MaxPwrPinCurrentText { get; set; }

        /// <summary>
        /// Maximum ground pin current value in text format. Format: [Magnitude][Prefix]. Example: 10A
        /// </summary>
        string MaxGndPinCurrentText { get; set; }
    }

    /// <summary>
    /// Interface for source-specific result display components
    /// </summary>
    public interface ISourceResultView : IResultView
    {
        /// <summary>
        /// Result current text
        /// </summary>
        string ResultCurrentText { get; set; }

        /// <summary>
        /// Result power pin current text
        /// </summary>
        string ResultPwrPinCurrentText { get; set; }

        /// <summary>
        /// Result ground pin current text
        /// </summary>
        string ResultGndPinCurrentText { get; set; }

        /// <summary>
        /// Result whether passed current criteria
        /// </summary>
        bool IsPassCurrentCriteria { get; set; }

        /// <summary>
        /// Result whether passed power pin current criteria
        /// </summary>
        bool IsPassPwrPinCurrentCriteria { get; set; }

        /// <summary>
        /// Result whether passed ground pin current criteria
        /// </summary>
        bool IsPassGndPinCurrentCriteria { get; set; }
    }
}
