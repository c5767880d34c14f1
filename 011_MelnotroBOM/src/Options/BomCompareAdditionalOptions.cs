using System.Collections.Generic;
using Melnotro.BOM.Contracts;

namespace Melnotro.BOM.Options;

/// <summary>
/// Represents options for comparing two BOMs.
/// </summary>
public class BomCompareAdditionalOptions
{
    /// <summary>
    /// Gets or sets the output options for the comparison result.
    /// </summary>
    public BomCompareOutputOptions OutputOptions { get; set; } = new();

    /// <summary>
    /// Gets or sets a list of parameters to ignore during the comparison of two BOMs.
    /// </summary>
    public List<string> IgnoreParameters { get; set; } = new();

    /// <summary>
    /// Gets or sets a value indicating whether to include supplier data in the BOM comparison.
    /// </summary>
    public bool IncludeSupplierData { get; set; } = true;

    /// <summary>
    /// Gets or sets the comparison mode to use when analyzing two Bills of Materials (BOMs).
    /// </summary>
    public BomCompareMode Mode { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to compare this BOM against all target variants.
    /// </summary>
    public bool CompareWithAllTargetVariants { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to move source part choices into alternates during BOM comparison.
    /// </summary>
    public bool MoveSourcePartChoicesIntoAlternates { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to move target part choices into alternates during BOM comparison.
    /// </summary>
    public bool MoveTargetPartChoicesIntoAlternates { get; set; }
}
