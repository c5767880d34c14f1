/*
 * Holds a class cluster, a logical class whose members are rooms, component classes, net classes
 * and other class clusters, grouped by member kind. Each kind gets its own member-object list and
 * a separate list of the names passed to AddMember, both created on first use. MemberCount and
 * MemberCountByKind read the object lists, while MemberName and SameAs read the name lists. SameAs
 * compares the cluster with an IObjectClassCluster by kind, name, counts and member names.
 */
using System;

namespace Melnotro.WorkspaceManager.DataModel;

using DXP;
using Rt_TreeListAdapter;
using RT_Workspace;
using WS_Interfaces;

internal class ClassCluster : LogicalClassBase
{
    /// <summary>
    /// Indexed by TPCBClassMemberKind. Loops here only walk kinds up to
    /// eClassMemberKind_ObjectClass, and a slot stays null until a member of that kind is added.
    /// </summary>
    private ConnectiveList[] fMemberObjects = new ConnectiveList[10];
    // Names only needed for 'actual' class members
    private DXP.TStringList[] fMemberNames = new DXP.TStringList[10];

    public ClassCluster(Connective aDocument)
        : base(aDocument)
    {
        this.ObjectKind = TWorkspaceObjectId.eIdClassCluster;
    }

    protected override IAdapter DoCreateAdapter()
    {
        return new ClassClusterAdapter(this);
    }

    protected override AbstractObject CreateThis(Connective aDocument)
    {
        return new ClassCluster(aDocument);
    }

    /// <summary>
    /// Unlike Clear, this drops the lists, so AddMember builds new ones on the next member.
    /// </summary>
    private void FreeAll()
    {
        Used = false;
        ClassId = string.Empty;

        // Free lists because these are shared among other objects
        PCBClassHandle = IntPtr.Zero;

        for (TPCBClassMemberKind vLoop = 0; (int)vLoop <= (int)TPCBClassMemberKind.eClassMemberKind_ObjectClass; ++vLoop)
        {
            if (fMemberObjects[(int)vLoop] != null)
            {
                fMemberObjects[(int)vLoop].Clear();
                fMemberObjects[(int)vLoop] = null;
            }
            // Free names
            if (fMemberNames[(int)vLoop] != null)
            {
                fMemberNames[(int)vLoop].Clear();
                fMemberNames[(int)vLoop] = null;
            }
        }
    }

    /// <summary>
    /// Sums the counts of the non-null object lists of each kind.
    /// </summary>
    public override int MemberCount()
    {
        int vResult = 0;

        for (TPCBClassMemberKind vMemberKind = 0; vMemberKind <= TPCBClassMemberKind.eClassMemberKind_ObjectClass; ++vMemberKind)
        {
            var vList = fMemberObjects[(int)vMemberKind];
            if (vList != null)
            {
                vResult += vList.Count;
            }
        }
        return vResult;
    }

    /// <summary>
    /// Returns null for an unused kind, an empty list or an out-of-range index.
    /// </summary>
    public Connective GetMemberObject(TPCBClassMemberKind memberKind, int index)
    {
        if (fMemberObjects[(int)memberKind] == null) { return null; }

        if (fMemberObjects[(int)memberKind].Count == 0) { return null; }

        var vCount = fMemberObjects[(int)memberKind].Count;
        if (index < 0 || index > vCount - 1) { return null; }

        return (Connective)fMemberObjects[(int)memberKind][index];
    }

    /// <summary>
    /// A candidate is ignored without notice when it is not a logical class, is this cluster
    /// itself, is of an unsupported kind or is already a member.
    /// </summary>
    public override void AddMember(string anObjectName, Connective anObject)
    {
        if (anObject is not LogicalClassBase vObject) { return; }

        if (vObject == (LogicalClassBase)this) { return; }

        if (!IsValidMemberKind(vObject)) { return; }

        if (IsMember(vObject)) { return; }

        var vMemberKind = GetMemberKind(vObject);

        if (fMemberObjects[(int)vMemberKind] == null)
        {
            // The list is ordered by CompareLogicalClassNames and set to dupIgnore.
            fMemberObjects[(int)vMemberKind] = new ConnectiveList((Connective)this, new DXP.Types.CompareFunction(InstanceUtils.CompareLogicalClassNames), DXP.Types.TDuplicates.dupIgnore, 10, 50);
        }
        fMemberObjects[(int)vMemberKind].Add(vObject);

        if (fMemberNames[(int)vMemberKind] == null)
        {
            fMemberNames[(int)vMemberKind] = new DXP.TStringList();
        }
        // Names are appended in call order, independently of how the object list orders its
        // entries.
        fMemberNames[(int)vMemberKind].Add(anObjectName);
    }

    public override bool IsValidMemberKind(Connective anObject)
    {
        if (anObject == null) { return false; }

        var vKind = anObject.ObjectKind;
        return vKind == TWorkspaceObjectId.eIdRoom ||
                vKind == TWorkspaceObjectId.eIdComponentClass ||
                vKind == TWorkspaceObjectId.eIdNetClass ||
                vKind == TWorkspaceObjectId.eIdClassCluster;
    }

