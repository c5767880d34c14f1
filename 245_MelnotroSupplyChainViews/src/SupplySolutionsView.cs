namespace Melnotro.SupplyChain.Views
{
    /// <summary>
    /// The supply solutions view's kinds (its XAML is not in the tree): the risk of one supplier's
    /// offer, best first.
    /// </summary>
    public static class SupplySolutionsView
    {
        public enum RiskLevel
        {
            Best,
            Acceptable,
            Risky,
            Lost
        }
    }
}
