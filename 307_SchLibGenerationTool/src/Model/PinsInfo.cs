/*
 * Bundles a pin list with its layout style and whether pins are grouped.
 */
namespace SchLibGenerationTool.Model
{
    public class PinsInfo
    {
        public List<Pin> Pins { get; set; } = null!;
        public PinLayoutStyles PinLayoutStyle { get; set; }
        public bool UseGroups { get; set; }
    }
}
