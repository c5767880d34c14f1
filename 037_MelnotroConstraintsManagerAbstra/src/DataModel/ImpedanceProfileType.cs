namespace Melnotro.ConstraintsManager.Abstractions.DataModel
{
    /// <summary>
    /// None is zero, so a default value means no impedance profile.
    /// </summary>
    public enum ImpedanceProfileType
    {
        None = 0,
        Single,
        Differential,

        SingleValued,

        // Another version's names (038's PCB mapping and templates), as aliases of the kinds they name.
        SingleEnded = Single,
        Width = Single,
        DifferentialPair = Differential
    }
}
