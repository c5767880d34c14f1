using System.Linq;

namespace Melnotro.BOM.Catalog
{
    /// <summary>
    /// Extension methods for catalog support.
    /// </summary>
    public static class Extensions
    {
		/// <summary>
		/// Indicates if accessing catalog item implies connection to the vault.
		/// </summary>
	    public static bool IsManaged(this IBomCatalogItem catalogItem) => catalogItem.LinkedToVault;

		/// <summary>
		/// Indicates if supply info is of Schematic type.
		/// </summary>
	    public static bool IsSchematicSupplyInfo(this IBomSupplyInfo supplyInfo) => supplyInfo is IBomSchematicSupplyInfo;

		/// <summary>
		/// Converts to a Schematic SupplyInfo type.
		/// Must be tested with IsSchematicSupplyInfo() beforehand.
		/// </summary>
	    public static IBomSchematicSupplyInfo AsSchematicSupplyInfo(this IBomSupplyInfo supplyInfo) => (IBomSchematicSupplyInfo)supplyInfo;

		/// <summary>
		/// Indicates if supply info is of Vault type.
		/// </summary>
	    public static bool IsVaultSupplyInfo(this IBomSupplyInfo supplyInfo) => supplyInfo is IBomVaultSupplyInfo;

		/// <summary>
		/// Converts to a Vault SupplyInfo type.
		/// Must be tested with IsVaultSupplyInfo() beforehand.
		/// </summary>
		public static IBomVaultSupplyInfo AsVaultSupplyInfo(this IBomSupplyInfo supplyInfo) => (IBomVaultSupplyInfo)supplyInfo;

		/// <summary>
		/// Indicates if supply info is of Database type.
		/// </summary>
	    public static bool IsDatabaseSupplyInfo(this IBomSupplyInfo supplyInfo) => supplyInfo is IBomDatabaseSupplyInfo;

		/// <summary>
		/// Converts to a Database SupplyInfo type.
		/// Must be tested with IsDatabaseSupplyInfo() beforehand.
		/// </summary>
	    public static IBomDatabaseSupplyInfo AsDatabaseSupplyInfo(this IBomSupplyInfo supplyInfo) => (IBomDatabaseSupplyInfo)supplyInfo;

		/// <summary>
		/// The same names (ignoring case) with the same values; order does not matter, and a missing
		/// list equals an empty one.
		/// </summary>
		public static bool ParametersEqual(IParameterList x, IParameterList y)
		{
			var left = x?.ToList() ?? new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>();
			var right = y?.ToList() ?? new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>();
			return left.Count == right.Count
			       && left.All(pair => y.TryGet(pair.Key, out string value) && string.Equals(pair.Value ?? string.Empty, value ?? string.Empty, System.StringComparison.Ordinal));
		}
    }
}
