using PDNAnalyzer.Common;

namespace PDNAnalyzer.Interfaces.View
{
    /// <summary>
    /// Interface for net name display and interaction
    /// </summary>
    public interface INetNameView
    {
        /// <summary>
        /// Current validation status of the net name
        /// </summary>
        ControlStatus CurrentStatus { get; set; }

        /// <summary>
        /// The name of the net
        /// </summary>
        string NetName { get; set; }

        /// <summary>
        /// Explanatory text about the net
        /// </summary>
        string ExplainText { get; set; }

        /// <summary>
        /// Whether the deletion operation is permitted
        /// </summary>
        bool EnableDelete { get; set; }

        /// <summary>
        /// Event triggered when deletion is requested
        /// </summary>
        event EventHandler OnDelete;
    }
}
