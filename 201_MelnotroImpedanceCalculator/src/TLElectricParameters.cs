using Melnotro.Data.Dimensional;

namespace Melnotro.ImpedanceCalculator;

/// <summary>
/// Describes the electric parameters of a transmission line structure.
/// </summary>
public class TLElectricParameters
{
    /// <summary>
    /// Characteristic impedance of single-ended microstrip or stripline.The unit of Z is Ohm.
    /// </summary>
    public ElectricResistanceValue? Z { get; set; }

    /// <summary>
    /// Common impedance of a differential stripline and Aother of microstrip.The unit of Ze is Ohm.
    /// </summary>
    public ElectricResistanceValue? Ze { get; set; }

    /// <summary>
    /// Odd-mode impedance of a microstrip and Hhalf of differential impedance of stripline.The unit of Zo is Ohm/Inch.
    /// </summary>
    public ElectricResistanceValue? Zo { get; set; }

    /// <summary>
    /// Propagation delay for single trace structure.The unit of TP is ns/inch.
    /// </summary>
    public PropagationDelayValue? TP { get; set; }

    /// <summary>
    /// Characteristic inductance per length.The unit of L is nH/inch.
    /// </summary>
    public ElectricInductancePerUnitLengthValue? L { get; set; }

    /// <summary>
    /// Characteristic capacitance per length.The unit of C is pF/inch.
    /// </summary>
    public ElectricCapacitancePerUnitLengthValue? C { get; set; }

    /// <summary>
    /// Differential impedance is twice the odd-mode impedance: Zo of 50 gives 100; null stays null.
    /// </summary>
    public ElectricResistanceValue? Zdif
    {
        get
        {
            return this.Zo * 2;
        }
    }

    /// <summary>
    /// Common-mode impedance is half the even-mode impedance: Ze of 60 gives 30; null stays null.
    /// </summary>
    public ElectricResistanceValue? Zcom
    {
        get
        {
            return this.Ze / 2;
        }
    }

    /// <summary>
    /// All members are value-typed results, so copying them needs no deep clone.
    /// </summary>
    public TLElectricParameters Clone()
    {
        return new TLElectricParameters()
        {
            Z = this.Z,
            Ze = this.Ze,
            Zo = this.Zo,
            TP = this.TP,
            L = this.L,
            C = this.C
        };
    }
}
