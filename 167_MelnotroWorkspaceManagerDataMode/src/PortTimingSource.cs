using Melnotro.WorkspaceManager.DataModelInterface.Enumerator;
using Melnotro.WorkspaceManager.DataModelInterface.ITelemetry;
using Melnotro.WorkspaceManager.DataModelInterface.Object;
using Melnotro.WorkspaceManager.Interfaces.Serialization;
using Melnotro.WorkspaceManager.SerializeCore;
using RT_WorkspaceTypes;

namespace Melnotro.WorkspaceManager.DataModel;

/// <summary>
/// Represents a net item for port timing source.
/// </summary>
internal class PortTimingSource : NetItem
{
    /// <summary>
    /// Initializes a new instance of the <see cref="PortTimingSource"/> class.
    /// </summary>
    public PortTimingSource(Connective aDocument)
        : base(aDocument)
    {
        // Only this constructor assigns ObjectKind in this class. The two-argument constructor
        // sets nothing here, so its ObjectKind is whatever the base constructor leaves.
        ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdPortTimingSource;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PortTimingSource"/> class.
    /// </summary>
    public PortTimingSource(Connective aSourceDocument, Connective aSource)
        : base(aSourceDocument, aSource)
    {
    }

    /// <summary>
    /// Creates an instance of the <see cref="PortTimingSource"/> class.
    /// </summary>
    /// <returns>A new instance of <see cref="PortTimingSource"/>.</returns>
    protected override NetItem CreateInstance(Connective aSourceDocument, Connective aSource)
    {
        // Each subclass must build its own type here, so an item produced through this override
        // stays a PortTimingSource.
        return new PortTimingSource(aSourceDocument, aSource);
    }
}
