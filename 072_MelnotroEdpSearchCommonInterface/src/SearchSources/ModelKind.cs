namespace Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;

/// <summary>
/// The kind of models a search source or category lists. It belongs to the component-search
/// sources' namespace but is declared here, where the search DTOs (CategoryValue) that 205 builds
/// on already use it.
/// </summary>
public enum ModelKind
{
    Undefined,
    None,
    Footprint,
    Footprints,
    Symbols,
    Simulation,
    Simulations,
    SimModel,
    SignalIntegrity,
    DatabaseModel,
    Harness,
    HarnessConnectivity,
    HarnessInterface,
    HarnessLayouts,
    HarnessWirings,
    ModelsHarness
}
