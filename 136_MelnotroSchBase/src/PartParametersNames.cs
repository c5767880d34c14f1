/*
 * Part parameter name keys, listed alphabetically with DesignItemId set apart at the end. Several
 * stored strings contain spaces, such as "Component Kind" and "Pin Info", and Pcb3D is stored as
 * "PCB3D".
 */
namespace Melnotro.Sch.Base;

public static class PartParametersNames
{
    public const string Comment = "Comment";
    public const string ComponentKind = "Component Kind";
    public const string DatabaseTableName = "Database Table Name";
    public const string Description = "Description";
    public const string Designator = "Designator";
    public const string Footprint = "Footprint";
    public const string IbisModel = "Ibis Model";
    public const string LibraryName = "Library Name";
    public const string LibraryReference = "Library Reference";
    public const string Pcb3D = "PCB3D";
    public const string PinInfo = "Pin Info";
    public const string Rule = "Rule";
    public const string SignalIntegrity = "Signal Integrity";
    public const string Simulation = "Simulation";

    /// <summary>
    /// Spaced "Design Item ID", which differs from the unspaced "DesignItemId" in
    /// HarnessECOParametersNames.
    /// </summary>
    public const string DesignItemId = "Design Item ID";
}
