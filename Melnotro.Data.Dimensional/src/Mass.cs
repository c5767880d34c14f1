namespace Melnotro.Data.Dimensional
{
    /// <summary>One ounce as a value, to write copper weights as 1.0 * Mass.Ounce.</summary>
    public static class Mass
    {
        public static readonly MassValue Ounce = new MassValue(1, MassUnit.Ounce);
    }
}
