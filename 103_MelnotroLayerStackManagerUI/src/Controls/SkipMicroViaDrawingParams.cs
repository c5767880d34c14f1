/*
 * Adds a single SkipBrush dependency property, registered on this subclass alongside all inherited
 * micro-via drawing properties; left unset, it reads null.
 */
using System.Windows;
using System.Windows.Media;

namespace Melnotro.LayerStackManager.UI.Controls
{
    public class SkipMicroViaDrawingParams : MicroViaDrawingParams
    {
        public static readonly DependencyProperty SkipBrushProperty;

        public Brush SkipBrush
        {
            get { return (Brush)GetValue(SkipBrushProperty); }
            set { SetValue(SkipBrushProperty, value); }
        }

        static SkipMicroViaDrawingParams()
        {
            SkipBrushProperty = DependencyProperty.Register("SkipBrush", typeof(Brush), typeof(SkipMicroViaDrawingParams));
        }
    }
}
