using PDNAnalyzer.Common;

namespace PDNAnalyzer.Interfaces.View
{
    /// <summary>
    /// Interface defining common properties and behaviors for UI components that represent
    /// hardware pin models in PCB analysis.
    /// </summary>
    public interface IPinModelView
    {
        /// <summary>
        /// Gets or sets the current validation status of the pin model view
        /// </summary>
        ControlStatus CurrentStatus { get; set; }

        /// <summary>
        /// Description of the power net connected to the pin
        /// </summary>
        string PowerPinDesc { get; set; }

        /// <summary>
        /// Description of the ground net connected to the pin
        /// </summary>
        string GroundPinDesc { get; set; }

        /// <summary>
        /// Event triggered when the pin model is requested for deletion
        /// </summary>
        event EventHandler OnDelete;

        /// <summary>
        /// Controls the visibility of associated simulation result components
        /// </summary>
        /// <param name="visible">Determines whether result components should be visible</param>
        void MakeResultViewVisible(bool visible);

        /// <summary>
        /// Gets or sets the result view associated with this pin model
        /// </summary>
        IResultView ResultView { get; set; }

        /// <summary>
        /// Custom metadata storage for UI components
        /// </summary>
        object Tag { get; set; }
    }
}
