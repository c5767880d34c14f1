/*
 * Models one connection between a module pin and a diagram pin inside a design diagram's pin map,
 * held as a net item owned by a diagram hierarchy object. The owner link and pin map string are
 * the state added to the base net item; both are reset by the constructors and carried across by
 * CopyTo, which Replicate uses to build copies. Descriptor strings and list view output combine
 * the owner's designator or source with this item's id, falling back to an empty owner name while
 * no owner is set.
 */
using DXP;
using RT_ClientServerInterface;
using RT_Messager;
using RT_NetlistItem;
using RT_PCB;
using RT_Workspace;
using System;
using System.Collections.Generic;
using Rt_TreeListAdapter;
using Melnotro.Framework;
using Melnotro.Framework.PCB;
using Melnotro.Framework.User;
using static DXP.Types;
using EDP;
using Melnotro.Edp.Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    // Represents a post first pass connection in a design diagram pin map. It's the router between module pins and
    // diagram pins.
    internal class DiagramConnector : NetItem
    {

        /// <summary>
        ///     The owning <see cref="DiagramHierarchyObject"/> whose diagram contains
        ///     this post first pass connection.
        /// </summary>
        public DiagramHierarchyObject DiagramObject { get; set; }

        /// <summary>
        ///     The pin map string from the source variant, indicating the diagram pin and module pin
        ///     combinations associated with this connector.
        /// </summary>
        public string PinMap { get; set; }

        /// <summary>
        /// Starts with no owner and an empty pin map; the owner is assigned afterwards, for example
        /// by DiagramHierarchyObject.CopyTo when it re-parents replicated connectors.
        /// </summary>
        public DiagramConnector(Connective aSourceDocument) : base(aSourceDocument)
        {
            ObjectKind = TWorkspaceObjectId.eIdSLDiagramConnector;
            DiagramObject = null;
            PinMap = string.Empty;
        }

        public DiagramConnector(Connective aSourceDocument, Connective aSource) : base(aSourceDocument, aSource)
        {
            ObjectKind = TWorkspaceObjectId.eIdSLDiagramConnector;
            DiagramObject = null;
            PinMap = string.Empty;
        }

        /// <summary>
        /// Lets base net item code build a DiagramConnector, not a plain net item, when it needs a
        /// fresh instance of this type.
        /// </summary>
        protected override NetItem CreateInstance(Connective aSourceDocument, Connective aSource)
        {
            return new DiagramConnector(aSourceDocument, aSource);
        }

        /// <summary>
        /// Copies the owner reference itself, not a copy of it, so the copy points at the same
        /// diagram object until a caller re-parents it.
        /// </summary>
        public override void CopyTo(NetItem otherName)
        {
            base.CopyTo(otherName);
            ((DiagramConnector)otherName).DiagramObject = DiagramObject;
            ((DiagramConnector)otherName).PinMap = PinMap;
            // Parameters are copied last, after the base fields and the connector-specific fields.
            otherName.ReplicateParameterListFrom(this);
        }

        public override NetItem Replicate(Connective aDocument)
        {
            // Built with the single-argument constructor, so the result carries only the document;
            // every other field comes from CopyTo.
            DiagramConnector lObjectCopy = new DiagramConnector(aDocument);
            CopyTo(lObjectCopy);
            return lObjectCopy;
        }

        public override string GetState_TreeDescriptorString()
        {
            // For owner designator "M1" and id "5" this gives the kind string followed by " M1-5";
            // with no owner it gives the kind string followed by " -5".
            string lTreeDescriptorString = GetState_ObjectKindString() + " " +
                                           GetState_ParentModuleName() + "-" +
                                           GetState_Id();

            // Inferred connectors are marked in the tree text so they can be told apart from
            // connectors read from the pin map.
            if (IsInferredObject)
            {
                lTreeDescriptorString = lTreeDescriptorString + " (Inferred)";
            }

            return lTreeDescriptorString;
        }

        public override string GetState_ShortDescriptorString()
        {
            // Uses the owner's logical designator, so "M1" and id "5" give "M1-5".
            return GetState_ParentModuleName() + "-" + GetState_Id();
        }

        public override string GetState_PrimaryCrossProbeString()
        {
            // Uses the owner's source instead of its designator, so the cross-probe key differs
            // from the short descriptor.
            return GetState_ParentModuleSourceName() + "-" + GetState_Id();
        }

        public override TConnectionCode GetState_ConnectionCode()
        {
            return base.GetState_ConnectionCode();
        }

        /// <summary>
        /// Returns an empty string while no owner is set, so descriptors keep their "-id" form
        /// rather than failing.
        /// </summary>
        protected string GetState_ParentModuleName()
        {
            return (DiagramObject != null) ?
                DiagramObject.LogicalDesignator :
                string.Empty;
        }

        protected string GetState_ParentModuleSourceName()
        {
            return (DiagramObject != null) ?
                DiagramObject.Source :
                    string.Empty;
        }

        public override void Export_ToListView(ITree listView)
        {
            base.Export_ToListView(listView);

            // Shows the owner's logical designator under the label "Parent Module NetItem",
            // followed by the raw pin map string.
            BasicUtils.AddListViewParameter(listView, "Parent Module NetItem", GetState_ParentModuleName());
            BasicUtils.AddListViewParameter(listView, "Pin Mapping", PinMap);
        }
    }
}
