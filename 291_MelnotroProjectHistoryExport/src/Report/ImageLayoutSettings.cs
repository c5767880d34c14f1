using System.Drawing;

namespace Melnotro.ProjectHistory.Export.Report
{
    /// <summary>How an image is placed: the size it is drawn at and whether it is clipped round (avatars).</summary>
    public class ImageLayoutSettings
    {
        public SizeF? Size { get; set; }
        public bool ClipRound { get; set; }
    }
}
