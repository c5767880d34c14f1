namespace Melnotro.Data.Dimensional
{
    /// <summary>One of each length unit, to scale numbers by: 12.5 * Length.Mil is 12.5 mil.</summary>
    public static class Length
    {
        public static readonly LengthValue Mil = new LengthValue(1, LengthUnit.Mil);

        public static readonly LengthValue Micrometre = new LengthValue(1, LengthUnit.Micrometre);
    }

    /// <summary>Unit shorthands: Units.Mil is LengthUnit.Mil.</summary>
    public static class Units
    {
        public const LengthUnit Mil = LengthUnit.Mil;

        /// <summary>The length units, under the name an alias of the layer-stack model uses.</summary>
        public static class Length
        {
        }
    }
}
