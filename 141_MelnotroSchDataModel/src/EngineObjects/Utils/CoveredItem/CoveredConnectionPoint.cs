/*
 * Represents a connection point held in a covering, keeping the base rule that it cannot sit at
 * the beginning or end.
 */
using Melnotro.Sch.Interfaces.Objects.Harness;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.CoveredItem
{
    public class CoveredConnectionPoint : CoveredItem
    {
        #region Constructor

        public CoveredConnectionPoint(ISchDataHarnessLayoutCovering owner, string objectUniqueId) : base(owner, objectUniqueId) { }

        public CoveredConnectionPoint(ISchDataHarnessLayoutCovering owner, IGraphicalObject graphicalObject) : base(owner, graphicalObject) { }

        #endregion

        public override object Clone()
        {
            // Same as the component clone: by object when it resolves, otherwise by id alone.
            var owner = GetState_Owner() as ISchDataHarnessLayoutCovering;
            if (GraphicalObject == null)
                return new CoveredConnectionPoint(owner, ObjectUniqueId);
            // The initializer gives the clone the source's stored id even if the resolved object
            // reports a different one.
            return new CoveredConnectionPoint(owner, GraphicalObject)
            { ObjectUniqueId = ObjectUniqueId };
        }
    }
}
