/*
 * Gathers the sizes, line thicknesses, brushes and error icon used to draw a drilled via into a
 * single WPF DependencyObject, so a drawing can bind each visual setting to one property of one
 * shared instance. Every field is a dependency property registered without metadata, and its CLR
 * property only forwards to GetValue and SetValue. Because of that, values can come from bindings,
 * styles or resources, and changes reach the bindings that read them. Like any DependencyObject,
 * an instance belongs to the thread that created it, and reading or writing it from another thread
 * throws.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Melnotro.LayerStackManager.Abstractions;

namespace Melnotro.LayerStackManager.UI.Controls;

// This class serves the purpose of simplifying a binding for a lot of resources by holding all in one.
// No matter what the impl instance is, the binding will always reference one DataContext that will never change but the values inside.
// Always use the fields of this class instead of hard coded static resource values. Always try to share much as possible and needed.
public class DrilledViaDrawingParams : DependencyObject
{
    /// <summary>
    /// Registered without metadata, so there is no change callback, no validation and no coercion:
    /// an unset size reads 0.0, and negative or NaN values are stored as given. nameof keeps the
    /// registered name equal to the CLR property name, which bindings in XAML depend on.
    /// </summary>
    public static readonly DependencyProperty HoleDiaProperty =
        DependencyProperty.Register(nameof(HoleDia), typeof(double), typeof(DrilledViaDrawingParams));

    public static readonly DependencyProperty ViaDiaProperty =
        DependencyProperty.Register(nameof(ViaDia), typeof(double), typeof(DrilledViaDrawingParams));

    public static readonly DependencyProperty BackDrillDiaProperty =
        DependencyProperty.Register(nameof(BackDrillDia), typeof(double), typeof(DrilledViaDrawingParams));

    /// <summary>
    /// The thickness and spacing values below follow the same rules as the diameters: they default
    /// to 0.0 and no range is enforced, so a consumer that draws with them gets a zero-width
    /// outline until one is set.
    /// </summary>
    public static readonly DependencyProperty BackDrillOutlineThicknessProperty =
        DependencyProperty.Register(nameof(BackDrillOutlineThickness), typeof(double), typeof(DrilledViaDrawingParams));

    public static readonly DependencyProperty BackDrillStubHeightProperty =
        DependencyProperty.Register(nameof(BackDrillStubHeight), typeof(double), typeof(DrilledViaDrawingParams));

    public static readonly DependencyProperty PlatingThicknessProperty =
        DependencyProperty.Register(nameof(PlatingThickness), typeof(double), typeof(DrilledViaDrawingParams));

    public static readonly DependencyProperty PlatingOutlineThicknessProperty =
        DependencyProperty.Register(nameof(PlatingOutlineThickness), typeof(double),
            typeof(DrilledViaDrawingParams));

    public static readonly DependencyProperty OverlapSpacingProperty =
        DependencyProperty.Register(nameof(OverlapSpacing), typeof(double), typeof(DrilledViaDrawingParams));

    /// <summary>
    /// Brush properties default to null when unset, so a shape whose Fill or Stroke is bound to one
    /// of them draws nothing for that part until a brush is supplied.
    /// </summary>
    public static readonly DependencyProperty PlatingBrushProperty =
        DependencyProperty.Register(nameof(PlatingBrush), typeof(Brush), typeof(DrilledViaDrawingParams));

    public static readonly DependencyProperty PlatingOutlineBrushProperty =
        DependencyProperty.Register(nameof(PlatingOutlineBrush), typeof(Brush), typeof(DrilledViaDrawingParams));

    public static readonly DependencyProperty HoleBrushProperty =
        DependencyProperty.Register(nameof(HoleBrush), typeof(Brush), typeof(DrilledViaDrawingParams));

    public static readonly DependencyProperty DrillBiteOutlineBrushProperty =
        DependencyProperty.Register(nameof(DrillBiteOutlineBrush), typeof(Brush), typeof(DrilledViaDrawingParams));

    public static readonly DependencyProperty DrillBiteBrushProperty =
        DependencyProperty.Register(nameof(DrillBiteBrush), typeof(Brush), typeof(DrilledViaDrawingParams));

    public static readonly DependencyProperty DrillBiteConeBrushProperty =
        DependencyProperty.Register(nameof(DrillBiteConeBrush), typeof(Brush), typeof(DrilledViaDrawingParams));

    public static readonly DependencyProperty CorruptedOutlineBrushProperty =
        DependencyProperty.Register(nameof(CorruptedOutlineBrush), typeof(Brush), typeof(DrilledViaDrawingParams));

    /// <summary>
    /// Typed as DrawingImage, so the property system rejects an assigned value of any other image
    /// type, and the icon defaults to null.
    /// </summary>
    public static readonly DependencyProperty CorruptedViaIconProperty =
        DependencyProperty.Register(nameof(CorruptedViaIcon), typeof(DrawingImage), typeof(DrilledViaDrawingParams));

    /// <summary>
    /// Bindings and XAML setters write through the dependency property and do not call this setter,
    /// so logic added to these wrappers would not run for those updates.
    /// </summary>
    public double HoleDia
    {
        // The unboxing cast cannot fail, because the property system only stores values of the
        // registered type double.
        get => (double)GetValue(HoleDiaProperty);
        set => SetValue(HoleDiaProperty, value);
    }

    public double ViaDia
    {
        get => (double)GetValue(ViaDiaProperty);
        set => SetValue(ViaDiaProperty, value);
    }

    public double BackDrillDia
    {
        get => (double)GetValue(BackDrillDiaProperty);
        set => SetValue(BackDrillDiaProperty, value);
    }

    public double BackDrillOutlineThickness
    {
        get => (double)GetValue(BackDrillOutlineThicknessProperty);
        set => SetValue(BackDrillOutlineThicknessProperty, value);
    }

    public double BackDrillStubHeight
    {
        get => (double)GetValue(BackDrillStubHeightProperty);
        set => SetValue(BackDrillStubHeightProperty, value);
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
        // The cast yields null when no brush has been set, so callers must accept a null Brush.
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

    public Brush DrillBiteOutlineBrush
    {
        get => (Brush)GetValue(DrillBiteOutlineBrushProperty);
        set => SetValue(DrillBiteOutlineBrushProperty, value);
    }

    public Brush DrillBiteBrush
    {
        get => (Brush)GetValue(DrillBiteBrushProperty);
        set => SetValue(DrillBiteBrushProperty, value);
    }

    public Brush DrillBiteConeBrush
    {
        get => (Brush)GetValue(DrillBiteConeBrushProperty);
        set => SetValue(DrillBiteConeBrushProperty, value);
    }

    public Brush CorruptedOutlineBrush
    {
        get => (Brush)GetValue(CorruptedOutlineBrushProperty);
        set => SetValue(CorruptedOutlineBrushProperty, value);
    }

    public DrawingImage CorruptedViaIcon
    {
        // Returns null until an icon is assigned.
        get => (DrawingImage)GetValue(CorruptedViaIconProperty);
        set => SetValue(CorruptedViaIconProperty, value);
    }
}
