/*
 * Model of the scale and position block: the name and availability are fixed at construction, and
 * the scale mode, scale, offsets and centring flags are plain settable values.
 */
using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Models
{
    /// <summary>The scale and position block: scale mode and scale, offsets or centring on the page.</summary>
    public class ScaleAndPositionSettings : IConfigurableSectionBlock
    {
        public ScaleAndPositionSettings(string name, bool isAvailable)
        {
            Name = name;
            IsAvailable = isAvailable;
        }

        public string Name { get; }

        public bool IsAvailable { get; }

        public ScaleMode ScaleMode { get; set; }

        public int Scale { get; set; }

        public int HorizontalOffset { get; set; }

        public int VerticalOffset { get; set; }

        public bool CenterByHorizontal { get; set; }

        public bool CenterByVertical { get; set; }

        /// <summary>
        /// Starts as true, unlike the other flags, which start as false.
        /// </summary>
        public bool IsOffsetConfigurationOffsetAvailable { get; set; } = true;
    }
}
