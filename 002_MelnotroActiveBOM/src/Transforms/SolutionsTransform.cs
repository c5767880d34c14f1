/*
 * Fills BOM parameters with the data of priority solutions. TransformSchema passes each component
 * to TransformComponent and returns the same schema. Solutions come from a factory that is built
 * from the options on first use and then reused. The helpers write manufacturer, part-extra, cloud
 * and supplier columns into a component's parameters. Names are indexed by supplier slot, so each
 * supplier in a solution gets its own set of columns.
 */
namespace Melnotro.ActiveBOM.Transforms;

using Melnotro.ActiveBOM.Catalog;
using Melnotro.ActiveBOM.Solutions;
using Melnotro.ActiveBOM.Validation;
using Melnotro.BOM;
using Melnotro.BOM.Catalog;
using Melnotro.BOM.Schema;
using Melnotro.BOM.SupplyChain;
using Melnotro.BOM.Transforms;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Transforms BOM component to BOM with single cloud solution.
/// </summary>
internal sealed partial class SolutionsTransform: IBomSchemaTransform, IBomComponentTransform {
  // It's used to identify the parameters from cloud services.
	private const string MelnotroCloudServicesPrefix = "ACS ";

	private static IEnumerable<string> variants;
	private readonly IActiveBomManager manager;
  private readonly SolutionsTransformOptions options;
  /// <summary>
  /// Created lazily by GetPrioritySolutionsFactory and kept for the life of this transform
  /// instance.
  /// </summary>
  private PrioritySolutionsFactory? solutionsFactory = null;

	private SolutionsTransform(
    IActiveBomManager manager,
    SolutionsTransformOptions options
  ) {
    this.manager = manager;
    this.options = options;
  }

  public IBomSchema TransformSchema(IBomSchema schema) {
    schema.Components.ForEach(c => TransformComponent(c));
    return schema;
  }

  private PrioritySolutionsFactory GetPrioritySolutionsFactory(IBomSchema schema) {
    // Only the first call builds the factory, so the Schema it captures is the one passed on that
    // call, and later schemas are ignored. IncludeCloudParameters, MultiVariant and Variants are
    // not copied into the factory options.
    if (solutionsFactory == null) {
      var options = new PrioritySolutionsFactoryOptions() {
        Schema = schema,
        SolutionsPerItem = this.options.SolutionsPerItem,
        SuppliersPerSolution = this.options.SuppliersPerSolution,
        ProductionQuantity = this.options.ProductionQuantity,
        AutoSupplierQuantity = this.options.AutoSupplierQuantity,
        Currency = this.options.Currency,
        ConvertCurrency = this.options.ConvertCurrency,
        PartSources = this.options.PartSources,
        FavoriteSuppliers = this.options.FavoriteSuppliers,
        UseFavoriteSuppliersOrder = this.options.UseFavoriteSuppliersOrder,
        FilterOutRiskySolutions = this.options.FilterOutRiskySolutions,
        CheckOutdatedSolutionData = this.options.CheckOutdatedSolutionData,
        DocumentDate = this.options.DocumentDate
      };
      solutionsFactory = PrioritySolutionsFactory.WithOptions(options);
    }

    return solutionsFactory;
  }

  private IEnumerable<IPrioritySolution> GetPrioritySolutions(IActiveBomCatalogItem catalogItem, IBomSchema schema, string? variant = null) {
    return GetPrioritySolutionsFactory(schema).GetSolutions(catalogItem, variant);
  }

  private void SetBomParameter<T>(
    IBomParameterDictionary parameters,
    string name,
    T value,
    BomParameterSource source,
    bool isSystem = false,
    bool overwriteIfEmpty = false
  ) {
    parameters.SetParameter(name, value, isSystem, source, overwriteIfEmpty: overwriteIfEmpty);
  }

  private void SetBomExtraParameter<T>(
    IBomParameterDictionary parameters,
    string name,
    T value,
    IList<IDocumentReference>? documentReferences,
    BomParameterSource source
  ) {
    parameters.SetParameter(name, value, documentReferences, source);
  }

