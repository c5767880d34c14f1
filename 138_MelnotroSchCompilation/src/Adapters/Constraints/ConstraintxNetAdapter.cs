/*
 * Represents an xNet for the constraints manager by keeping in-memory lists of its member net
 * adapters, its pin-pair adapters and its classes, and mirroring that membership into the
 * constraints data through the editor. AddConstraintNet and RemoveConstraintNet first make sure
 * the xNet itself is registered, then change the stored data. Only when the editor succeeds do
 * they raise the change callback and update the local list. The AddConstraintNetAdapter,
 * AddConstraintNetAdapters and AddConstraintPinPairAdapter methods, along with the class link
 * methods, touch only the local lists. Registration hands the editor the ids of the current
 * members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Compilation.AdaptersUtils.Constraints;
using Melnotro.Sch.Core.Constraints.Interfaces;
using RT_SchConstraintsManager;

namespace Melnotro.Sch.Compilation.Adapters.Constraints
{
    public class ConstraintxNetAdapter : ConstraintNodesContainerAdapter, ISchConstraintxNet
    {
        private readonly List<ConstraintNetAdapter> constraintNetAdapters = new List<ConstraintNetAdapter>();
        private readonly List<ConstraintPinPairAdapter> constraintPinPairAdapters = new List<ConstraintPinPairAdapter>();
        private readonly List<ConstraintxNetClassAdapter> constraintxNetClassAdapters = new List<ConstraintxNetClassAdapter>();
        /// <summary>
        /// Not readonly, because SetName replaces it. That rename changes neither the stored data
        /// nor the change callback.
        /// </summary>
        private string xNetName;

        public IReadOnlyList<ConstraintNetAdapter> ConstraintNetAdapters => constraintNetAdapters;

        /// <summary>
        /// Passes null for the owner document, the editor and the change callback. Each editing
        /// path in this type goes through the editor or the callback.
        /// </summary>
        public ConstraintxNetAdapter(Guid objectId, string xNetName)
            : this(objectId, null, null, null, xNetName)
        {

        }

        public ConstraintxNetAdapter(Guid objectId, DocumentFlattenedAdapter ownerDocumentAdapter, IConstraintsDataEditor constraintsDataEditor, Action registerConstraintsDataChange, string xNetName)
            : base(objectId, ownerDocumentAdapter, constraintsDataEditor, registerConstraintsDataChange)
        {
            this.xNetName = xNetName;
        }

        public override string GetName()
        {
            return xNetName;
        }

        public override string GetScopeExpression()
        {
            return RuleScopesNamesUtils.ForxNet(xNetName);
        }

        public void SetName(string newxNetName)
        {
            xNetName = newxNetName;
        }

        public override uint GetMatrixItemType()
        {
            return (uint)RT_PCB.TMatrixItemType.mXNet;
        }

        public override void RegisterObjectInConstraintsData()
        {
            // The id getters are passed as delegates, so the Select over the member lists is
            // enumerated only when the editor uses them. Member nets and pin pairs are registered
            // only when the editor returns a non-null result.
            if (this.ConstraintsDataEditor.AddConstraintxNetIfDoesNotExist(ObjectId, xNetName, GetConstraintNetsIds, GetConstraintPinPairsIds) != null)
            {
                constraintNetAdapters.ForEach(constraintNetAdapter => constraintNetAdapter.RegisterObjectInConstraintsData());
                constraintPinPairAdapters.ForEach(constraintPinPairAdapter => constraintPinPairAdapter.RegisterObjectInConstraintsData());
            }
        }

        public ISchConstraintNet GetConstraintNet(int index)
        {
            return constraintNetAdapters[index];
        }

        public int GetConstraintNetCount()
        {
            return constraintNetAdapters.Count;
        }

        public bool AddConstraintNet(ISchConstraintNet constraintNet)
        {
            // Any other ISchConstraintNet implementation is rejected with false and nothing else
            // happens.
            if (!(constraintNet is ConstraintNetAdapter constraintNetAdapter))
                return false;

            // The xNet is registered before the link is made. This registration stays in place
            // even when AddNetToxNet then returns false.
            RegisterObjectInConstraintsData();
            // On success the callback runs first, then the net itself is registered, then it joins
            // the local list. On failure the local list is left as it was.
            if (ConstraintsDataEditor.AddNetToxNet(ObjectId, constraintNetAdapter.ObjectId))
            {
                RegisterConstraintsDataChange();
                constraintNetAdapter.RegisterObjectInConstraintsData();
                constraintNetAdapters.Add(constraintNetAdapter);
                return true;
            }

            return false;
        }

        public bool RemoveConstraintNet(ISchConstraintNet constraintNet)
        {
            if (!(constraintNet is ConstraintNetAdapter constraintNetAdapter))
                return false;

            RegisterObjectInConstraintsData();

            // Removing the net unlinks it from this xNet only; the net's own entry in the
            // constraints data is not removed here.
            if (ConstraintsDataEditor.RemoveNetFromxNet(ObjectId, constraintNetAdapter.ObjectId))
            {
                RegisterConstraintsDataChange();
                constraintNetAdapters.Remove(constraintNetAdapter);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Appends without checking for duplicates and without touching the constraints data or the
        /// change callback.
        /// </summary>
        public void AddConstraintNetAdapter(ConstraintNetAdapter constraintNetAdapter)
        {
            constraintNetAdapters.Add(constraintNetAdapter);
        }

        public void AddConstraintNetAdapters(IEnumerable<ConstraintNetAdapter> newConstraintNetAdapters) 
        {
            constraintNetAdapters.AddRange(newConstraintNetAdapters); 
        }

        public ISchConstraintPinPair GetConstraintPinPair(int index)
        {
            return constraintPinPairAdapters[index];
        }

        public int GetConstraintPinPairCount()
        {
            return constraintPinPairAdapters.Count;
        }

        public void AddConstraintPinPairAdapter(ConstraintPinPairAdapter constraintPinPairAdapter)
        {
            constraintPinPairAdapters.Add(constraintPinPairAdapter);
        }

        public void InitConstraintNodes()
        {
            InitConstraintNodeAdapters(ConstraintxNetAdapterUtils.CollectConstraintNodeAdapters(this, this.OwnerDocumentAdapter, null));
        }

        /// <summary>
        /// Only the local class list changes here; the class adapter's own member list is
        /// maintained by ConstraintxNetClassAdapter.AddConstraintxNet.
        /// </summary>
        public void AddConstraintxNetClass(ConstraintxNetClassAdapter constraintxNetClassAdapter)
        {
            constraintxNetClassAdapters.Add(constraintxNetClassAdapter);
        }

        public void RemoveConstraintxNetClass(ConstraintxNetClassAdapter constraintxNetClassAdapter)
        {
            constraintxNetClassAdapters.Remove(constraintxNetClassAdapter);
        }

        private IEnumerable<Guid> GetConstraintNetsIds()
        {
            // This is a deferred query, so it reflects the list as it stands at the moment the
            // editor enumerates it.
            return constraintNetAdapters.Select(constraintNetAdapter => constraintNetAdapter.ObjectId);
        }

        private IEnumerable<Guid> GetConstraintPinPairsIds()
        {
            return constraintPinPairAdapters.Select(constraintPinPairAdapter => constraintPinPairAdapter.ObjectId);
        }
    }
}
