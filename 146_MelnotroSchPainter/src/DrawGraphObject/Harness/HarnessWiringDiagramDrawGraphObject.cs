/*
 * Harness wiring diagram documents use the inherited document drawing unchanged; this class adds
 * nothing.
 */
using Melnotro.Sch.Painter;

using SharpDX;
using SharpDX.Direct2D1;
using SharpDX.Direct3D;
using SharpDX.Mathematics.Interop;

namespace Melnotro.Sch.Painter.DrawGraphObject.Harness
 {
    public class HarnessWiringDiagramDrawGraphObject : DocumentDrawGraphObject
    {
    }
}
