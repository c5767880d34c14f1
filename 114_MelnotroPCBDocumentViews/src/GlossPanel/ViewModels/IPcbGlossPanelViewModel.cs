/*
 * Settings a gloss panel edits: effort, hugging style, avoidance flags, ratios, and integer width
 * and gap. Read-only dictionaries give choices keyed by int with text.
 */
using System.Collections.Generic;
using Melnotro.PCB.DocumentViews.GlossPanel.Models;

namespace Melnotro.PCB.DocumentViews.GlossPanel.ViewModels
{
    public interface IPcbGlossPanelViewModel
    {
        GlossEffortType Effort { get; set; }
        HuggingStyle HuggingStyle { get; set; }
        bool AvoidPolygons { get; set; }
        bool AvoidRooms { get; set; }
        bool PreservePathForRetrace { get; set; }
        int PadEntryStability { get; set; }
        double MiterRatio { get; set; }
        double MinArcRatio { get; set; }
        int Width { get; set; }
        int DiffPairGap { get; set; }
        /// <summary>
        /// Only getters exist, so callers change entries, not the dictionary instance.
        /// </summary>
        Dictionary<int, string> AvailableWidthValues { get; }
        Dictionary<int, string> AvailableDiffPairGapValues { get; }
    }
}
