/*
 * Pairs a Direct2D brush with the optional gradient stop collection it was built from, so both are
 * released together.
 */
using System;
using System.Collections.Concurrent;
using SharpDX.Direct2D1;

namespace Melnotro.GeometryMaker
{
    class BrushCacheItem : IDisposable
    {
        public GradientStopCollection StopCollection
        {
            get;
            private set;
        }

        public Brush Brush
        {
            get;
            private set;
        }

        public BrushCacheItem(Brush brush, GradientStopCollection stopCollection = null)
        {
            Brush = brush;
            StopCollection = stopCollection;
        }

        /// <summary>
        /// Each property is nulled after disposal, so a second Dispose call does nothing.
        /// </summary>
        public void Dispose()
        {
            Brush?.Dispose();
            Brush = null;
            StopCollection?.Dispose();
            StopCollection = null;
        }
    }
}
