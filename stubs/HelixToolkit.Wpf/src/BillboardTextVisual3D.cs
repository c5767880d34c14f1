// Stand-in for HelixToolkit.Wpf (see the README's stand-ins table): a text label at a point. The
// toolkit renders it facing the camera; the stand-in keeps its text, place and look and draws nothing.
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace HelixToolkit.Wpf
{
    public class BillboardTextVisual3D : ModelVisual3D
    {
        public string Text { get; set; }
        public Point3D Position { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public HorizontalAlignment HorizontalAlignment { get; set; } = HorizontalAlignment.Center;
        public VerticalAlignment VerticalAlignment { get; set; } = VerticalAlignment.Center;
        public Brush Background { get; set; }
        public Brush BorderBrush { get; set; }
        public Thickness Padding { get; set; }
    }
}
