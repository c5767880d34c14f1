namespace Melnotro.Data.Dimensional
{
    /// <summary>One ohm as a value, to write impedances as 1.0 * ElectricResistance.Ohm.</summary>
    public static class ElectricResistance
    {
        public static readonly ElectricResistanceValue Ohm = new ElectricResistanceValue(1, ElectricResistanceUnit.Ohm);
    }
}
