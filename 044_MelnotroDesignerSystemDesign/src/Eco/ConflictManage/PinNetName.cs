/*
 * Base types for conflicts stored as logical objects in the document. ConflictBase holds the
 * conflict kind, a resolved flag and an optional list of related objects. Conflict<TObject,
 * TValue> adds the affected object and the value it had before the change. It counts as valid only
 * while all these objects are still in a document and the value still differs.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Rt_SystemDesign.Interfaces;

namespace Melnotro.Designer.SystemDesign.Eco.ConflictManage
{
    public abstract class Conflict<TObject, TValue> : ConflictBase
        where TObject : BaseLogicalObject
    {
        public abstract TValue CurrentValue { get; }

        public Conflict(int id) : base(id)
        {
        }

        #region Struct Impl

        public TObject Obj { get; set; }
        public override BaseLogicalObject Object => Obj;

        public TValue OldValue { get; set; }

        /// <summary>
        /// object.Equals handles null on either side. Example: with OldValue N1, a pin renamed to
        /// N2 is valid; renamed back to N1 it is not.
        /// </summary>
        public override bool IsValid => base.IsValid
            && Object?.Document is not null
            && !object.Equals(OldValue, CurrentValue);

        /// <summary>
        /// The cast throws InvalidCastException if source is a different conflict type.
        /// </summary>
        public override void Assign(BaseLogicalObject source, System.Func<int> getId)
        {
            Conflict<TObject, TValue> p = (Conflict<TObject, TValue>)source;
            Obj = p.Obj;
            OldValue = p.OldValue;
        }
        #endregion

    }

    public abstract class ConflictBase : BaseLogicalObject
    {
        public ConflictBase(int id) : base(id)
        {
        }

        public override LogicalObjectKind Kind => LogicalObjectKind.Conflict;

        public abstract TSdConflictKind ConflictKind { get; }

        public abstract BaseLogicalObject Object { get; }

        /// <summary>
        /// True when there are no related objects.
        /// </summary>
        public virtual bool IsValid => !RelatedObjects.Any(obj => obj.Document is null);
        public bool IsResolved { get; set; }


        private List<BaseLogicalObject> relatedObjects = null;
        /// <summary>
        /// Stays null until something is added, yet callers always get a sequence, never null.
        /// </summary>
        public IEnumerable<BaseLogicalObject> RelatedObjects => this.relatedObjects ?? Enumerable.Empty<BaseLogicalObject>();

        public void AddRelatedObjects(IEnumerable<BaseLogicalObject> objects)
        {
            // Null or empty input returns without allocating the list.
            if (objects.IsNullOrEmpty())
            {
                return;
            }
            if (this.relatedObjects is null)
            {
                this.relatedObjects = new List<BaseLogicalObject>();
            }
            this.relatedObjects.AddRange(objects);
        }
    }
}
