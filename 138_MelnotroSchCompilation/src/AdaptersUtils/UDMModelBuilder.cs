/*
 * Turns compiled schematic data into adapters through six collectors that share the same compiled
 * data and document lookup function. The constructor only wires the collectors together, and Build
 * then runs them in a fixed order. Each step reads the results of earlier steps, so sheet symbols
 * and harness connectors come first, then components, net items, nets and blankets.
 */
namespace Melnotro.Sch.Compilation.AdaptersUtils;

using Adapters;
using Adapters.Collectors;
using Interfaces;
using Layer2Base.Design;
using Model;
using SignalCreator.Project;

public class UDMModelBuilder
{
    public CompiledData CompiledData { get; }
    public SheetSymbolAdaptersCollector SheetSymbolAdaptersCollector { get; }
    public HarnessConnectorAdaptersCollector HarnessConnectorAdaptersCollector { get; }
    public ComponentAdaptersCollector ComponentAdaptersCollector { get; }
    public NetItemAdaptersCollector NetItemAdaptersCollector { get; }
    public NetAdaptersCollector NetAdaptersCollector { get; }
    public BlanketAdaptersCollector BlanketAdaptersCollector { get; }

    /// <summary>
    /// Creates the collectors but collects nothing; their getters hold results only after Build has
    /// run.
    /// </summary>
    public UDMModelBuilder(
        IProjectAdapter projectAdapter,
        CompiledData compiledData,
        DocumentBaseAdapter ownerDocument,
        Func<Layer2Id, HierarchyPath?, DocumentAdapter?> documentsProvider)
    {
        CompiledData = compiledData;
        SheetSymbolAdaptersCollector = new SheetSymbolAdaptersCollector(projectAdapter, compiledData, documentsProvider);
        HarnessConnectorAdaptersCollector = new HarnessConnectorAdaptersCollector(compiledData, documentsProvider);
        ComponentAdaptersCollector = new ComponentAdaptersCollector(projectAdapter, compiledData, ownerDocument, documentsProvider);
        NetItemAdaptersCollector = new NetItemAdaptersCollector(projectAdapter, compiledData, ownerDocument, documentsProvider);
        NetAdaptersCollector = new NetAdaptersCollector(projectAdapter, compiledData, ownerDocument, documentsProvider);
        BlanketAdaptersCollector = new BlanketAdaptersCollector(compiledData, documentsProvider);
    }

    /// <summary>
    /// Call once after construction; reordering the steps would hand later collectors results that
    /// are not yet collected.
    /// </summary>
    public void Build()
    {
        SheetSymbolAdaptersCollector.CollectSheetSymbolAdapters();
        HarnessConnectorAdaptersCollector.CollectHarnessConnectorAdapters();
        ComponentAdaptersCollector.CollectComponentAdapters(CompiledData.GetParts().Values);
        // Net items take the sheet symbol and harness connector adapters collected in the two
        // steps above.
        NetItemAdaptersCollector.CollectNetItemAdapters(SheetSymbolAdaptersCollector.GetSheetSymbolAdapters(), HarnessConnectorAdaptersCollector.GetHarnessConnectorAdapters());
        // Nets join component pin adapters with both the kept and the removed net items, so they
        // must follow both steps.
        NetAdaptersCollector.CollectNetAdapters(ComponentAdaptersCollector.GetPinAdapters(),
            NetItemAdaptersCollector.GetNetItemAdapters(), NetItemAdaptersCollector.GetRemovedNetItemAdapters());
        // Blankets draw on four earlier collectors, so this is the last collection step.
        BlanketAdaptersCollector.CollectBlanketAdapters(
            SheetSymbolAdaptersCollector.GetSheetSymbolAdapters(),
            NetAdaptersCollector.GetConnectionHIdToLines(),
            ComponentAdaptersCollector.GetBlanketHIdToNetItems(),
            NetItemAdaptersCollector.GetBlanketHIdToNetItems());
        // Runs only after nets and blankets have been collected from the net items.
        NetItemAdaptersCollector.RemoveNetItemAdaptersFromBusSignals();
    }
}
