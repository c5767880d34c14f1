namespace Melnotro.SupplyChain.Views.ViewModels
{
    /// <summary>
    /// The supply chain risk of a manufacturer part (ManufacturerPartBaseViewModel.SupplyChainRisk).
    /// </summary>
    public enum RiskLevel
    {
        Normal,
        Warning,
        Risky
    }
}
