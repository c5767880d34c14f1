/*
 * Mutable holder pairing a text with a uint color and a hidden flag.
 */
namespace Melnotro.Sch.Core.VirtualParameters
{
    class VirtualParameterInfo
    {
        public string Text { get; set; }
        public uint Color { get; set; }
        public bool IsHidden { get; set; }
    }
}
