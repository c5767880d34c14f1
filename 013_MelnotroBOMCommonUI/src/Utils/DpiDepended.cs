/*
 * Returns one of two lazily produced values, depending on whether the display hosting a WPF visual
 * is scaled to high DPI. The choice is re-evaluated on every call to For, and the chosen factory
 * is invoked each time.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Interop;

namespace Melnotro.BOM.Common.UI.Utils
{
    public class DpiDepended<T>
    {
        private readonly Func<T> forLowDpi;
        private readonly Func<T> forHighDpi;

        public DpiDepended(Func<T> forLowDpi, Func<T> forHighDpi)
        {
            this.forLowDpi = forLowDpi;
            this.forHighDpi = forHighDpi;
        }

        public DpiDepended(T forLowDpi, T forHighDpi)
            : this(() => forLowDpi, () => forHighDpi)
        {
        }

        public T For(Visual visual)
        {
            // When DPI is unknown because the visual has no presentation source, the low-DPI value
            // is used.
            return IsDpiHigh(visual) != true ? forLowDpi() : forHighDpi();
        }

        private static bool? IsDpiHigh(Visual visual)
        {
            CompositionTarget source = PresentationSource.FromVisual(visual)?.CompositionTarget;
            if (source == null)
            {
                return null;
            }

            const double BaselineDpi = 96;
            const double HighDpi = 125;

            // M11 is the horizontal device scale. At 1.25, 1.25 × 96 = 120, which is below 125, so
            // it counts as low. At 1.5 the result is 144, so it counts as high.
            return source.TransformToDevice.M11 * BaselineDpi >= HighDpi;
        }
    }
}
