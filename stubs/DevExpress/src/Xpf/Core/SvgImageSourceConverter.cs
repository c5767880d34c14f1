// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System;
using System.Windows.Media;

namespace DevExpress.Xpf.Core {
    public static class SvgImageSourceConverter {
        /// <summary>
        /// An image drawn from the SVG file at the URI. The stand-in has no SVG renderer: it
        /// answers NotSupportedException, and callers fall back to their ordinary image loading.
        /// </summary>
        public static ImageSource GetSvgImageSource(IServiceProvider serviceProvider, Uri uri) {
            throw new NotSupportedException("The DevExpress stand-in draws no SVG images (" + uri + ").");
        }
    }
}
