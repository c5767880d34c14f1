/*
 * Presents a harness splice as a net item in the data model, forwarding designator, location,
 * style and data object from the wrapped HarnessSplice. It also serves designator and
 * part-annotation management. Designator lock, new and old designators, and new and old part ids
 * are kept in a PartAnnotationOptions instance created on first access. Part count and part id are
 * fixed at 1. GetAssociatedParts turns the splice's associated components into PartAdapter objects
 * when the owning document has a project and project options. For net indexing the splice uses the
 * id of its first connected wire, or its own id when it has none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Har.Core.UDM.AdaptersUtils;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Base.UDM.ExtraObjects;
using RT_Workspace;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.Core.UDM.Adapters
{
    public class SpliceAdapter : NetItemAdapter, ISplice
    {
        /// <summary>
        /// The wrapped splice; every designator, location, style and source-object query reads from
        /// it.
        /// </summary>
        protected HarnessSplice Splice { get; }

        #region Additional fields

        private PartAnnotationOptions partAnnotationOptions = null;

        public PartAnnotationOptions PartAnnotationOptions
        {
            get
            {
                // Created on first access and then reused, so every later get and set call works
                // on the same options object.
                return partAnnotationOptions ?? (partAnnotationOptions = CreatePartAnnotationOptions());
            }
        }

        #endregion

        public SpliceAdapter(Guid id, HarnessSplice harnessSplice, DMObjectAdapter ownerObject)
            : base(id, harnessSplice.Id, ownerObject)
        {
            Splice = harnessSplice;
        }

        public IEnumerable<IPart> GetAssociatedParts()
        {
            // Yields nothing unless the owner is a DocumentAdapter whose ProjectAdapter is
            // non-null and has both a Project and ProjectOptions; the extended property pattern
            // checks all of these.
            if (OwnerObject is DocumentAdapter { ProjectAdapter.Project: not null, ProjectAdapter.ProjectOptions: not null } ownerDocument)
            {
                var associatedParts = Splice.HarnessAssociatedParts.AsEnumerable();
                foreach (var associatedPart in associatedParts)
                {
                    // Skips associated parts whose component is not a HarnessComponentBase, which
                    // includes a null component.
                    if (associatedPart.GetComponent() is not HarnessComponentBase component)
                    {
                        continue;
                    }
                    // Only components that have a symbol revision GUID become parts; those with a
                    // null or empty one are left out.
                    if (!string.IsNullOrEmpty(component.DataObject.GetSymbolRevisionGUID()))
                    {
                        // A new adapter with a fresh Guid and no pin adapters is built on each
                        // enumeration, so two calls give distinct objects for the same component.
                        var componentPart = new PartAdapter(Guid.NewGuid(), component, AdapterUtils.EmptyPinAdapters, ownerDocument,
                            ownerDocument.ProjectAdapter.Project, ownerDocument.ProjectAdapter.ProjectOptions);
                        yield return componentPart;
                    }
                }
            }
        }

        public IReadOnlyList<Layer2Id> ConnectedWiresIds => Splice.ConnectedWiresIds;

        #region Overrides

        /// <summary>
        /// With connected wires [W1, W2] the result is W1; with no connected wires it is the
        /// splice's own Id.
        /// </summary>
        public override Layer2Id GetObjectIdForNetIndex()
        {
            var connectedWires = Splice.ConnectedWiresIds;
            return connectedWires.Count == 0 ? Splice.Id : connectedWires[0];
        }

        public override TWorkspaceObjectId DM_ObjectKind()
        {
            return TWorkspaceObjectId.eIdSplice;
        }

        public override string DM_ShortDescriptorString()
        {
            return Splice.Designator;
        }

        #endregion

        public override RT_SchDataModel.ISchDataObject GetSourceObject()
        {
            return Splice.DataObject;
        }

        /// <summary>
        /// DM_Id is the designator, and GetDesignator reuses it, so both report the same text.
        /// </summary>
        public override string DM_Id()
        {
            return Splice.Designator;
        }

        #region IDM_HarnessSplice


        public int DM_DesignatorLocationX()
        {
            return Splice.DesignatorLocation.X;
        }

        public int DM_DesignatorLocationY()
        {
            return Splice.DesignatorLocation.Y;
        }

        #endregion

        #region IDM_DesignatorManager

        public string GetSchHandle()
        {
            return DM_SchHandle();
        }

        public string GetLogicalDesignator()
        {
            return Splice.Designator;
        }

        public bool IsDesignatorLocked()
        {
            return PartAnnotationOptions.DesignatorLocked;
        }

        public void SetDesignatorLocked(bool value)
        {
            PartAnnotationOptions.DesignatorLocked = value;
        }

        public string GetNewDesignator()
        {
            return PartAnnotationOptions.NewDesignator;
        }

        public void SetNewDesignator(string designator)
        {
            PartAnnotationOptions.NewDesignator = designator;
        }

        public string GetOldDesignator()
        {
            return PartAnnotationOptions.OldDesignator;
        }

        public void SetOldDesignator(string designator)
        {
            PartAnnotationOptions.OldDesignator = designator;
        }

        #endregion

        #region IPartAnnotationManager

        /// <summary>
        /// The part-count and part-id members below return constants and ignore
        /// PartAnnotationOptions; only the new and old part ids are stored.
        /// </summary>
        public int GetMaxPartCount()
        {
            // Splices can not have multiple parts.
            return 1;
        }

        public int GetPartId()
        {
            // Splices can not have multiple parts.
            return 1;
        }

        public bool IsPartIdLocked()
        {
            // Splices part id is always locked.
            return true;
        }

        public void SetPartIdLocked(bool locked)
        {
            // Do nothing. Splices part id is always locked.
        }

        public int GetNewPartId()
        {
            // Defaults to 1 when no new part id has been set.
            return PartAnnotationOptions.NewPartId ?? 1;
        }

        public void SetNewPartId(int partId)
        {
            PartAnnotationOptions.NewPartId = partId;
        }

        public int GetOldPartId()
        {
            // Defaults to 0 when no old part id has been set.
            return PartAnnotationOptions.OldPartId ?? 0;
        }

        public void SetOldPartId(int partId)
        {
            PartAnnotationOptions.OldPartId = partId;
        }

        /// <summary>
        /// Starts with no designator record and an unlocked designator; every other option keeps
        /// its type default.
        /// </summary>
        private PartAnnotationOptions CreatePartAnnotationOptions()
        {
            return new PartAnnotationOptions
            {
                HasDesignatorRecord = false,
                DesignatorLocked = false
            };
        }

        #endregion

        #region ISchCrossProbable

        public string SchHandle
        {
            // The handle is the splice's unique id, reached through the IdentifiableObject cast.
            get { return ((IdentifiableObject)Splice).GetUniqueId(); }
        }

        #endregion

        #region ISchLogicalDesignatable

        public string DisplayText
        {
            get { return Splice.Designator; }
        }

        #endregion

        #region ISchListProbable

        public string CrossProbe
        {
            get { return Splice.Designator; }
        }

        #endregion

        /// <summary>
        /// Any object that is not a SpliceAdapter compares as equal. Splices are ordered by the
        /// integer value of their Style; for example styles 2 and 5 give -3.
        /// </summary>
        protected override int Compare(DMObjectAdapter obj)
        {
            if (obj is not SpliceAdapter singleSplice)
            {
                return 0;
            }
            return (int)Splice.Style - (int)singleSplice.Splice.Style;
        }

        protected override string GetDesignator()
        {
            return DM_Id();
        }

        protected override Sch.Base.Geometry.Point GetLocation()
        {
            return Splice.Location;
        }
    }
}
