/*
 * Represents a bus as a net adapter that also keeps its member net adapters in a local list.
 * Registering the bus in the constraints data adds a bus entry under the bus name when none
 * exists. AddConstraintNet changes only the local list and never calls the editor.
 */
using Melnotro.Sch.Core.Constraints.Interfaces;
using Melnotro.Sch.DataModel.RT_SchConstraintsManager;
using System;
using System.Collections.Generic;
using RT_SchConstraintsManager;

namespace Melnotro.Sch.Compilation.Adapters.Constraints
{
    public class ConstraintBusAdapter : ConstraintNetAdapter
    {
        private readonly List<ConstraintNetAdapter> constraintNetAdapters;

        public ConstraintBusAdapter(Guid objectId, DocumentFlattenedAdapter ownerDocumentAdapter, IConstraintsDataEditor constraintsDataEditor,
            Action registerConstraintsDataChange, string flattenedNetName, bool isAssigned)
            : base(objectId, ownerDocumentAdapter, constraintsDataEditor, registerConstraintsDataChange, flattenedNetName, isAssigned, false)
        {
            constraintNetAdapters = new List<ConstraintNetAdapter>();
        }

        public override void RegisterObjectInConstraintsData()
        {
            ConstraintsDataEditor.AddConstraintBusIfDoesNotExist(ObjectId, GetName());
        }

        /// <summary>
        /// Index must lie within 0..GetConstraintNetCount()-1; List indexing throws otherwise.
        /// </summary>
        public ISchConstraintNet GetConstraintNet(int index)
        {
            return constraintNetAdapters[index];
        }

        public int GetConstraintNetCount()
        {
            return constraintNetAdapters.Count;
        }

        public void AddConstraintNet(ConstraintNetAdapter constraintNetAdapter)
        {
            constraintNetAdapters.Add(constraintNetAdapter);
        }
    }
}
