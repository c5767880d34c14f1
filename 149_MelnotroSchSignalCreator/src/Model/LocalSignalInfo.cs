/*
 * A signal with local range, tied to the schematic it appears on and the hierarchy path of that
 * sheet instance; the shorter constructor supplies a plain SignalContext.
 */
using Melnotro.Sch.Core.Design; 
using Melnotro.Sch.SignalCreator.Project; 
using System.Diagnostics; 

namespace Melnotro.Sch.SignalCreator.Model;

/// <summary>
/// The debugger shows the full name with the schematic file name and hierarchy path, so local
/// signals with equal names on different sheets can be told apart.
/// </summary>
[DebuggerDisplay("{FullNameInfo.FullName} (SCH: {SchematicData.GetFileName()}, HP: {HierarchyPath.ToString()})")]
public sealed class LocalSignalInfo : SignalInfo
{
    public SchematicData SchematicData { get; }

    public HierarchyPath HierarchyPath { get; }

    public LocalSignalInfo(Layer3Id id, SignalFullNameInfo fullNameInfo, SchematicData schematicData, HierarchyPath hierarchyPath)
        : this(id, fullNameInfo, new SignalContext(), schematicData, hierarchyPath)
    { }

    public LocalSignalInfo(Layer3Id id, SignalFullNameInfo fullNameInfo, SignalContext context, SchematicData schematicData, HierarchyPath hierarchyPath)
        : base(id, fullNameInfo, context)
    {
        SchematicData = schematicData;
        HierarchyPath = hierarchyPath;
    }

    public override SignalRange GetRange()
    {
        return SignalRange.eLocal;
    }
}
