/*
 * Holds the process-wide anti-aliasing switch, which PenInfo reads whenever a pen has no forced
 * setting.
 */
using SharpDX.Direct2D1;
using SharpDX.Direct3D;
using SharpDX.DXGI;
using System.Collections.Concurrent;
using StrokeStyle = SharpDX.Direct2D1.StrokeStyle;

namespace Melnotro.GeometryMaker
{
    public static class RenderingSettings
    {
        public static bool UseAntiAliasing { get; set; } = false;
    }
}
