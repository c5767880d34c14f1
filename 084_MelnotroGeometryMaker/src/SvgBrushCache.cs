/*
 * Holds a pattern name as a cache entry; disposing it releases nothing.
 */
using System;
using System.Collections.Concurrent;
using GeometryUtilities;
using SharpDX.Mathematics.Interop;

namespace Melnotro.GeometryMaker
{
    internal class SvgBrushCache : IDisposable
    {
        public string PatternName { get; set; }

        public void Dispose()
        {
           
        }
    }
}
