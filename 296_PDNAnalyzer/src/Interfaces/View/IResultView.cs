using System.Drawing;

namespace PDNAnalyzer.Interfaces.View
{
    /// <summary>
    /// Interface for result display with basic position and dimension properties
    /// </summary>
    public interface IResultView
    {
        /// <summary>
        /// Gets or sets the X,Y location of the result view element
        /// </summary>
        Point Location { get; set; }

        /// <summary>
        /// Gets or sets the width of the result view element
        /// </summary>
        int Width { get; set; }

        /// <summary>
        /// Gets or sets the height of the result view element
        /// </summary>
        int Height { get; set; }

        /// <summary>
        /// Gets or sets whether result components should be enabled or shown
        /// </summary>
        bool EnableResult { get; set; }

        /// <summary>
        /// Whether the result met its criterion. This is separate from EnableResult and Visible.
        /// </summary>
        bool IsPassCriteria { get; set; }

        /// <summary>
        /// Visibility of the element itself.
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// Redraws the element's image from its current state.
        /// </summary>
        void UpdateImage();
    }
}
