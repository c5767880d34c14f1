using PDNAnalyzer.Common;

namespace PDNAnalyzer.Interfaces.View
{
    /// <summary>
    /// Interface for component views that generate extra resistance in the power network
    /// </summary>
    public interface IComponentView
    {
        /// <summary>
        /// Gets or sets the current validation status of the component view
        /// </summary>
        ControlStatus CurrentStatus { get; set; }

        /// <summary>
        /// Gets or sets the component name displayed to the user
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Specifies the resistance value of the component. Format: [Magnitude][Prefix]. Example: 10kΩ
        /// </summary>
        string Value { get; set; }

        /// <summary>
        /// Gets or sets the starting pin identifier within the component
        /// </summary>
        string StartPin { get; set; }

        /// <summary>
        /// Gets or sets the ending pin identifier within the component
        /// </summary>
        string EndPin { get; set; }

        /// <summary>
        /// Gets or sets the input net connection
        /// </summary>
        string InNet { get; set; }

        /// <summary>
        /// Gets or sets the output net connection
        /// </summary>
        string OutNet { get; set; }
    }
}
