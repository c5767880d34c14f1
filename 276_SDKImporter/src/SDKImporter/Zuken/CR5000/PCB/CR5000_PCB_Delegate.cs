/*
 * Callback shape that takes one integer and returns nothing.
 */
namespace SDKImporter.Zuken.CR5000.PCB
{
    internal delegate void SetIntDelegate(int value);
}
