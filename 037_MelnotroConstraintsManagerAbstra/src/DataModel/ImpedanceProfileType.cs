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

        SingleValued
    }
}
