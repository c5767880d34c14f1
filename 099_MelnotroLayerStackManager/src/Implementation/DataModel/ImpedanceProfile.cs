using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Data;

namespace Melnotro.LayerStackManager.Implementation.DataModel;

/// <summary>
/// Observable impedance profile of the stackup; its transmission lines are keyed by its Id.
/// </summary>
internal class ImpedanceProfile : ObservableObject, IImpedanceProfile, IImpedanceProfileData
{
    private string customName;
    private string autoName;
    private ImpedanceProfileType type;
    private ElectricResistanceValue impedance;
    private RelativePercentValue tolerance;

    public ImpedanceProfile(Guid id)
    {
        Id = id;
    }

    public Guid Id { get; }
    public string CustomName { get => customName; set => SetAndNotify(ref customName, value); }
    public string AutoName { get => autoName; set => SetAndNotify(ref autoName, value); }
    public ImpedanceProfileType Type { get => type; set => SetAndNotify(ref type, value); }
    public ElectricResistanceValue Impedance { get => impedance; set => SetAndNotify(ref impedance, value); }
    public RelativePercentValue Tolerance { get => tolerance; set => SetAndNotify(ref tolerance, value); }

    /// <summary>
    /// Copy with the same Id, made without change notifications.
    /// </summary>
    public ImpedanceProfile Clone() => new(Id)
    {
        customName = customName,
        autoName = autoName,
        type = type,
        impedance = impedance,
        tolerance = tolerance,
    };
}
