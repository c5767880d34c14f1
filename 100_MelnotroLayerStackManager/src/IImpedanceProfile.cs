namespace Melnotro.LayerStackManager
{
    /// <summary>An impedance profile of a stackup, as the stackup holds it.</summary>
    public interface IImpedanceProfile : IImpedanceProfileData
    {
    }
}
