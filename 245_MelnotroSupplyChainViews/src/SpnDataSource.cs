namespace Melnotro.SupplyChain.Views
{
    /// <summary>
    /// Where a supplier part's data comes from: the server (vault), a database, or entered by hand.
    /// </summary>
    public enum SpnDataSource
    {
        Vault,
        Database,
        Manual
    }
}
