/*
 * Holds the settings that drive a BOM comparison. BomCompareManagerOptions binds them to a manager
 * through its BomManagerOptions base and adds parameter lists and show flags.
 * BomCompareOutputOptions carries only the two show flags, and both default to true.
 */
using System;
using System.Collections.Generic;
using Melnotro.BOM.Contracts;

namespace Melnotro.BOM.Options;

public class BomCompareManagerOptions : BomManagerOptions, IBomCompareManagerOptions
{
    #region Constructors

    public BomCompareManagerOptions(IBomManager manager)
        : base(manager)
    {
    }

    #endregion

    public IList<string> ParametersForComparison { get; } = new List<string>();
    public IList<string> AllowedParameters { get; } = new List<string>();
    /// <summary>
    /// The initializer runs once per instance and stores whatever
    /// ComparisonOptionsHelper.ParametersToIgnore returns at construction time.
    /// </summary>
    public IList<string> ComparisonIgnoreParameters { get; } = ComparisonOptionsHelper.ParametersToIgnore;
    public bool ShowAddedParameters { get; set; } = true;
    public bool ShowRemovedParameters { get; set; } = true;
    /// <summary>
    /// Defaults to false here, whereas BomCompareAdditionalOptions.IncludeSupplierData defaults to
    /// true.
    /// </summary>
    public bool IncludeSupplierData { get; set; }

    bool includeSystemParameters;
    public bool IncludeSystemParameters
    {
        get => includeSystemParameters;
        // Unlike the auto-properties above, this setter goes through the base class SetField
        // helper with the backing field.
        set => SetField(ref includeSystemParameters, value);
    }
}

/// <summary>
/// Control what differences appear in a Comparison output result.
/// </summary>
public class BomCompareOutputOptions : IBomCompareOutputOptions
{
    /// <summary>
    /// Display parameters that were added.
    /// </summary>
    public bool ShowAddedParameters { get; set; } = true;

    /// <summary>
    /// Display parameters that were removed.
    /// </summary>
    public bool ShowRemovedParameters { get; set; } = true;
}