  private void SetManufacturerParameters(
        IBomParameterDictionary parameters,
        IActiveBomSolution solution,
        int supplierIndex,
        BomParameterSource source,
        IBomSchema schema
     ) {
    // overwriteIfEmpty is set for all five manufacturer columns. AlnevioId is also marked as a
    // system parameter.
    SetBomParameter(parameters, ParameterName.Manufacturer.Name(supplierIndex), solution.Manufacturer, source, overwriteIfEmpty: true);
    SetBomParameter(parameters, ParameterName.Manufacturer.PartNumber(supplierIndex), solution.ManufacturerPartNo, source, overwriteIfEmpty: true);
    SetBomParameter(parameters, ParameterName.Manufacturer.Lifecycle(supplierIndex), solution.LifecycleStatus, source, overwriteIfEmpty: true);
    SetBomParameter(parameters, ParameterName.Manufacturer.Packaging(supplierIndex), solution.ManufacturerPackaging, source, overwriteIfEmpty: true);
    SetBomParameter(parameters, ParameterName.Manufacturer.AlnevioId(supplierIndex), solution.AlnevioId, source, isSystem: true, overwriteIfEmpty: true);
    SetPartExtraParameters(parameters, solution, supplierIndex, source, schema);
  }

  private void SetPartExtraParameters(IBomParameterDictionary parameters, IActiveBomSolution solution, int supplierIndex, BomParameterSource source, IBomSchema schema) {
    // Without manufacturer data there is no manufacturer and part number to look up, so no extra
    // columns are written.
    if (!solution.HasManufacturerData()) {
      return;
    }
    var provider = manager.Catalog.PartExtraDataProvider;

    // Every definition the provider exposes gets a column. A missing value is filled with the
    // provider's placeholder string, and its document references are passed as null.
    foreach (var def in provider.ParameterDefinitions) {
      var extraParameter = provider.GetManufacturerPartExtraParameter(solution.Manufacturer, solution.ManufacturerPartNo, def.Id);

      var value = extraParameter?.StringValue ?? provider.ValueNotAvailablePlaceholderString;

      SetBomExtraParameter(parameters, ParameterName.PartExtraData.Name(def.Id, supplierIndex), value, extraParameter?.DocumentReferences, source);
    }
  }

  private void SetCloudParameters(IBomParameterDictionary parameters, IActiveBomSolution solution) {
    // Only the first part choice that has manufacturer data supplies cloud parameters. If there is
    // none, the overload below writes nothing.
    SetCloudParameters(parameters, solution.FirstPartChoiceWithManufacturerData);
  }

  private void SetCloudParameters(IBomParameterDictionary parameters, IActiveBomPartChoice? partChoice) {
    if (partChoice == null)
      return;

    foreach (var parameter in partChoice.Parameters) {
      // Each key gets the cloud prefix and the CloudServices source, whatever source the caller
      // uses for the other columns.
      SetBomParameter(parameters, MelnotroCloudServicesPrefix + parameter.Key, parameter.Value, BomParameterSource.CloudServices);
    }
  }

  private void SetSupplierParameters(IBomParameterDictionary parameters, IPriorityPartChoice partChoice, int supplierIndex, BomParameterSource source) {
    SetBomParameter(parameters, ParameterName.Supplier.Name(supplierIndex), partChoice.PartChoice.Supplier, source);
    SetBomParameter(parameters, ParameterName.Supplier.PartNumber(supplierIndex), partChoice.PartChoice.SupplierPartNo, source);
    // Stock is read from the wrapped catalog choice. Order quantity and prices come from values
    // computed on the wrapper.
    SetBomParameter(parameters, ParameterName.Supplier.Stock(supplierIndex), partChoice.PartChoice.AvailableQuantity, source);
    SetBomParameter(parameters, ParameterName.Supplier.OrderQuantity(supplierIndex), partChoice.OrderQuantity, source);
    SetBomParameter(parameters, ParameterName.Supplier.UnitPrice(supplierIndex), partChoice.UnitPrice.AsMoney(), source);
    SetBomParameter(parameters, ParameterName.Supplier.Subtotal(supplierIndex), partChoice.OrderPrice.AsMoney(), source);
    SetBomParameter(parameters, ParameterName.Supplier.SubtotalPerBoard(supplierIndex), partChoice.PricePerBoard.AsMoney(), source);
    SetBomParameter(parameters, ParameterName.Supplier.Currency(supplierIndex), partChoice.Currency, source);
    SetBomParameter(parameters, ParameterName.Supplier.Packaging(supplierIndex), partChoice.PartChoice.SupplierPackaging, source);
    // Type and provider identity columns are written as system parameters.
    SetBomParameter(parameters, ParameterName.Supplier.Type(supplierIndex), partChoice.PartChoice.PartChoiceType.ToString(), source, isSystem: true);
    SetBomParameter(parameters, ParameterName.Supplier.ProviderName(supplierIndex), partChoice.PartChoice.ProviderName, source, isSystem: true);
    SetBomParameter(parameters, ParameterName.Supplier.ProviderGuid(supplierIndex), partChoice.PartChoice.ProviderGuid, source, isSystem: true);
  }
}
