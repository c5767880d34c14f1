namespace ConstraintsManager.Contracts.Integration.IPP.Pages;

/// <summary>
/// A pin-pairs constraint set as the interactive-properties panel sees it.
/// </summary>
public interface IElectricalPinPairsConstraintSetEntity : IConstraintSetEntity
{
}
