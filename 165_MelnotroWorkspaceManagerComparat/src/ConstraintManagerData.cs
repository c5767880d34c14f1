/*
 * Thin wrapper that keeps the constraint manager interface private and exposes only an equality
 * check delegated to it.
 */
using RT_Workspace;
using DXP;
using RT_ClientServerInterface;

namespace Melnotro.WorkspaceManager.Comparators;

internal class ConstraintManagerData : DMObject
{
    private IConstraintManagerData ConstraintManagerDataIntf { get; set; }

    public ConstraintManagerData(IConstraintManagerData constraintManagerData)
        : base(constraintManagerData)
    {
        ConstraintManagerDataIntf = constraintManagerData;
    }

    public bool SameAs(ConstraintManagerData argOther)
    {
        // A null argument is passed on as a null interface, so the result for null is decided by
        // the interface's SameAs.
        return ConstraintManagerDataIntf.SameAs(argOther?.ConstraintManagerDataIntf);
    }
}
