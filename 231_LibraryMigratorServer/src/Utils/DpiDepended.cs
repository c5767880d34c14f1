/*
 * Chooses between two values according to the display scaling of a WPF visual. Both constructors
 * end up storing factories, which For invokes on every call. The value constructor wraps each
 * value in a lambda, so For returns that same object each time.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace LibraryMigrator.Server.Utils;

public class DpiDepended<T>
{
    private readonly Func<T> forLowDpi;
    private readonly Func<T> forHighDpi;

    public DpiDepended(Func<T> forLowDpi, Func<T> forHighDpi)
    {
        this.forLowDpi = forLowDpi;
        this.forHighDpi = forHighDpi;
    }

    public DpiDepended(T forLowDpi, T forHighDpi) : this(() => forLowDpi, () => forHighDpi)
    {
    }

    public T For(Visual visual)
    {
        // A visual with no presentation source yields null, and null counts as low DPI.
        return IsDpiHigh(visual) == true ? forHighDpi() : forLowDpi();
    }

    private static bool? IsDpiHigh(Visual visual)
    {
        var matrix = PresentationSource.FromVisual(visual)?.CompositionTarget;
        if (matrix == null) return null;
        // At 125% scaling this gives 1.25 × 96 = 120, which is below 125, so it counts as low DPI;
        // 150% scaling gives 144 and counts as high.
        var dpi = matrix.TransformToDevice.M11 * 96;
        var isHighDpi = dpi >= 125;

        return isHighDpi;
    }
}
