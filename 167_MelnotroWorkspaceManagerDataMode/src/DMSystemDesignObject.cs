/*
 * Base for every system design object in this data model. It stores a unique id split into a
 * directory-like path and a name, plus a designator. UniqueId joins the two parts on read and
 * splits the value on write. Assign copies these three fields after the base Connective fields.
 * Replicate creates a same-typed copy by calling the overridable CreateInstance, which every
 * subclass overrides, and then runs Assign on the new object.
 */
using System.IO;
using DM_Interfaces;
using DXP;
using DXP.SdkWorkspaceManager;
using EDP;
using EDP.DM;
using Melnotro.WorkspaceManager.DataModel.Interfaces;
using WS_Interfaces;
using XmlDataModelAdapter;
using RT_System;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

internal class DMSystemDesignObject : Connective
{
    public string UniqueIdPath { get; set; } = string.Empty;
    public string UniqueIdName { get; set; } = string.Empty;
    public string Designator { get; set; } = string.Empty;

    public DMSystemDesignObject(Connective aDocument) : base(aDocument)
    {
    }

    protected override WS_Interfaces.IAdapter DoCreateAdapter()
    {
        return new SystemDesignObjectAdapter(this);
    }

    protected override AbstractObject CreateThis(Connective aDocument)
    {
        return new DMSystemDesignObject(aDocument);
    }

    protected virtual DMSystemDesignObject CreateInstance(Connective aOwnerDocument)
    {
        return new DMSystemDesignObject(aOwnerDocument);
    }

    /// <summary>
    /// The copy is made in the given owner document. Its runtime type comes from CreateInstance,
    /// and its field values come from the Assign override chain.
    /// </summary>
    public DMSystemDesignObject Replicate(Connective aOwnerDocument)
    {
        DMSystemDesignObject other = CreateInstance(aOwnerDocument);
        other.Assign(this);
        return other;
    }

    public string UniqueId
    {
        get => GetUniqueId();
        set => SetUniqueId(value);
    }

    /// <summary>
    /// An empty name hides the path. For example, path "A\B" with name "" reads back as empty,
    /// while path "A\B" with name "C" reads back as "A\B\C".
    /// </summary>
    private string GetUniqueId()
    {
        if (string.IsNullOrEmpty(UniqueIdName))
        {
            return UniqueIdName;
        }
        else
        {
            return Path.Combine(UniqueIdPath, UniqueIdName);
        }
    }

    /// <summary>
    /// Null or empty clears both parts. Otherwise the value is split at its last separator: "A\B\C"
    /// becomes path "A\B" and name "C", and "C" alone becomes an empty path.
    /// </summary>
    private void SetUniqueId(string aValue)
    {
        if (string.IsNullOrEmpty(aValue))
        {
            UniqueIdPath = string.Empty;
            UniqueIdName = string.Empty;
            return;
        }
        UniqueIdPath = System.IO.Path.GetDirectoryName(aValue);
        UniqueIdName = Path.GetFileName(aValue).Unnull();
    }

    public override void Assign(AbstractObject aObject)
    {
        base.Assign(aObject);
        if (aObject is DMSystemDesignObject)
        {
            DMSystemDesignObject tmp = (DMSystemDesignObject)aObject;
            UniqueIdPath = tmp.UniqueIdPath;
            UniqueIdName = tmp.UniqueIdName;
            Designator = tmp.Designator;
        }
    }
}
