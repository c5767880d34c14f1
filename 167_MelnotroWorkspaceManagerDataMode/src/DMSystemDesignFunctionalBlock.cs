/*
 * Represents a functional block inside a module. It adds a title and a sub-module source path to
 * the base object, plugs in its own adapter and instance factory, and builds its short label from
 * whichever identifying text is available.
 */
using EDP.DM;
using RT_System;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

/// <summary>
/// Module functional block
/// </summary>
internal class DMSystemDesignFunctionalBlock : DMSystemDesignObject
{
    /// <summary>
    /// Functional block title
    /// </summary>
    public string Title { get; set; }
    /// <summary>
    /// Relative path of the sub-module in the module hierarchy
    /// </summary>
    public string Source { get; set; }

    public DMSystemDesignFunctionalBlock(Connective aDocument) : base(aDocument)
    {
        ObjectKind = TWorkspaceObjectId.eIdSLDiagramBlock;
    }

    protected override WS_Interfaces.IAdapter DoCreateAdapter()
    {
        return new DMSystemDesignFunctionalBlockAdapter(this);
    }

    protected override DMSystemDesignObject CreateInstance(Connective aOwnerDocument)
    {
        return new DMSystemDesignFunctionalBlock(aOwnerDocument);
    }

    /// <summary>
    /// Picks the first non-empty text in order: Designator, then Title, then the base descriptor.
    /// For example, an empty Designator with Title "Power" yields "Power".
    /// </summary>
    public override string GetState_ShortDescriptorString()
    {
        if (!string.IsNullOrEmpty(Designator))
        {
            return Designator;
        }
        if (!string.IsNullOrEmpty(Title))
        {
            return Title;
        }
        return base.GetState_ShortDescriptorString();
    }
}
