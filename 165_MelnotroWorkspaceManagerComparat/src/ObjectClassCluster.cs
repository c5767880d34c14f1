/*
 * Wraps an IObjectClassCluster and exposes its name, its member objects grouped by member kind,
 * and a comparison handed to the underlying interface.
 */
using DXP;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Comparators
{
    class ObjectClassCluster : DMObject
    {
        /// <summary>
        /// One slot per member kind, indexed by the kind's integer value. A slot stays null until
        /// that kind is first requested.
        /// </summary>
        private DMObjectList[] classMembers;

        private IObjectClassCluster ObjectClassClusterIntf { get; set; }
        public string Name { get; }

        public ObjectClassCluster(IObjectClassCluster objectClassCluster) : base(objectClassCluster)
        {
            ObjectClassClusterIntf = objectClassCluster;

            Name = objectClassCluster.DM_Name().Unnull();
            classMembers = new DMObjectList[10];
        }

        /// <summary>
        /// Builds the list for this kind on the first call and returns the same cached list
        /// afterwards, so later changes in the cluster are not seen. The kind's value must lie in
        /// 0..9, or the array index throws.
        /// </summary>
        public DMObjectList ClassMembers(TPCBClassMemberKind kind)
        {
            int indexKind = (int)kind;
            if (classMembers[indexKind] == null)
            {
                classMembers[indexKind] = new DMObjectList(OwnerDocument);
                int count = ObjectClassClusterIntf.DM_MemberCount( kind );
                for (int i = 0; i < count; i++)
                {
                    DMObject classMemeber = WrapperFactory.Instance.GetOrCreateWrapper( ObjectClassClusterIntf.DM_MemberObjects( kind, i ) );
                    classMembers[indexKind].Add(classMemeber);
                }
            }
            return classMembers[indexKind];
        }

        /// <summary>
        /// other must not be null. The result is decided entirely by DM_SameAs on the two
        /// interfaces.
        /// </summary>
        public bool SameAs(ObjectClassCluster other)
        {
            return ObjectClassClusterIntf.DM_SameAs( other.ObjectClassClusterIntf );
        }
    }
}
