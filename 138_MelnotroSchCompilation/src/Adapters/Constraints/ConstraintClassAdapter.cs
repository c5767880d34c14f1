/*
 * Base for constraint classes, which are named groups of constraint objects held both in the
 * constraints data and in a local list of member adapters. Renames and membership changes go to
 * the IConstraintsDataEditor first. Only on success does the class notify through
 * RegisterConstraintsDataChange and update its local state. Subclasses decide which object
 * adapters a class accepts, which editor calls add or remove a member, and what runs after each
 * change.
 */
using Melnotro.Sch.Core.Constraints.Interfaces;
using Melnotro.Sch.DataModel.RT_SchConstraintsManager;
using System;
using System.Collections.Generic;
using RT_SchConstraintsManager;

namespace Melnotro.Sch.Compilation.Adapters.Constraints
{
    public abstract class ConstraintClassAdapter : ConstraintObjectAdapter, ISchConstraintClass
    {
        /// <summary>
        /// Local mirror of the members; changed only after the editor confirms an add or remove.
        /// </summary>
        protected List<ConstraintObjectAdapter> ConstraintObjectAdapters { get; }

        /// <summary>
        /// Set once at construction and only reported by IsPredefined; nothing here restricts
        /// renaming or membership for predefined classes.
        /// </summary>
        private readonly bool isPredefined;

        private string className;

        protected ConstraintClassAdapter(Guid objectId, DocumentFlattenedAdapter ownerDocumentAdapter, 
            IConstraintsDataEditor constraintsDataEditor, Action registerConstraintsDataChange, string className, bool isPredefined = false)
            : base(objectId, ownerDocumentAdapter, constraintsDataEditor, registerConstraintsDataChange)
        {
            ConstraintObjectAdapters = new List<ConstraintObjectAdapter>();
            this.isPredefined = isPredefined;
            this.className = className;
        }

        public override string GetName()
        {
            return className;
        }

        public bool IsPredefined()
        {
            return isPredefined;
        }

        public bool SetName(string newName)
        {
            if (ConstraintsDataEditor.SetConstraintClassName(ObjectId, newName))
            {
                className = newName;
                RegisterConstraintsDataChange();
                return true;
            }

            return false;
        }

        /// <summary>
        /// The type check rejects foreign objects before any data is touched. The class registers
        /// itself before the editor is asked to add the member. The member registers itself only
        /// after the add succeeded and the subclass hook ran. A false from the editor leaves the
        /// local list unchanged and sends no change notification.
        /// </summary>
        public bool AddConstraintObject(ISchConstraintObject constraintObject)
        {
            if (!IsAdapterOfCorrectType(constraintObject, out var constraintObjectAdapter))
            {
                return false;
            }

            RegisterObjectInConstraintsData();
            if (TryAddObjectToConstraintClass(constraintObjectAdapter.ObjectId))
            {
                RegisterConstraintsDataChange();
                SynchronizeContainedObjectAfterAdd(constraintObjectAdapter);
                constraintObjectAdapter.RegisterObjectInConstraintsData();
                ConstraintObjectAdapters.Add(constraintObjectAdapter);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Mirrors AddConstraintObject, but the member adapter itself is not registered again;
        /// List.Remove deletes only the first matching reference.
        /// </summary>
        public bool RemoveConstraintObject(ISchConstraintObject constraintObject)
        {
            if (!IsAdapterOfCorrectType(constraintObject, out var constraintObjectAdapter))
            {
                return false;
            }

            RegisterObjectInConstraintsData();
            if (TryRemoveObjectFromConstraintClass(constraintObjectAdapter.ObjectId))
            {
                RegisterConstraintsDataChange();
                SynchronizeContainedObjectAfterRemove(constraintObjectAdapter);
                ConstraintObjectAdapters.Remove(constraintObjectAdapter);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the live list behind a read-only view, so callers see later adds and removes.
        /// </summary>
        public IReadOnlyList<ISchConstraintObject> GetConstraintObjects()
        {
            return ConstraintObjectAdapters;
        }

        public ISchConstraintObject GetConstraintObject(int index)
        {
            return ConstraintObjectAdapters[index];
        }

        public int GetConstraintObjectCount()
        {
            return ConstraintObjectAdapters.Count;
        }

        /// <summary>
        /// Returns false for objects this class kind cannot hold; on true the out parameter carries
        /// the cast adapter.
        /// </summary>
        protected abstract bool IsAdapterOfCorrectType(ISchConstraintObject constraintObject, out ConstraintObjectAdapter constraintObjectAdapter);

        protected abstract bool TryAddObjectToConstraintClass(Guid constraintObjectId);

        protected abstract bool TryRemoveObjectFromConstraintClass(Guid constraintObjectId);

        /// <summary>
        /// Empty by default; runs after the editor add and before the member registers itself.
        /// </summary>
        protected virtual void SynchronizeContainedObjectAfterAdd(ConstraintObjectAdapter constraintObject)
        {
        }

        protected virtual void SynchronizeContainedObjectAfterRemove(ConstraintObjectAdapter constraintObject)
        {
        }
    }
}
