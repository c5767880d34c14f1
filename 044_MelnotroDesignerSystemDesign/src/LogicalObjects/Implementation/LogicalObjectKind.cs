namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

/// <summary>
/// The kind of a logical object: its containers keep their items in one list per kind.
/// </summary>
public enum LogicalObjectKind
{
    Document,
    Module,
    VirtualModule,
    FunctionalBlock,
    PlaceableComponent,
    PowerPort,
    Component,
    Pin,
    Parameter,
    Net,
    ModuleEntry,
    VirtualModuleEntry,
    ConnectionEntry,
    LogicalConnection,
    EntriesConnection,
    ConnectionEntriesConnection,
    PhysicalConnection,
    Conflict,
    HarnessDefinition,
    ComponentDefinition,
    EntryDefinition,
    ConnectionDefinition,
}
