/*
 * Abstract adapter for a named object class that holds its member adapters and their names in two
 * lists filled together. Subclasses add members through AddMember, which rejects duplicates, so
 * the two lists stay index-aligned. MemberCount and GetMemberObject read the adapter list, while
 * DM_MemberCount and DM_Members read the name list.
 */
using System;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.DataModel.Design;
using Melnotro.Sch.Interfaces.Compilation;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Sch.SignalCreator.Extensions;
using Melnotro.Sch.SignalCreator.Model;
using RT_Workspace;
using Melnotro.Sch.Compilation.AdaptersUtils;

namespace Melnotro.Sch.Compilation.Adapters;

public abstract class ObjectClassAdapter : ObjectClassBaseAdapter, IObjectClass
{
    /// <summary>
    /// Shorthand for an adapter that is not schematic-less; the flag cannot change after
    /// construction.
    /// </summary>
    protected ObjectClassAdapter(Layer3Id id, string name, DocumentBaseAdapter ownerDocument)
        : this(id, name, ownerDocument, false) { }

    protected ObjectClassAdapter(Layer3Id id, string name, DocumentBaseAdapter ownerDocument,
        bool isSchematicLessAdapter) : base(id, name)
    {
        this.ownerDocument = ownerDocument;
        this.isSchematicLessAdapter = isSchematicLessAdapter;
    }

    private readonly DocumentBaseAdapter ownerDocument;
    /// <summary>
    /// Parallel to membersNames: AddMember appends to both, so index i names the member at index i.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BaseAdapter> members = new global::System.Collections.Generic.List<BaseAdapter>();
    private readonly global::System.Collections.Generic.List<string> membersNames = new global::System.Collections.Generic.List<string>();
    private readonly bool isSchematicLessAdapter;

    /// <summary>
    /// Returns false and changes neither list when MemberEquals matches an existing member;
    /// memberName is not checked, so two members can share a name.
    /// </summary>
    protected bool AddMember(BaseAdapter member, string memberName)
    {
        if (members.Exists(m => MemberEquals(m, member)))
            return false;

        members.Add(member);
        membersNames.Add(memberName);
        return true;
    }

    /// <summary>
    /// By default two members are the same when their Ids are equal; overriding this changes what
    /// AddMember rejects.
    /// </summary>
    protected virtual bool MemberEquals(BaseAdapter obj1, BaseAdapter obj2)
    {
        return obj1.Id.Equals(obj2.Id);
    }

    public override string DM_LongDescriptorString()
    {
        return Name;
    }

    public override IDocument DM_OwnerDocument()
    {
        return ownerDocument;
    }


    public override int MemberCount()
    {
        return members.Count;
    }

    public override IDDMObject GetMemberObject(int index)
    {
        return members[index];
    }
    
    public string DM_Name()
    {
        return Name;
    }

    public int DM_MemberCount()
    {
        return membersNames.Count;
    }

    public string DM_Members(int index)
    {
        return membersNames[index];
    }

    public bool GetIsSchematicLessAdapter()
    {
        return isSchematicLessAdapter;
    }
}
