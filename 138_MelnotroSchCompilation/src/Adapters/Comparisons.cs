/*
 * Holds one Comparison delegate per adapter ordering, each bound to a static Compare method, so
 * every sort that uses a field, such as the one in ComponentAdapter.CollectImplementations, uses
 * the same delegate instance. Where two fields share an element type they stand for different
 * orders, and the field picked decides the result.
 */
using Melnotro.Sch.Compilation.Adapters.ElectronicsSystemDesign;

namespace Melnotro.Sch.Compilation.Adapters;

internal static class Comparisons
{
    /// <summary>
    /// Static readonly, so each delegate is set before the class is first used and can't be
    /// replaced afterwards.
    /// </summary>
    public static readonly Comparison<BlanketAdapter> BlanketAdapterComparison = BlanketAdapter.Compare;
    public static readonly Comparison<BusAdapter> BusAdapterComparison = BusAdapter.Compare;
    public static readonly Comparison<ClearancesMatrixRuleAdapter> ClearancesMatrixRuleAdapterComparison = ClearancesMatrixRuleAdapter.Compare;
    public static readonly Comparison<ClearancesMatrixScopeAdapter> ClearancesMatrixScopeAdapterComparison = ClearancesMatrixScopeAdapter.Compare;
    public static readonly Comparison<DocumentAdapter> DocumentAdapterComparison = DocumentAdapter.Compare;

    public static readonly Comparison<DocumentPhysicalAdapter> DocumentPhysicalAdapterComparison =
        DocumentPhysicalAdapter.Compare;

    public static readonly Comparison<ElectronicsSystemDesignFunctionAdapter> ElectronicsSystemDesignFunctionAdapterComparison = ElectronicsSystemDesignFunctionAdapter.Compare;
    public static readonly Comparison<ElectronicsSystemDesignInterfaceAdapter> ElectronicsSystemDesignInterfaceAdapterComparison = ElectronicsSystemDesignInterfaceAdapter.Compare;
    public static readonly Comparison<ElectronicsSystemDesignKeyComponentAdapter> ElectronicsSystemDesignKeyComponentAdapterComparison = ElectronicsSystemDesignKeyComponentAdapter.Compare;
    public static readonly Comparison<ElectronicsSystemDesignNetAdapter> ElectronicsSystemDesignNetAdapterComparison = ElectronicsSystemDesignNetAdapter.Compare;
    public static readonly Comparison<ElectronicsSystemDesignPinConfigurationAdapter> ElectronicsSystemDesignPinConfigurationAdapterComparison = ElectronicsSystemDesignPinConfigurationAdapter.Compare;
    public static readonly Comparison<HarnessConnectorAdapter> HarnessConnectorAdapterComparison = HarnessConnectorAdapter.Compare;
    public static readonly Comparison<HarnessNetAdapter> HarnessNetAdapterComparison = HarnessNetAdapter.Compare;
    /// <summary>
    /// Sorts the implementations that ComponentAdapter.CollectImplementations gathers from all
    /// sub-parts.
    /// </summary>
    public static readonly Comparison<ImplementationBaseAdapter> ImplementationBaseAdapterComparison = ImplementationBaseAdapter.Compare;
    public static readonly Comparison<LineAdapter> LineAdapterComparison = LineAdapter.Compare;
    public static readonly Comparison<NetAdapter> NetAdapterComparison = NetAdapter.Compare;
    public static readonly Comparison<NetItemAdapter> NetItemAdapterComparison = NetItemAdapter.Compare;
    /// <summary>
    /// Directive and harness-entry items reuse NetItemAdapter.Compare, which delegate parameter
    /// contravariance accepts for these derived types.
    /// </summary>
    public static readonly Comparison<NetItemDirectiveAdapter> NetItemDirectiveAdapterComparison = NetItemAdapter.Compare;
    public static readonly Comparison<NetItemHarnessEntryAdapter> NetItemHarnessEntryAdapterComparison = NetItemAdapter.Compare;
    /// <summary>
    /// Pins, unlike the two item types above, have a Compare of their own.
    /// </summary>
    public static readonly Comparison<NetItemPinAdapter> NetItemPinAdapterComparison = NetItemPinAdapter.Compare;
    public static readonly Comparison<ParameterAdapter> ParameterAdapterComparison = ParameterAdapter.Compare;
    public static readonly Comparison<PartAdapter> PartAdapterComparison = PartAdapter.Compare;
    public static readonly Comparison<PinPairAdapter> PinPairAdapterComparison = PinPairAdapter.Compare;
    public static readonly Comparison<ReuseBlockAdapter> ReuseBlockAdapterComparison = ReuseBlockAdapter.Compare;
    public static readonly Comparison<RuleAdapter> RuleAdapterComparison = RuleAdapter.Compare;
    public static readonly Comparison<SheetSymbolAdapter> SheetSymbolAdapterComparison = SheetSymbolAdapter.Compare;
    /// <summary>
    /// Alternative orders for types that already have a default comparison above: NetAdapter,
    /// ParameterAdapter and PartAdapter each get a second field bound to a different static method,
    /// and a caller must pick the matching field.
    /// </summary>
    public static readonly Comparison<NetAdapter> NetAdapterWithNamesInDescendingOrderComparison = NetAdapter.CompareWithNamesInDescendingOrder;
    public static readonly Comparison<ParameterAdapter> ParameterAdapterWithBlanketsComparison = ParameterAdapter.CompareWithBlankets;
    public static readonly Comparison<PartAdapter> PartAdapterWithAlternatePartsInInvertedOrderComparison = PartAdapter.CompareWithAlternatePartsInInvertedOrder;
}
