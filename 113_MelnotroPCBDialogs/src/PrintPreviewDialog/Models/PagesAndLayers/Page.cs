/*
 * Describes one page: its name, its type, an ordered list of PageLayer entries, display switches,
 * a pad font size and a font substitution flag. Clone lets a copy's layers be edited without
 * touching the original's PageLayer objects.
 */
namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Models.PagesAndLayers;

using System;
using System.Collections.Generic;
using System.Linq;

public class Page : ICloneable
{
    public string Name { get; set; }
    public PageType PageType { get; set; }
    public IList<PageLayer> Layers { get; set; }
    public bool ShowSurfaceMount { get; set; }
    public bool ShowThroughHole { get; set; }
    public bool ShowHoles { get; set; }
    public bool ShowDesignViews { get; set; }
    public bool MirrorLayers { get; set; }
    public bool ShowPadNumbers { get; set; }
    public bool ShowPadNets { get; set; }
    public int PadFontSize { get; set; }
    public bool SubstituteFonts { get; set; }

    /// <summary>
    /// Copies value and string properties as they are. Layers becomes a new List of per-layer
    /// clones in the same order. A null Layers stays null, but a null entry inside Layers throws
    /// when its Clone is called.
    /// </summary>
    public object Clone()
    {
        var page = new Page
        {
            Name = Name,
            PageType = PageType,
            ShowSurfaceMount = ShowSurfaceMount,
            ShowThroughHole = ShowThroughHole,
            ShowHoles = ShowHoles,
            ShowDesignViews = ShowDesignViews,
            MirrorLayers = MirrorLayers,
            ShowPadNumbers = ShowPadNumbers,
            ShowPadNets = ShowPadNets,
            PadFontSize = PadFontSize,
            SubstituteFonts = SubstituteFonts,
            Layers = Layers?.Select(l => l.Clone() as PageLayer).ToList()
        };

        return page;
    }
}
