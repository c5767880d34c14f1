using Melnotro.Sch.Interfaces.Objects.Harness;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.CoveredItem
{
    public class CoveredComponent : CoveredItem
    {
        #region Properties

        //	Pin designator from/to which the components(pins) are covered
        public string FirstPin { get; }
        /// <summary>
        /// Pin range kept as given; nothing here checks that the pins exist.
        /// </summary>
        public string LastPin { get; }

        #endregion
        #region Constructor

        public CoveredComponent(ISchDataHarnessLayoutCovering owner, string objectUniqueId, string firstPin, string lastPin) : base(owner, objectUniqueId)
        {
            FirstPin = firstPin;
            LastPin = lastPin;
        }
        public CoveredComponent(ISchDataHarnessLayoutCovering owner, IGraphicalObject graphicalObject, string firstPin, string lastPin) : base(owner, graphicalObject)
        {
            FirstPin = firstPin;
            LastPin = lastPin;
        }

        #endregion

        public override object Clone()
        {
            // Clones by object when it resolves, otherwise by id alone, since the object
            // constructor would throw on a null object.
            var owner = GetState_Owner() as ISchDataHarnessLayoutCovering;
            if (GraphicalObject == null)
                return new CoveredComponent(owner, ObjectUniqueId, FirstPin, LastPin);
            return new CoveredComponent(owner, GraphicalObject, FirstPin, LastPin)
            { ObjectUniqueId = ObjectUniqueId };
        }
    }
}
