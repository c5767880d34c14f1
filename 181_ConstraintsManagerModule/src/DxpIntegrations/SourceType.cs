namespace ConstraintsManager.Module.DxpIntegrations;

/// <summary>
/// The kind of design document a constraints document belongs to: a board or a schematic.
/// </summary>
public enum SourceType
{
    Pcb,
    Sch
}