    /// <summary>
    /// Delegates to the kind's list Find, so matching follows that list's compare function.
    /// </summary>
    public override bool IsMember(Connective anObject)
    {
        if (anObject == null) { return false; }
        if (anObject == (LogicalClassBase)this) { return false; }
        if (!IsValidMemberKind(anObject)) { return false; }

        TPCBClassMemberKind vMemberKind = GetMemberKind(anObject);

        if (fMemberObjects[(int)vMemberKind] == null) { return false; }
        if (fMemberObjects[(int)vMemberKind].Count == 0) { return false; }

        var vIndex = 0;
        return fMemberObjects[(int)vMemberKind].Find(anObject, ref vIndex);
    }

    /// <summary>
    /// Empties the lists but keeps them allocated, unlike FreeAll.
    /// </summary>
    public override void Clear()
    {
        Used = false;
        ClassId = string.Empty;
        PCBClassHandle = IntPtr.Zero;

        for (TPCBClassMemberKind vLoop = 0; vLoop <= TPCBClassMemberKind.eClassMemberKind_ObjectClass; ++vLoop)
        {
            if (fMemberObjects[(int)vLoop] != null)
            {
                // Free list
                fMemberObjects[(int)vLoop].Clear();
            }
            if (fMemberNames[(int)vLoop] != null)
            {
                // Free list
                fMemberNames[(int)vLoop].Clear();
            }
        }
    }

    private TPCBClassMemberKind GetMemberKind(Connective anObject)
    {
        // Unknown kinds fall back to Net, and callers check IsValidMemberKind first. A room maps
        // to FromTo and a class cluster to ObjectClass.
        var vResult = TPCBClassMemberKind.eClassMemberKind_Net;
        if (anObject.ObjectKind == TWorkspaceObjectId.eIdNetClass)
        {
            vResult = TPCBClassMemberKind.eClassMemberKind_Net;
        }
        else if (anObject.ObjectKind == TWorkspaceObjectId.eIdComponentClass)
        {
            vResult = TPCBClassMemberKind.eClassMemberKind_Component;
        }
        else if (anObject.ObjectKind == TWorkspaceObjectId.eIdRoom)
        {
            vResult = TPCBClassMemberKind.eClassMemberKind_FromTo;
        }
        else if (anObject.ObjectKind == TWorkspaceObjectId.eIdClassCluster)
        {
            vResult = TPCBClassMemberKind.eClassMemberKind_ObjectClass;
        }
        return vResult;
    }

    public int MemberCountByKind(TPCBClassMemberKind aKind)
    {
        if (fMemberObjects[(int)aKind] == null) { return 0; }
        return fMemberObjects[(int)aKind].Count;
    }

    public string MemberName(TPCBClassMemberKind aKind, int aIndex)
    {
        var vResult = string.Empty;
        // Unlike GetMemberObject, this checks the kind's range, so an out-of-range kind returns an
        // empty string.
        if (aKind < TPCBClassMemberKind.eClassMemberKind_Net || aKind > TPCBClassMemberKind.eClassMemberKind_ObjectClass) { return vResult; }
        if (fMemberNames[(int)aKind] == null) { return vResult; }
        if (fMemberNames[(int)aKind].Count == 0) { return vResult; }
        if (aIndex < 0 || aIndex > fMemberNames[(int)aKind].Count - 1) { return vResult; }
        return fMemberNames[(int)aKind][aIndex];
    }

    /// <summary>
    /// Member names are looked up with IndexOf, so order does not matter: our Net names A, B match
    /// the other's B, A. DM_Name is passed through Unnull before the name comparison.
    /// </summary>
    public bool SameAs(IObjectClassCluster other)
    {
        var vResult = this.ObjectKind == other.DM_ObjectKind();
        if (!vResult) { return vResult; }

        vResult = DXP.StringUtils.SameText(this.ClassId, DXP.StringUtils.Unnull(other.DM_Name()));
        if (!vResult) { return vResult; }

        vResult = MemberCount() == other.DM_MemberCountAllKinds();
        if (!vResult) { return vResult; }

        for (TPCBClassMemberKind vMemberKind = 0; vMemberKind <= TPCBClassMemberKind.eClassMemberKind_ObjectClass; ++vMemberKind)
        {
            var vNames = fMemberNames[(int)vMemberKind];
            var vCount = 0;
            if (vNames != null)
            {
                vCount = vNames.Count;
            }

            // A null name list counts as zero members of that kind.
            vResult = (vCount == other.DM_MemberCount(vMemberKind));
            if (!vResult) { break; }

            if (vCount > 0)
            {
                for (var j = 0; j < vCount; ++j)
                {
                    if (vNames.IndexOf(other.DM_Members(vMemberKind, j)) == -1)
                    {
                        return false;
                    }
                }
            }
        }

        return vResult;
    }
}
