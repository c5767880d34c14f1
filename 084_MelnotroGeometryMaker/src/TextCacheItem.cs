/*
 * Cache entry that owns a DirectWrite text layout with an offset; disposing the entry disposes the
 * layout.
 */
using System;
using SharpDX.DirectWrite;

namespace Melnotro.GeometryMaker
{
    public class TextCacheItem : IDisposable
    {
        public TextLayout Layout { get; }

        public float Offset { get; set; }

        public TextCacheItem(TextLayout layout)
        {
            Layout = layout;
        }

        public void Dispose()
        {
            Layout.Dispose();
        }
    }
}
