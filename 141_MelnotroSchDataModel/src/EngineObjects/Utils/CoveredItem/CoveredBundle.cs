/*
 * Represents a harness bundle held in a covering, and unlike the base item it may sit at the
 * beginning or end. Clone keeps the same owner and rebuilds the item from the graphical object
 * when it resolves, and otherwise from the unique id.
 */
using Melnotro.Sch.Interfaces.Objects.Harness;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.CoveredItem
{
    public class CoveredBundle : CoveredItem
    {
        #region Constructor

        public CoveredBundle(ISchDataHarnessLayoutCovering owner, string objectUniqueId) : base(owner, objectUniqueId) { }

        public CoveredBundle(ISchDataHarnessLayoutCovering owner, IGraphicalObject graphicalObject) : base(owner, graphicalObject) { }

        #endregion


        public override bool GetState_CanBeAtBeginningOrEnd()
        {
            return true;
        }
        public override object Clone()
        {
            return GraphicalObject != null ? new CoveredBundle(GetState_Owner() as ISchDataHarnessLayoutCovering, GraphicalObject) :
                                             new CoveredBundle(GetState_Owner() as ISchDataHarnessLayoutCovering, ObjectUniqueId);
        }
    }
}
