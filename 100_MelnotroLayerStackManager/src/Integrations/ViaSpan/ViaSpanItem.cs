/*
 * Pairs a ViaSpanType value with the text displayed for it.
 */
namespace Melnotro.LayerStackManager.Integrations.ViaSpan
{
    public struct ViaSpanItem
    {
        public ViaSpanType Value { get; set; }
        public string DisplayName { get; set; }
    }
}
