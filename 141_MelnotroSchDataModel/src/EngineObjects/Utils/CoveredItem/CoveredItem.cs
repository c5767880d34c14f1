/*
 * Refers to a schematic graphical object from a harness layout covering by unique id, and resolves
 * the object through the owner's document. The id and the cached object are kept in step: setting
 * either one updates the other. The lookup only works when Owner is a SchDataObject whose document
 * is an ISchDataDocument, and gives null otherwise.
 */
using System;
using Melnotro.Sch.Interfaces.Objects.Harness;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.CoveredItem
{
    public abstract class CoveredItem : Rt_Schematic.ICoveredItem, ICloneable
    {
        #region Class variables

        /// <summary>
        /// Cached object. Null means it is not resolved yet or the lookup found nothing.
        /// </summary>
        private IGraphicalObject graphicalObject;

        #endregion

        #region Properties

        protected ISchDataHarnessLayoutCovering Owner { get; private set; }
        public string ObjectUniqueId { get; set; }

        public IGraphicalObject GraphicalObject
        {
            get
            {
                // The lookup is retried on each access while the cache is empty and an id is set,
                // so an object that appears in the document later is still found.
                if ((graphicalObject == null) && !string.IsNullOrEmpty(ObjectUniqueId))
                {
                    graphicalObject = GetObjectByUniqueId(ObjectUniqueId);
                }
                return graphicalObject;
            }
        }

        #endregion

        #region Constructor
        protected CoveredItem(ISchDataHarnessLayoutCovering owner, string objectUniqueId)
        {
            Owner = owner;
            // Owner must be set before this call, because GetObjectByUniqueId reads it.
            graphicalObject = GetObjectByUniqueId(objectUniqueId);
            ObjectUniqueId = objectUniqueId;
        }

        protected CoveredItem(ISchDataHarnessLayoutCovering owner, IGraphicalObject graphicalObject)
        {
            Owner = owner;
            this.graphicalObject = graphicalObject;
            // A null graphicalObject throws here, so callers holding only an id must use the other
            // constructor.
            ObjectUniqueId = graphicalObject.GetState_UniqueId();
        }

        #endregion

        #region ISch_CoveredItem methods

        public string GetState_UniqueId()
        {
            return ObjectUniqueId;
        }

        public Rt_Schematic.ISch_GraphicalObject GetState_GraphicalObject()
        {
            return GraphicalObject as Rt_Schematic.ISch_GraphicalObject;
        }

        public Rt_Schematic.ISch_HarnessLayoutCovering GetState_Owner()
        {
            return Owner as Rt_Schematic.ISch_HarnessLayoutCovering;
        }

        public virtual bool GetState_CanBeAtBeginningOrEnd()
        {
            return false;
        }

        public void SetState_UniqueId(string uniqueId)
        {
            // The comparison ignores case, so changing "ABC" to "abc" keeps both the old id and
            // the cached object.
            if (!string.Equals(ObjectUniqueId, uniqueId, StringComparison.OrdinalIgnoreCase))
            {
                ObjectUniqueId = uniqueId;
                graphicalObject = GetObjectByUniqueId(ObjectUniqueId);
            }
        }

        public void SetState_GraphicalObject(Rt_Schematic.ISch_GraphicalObject newGraphicalObject)
        {
            graphicalObject = newGraphicalObject as IGraphicalObject;
            // The id is taken from the object, so a null argument throws after the cache has
            // already been cleared.
            ObjectUniqueId = newGraphicalObject.GetState_UniqueId();
        }

        public void SetState_Owner(Rt_Schematic.ISch_HarnessLayoutCovering owner)
        {
            // Stores the data object behind the wrapper. A wrapper that is not an IDataObjectOwner
            // leaves Owner null, and the cached object is kept.
            Owner = (owner as Melnotro.Sch.DataModel.EngineObjects.Interfaces.IDataObjectOwner)?.GetDataObject()
                as ISchDataHarnessLayoutCovering;
        }
        #endregion

        private IGraphicalObject GetObjectByUniqueId(string uniqueId)
        {
            // Any null step, whether owner, document or found item, gives null. The result is the
            // found item's owner cast to IGraphicalObject.
            return ((Owner as Melnotro.Sch.DataModel.Objects.SchDataObject)?.GetDocument() as Melnotro.Sch.Interfaces.Objects.ISchDataDocument)?.GetObjectByUniqueId(uniqueId)?.GetOwner() as IGraphicalObject;
        }

        #region ICloneable implementation

        public abstract object Clone();

        #endregion
    }
}
