/*
 * Settings for one solutions transform run. Most are copied into the priority-solutions factory
 * options when that factory is first built. IncludeCloudParameters, MultiVariant and Variants are
 * not part of that copy.
 */
namespace Melnotro.ActiveBOM.Transforms;

using Melnotro.BOM.SupplyChain;
using System;
using System.Collections.Generic;

internal sealed class SolutionsTransformOptions {
  public int SolutionsPerItem { get; set; }
  public int SuppliersPerSolution { get; set; }
  public int ProductionQuantity { get; set; }
  public bool AutoSupplierQuantity { get; set; }
  public string? Currency { get; set; }
  /// <summary>
  /// Takes an amount and two currency strings and returns the converted amount.
  /// </summary>
  public Func<double, string, string, double>? ConvertCurrency { get; set; }
  public IEnumerable<PartSourceSelection>? PartSources { get; set; }
  public IEnumerable<string>? FavoriteSuppliers { get; set; }
  public bool UseFavoriteSuppliersOrder { get; set; }
  public bool IncludeCloudParameters { get; set; }
  public bool FilterOutRiskySolutions { get; set; }
  public bool CheckOutdatedSolutionData { get; set; }
  public bool MultiVariant { get; set; }
  public IEnumerable<string>? Variants { get; set; }
  /// <summary>
  /// Passed to the factory together with CheckOutdatedSolutionData.
  /// </summary>
  public DateTime DocumentDate { get; set; }
}
