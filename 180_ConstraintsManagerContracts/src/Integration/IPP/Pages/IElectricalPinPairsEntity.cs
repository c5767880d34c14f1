namespace ConstraintsManager.Contracts.Integration.IPP.Pages;

/// <summary>
/// The electrical pin-pairs page of the Constraints Manager as the interactive-properties panel
/// sees it.
/// </summary>
public interface IElectricalPinPairsEntity : IBaseEntity, IConstraintsManagerEntity
{
}
