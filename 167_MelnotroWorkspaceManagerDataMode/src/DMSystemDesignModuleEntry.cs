/*
 * Models an entry point of a module, which may be flagged as a system entry and which owns a
 * FullComponent created against the same document. Equality depends on the unique id, the
 * designator and the component's unique id. GetHashCode falls back to the base implementation.
 */
using DXP;
using EDP.DM;
using RT_System;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

internal class DMSystemDesignModuleEntry : DMSystemDesignObject
{
    public bool IsSystem { get; set; }

    public FullComponent Component { get; private set; }

    public DMSystemDesignModuleEntry(Connective aDocument) : base(aDocument)
    {
        ObjectKind = TWorkspaceObjectId.eIdSLDiagramConnector;
        Component = new FullComponent(aDocument);
    }

    protected override WS_Interfaces.IAdapter DoCreateAdapter()
    {
        return new SystemDesignModuleEntryAdapter(this);
    }

    protected override DMSystemDesignObject CreateInstance(Connective aOwnerDocument)
    {
        return new DMSystemDesignModuleEntry(aOwnerDocument);
    }

    public override string GetState_TreeDescriptorString()
    {
        return Designator;
    }

    /// <summary>
    /// Null and objects of other types are unequal and the same reference is equal. Any other pair
    /// is compared field by field.
    /// </summary>
    public override bool Equals(object aObject)
    {
        if (aObject == null)
        {
            return false;
        }
        DMSystemDesignModuleEntry other;
        if (aObject is DMSystemDesignModuleEntry)
        {
            other = (DMSystemDesignModuleEntry)aObject;
        }
        else
        {
            return false;
        }
        if (object.ReferenceEquals(other, this))
        {
            return true;
        }

        // All three texts are compared with SameText, so a difference in any one of them makes the
        // entries unequal.
        return other.UniqueId.SameText(UniqueId) && other.Designator.SameText(Designator) && other.Component.UniqueId.SameText(Component.UniqueId);
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }
}
