using PDNAnalyzer.Common;

namespace PDNAnalyzer.Interfaces.View
{
    /// <summary>
    /// Interface for load model view, extends IPinModelView with load-specific properties
    /// </summary>
    public interface ILoadModelView : IPinModelView
    {
        /// <summary>
        /// Indicates whether the load is passive
        /// </summary>
        bool IsPassive { get; set; }

        /// <summary>
        /// Gets or sets the resistance value as a formatted string. Format: [Magnitude][Prefix]. Example: 10kΩ
        /// </summary>
        string ResistanceText { get; set; }

        /// <summary>
        /// Gets or sets the current value as a formatted string. Format: [Magnitude][Prefix]. Example: 10A
        /// </summary>
        string CurrentText { get; set; }

        /// <summary>
        /// Gets or sets the minimum voltage threshold as a formatted string. Format: [Magnitude][Prefix]. Example: 1V
        /// </summary>
        string MinVoltageText { get; set; }
    }

    /// <summary>
    /// Interface for load result display with voltage-specific results
    /// </summary>
    public interface ILoadResultView : IResultView
    {
        /// <summary>
        /// Gets or sets the result voltage as a formatted string
        /// Format: [Magnitude][Prefix].
        /// Example: 1V
        /// </summary>
        string ResultVoltageText { get; set; }
    }
}
