// Stand-in for HelixToolkit.Wpf (see the README's stand-ins table): a group of text labels, each
// at its point and pinned to it. The stand-in keeps the texts and their look and draws nothing.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace HelixToolkit.Wpf
{
    public class BillboardTextGroupVisual3D : ModelVisual3D
    {
        public IList<BillboardTextItem> Items { get; set; }
        public Brush Background { get; set; }
        public Brush BorderBrush { get; set; }
        public Brush PinBrush { get; set; }
        public double PinWidth { get; set; }
        public Thickness Padding { get; set; }
        public Vector Offset { get; set; }
        public bool IsEnabled { get; set; } = true;
    }
}
