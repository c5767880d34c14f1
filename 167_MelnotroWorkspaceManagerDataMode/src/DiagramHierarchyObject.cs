/*
 * Base for a design diagram in a source variant. It holds the diagram's logical designator,
 * source, unique id name, and two child lists: connectors and pins. Subclasses supply the object
 * kind and a factory. Replicate uses the factory and then CopyTo, which copies this object's
 * fields and deep-copies every connector and pin, re-pointing each copy at the new owner.
 * Navigation invalidation and tree export run over both child lists.
 */
using System.IO;
using RT_Messager;
using RT_Workspace;
using Rt_Schematic;
using Rt_TreeListAdapter;
using Melnotro.Framework;
using Melnotro.Framework.PCB;
using Melnotro.Framework.Sch;
using Melnotro.Framework.User;
using Melnotro.Edp.Interfaces;
using static DXP.Types;

using RT_ClientServerInterface;
using RT_Semantic;

namespace Melnotro.WorkspaceManager.DataModel
{
   // a design diagram in a source variant
    internal abstract class DiagramHierarchyObject : Connective
    {
        /// <summary>
        /// Called from the base constructor, so an override runs before the subclass constructor
        /// body and must not depend on subclass fields.
        /// </summary>
        protected abstract void SetObjectKind();
        /// <summary>
        /// Factory for Replicate; it must return an empty object of the concrete subclass for
        /// CopyTo to fill.
        /// </summary>
        protected abstract DiagramHierarchyObject CreateInstance(Connective aSourceDocument);

        public string LogicalDesignator { get; private set; }
        public ConnectiveList Connectors { get; private set; }
        public ConnectiveList Pins { get; private set; }
        public string UniqueIdName { get; private set; }
        public string Source { get; private set; }

        public DiagramHierarchyObject(Connective aDocument) : base(aDocument)
        {
            SetObjectKind();
            LogicalDesignator = string.Empty;
            Source = string.Empty;
            UniqueIdName = string.Empty;
            // Connectors are ordered by object kind and pins by the pin comparer, and both lists
            // accept duplicates.
            Connectors = new ConnectiveList(aDocument, BasicUtils.CompareNetItemsByObjectKind, TDuplicates.dupAccept, 10, 50);
            Pins = new ConnectiveList(aDocument, InstanceUtils.ComparePins, TDuplicates.dupAccept, 10, 50);
        }

        /// <summary>
        /// Does nothing when the target is null. Children are appended to the target's lists, not
        /// swapped in, so a target that already has connectors or pins keeps them alongside the
        /// copies.
        /// </summary>
        public virtual void CopyTo(DiagramHierarchyObject aDiagramObject, Connective aDocument)
        {
            if (aDiagramObject is null) return;
            aDiagramObject.ReplicateParameterListFrom(this);
            aDiagramObject.Location = Location;
            aDiagramObject.LogicalDesignator = LogicalDesignator;
            aDiagramObject.Source = Source;
            aDiagramObject.UniqueIdName = UniqueIdName;

            // copy Connectors
            Connectors.ForEach(item =>
            {
                // Only DiagramConnector items are copied; any other item in the list is skipped.
                if (item is DiagramConnector lWSMObject)
                {
                    DiagramConnector lDiagramConnectorCopy = (DiagramConnector)lWSMObject.Replicate(aDocument);
                    aDiagramObject.Connectors.Add(lDiagramConnectorCopy);
                    // Replicate leaves the copy pointing at this source object, so it is
                    // re-parented to the target here.
                    lDiagramConnectorCopy.DiagramObject = aDiagramObject;
                }
            });

            // copy Pins
            Pins.ForEach(item =>
            {
                // Only DiagramPin items are copied; any other item in the list is skipped.
                if (item is DiagramPin lWSMObject)
                {
                    DiagramPin lDiagramPinCopy = (DiagramPin)lWSMObject.Replicate(aDocument);
                    aDiagramObject.Pins.Add(lDiagramPinCopy);
                    // Re-parents the pin copy to the target for the same reason as the connector
                    // copy above.
                    lDiagramPinCopy.DiagramObject = aDiagramObject;
                }
            });
        }

        public virtual DiagramHierarchyObject Replicate(Connective aDocument)
        {
            // CreateInstance supplies the concrete type, and CopyTo then fills in the fields and
            // children within aDocument.
            DiagramHierarchyObject lObjectCopy = CreateInstance(aDocument);
            CopyTo(lObjectCopy, aDocument);
            return lObjectCopy;
        }

        // should return the same value as the GetState_TreeDescription() that's defined for the
        // GUI objects
        public override string GetState_TreeDescriptorString()
        {
            return GetState_ObjectKindString() + " " + LogicalDesignator;
        }

        // should return the same value as the GetState_TreeDescription() that's defined for the
        // GUI objects
        public override string GetState_ShortDescriptorString()
        {
            return LogicalDesignator;
        }

        // should return the same value as the GetState_ShortDescription() that's defined for the
        // GUI objects
        public override string GetState_PrimaryCrossProbeString()
        {
            return LogicalDesignator;
        }

        // used after each document compile or recompile
        public override void InvalidateForNavigation()
        {
            // Items that are not Connective are skipped.
            void processItem(object item)
            {
                if (!(item is Connective lWSMObject))
                {
                    return;
                }
                lWSMObject.InvalidateForNavigation();
            }

            // The diagram's own state is invalidated first, then every connector and every pin, so
            // no child keeps stale navigation data.
            base.InvalidateForNavigation();
            Connectors.ForEach(processItem);
            Pins.ForEach(processItem);
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode)
        {
            // The node text is the bare logical designator; the kind string appears only in
            // GetState_TreeDescriptorString.
            ITreeNode moduleNode = BasicUtils.AddTreeNode(treeView, treeNode, LogicalDesignator, ImageIndex(), this);
            Export_ToTreeViewParameters(treeView, moduleNode);

            void exportItem(object item)
            {
                if (item is Connective lWSMObject)
                {
                    // Inferred children are left out of the tree, though they still count in the
                    // list view totals.
                    if (lWSMObject.IsInferredObject == false)
                    {
                        lWSMObject.Export_ToTreeView(treeView, moduleNode);
                    }
                }
            }

            Connectors.ForEach(exportItem);
            Pins.ForEach(exportItem);
            return moduleNode;
        }

        public override void Export_ToListView(ITree listView)
        {
            base.Export_ToListView(listView);

            BasicUtils.AddListViewParameter(listView, "Logical Designator", LogicalDesignator);
            // Only the file name part of Source is shown, not the full path.
            BasicUtils.AddListViewParameter(listView, "Source", Path.GetFileName(Source));
            // These counts include inferred items, which the tree view hides.
            BasicUtils.AddListViewParameter(listView, "Connector Count", Connectors.Count.ToString());
            BasicUtils.AddListViewParameter(listView, "Pin Count", Pins.Count.ToString());
            BasicUtils.AddListViewParameter(listView, "UniqueIdName", UniqueIdName);
        }
    }
}
