/*
 * Mutable description of one board layer: its TV7_Layer id, its name, flags for its layer kinds,
 * and three colors (full, monochrome and gray).
 */
using System.Windows.Media;
using Basic;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Models.PagesAndLayers;


public class Layer
{
    public TV7_Layer LayerId { set; get; }
    public string Name { set; get; }
    public bool IsElectricalLayer { set; get; }
    public bool IsDielectricLayer{ set; get; }
    public bool IsSolderMaskLayer { set; get; }
    public bool IsPasteMaskLayer { set; get; }
    public Color FullColor { set; get; }
    public Color MonochromeColor { set; get; }
    public Color GrayColor { set; get; }
}
