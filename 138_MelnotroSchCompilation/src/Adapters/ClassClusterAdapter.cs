/*
 * Represents a named cluster of component classes, net classes and other clusters, owned by one
 * physical document. Members enter through the Add methods, which keep each list free of repeated
 * names, and are read back by member kind, through a count and an index. DM_SameAs compares with
 * another cluster by kind, case-insensitive name and total member count first, then kind by kind
 * by matching member names in any order.
 */
using Melnotro.Sch.SignalCreator.Model;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters;

public class ClassClusterAdapter : ObjectClassBaseAdapter, IObjectClassCluster
{
    /// <summary>
    /// One list per member kind; AddMember keeps names unique within each list, and insertion order
    /// is the index order that DM_MemberObjects and DM_Members expose.
    /// </summary>
    private readonly List<ComponentClassAdapter> componentClasses = [];
    private readonly List<NetClassAdapter> netClasses = [];
    private readonly List<ClassClusterAdapter> classClusters = [];

    public DocumentPhysicalAdapter OwnerDocument { get; }

    public ClassClusterAdapter(Layer3Id id, string name, DocumentPhysicalAdapter ownerDocument) : base(id, name)
    {
        OwnerDocument = ownerDocument;
    }

    internal override IDMObjectType ObjectType() => IDMObjectType.eClassCluster;

    public void AddComponentClass(ComponentClassAdapter componentClass)
    {
        AddMember(componentClass, componentClasses);
    }

    public void AddNetClass(NetClassAdapter netClass)
    {
        AddMember(netClass, netClasses);
    }

    public void AddClassCluster(ClassClusterAdapter classCluster)
    {
        // A cluster with the same Id as this one is not added, so a cluster never lists itself.
        if (Id != classCluster.Id)
        {
            AddMember(classCluster, classClusters);
        }
    }

    /// <summary>
    /// Adds the member only when no entry already has the same Name by case-sensitive equality, so
    /// the first one added wins. For example, adding net classes "PWR", "PWR" and "pwr" leaves two
    /// entries: "PWR" and "pwr".
    /// </summary>
    private static void AddMember<T>(T member, List<T> members) where T : ObjectClassBaseAdapter
    {
        if (!members.Exists(m => m.Name == member.Name))
        {
            members.Add(member);
        }
    }

    public override string DM_LongDescriptorString()
    {
        return Name;
    }

    public override IDocument DM_OwnerDocument()
    {
        return OwnerDocument;
    }

    public override TWorkspaceObjectId DM_ObjectKind()
    {
        return TWorkspaceObjectId.eIdClassCluster;
    }

    public string DM_Name()
    {
        return Name;
    }

    public int DM_MemberCount(TPCBClassMemberKind kind)
    {
        return kind switch
        {
            TPCBClassMemberKind.eClassMemberKind_Component => componentClasses.Count,
            TPCBClassMemberKind.eClassMemberKind_Net => netClasses.Count,
            TPCBClassMemberKind.eClassMemberKind_ObjectClass => classClusters.Count,
            _ => 0
        };
    }

    /// <summary>
    /// The index must be below the count DM_MemberCount gives for the same kind, or the list
    /// indexer throws ArgumentOutOfRangeException; unknown kinds return null without using the
    /// index.
    /// </summary>
    public IDMObject? DM_MemberObjects(TPCBClassMemberKind kind, int index)
    {
        return kind switch
        {
            TPCBClassMemberKind.eClassMemberKind_Component => componentClasses[index],
            TPCBClassMemberKind.eClassMemberKind_Net => netClasses[index],
            TPCBClassMemberKind.eClassMemberKind_ObjectClass => classClusters[index],
            _ => null
        };
    }

    public string? DM_Members(TPCBClassMemberKind kind, int index)
    {
        return kind switch
        {
            TPCBClassMemberKind.eClassMemberKind_Component => componentClasses[index].Name,
            TPCBClassMemberKind.eClassMemberKind_Net => netClasses[index].Name,
            TPCBClassMemberKind.eClassMemberKind_ObjectClass => classClusters[index].Name,
            _ => null
        };
    }

    public int DM_MemberCountAllKinds()
    {
        return componentClasses.Count + netClasses.Count + classClusters.Count;
    }

    public bool DM_SameAs(IObjectClassCluster other)
    {
        bool result = true;
        // A differing kind, name (ignoring case) or total member count settles the answer as false
        // before any member is looked at.
        if (DM_ObjectKind() != other.DM_ObjectKind() ||
            !string.Equals(DM_Name(), other.DM_Name(), StringComparison.OrdinalIgnoreCase) ||
            DM_MemberCountAllKinds() != other.DM_MemberCountAllKinds())
        {
            result = false;
        }

        else
            foreach (TPCBClassMemberKind kind in Enum.GetValues(typeof(TPCBClassMemberKind)))
            {
                // At least one member kind doesn't match by...
                switch (kind)
                {
                    case TPCBClassMemberKind.eClassMemberKind_Component:
                        result = DMCompare(componentClasses);
                        break;

                    case TPCBClassMemberKind.eClassMemberKind_Net:
                        result = DMCompare(netClasses);
                        break;

                    case TPCBClassMemberKind.eClassMemberKind_ObjectClass:
                        result = DMCompare(classClusters);
                        break;

                    default:
                        // The other cluster must have no members of a kind this cluster doesn't
                        // store.
                        result = other.DM_MemberCount(kind) == 0;
                        break;
                }

                // Stops at the first failing kind so a later matching kind can't overwrite the
                // false result.
                if (!result)
                    break;

                // Captures kind and other from the loop. With equal counts, each name the other
                // cluster gives at index i must exist somewhere in this list by case-sensitive
                // equality, so order doesn't matter: components ["A","B"] here and ["B","A"] there
                // match.
                bool DMCompare<T>(List<T> members) where T : ObjectClassBaseAdapter // ... comparing the count of the individual members of this kind
                {
                    bool result = true;
                    if (members.Count != other.DM_MemberCount(kind))
                    {
                        result = false;
                    }
                    else
                        for (int i = 0; i < members.Count; i++)
                        {
                            // ... or at least one member kind doesn't match by...
                            // ... comparing the names of the corresponding members
                            if (!members.Exists(m => string.Equals(m.Name, other.DM_Members(kind, i))))
                            {
                                result = false;
                                break;
                            }
                        }

                    return result;
                }
            }

        return result;
    }
}
