/*
 * Exposes a ClassCluster model object as IObjectClassCluster, with member counts, names and
 * objects looked up by member kind and index.
 */
using Basic;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ClassClusterAdapter : ConnectiveAdapter, IObjectClassCluster
    {
        public ClassClusterAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject) { }
        ClassCluster AdaptedObject { get { return GetAdaptedObject<ClassCluster>(); } }

        public int DM_MemberCount(TPCBClassMemberKind argKind)
        {
            return AdaptedObject.MemberCountByKind(argKind);
        }

        /// <summary>
        /// Counts members across every kind, while DM_MemberCount limits the count to one kind.
        /// </summary>
        public int DM_MemberCountAllKinds()
        {
            return AdaptedObject.MemberCount();
        }

        public IDMObject DM_MemberObjects(TPCBClassMemberKind argKind, int argIndex)
        {
            BasicUtils.ObjectSupports<IDMObject>(AdaptedObject.GetMemberObject(argKind, argIndex),
                                                 out IDMObject result);
            return result;
        }

        public string DM_Members(TPCBClassMemberKind argKind, int argIndex)
        {
            return AdaptedObject.MemberName(argKind, argIndex);
        }

        public string DM_Name()
        {
            // The cluster's name is its ClassId.
            return AdaptedObject.ClassId;
        }

        public bool DM_SameAs(IObjectClassCluster argOther)
        {
            // The other cluster is passed to the model still as an interface, not unwrapped to its
            // ClassCluster.
            return AdaptedObject.SameAs(argOther);
        }
    }
}
