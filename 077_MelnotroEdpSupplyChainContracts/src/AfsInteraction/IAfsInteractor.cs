namespace Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;

/// <summary>
/// What works with the vaults (AFS): the supply chain, whose AFS managers and vault helper
/// ISupplyChain hands out.
/// </summary>
public interface IAfsInteractor
{
}
