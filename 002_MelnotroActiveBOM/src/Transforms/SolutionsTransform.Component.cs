namespace Melnotro.ActiveBOM.Transforms;

using Melnotro.ActiveBOM.Catalog;
using Melnotro.BOM;
using Melnotro.BOM.Schema;
using System.Linq;

internal sealed partial class SolutionsTransform {
  /// <summary>
  /// The transform for a manager, with its options at this moment (solutions and suppliers per
  /// item, production quantity, currency, favourite suppliers, risk and outdated-data filters,
  /// its variants when the BOM shows them side by side).
  /// </summary>
  public static SolutionsTransform Manager(IActiveBomManager manager) {
    var options = manager.Options;
    return new SolutionsTransform(manager, new SolutionsTransformOptions {
      SolutionsPerItem = options.SolutionsPerItem,
      SuppliersPerSolution = options.SuppliersPerSolution,
      ProductionQuantity = options.ProductionQuantity,
      AutoSupplierQuantity = options.AutoSupplierQuantity,
      Currency = options.Currency,
      PartSources = options.FavoriteSuppliers.PartSources,
      FavoriteSuppliers = options.FavoriteSuppliers.Suppliers,
      UseFavoriteSuppliersOrder = options.FavoriteSuppliers.UseSupplierOrder,
      IncludeCloudParameters = options.IncludeCloudParameters,
      FilterOutRiskySolutions = options.FilterOutRiskySolutions,
      CheckOutdatedSolutionData = options.CheckOutdatedSolutionData,
      MultiVariant = options.MultiVariant,
      Variants = options.MultiVariant ? manager.Variants.ToList() : null,
      DocumentDate = options.DocumentDate
    });
  }

  /// <summary>
  /// Writes the component's solutions (those used in the BOM, best first, at most SolutionsPerItem)
  /// as its manufacturer parameters at each solution's first supplier place, and each solution's
  /// part choices (at most SuppliersPerSolution) as its supplier parameters; the first solution's
  /// cloud parameters when asked. With variants side by side, each variant's suppliers (their
  /// order quantities and prices follow the variant's quantity) are written under the variant's
  /// names too.
  /// </summary>
  public IBomComponent TransformComponent(IBomComponent component) {
    if (component.CatalogItem is not IActiveBomCatalogItem catalogItem)
      return component;

    var source = catalogItem.SupplyInfo.ParameterSource;
    var solutionsPerItem = System.Math.Max(1, options.SolutionsPerItem);
    var suppliersPerSolution = System.Math.Max(1, options.SuppliersPerSolution);
    var solutions = GetPrioritySolutions(catalogItem, component.Schema).Where(s => s.UseInBom).Take(solutionsPerItem).ToList();
    for (var solutionIndex = 0; solutionIndex < solutions.Count; solutionIndex++) {
      var solution = solutions[solutionIndex];
      SetManufacturerParameters(component.Parameters, solution.Solution, solutionIndex * suppliersPerSolution, source, component.Schema);
      var supplierIndex = solutionIndex * suppliersPerSolution;
      foreach (var partChoice in solution.PartChoices.Take(suppliersPerSolution))
        SetSupplierParameters(component.Parameters, partChoice, supplierIndex++, source);
    }

    if (options.IncludeCloudParameters && solutions.Count > 0)
      SetCloudParameters(component.Parameters, solutions[0].Solution);

    variants = options.MultiVariant ? options.Variants : null;
    foreach (var variant in variants ?? Enumerable.Empty<string>()) {
      var variantSolutions = GetPrioritySolutions(catalogItem, component.Schema, variant).Where(s => s.UseInBom).Take(solutionsPerItem).ToList();
      for (var solutionIndex = 0; solutionIndex < variantSolutions.Count; solutionIndex++) {
        var supplierIndex = solutionIndex * suppliersPerSolution;
        foreach (var partChoice in variantSolutions[solutionIndex].PartChoices.Take(suppliersPerSolution)) {
          SetBomParameter(component.Parameters, ParameterName.ForVariant(ParameterName.Supplier.OrderQuantity(supplierIndex), variant), partChoice.OrderQuantity, BomParameterSource.ForVariant);
          SetBomParameter(component.Parameters, ParameterName.ForVariant(ParameterName.Supplier.Subtotal(supplierIndex), variant), partChoice.OrderPrice.AsMoney(), BomParameterSource.ForVariant);
          supplierIndex++;
        }
      }
    }

    return component;
  }
}
