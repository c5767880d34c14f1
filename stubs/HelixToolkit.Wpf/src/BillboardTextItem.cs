// Stand-in for HelixToolkit.Wpf (see the README's stand-ins table): one text of a billboard group.
using System.Windows;
using System.Windows.Media.Media3D;

namespace HelixToolkit.Wpf
{
    public class BillboardTextItem
    {
        public string Text { get; set; }
        public Point3D Position { get; set; }
        public HorizontalAlignment HorizontalAlignment { get; set; } = HorizontalAlignment.Center;
        public VerticalAlignment VerticalAlignment { get; set; } = VerticalAlignment.Center;
    }
}
