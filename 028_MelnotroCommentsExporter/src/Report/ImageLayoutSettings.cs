namespace Melnotro.Comments.Exporter.Report;

/// <summary>
/// Layout settings for screenshot field
/// </summary>
public class ImageLayoutSettings
{
    /// <summary>
    /// Gets or sets the screenshot layout
    /// </summary>
    public ImageLayout ImageLayout { get; set; }

    /// <summary>
    /// Gets or sets the screenshot spacing
    /// </summary>
    public int ImageSpacing { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="ImageLayoutSettings"/> class.
    /// </summary>
    /// <param name="layout">Default <see cref="ImageLayout"/></param>
    /// <param name="spacing">Default spacing</param>
    public ImageLayoutSettings(ImageLayout layout, int spacing)
    {
        // Both values stay settable after construction so one instance can be adjusted per field.
        ImageLayout = layout;
        ImageSpacing = spacing;
    }
}
