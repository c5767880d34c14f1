using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.Helpers
{
    /// <summary>
    /// Lengths in mils written as numbers (10.Mils()).
    /// </summary>
    public static class LengthExtensions
    {
        public static LengthValue Mils(this int value) => new LengthValue(value, LengthUnit.Mils);

        public static LengthValue Mils(this double value) => new LengthValue(value, LengthUnit.Mils);
    }
}
