namespace ConstraintsManager.Contracts.Integration.IPP.Pages;

/// <summary>
/// The electrical page of the Constraints Manager as the interactive-properties panel sees it.
/// </summary>
public interface IElectricalEntity : IBaseEntity, IConstraintsManagerEntity
{
}
