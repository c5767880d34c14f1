// Stand-in for HelixToolkit.Wpf (see the README's stand-ins table): the named materials.
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace HelixToolkit.Wpf
{
    public static class Materials
    {
        public static readonly Material Red = new DiffuseMaterial(Brushes.Red);
    }
}
