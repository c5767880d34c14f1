using RT_Outputs;

namespace Melnotro.Comments.Exporter.Report;

/// <summary>
/// Rectangle utility class
/// </summary>
public class RectangleD : IRectangleD
{
    /// <summary>
    /// Initializes a new instance of the <see cref="RectangleD"/> class.
    /// </summary>
    public RectangleD(double left, double top, double right, double bottom)
    {
        // Stores edges, not width and height; Right - Left and Bottom - Top give the size.
        Left = left;
        Top = top;
        Right = right;
        Bottom = bottom;
    }

    /// <summary>
    /// Gets and sets bottop position
    /// </summary>
    public double Bottom { get; set; }

    /// <summary>
    /// Gets and sets left position
    /// </summary>
    public double Left { get; set; }

    /// <summary>
    /// Gets and sets right position
    /// </summary>
    public double Right { get; set; }

    /// <summary>
    /// Gets and sets top position
    /// </summary>
    public double Top { get; set; }

    /// <summary>
    /// Converts rectangle from <see cref="System.Drawing.RectangleF"/>
    /// </summary>
    public static RectangleD FromRectangleF(System.Drawing.RectangleF rectangle) =>
        new RectangleD(rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Bottom);
    
    // IRectangleD
    public double GetBottom() => Bottom;

    /// <summary>
    /// Getter methods expose the edges to callers of the IRectangleD interface.
    /// </summary>
    public double GetLeft() => Left;

    public double GetRight() => Right;

    public double GetTop() => Top;
}
