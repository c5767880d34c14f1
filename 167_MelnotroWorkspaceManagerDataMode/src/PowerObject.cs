using Melnotro.WorkspaceManager.DataModelInterface.Enumerator;
using Melnotro.WorkspaceManager.DataModelInterface.ITelemetry;
using Melnotro.WorkspaceManager.DataModelInterface.Object;
using Melnotro.WorkspaceManager.Interfaces.Serialization;
using Melnotro.WorkspaceManager.SerializeCore;
using RT_WorkspaceTypes;

namespace Melnotro.WorkspaceManager.DataModel;

/// <summary>
/// Represents a net item for power object.
/// </summary>
internal class PowerObject : NetItem
{
    /// <summary>
    /// Initializes a new instance of the <see cref="PowerObject"/> class.
    /// </summary>
    public PowerObject(Connective aDocument)
        : base(aDocument)
    {
        // ObjectKind is assigned only here in this class. The source-based constructor below
        // leaves it to the base constructor.
        ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdPowerObject;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PowerObject"/> class.
    /// </summary>
    public PowerObject(Connective aSourceDocument, Connective aSource)
        : base(aSourceDocument, aSource)
    {
    }

    /// <summary>
    /// Creates an instance of the <see cref="PowerObject"/> class.
    /// </summary>
    /// <returns>A new instance of <see cref="PowerObject"/>.</returns>
    protected override NetItem CreateInstance(Connective aSourceDocument, Connective aSource)
    {
        // Building this exact type keeps items produced through this override PowerObjects.
        return new PowerObject(aSourceDocument, aSource);
    }
}
