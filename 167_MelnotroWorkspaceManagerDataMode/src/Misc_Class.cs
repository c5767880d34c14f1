/*
 * Defines five logical class types that group workspace objects: a class of differential pairs, a
 * class of nets, an xNet of nets, a class of xNets and a signal class of pin pairs. Each
 * constructor sets the object kind and builds a member list with its own compare function that
 * accepts duplicates. IsValidMemberKind limits members to a single object kind and rejects null.
 * GetState_RuleScope returns a scope expression with the class id inside single quotes. CreateThis
 * and DoCreateAdapter return a new instance and an adapter of the same type.
 */
using static DXP.Types;
using RT_ClientServerInterface;
using RT_Workspace;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Differential pair class object is that stores Differential Pair components
    /// </summary>
    internal class DifferentialPairClass : LogicalClass
    {
        public DifferentialPairClass(Connective aDocument)
        : base(aDocument)
        {
            ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdDifferentialPairClass;
            // Members are ordered with the differential-pair compare function, and duplicates are
            // accepted by the list.
            fMemberObjects = new ConnectiveList(this, DocumentUtils.CompareDifferentialPairs, TDuplicates.dupAccept, 10, 50);
        }

        protected override IAdapter DoCreateAdapter() => new DifferentialPairClassAdapter(this);

        protected override AbstractObject CreateThis(Connective aDocument) => new DifferentialPairClass(aDocument);

        /// <summary>
        /// The class id is inserted as-is, so an id of DP1 yields InDifferentialPairClass('DP1').
        /// </summary>
        public override string GetState_RuleScope() => "InDifferentialPairClass('" + ClassId + "')";

        public override bool IsValidMemberKind(Connective anObject)
        {
            if (anObject == null)
                return false;

            // Only differential pair objects qualify, so nets are grouped into pairs and those
            // pairs into this class.
            return anObject.ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdDifferentialPair;
        }
    }


    /// <summary>
    /// Net class object is that stores Net components
    /// </summary>
    internal class NetClass : LogicalClass
    {
        public NetClass(Connective aDocument)
        : base(aDocument)
        {
            ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdNetClass;
            // Nets are compared by name, the same member setup that xNet uses.
            fMemberObjects = new ConnectiveList(this, DocumentUtils.CompareNetNames, TDuplicates.dupAccept, 10, 50);
        }

        protected override IAdapter DoCreateAdapter() => new NetClassAdapter(this);

        protected override AbstractObject CreateThis(Connective aDocument) => new NetClass(aDocument);

        /// <summary>
        /// An id of Power yields InNetClass('Power').
        /// </summary>
        public override string GetState_RuleScope() => "InNetClass('" + ClassId + "')";

        public override bool IsValidMemberKind(Connective anObject)
        {
            if (anObject == null)
                return false;

            return anObject.ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdNet;
        }
    }

    
    /// <summary>
    /// xNet object is a group of net objects
    /// </summary>
    internal class xNet : LogicalClass
    {
        public xNet(Connective aDocument)
        : base(aDocument)
        {
            ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdxNet;
            // Same member rules as NetClass; the two differ only in object kind, adapter and scope
            // text.
            fMemberObjects = new ConnectiveList(this, DocumentUtils.CompareNetNames, TDuplicates.dupAccept, 10, 50);
        }

        protected override IAdapter DoCreateAdapter() => new xNetAdapter(this); 

        protected override AbstractObject CreateThis(Connective aDocument) => new xNet(aDocument);

        /// <summary>
        /// Built with interpolation in the same format as the other scopes; an id of X1 gives
        /// InxNet('X1').
        /// </summary>
        public override string GetState_RuleScope() => $"InxNet('{ClassId}')";

        public override bool IsValidMemberKind(Connective anObject)
        {
            if (anObject == null)
                return false;

            return anObject.ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdNet;
        }
    }


    /// <summary>
    /// xNetClass object is a group of xNet objects
    /// </summary>
    internal class xNetClass : LogicalClass
    {
        public xNetClass(Connective aDocument)
        : base(aDocument)
        {
            ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdxNetClass;
            // Members here are themselves classes, so the general class compare function orders
            // them.
            fMemberObjects = new ConnectiveList(this, BasicUtils.CompareClasses, TDuplicates.dupAccept, 10, 50);
        }

        protected override IAdapter DoCreateAdapter() => new xNetClassAdapter(this);

        protected override AbstractObject CreateThis(Connective aDocument) => new xNetClass(aDocument);

        public override string GetState_RuleScope() => "InxNetClass('" + ClassId + "')";

        public override bool IsValidMemberKind(Connective anObject)
        {
            if (anObject == null)
                return false;

            // Only xNet groups are accepted, not plain nets, which gives a two-level grouping:
            // nets into xNets, xNets into this class.
            return anObject.ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdxNet;
        }
    }


    /// <summary>
    /// xSignalClass object is a group of xPin2Pin objects
    /// </summary>
    internal class xSignalClass : LogicalClass
    {
        public xSignalClass(Connective aDocument)
        : base(aDocument)
        {
            ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdxSignalClass;
            // Members are ordered with the pin-pair compare function, and duplicates are accepted.
            fMemberObjects = new ConnectiveList(this, BasicUtils.ComparePinPairs, TDuplicates.dupAccept, 10, 50);
        }

        protected override IAdapter DoCreateAdapter() => new xSignalClassAdapter(this);

        protected override AbstractObject CreateThis(Connective aDocument) => new xSignalClass(aDocument);

        public override string GetState_RuleScope() => "InxSignalClass('" + ClassId + "')";

        public override bool IsValidMemberKind(Connective anObject)
        {
            if (anObject == null)
                return false;

            // Only pin-pair objects qualify; any other kind, and null, is refused.
            return anObject.ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdPinPair;
        }
    }
}
