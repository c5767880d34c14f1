/*
 * Harness libraries are painted entirely by inherited SchLibDrawGraphObject behaviour.
 */
namespace Melnotro.Sch.Painter.DrawGraphObject.Harness;

public class HarnessLibraryDrawGraphObject : SchLibDrawGraphObject
{
}
