/*
 * Carries the look of an indication: transparency, scale and color, plus two fixed color
 * constants.
 */
namespace Melnotro.Designer.Mechatronic.Core
{
    public class IndicationMaterial
    {
        public const uint IndicationColor = 0xff00ff;
        public const uint RemovalIndicationColor = 0xFF44FF;

        public double Transparency { get; set; }

        public double Scale { get; set; }

        public uint Color { get; set; }
    }
}
