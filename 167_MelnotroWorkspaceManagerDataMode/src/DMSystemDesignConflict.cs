/*
 * Abstract base for system design conflicts: it records the conflict kind, the object it concerns
 * and whether it has been resolved.
 */
using Rt_SystemDesign.Interfaces;

namespace Melnotro.WorkspaceManager.DataModel;

internal abstract class DMSystemDesignConflict : DMSystemDesignObject
{
    public TSdConflictKind ConflictKind { get; set; }

    public Connective RelatedObject { get; set; }

    public bool IsResolved { get; set; }

    public DMSystemDesignConflict(Connective aDocument) : base(aDocument)
    {
    }
}
