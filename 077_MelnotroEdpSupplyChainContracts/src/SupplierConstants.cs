namespace Melnotro.Edp.SupplyChain.Contracts;

using System.Collections.Generic;

/// <summary>
/// Constants that describe supplier names and common part parameters.
/// </summary>
public class SupplierConstants
{
    /// <summary>
    /// Part source for Alnevio parts.
    /// </summary>
    public const string AlnevioPartSourceGuid = "7A819525-F41E-4ADC-9CD0-9D9FA8B5FCE8";

    /// <summary>
    /// Maps supplier names to the names that are used in the portal.
    /// </summary>
    public static readonly Dictionary<string, string> SupplierSubstitutions = new()
    {
        { "Digi-Key", DigiKeySupplierName },
        { "RS-Components", "RSComponents" },
        { "Allied", "Allied Electronics" },
    };

    /// <summary>
    /// Parameter name for a supplier selected by user.
    /// </summary>
    public const string SupplierParameterName = "Supplier";

    /// <summary>
    /// Parameter name for a supplier part number selected by user.
    /// </summary>
    public const string SupplierPartNumberParameterName = "Supplier Part Number";

    /// <summary>
    /// Supplier name that has a special meaning.
    /// </summary>
    public const string DigiKeySupplierName = "DigiKey";

    /// <summary>
    /// Parameter name that DigiKey integration uses.
    /// </summary>
    public const string DigiKeyPartNumberParameterName = "DigiKeyPartNumber";

    /// <summary>
    /// Prepares supplier name to be displayed or stored in a design or a library.
    /// Substitutes some supplier names in order to align with other Melnotro services.
    /// </summary>
    public static string PrepareSupplierName(string supplier) =>
        SupplierSubstitutions.TryGetValue(supplier, out var name) ? name : supplier;

    /// <summary>
    /// Generates a supplier parameter name.
    /// </summary>
    public static string GetSupplierParamName(int index) =>
        $"{SupplierParameterName} {index + 1}";

    /// <summary>
    /// Generates a supplier part number parameter name.
    /// </summary>
    public static string GetSupplierPartNumberParamName(int index) =>
        $"{SupplierPartNumberParameterName} {index + 1}";
}
