/*
 * Data object for the electrical nets page over an IElectricalNetsEntity parent. It lists the
 * parent's constraint sets as wrappers built fresh on each read, and removes a set by unwrapping
 * the chosen wrapper back to its entity. Both paths go through the typed ParentObject, which is
 * null when the base parent has another type.
 */
using System.Collections.Generic;
using Melnotro.Designer.InteractiveProperties.Contracts;
using ConstraintsManager.Contracts.Integration.IPP.Pages;
using InteractiveProperties.Providers.CSTR.DataModel.Wrappers;

namespace Melnotro.Designer.InteractiveProperties.Providers.CSTR.DataModel
{
    public class ElectricalNetsDataObject : BaseCstrDataObject
    {
        public ElectricalNetsDataObject()
        {
        }

        public ElectricalNetsDataObject(IElectricalNetsEntity parentObject, IDataObjectHelper dataObjectHelper)
            : base(parentObject, dataObjectHelper)
        {
        }

        /// <summary>
        /// Returns a new snapshot list on each get, so later changes to the parent are not seen by
        /// a list already taken; empty when there is no typed parent, e.g. a count of 3 yields
        /// wrappers for indexes 0 through 2.
        /// </summary>
        public List<IElectricalNetsConstraintSetWrapper> ConstraintSets
        {
            get
            {
                var wrappers = new List<IElectricalNetsConstraintSetWrapper>();

                if (ParentObject == null)
                    return wrappers;

                var count = ParentObject.GetConstraintSetCount();

                for (var i = 0; i < count; i++)
                {
                    var set = ParentObject.GetConstraintSet(i);
                    wrappers.Add(new ElectricalNetsConstraintSetWrapper(set));
                }

                return wrappers;
            }
        }

        /// <summary>
        /// Expects a non-null wrapper; if its source object is not a nets constraint set entity, or
        /// there is no typed parent, nothing is removed.
        /// </summary>
        public void RemoveConstraintSet(IElectricalNetsConstraintSetWrapper selectedConstraintSet)
        {
            var set = selectedConstraintSet.GetSourceObject() as IElectricalNetsConstraintSetEntity;
            if (set != null)
                ParentObject?.RemoveConstraintSet(set);
        }

        protected new IElectricalNetsEntity ParentObject => base.ParentObject as IElectricalNetsEntity;

        public override int ObjectId => 4;
    }
}
