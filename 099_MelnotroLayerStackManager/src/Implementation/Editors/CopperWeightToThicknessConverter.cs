/*
 * Converts copper weights (MassValue in ounces) to layer thicknesses and back, using the OunceToUm
 * table for values near its entries and a formula for values beyond it. Both public methods pass
 * the table, a key or value selector, a tolerance and a fallback formula to
 * GetEnumValueByDimValueOrDefault. That method chooses between the nearest table pair and the
 * formula. The tables and tolerances are static, so calls share no per-call state.
 */
using Melnotro.Data.Dimensional;

namespace Melnotro.LayerStackManager.Implementation.Editors;

public static class CopperWeightToThicknessConverter
{
    /// <summary>
    /// Factor applied by RoundedWeightFromThickness to a thickness expressed in thou, before the
    /// result is rounded to whole ounces.
    /// </summary>
    private const double CooperDensity = 0.714;

    /// <summary>
    /// Weight-to-thickness pairs searched in both directions. The entries roughly follow the 35 µm
    /// per ounce ratio used by ThicknessFromWeight, and the largest entry is 4 oz at 140 µm.
    /// </summary>
    private static Dictionary<MassValue, LengthValue> OunceToUm { get; } = new()
    {
        { new MassValue(1.0 / 8.0, MassUnit.OunceForce), new LengthValue(4.5, LengthUnit.Micrometre) },
        { new MassValue(1.0 / 4.0, MassUnit.OunceForce), new LengthValue(9, LengthUnit.Micrometre) },
        { new MassValue(1.0 / 3.0, MassUnit.OunceForce), new LengthValue(12, LengthUnit.Micrometre) },
        { new MassValue(1.0 / 2.0, MassUnit.OunceForce), new LengthValue(17.5, LengthUnit.Micrometre) },
        { new MassValue(3.0 / 4.0, MassUnit.OunceForce), new LengthValue(25, LengthUnit.Micrometre) },
        { new MassValue(1.0 / 1.0, MassUnit.OunceForce), new LengthValue(35, LengthUnit.Micrometre) },
        { new MassValue(2.0 / 1.0, MassUnit.OunceForce), new LengthValue(70, LengthUnit.Micrometre) },
        { new MassValue(3.0 / 1.0, MassUnit.OunceForce), new LengthValue(105, LengthUnit.Micrometre) },
        { new MassValue(4.0 / 1.0, MassUnit.OunceForce), new LengthValue(140, LengthUnit.Micrometre) },
    };

    private static Dictionary<MassValue, LengthValue> OunceToMil { get; } = new()
    {
        { new MassValue(1.0 / 8.0, MassUnit.OunceForce), new LengthValue(0.175, LengthUnit.Thou) },
        { new MassValue(1.0 / 4.0, MassUnit.OunceForce), new LengthValue(0.35, LengthUnit.Thou) },
        { new MassValue(1.0 / 3.0, MassUnit.OunceForce), new LengthValue(0.47, LengthUnit.Thou) },
        { new MassValue(1.0 / 2.0, MassUnit.OunceForce), new LengthValue(0.7, LengthUnit.Thou) },
        { new MassValue(3.0 / 4.0, MassUnit.OunceForce), new LengthValue(1.0, LengthUnit.Thou) },
        { new MassValue(1.0 / 1.0, MassUnit.OunceForce), new LengthValue(1.4, LengthUnit.Thou) },
        { new MassValue(2.0 / 1.0, MassUnit.OunceForce), new LengthValue(2.8, LengthUnit.Thou) },
        { new MassValue(3.0 / 1.0, MassUnit.OunceForce), new LengthValue(4.2, LengthUnit.Thou) },
        { new MassValue(4.0 / 1.0, MassUnit.OunceForce), new LengthValue(5.6, LengthUnit.Thou) },
    };

    /// <summary>
    /// Tolerance above the heaviest entry (4 oz) within which a weight still snaps to the table;
    /// anything further above uses the formula.
    /// </summary>
    private static readonly MassValue MassValuePrecision = new(.5, MassUnit.OunceForce);

    private static readonly LengthValue LengthValuePrecision = new(.5, LengthUnit.Thou);

    /// <summary>
    /// Example: 4.3 oz is 0.3 oz over 4 oz, which is within 0.5, so the nearest entry gives 140 µm.
    /// 5 oz is 1 oz over, so the result is 5 × 35 = 175 µm. Light weights such as 0.2 oz stay in
    /// range and snap to the nearest entry, 1/4 oz, giving 9 µm.
    /// </summary>
    public static LengthValue WeightToThickness(MassValue weight)
    {
        return OunceToUm
            .GetEnumValueByDimValueOrDefault(
                c => c.Key,
                weight,
                MassValuePrecision,
                ThicknessFromWeight,
                c => c.Value
            );
    }

    /// <summary>
    /// Searches the same table by its thickness column. Thicknesses within LengthValuePrecision
    /// above the thickest entry return the nearest entry's weight; thicker ones go through
    /// RoundedWeightFromThickness.
    /// </summary>
    public static MassValue ThicknessToWeight(LengthValue thickness)
    {
        return OunceToUm
            .GetEnumValueByDimValueOrDefault(
                c => c.Value,
                thickness,
                LengthValuePrecision,
                RoundedWeightFromThickness,
                x => x.Key
            );
    }

    private static LengthValue ThicknessFromWeight(DimValue weight)
    {
        // Converts to ounces first, so any mass unit gives the same result; for example 5 oz
        // becomes 175 µm.
        return new LengthValue(weight.ConvertTo((DimUnitId) MassUnit.OunceForce).Value * 35, LengthUnit.Micrometre);
    }

    private static MassValue RoundedWeightFromThickness(DimValue thickness)
    {
        // Math.Round uses its default midpoint-to-even rule, so the result is a whole number of
        // ounces and an exact half goes to the even neighbour.
        return new MassValue(Math.Round(thickness.ConvertTo((DimUnitId) LengthUnit.Thou).Value * CooperDensity), MassUnit.OunceForce);
    }
}
