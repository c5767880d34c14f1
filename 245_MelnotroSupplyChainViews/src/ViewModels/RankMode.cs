namespace Melnotro.SupplyChain.Views.ViewModels
{
    /// <summary>
    /// How a manufacturer part row's rank is kept: by the system (the part choice's rank).
    /// </summary>
    public enum RankMode
    {
        System
    }
}
