/*
 * Holds the sizes, brushes and icon used to draw a micro via as WPF dependency properties, so each
 * value can come from a binding, style or resource as well as from code. The static constructor
 * registers each property once, each public static field keeps the returned identifier, and each
 * CLR property wraps GetValue or SetValue on that identifier. No metadata is passed, so an unset
 * double reads 0.0 and an unset Brush or DrawingImage reads null.
 */
using System.Windows;
using System.Windows.Media;

namespace Melnotro.LayerStackManager.UI.Controls
{ 
    /// <summary>
    /// Derives from plain DependencyObject, so instances carry values only and, like any
    /// DependencyObject, are read and written on the thread that created them.
    /// </summary>
    public class MicroViaDrawingParams : DependencyObject
    {
        /// <summary>
        /// These readonly fields are filled only by the static constructor, which runs before any
        /// instance or static member is used, so the accessors never see a null identifier.
        /// </summary>
        public static readonly DependencyProperty HoleStartDiaProperty;
        public static readonly DependencyProperty HoleEndDiaProperty;
        public static readonly DependencyProperty ViaDiaProperty;
        public static readonly DependencyProperty PlatingThicknessProperty;
        public static readonly DependencyProperty PlatingOutlineThicknessProperty;
        public static readonly DependencyProperty OverlapSpacingProperty;
        public static readonly DependencyProperty PlatingBrushProperty;
        public static readonly DependencyProperty PlatingOutlineBrushProperty;
        public static readonly DependencyProperty HoleBrushProperty;
        public static readonly DependencyProperty CorruptedOutlineBrushProperty;
        public static readonly DependencyProperty CorruptedViaIconProperty;

        public double HoleStartDia
        {
            // The unboxing cast holds because a property registered as double makes SetValue
            // reject other types, even a boxed int, with an ArgumentException, and the unset value
            // is a boxed 0.0.
            get => (double)GetValue(HoleStartDiaProperty);
            set => SetValue(HoleStartDiaProperty, value);
        }

        public double HoleEndDia
        {
            get => (double)GetValue(HoleEndDiaProperty);
            set => SetValue(HoleEndDiaProperty, value);
        }

        public double ViaDia
        {
            get => (double)GetValue(ViaDiaProperty);
            set => SetValue(ViaDiaProperty, value);
        }

        public double PlatingThickness
        {
            get => (double)GetValue(PlatingThicknessProperty);
            set => SetValue(PlatingThicknessProperty, value);
        }

        public double PlatingOutlineThickness
        {
            get => (double)GetValue(PlatingOutlineThicknessProperty);
            set => SetValue(PlatingOutlineThicknessProperty, value);
        }

        public double OverlapSpacing
        {
            get => (double)GetValue(OverlapSpacingProperty);
            set => SetValue(OverlapSpacingProperty, value);
        }

        public Brush PlatingBrush
        {
            // With no default registered this returns null until a brush is set, so a reader must
            // allow for null.
            get => (Brush)GetValue(PlatingBrushProperty);
            set => SetValue(PlatingBrushProperty, value);
        }

        public Brush PlatingOutlineBrush
        {
            get => (Brush)GetValue(PlatingOutlineBrushProperty);
            set => SetValue(PlatingOutlineBrushProperty, value);
        }

        public Brush HoleBrush
        {
            get => (Brush)GetValue(HoleBrushProperty);
            set => SetValue(HoleBrushProperty, value);
        }

        public Brush CorruptedOutlineBrush
        {
            get => (Brush)GetValue(CorruptedOutlineBrushProperty);
            set => SetValue(CorruptedOutlineBrushProperty, value);
        }

        public DrawingImage CorruptedViaIcon
        {
            get => (DrawingImage)GetValue(CorruptedViaIconProperty);
            set => SetValue(CorruptedViaIconProperty, value);
        }

        static MicroViaDrawingParams()
        {
            // Register throws if a name is already registered for the same owner type, so each
            // name appears once here and subclasses register only new names on their own types.
            HoleStartDiaProperty = DependencyProperty.Register("HoleStartDia", typeof(double), typeof(MicroViaDrawingParams));
            HoleEndDiaProperty = DependencyProperty.Register("HoleEndDia", typeof(double), typeof(MicroViaDrawingParams));
            ViaDiaProperty = DependencyProperty.Register("ViaDia", typeof(double), typeof(MicroViaDrawingParams));
            PlatingThicknessProperty = DependencyProperty.Register("PlatingThickness", typeof(double), typeof(MicroViaDrawingParams));
            PlatingOutlineThicknessProperty = DependencyProperty.Register("PlatingOutlineThickness", typeof(double), typeof(MicroViaDrawingParams));
            OverlapSpacingProperty = DependencyProperty.Register("OverlapSpacing", typeof(double), typeof(MicroViaDrawingParams));
            PlatingBrushProperty = DependencyProperty.Register("PlatingBrush", typeof(Brush), typeof(MicroViaDrawingParams));
            PlatingOutlineBrushProperty = DependencyProperty.Register("PlatingOutlineBrush", typeof(Brush), typeof(MicroViaDrawingParams));
            HoleBrushProperty = DependencyProperty.Register("HoleBrush", typeof(Brush), typeof(MicroViaDrawingParams));
            CorruptedOutlineBrushProperty = DependencyProperty.Register("CorruptedOutlineBrush", typeof(Brush), typeof(MicroViaDrawingParams));
            CorruptedViaIconProperty = DependencyProperty.Register("CorruptedViaIcon", typeof(DrawingImage), typeof(MicroViaDrawingParams));
        }
    }
}
