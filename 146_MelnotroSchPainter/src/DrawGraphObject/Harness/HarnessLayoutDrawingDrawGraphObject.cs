/*
 * Harness layout drawings are painted entirely by inherited DocumentDrawGraphObject behaviour.
 */
namespace Melnotro.Sch.Painter.DrawGraphObject.Harness;

public class HarnessLayoutDrawingDrawGraphObject : DocumentDrawGraphObject
{
}
