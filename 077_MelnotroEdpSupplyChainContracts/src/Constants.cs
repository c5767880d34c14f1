namespace Melnotro.Edp.SupplyChain.Contracts;

/// <summary>
/// Static fields that are used throughout the Supplychain.
/// </summary>
public class Constants
{
    /// <summary>
    /// Part source name for ODBC parts.
    /// </summary>
    public const string OdbcPartSourceName = "ODBC";

    /// <summary>
    /// Categroy id for ODBC parts.
    /// </summary>
    public const int OdbcCategoryId = 5000000;

    /// <summary>
    /// Category name for ODBC parts.
    /// </summary>
    public const string OdbcCategoryName = "Custom Parts Provider";
}
