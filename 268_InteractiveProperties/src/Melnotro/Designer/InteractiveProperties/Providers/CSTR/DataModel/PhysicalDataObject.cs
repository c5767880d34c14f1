/*
 * Data object for the physical constraints page over an IPhysicalEntity parent. It lists
 * constraint sets as freshly built wrappers, removes a set by unwrapping the selected wrapper to
 * its entity, and exposes two clearance flags that write through to the parent and raise change
 * notification. The list and removal tolerate a missing typed parent; the flags do not.
 */
using System.Collections.Generic;
using Melnotro.Designer.InteractiveProperties.Contracts;
using ConstraintsManager.Contracts.Integration.IPP.Pages;

namespace Melnotro.Designer.InteractiveProperties.Providers.CSTR.DataModel
{
    public class PhysicalDataObject : BaseCstrDataObject
    {
        public PhysicalDataObject()
        {
        }

        public PhysicalDataObject(IPhysicalEntity parentObject, IDataObjectHelper dataObjectHelper)
            : base(parentObject, dataObjectHelper)
        {
        }

        /// <summary>
        /// Builds a new list on each read by indexing the parent's sets from 0 to count minus 1;
        /// empty when the typed parent is null.
        /// </summary>
        public List<global::InteractiveProperties.Providers.CSTR.DataModel.Wrappers.IPhysicalConstraintSetWrapper> ConstraintSets
        {
            get
            {
                var wrappers = new List<global::InteractiveProperties.Providers.CSTR.DataModel.Wrappers.IPhysicalConstraintSetWrapper>();

                if (ParentObject == null)
                    return wrappers;

                var count = ParentObject.GetConstraintSetCount();

                for (var i = 0; i < count; i++)
                {
                    var set = ParentObject.GetConstraintSet(i);
                    wrappers.Add(new global::InteractiveProperties.Providers.CSTR.DataModel.Wrappers.PhysicalConstraintSetWrapper(set));
                }

                return wrappers;
            }
        }

        protected new IPhysicalEntity ParentObject => base.ParentObject as IPhysicalEntity;

        public override int ObjectId => 2;

        /// <summary>
        /// Expects a non-null wrapper; a source object of another type, or a null typed parent,
        /// leaves the parent unchanged.
        /// </summary>
        public void RemoveConstraintSet(global::InteractiveProperties.Providers.CSTR.DataModel.Wrappers.IPhysicalConstraintSetWrapper selectedConstraintSet)
        {
            var set = selectedConstraintSet.GetSourceObject() as IPhysicalConstraintSetEntity;
            if (set != null)
                ParentObject?.RemoveConstraintSet(set);
        }

        /// <summary>
        /// Casts the parent directly, so the parent must be non-null and implement IIgnorePadToPad,
        /// or the get and set throw.
        /// </summary>
        public bool IgnorePadToPadClearanceWithinFootprint
        {
            get { return ((IIgnorePadToPad)ParentObject).IgnorePadToPadClearanceWithinFootprint; }
            set
            {
                ((IIgnorePadToPad)ParentObject).IgnorePadToPadClearanceWithinFootprint = value;
                // Raised after the write so bound views read the stored value again.
                OnPropertyChanged(nameof(IgnorePadToPadClearanceWithinFootprint));
            }
        }

        /// <summary>
        /// Same direct-cast rule, here requiring the parent to implement
        /// IIgnoreKeepoutPrimitivesClearance.
        /// </summary>
        public bool IgnoreKeepoutPrimitivesClearance
        {
            get { return ((IIgnoreKeepoutPrimitivesClearance)ParentObject).IgnoreKeepoutPrimitivesClearance; }
            set
            {
                ((IIgnoreKeepoutPrimitivesClearance)ParentObject).IgnoreKeepoutPrimitivesClearance = value;
                OnPropertyChanged(nameof(IgnoreKeepoutPrimitivesClearance));
            }
        }
    }
}
