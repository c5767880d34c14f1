/*
 * Builds the bookmark tree (table of contents) for a schematic print job beneath fJobNode.
 * ProduceTOC picks the documents: all classic schematic documents in project order, or only
 * fDocument. For each document it adds a node with child documents, components with their pins or
 * sub-parts, nets and buses with their pins, net labels and ports, and the document's ports. With
 * global bookmarks on, it also adds project-wide Components and Nets groups at job level.
 * PreProcess loads the project's schematic documents once and compiles the project; it is expected
 * to run before ProduceTOC.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.DotNetSupport.CommonUtils.EqualityUtils;
using Melnotro.DotNetSupport.Utils;
using Melnotro.WorkspaceManager.Core;
using Melnotro.WorkspaceManager.Core.Exceptions;
using Melnotro.WorkspaceManager.Core.Interfaces;
using Melnotro.WorkspaceManager.Core.ReferenceIdentifier;
using Melnotro.WorkspaceManager.Core.Util;

using Commands;
using EDP;
using DXP;
using EnvironmentInterface;
using RT_Workspace;
using RT_Outputs;
using SCH;
using RT_Editors;
using rt_basic;
using TRecord = System.Collections.Generic.Dictionary<string, object>;
using DraftsmanDocumentSupport;
using PCB;
using DraftAndMechDoc;


namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Every group node this handler adds is removed again when it ends up with no children, so the
    /// tree only shows groups that hold entries.
    /// </summary>
    internal class SCHJobHandler : JobHandler
    {
        /// <summary>
        /// All arguments go unchanged to JobHandler; loadSchDocs is handled there and not read in
        /// this class.
        /// </summary>
        public SCHJobHandler(IProject aProject, string aOutJobFilePath,
            OutputConfiguration aOutputConfiguration, PublishSettings aPublishSettings, bool loadSchDocs)
            : base(aProject, aOutJobFilePath, aOutputConfiguration, aPublishSettings, loadSchDocs)
        {
        }

        /// <summary>
        /// The all-documents branch lists documents in source order and records each visited child
        /// document in docList so that it is not listed twice. The selected-document branch lists
        /// fDocument alone, without its child documents.
        /// </summary>
        public override void ProduceTOC()
        {
            // Builds job-level Components and Nets groups from every document in docList. Each
            // group is sorted by name, or removed if empty. Only called when PDF global bookmarks
            // are enabled.
            void OutGlobalComponentsAndNets(List<IDocument> docList, bool aPhysicalDocuments)
            {
                int childIndex = TOCCreatorBase.AddGroupNode(fJobNode, CNodeComponents);
                var innerNode = fJobNode.GetState_Children(childIndex);
                int count = docList.Count;
                for (int i = 0; i < count; ++i)
                {
                    ProduceTOCComponents(docList[i], innerNode, aPhysicalDocuments);
                }

                // The empty Components group is removed before the Nets group is added, so
                // childIndex always points at the group just created.
                if (innerNode.GetState_ChildCount() > 0)
                {
                    innerNode.SortChildrenByName();
                }
                else
                {
                    fJobNode.RemoveChild(childIndex);
                }

                childIndex = TOCCreatorBase.AddGroupNode(fJobNode, CNodeNets);
                innerNode = fJobNode.GetState_Children(childIndex);
                // Same-named nets from different documents end up in one child of innerNode,
                // because ProduceTOCNet looks up an existing child by name before creating one.
                count = docList.Count;
                for (int i = 0; i < count; ++i)
                {
                    ProduceTOCNetsAndBuses(docList[i], innerNode, aPhysicalDocuments);
                }

                if (innerNode.GetState_ChildCount() > 0)
                {
                    innerNode.SortChildrenByName();
                }
                else
                {
                    fJobNode.RemoveChild(childIndex);
                }
            }

            // base.ProduceTOC runs before anything is added to fJobNode here.
            base.ProduceTOC();
            IProject theProject = ((Project)OutputConfiguration.Project).ProjectAdapter();
            List<IDocument> docList = new List<IDocument>();
            List<IDocument> schList = new List<IDocument>();
            // In either hierarchical compile mode the top-level document gets no separate
            // recursive entry. Every schematic document is listed directly under the job node
            // instead.
            bool compiled = (theProject.DM_HierarchyModeForCompile() ==
                             TFlattenMode.eFlatten_Hierarchical_GlobalPorts
                             || theProject.DM_HierarchyModeForCompile() ==
                             TFlattenMode.eFlatten_Hierarchical_Strict);

            // Anything other than ePrintAllDocuments is treated as a selected-document print.
            if (OutputConfiguration.OutputGroup.PrinterOptions.GetOptions().PrintWhat == TPrintWhat.ePrintAllDocuments)
            {
                fJobNode.AddAttribute(CAttributeAllDocs);
                if (((OutputConfig_SCHPrint)OutputConfiguration).UsePhysicalDocuments)
                {
                    fJobNode.AddAttribute(CAttributePhysical);
                    // Not compiled: the top-level document is listed first, with its child
                    // documents nested under it recursively. The children are recorded in docList,
                    // but the top-level document itself is not.
                    if (!compiled)
                        ProduceTOCDocument(theProject.DM_TopLevelPhysicalDocument(), fJobNode, true, docList, true);
                    int docListSize = theProject.DM_LogicalDocumentCount();
                    int physicalCount = theProject.DM_PhysicalDocumentCount();
                    // Slots are indexed by the project's source-document index, so iterating the
                    // array gives project order. Example: a physical sheet whose source path is at
                    // index 2 goes in slot 2. Sheets whose path is not a source document are left
                    // out. When two physical instances share a source index, the later one
                    // overwrites the earlier.
                    IDocument[] orderedPhysicalDocs = new IDocument[docListSize];
                    for (int i = 0; i < physicalCount; i++)
                    {
                        IDocument physicalDoc = theProject.DM_PhysicalDocuments(i);
                        // schList takes every classic schematic physical document, including the
                        // top-level one. It feeds only the global bookmark groups.
                        if (RT_Workspace.Consts.cClassicSchDocumentIds.Contains(physicalDoc.DM_ObjectKind()))
                        {
                            schList.Add(physicalDoc);
                        }

                        int index = theProject.DM_IndexOfSourceDocument(physicalDoc.DM_FullPath());
                        if (index >= 0 && RT_Workspace.Consts.cClassicSchDocumentIds.Contains(physicalDoc.DM_ObjectKind()))
                        {
                            // Not compiled: the top-level document is skipped here because it was
                            // already listed above with its hierarchy.
                            if (compiled || physicalDoc != theProject.DM_TopLevelPhysicalDocument())
                            {
                                orderedPhysicalDocs[index] = physicalDoc;
                            }
                        }
                    }

                    // Empty slots and documents already placed as children are skipped. Each
                    // remaining document becomes a job-level node, with its children nested.
                    foreach (IDocument aDocument in orderedPhysicalDocs)
                    {
                        if (aDocument != null && docList.IndexOf(aDocument) < 0)
                        {
                            ProduceTOCDocument(aDocument, fJobNode, true, docList, true);
                        }
                    }
                }
                else
                {
                    fJobNode.AddAttribute(CAttributeLogical);
                    // Same top-level handling as the physical branch, but using logical documents
                    // and their logical order.
                    if (!compiled)
                        ProduceTOCDocument(theProject.DM_TopLevelLogicalDocument(), fJobNode, false, docList, true);
                    for (int i = 0; i < theProject.DM_LogicalDocumentCount(); i++)
                    {
                        IDocument document = theProject.DM_LogicalDocuments(i);
                        if (RT_Workspace.Consts.cClassicSchDocumentIds.Contains(document.DM_ObjectKind()))
                        {
                            schList.Add(document);
                        }

                        if (RT_Workspace.Consts.cClassicSchDocumentIds.Contains(document.DM_ObjectKind()))
                        {
                            if (compiled || document != theProject.DM_TopLevelLogicalDocument())
                            {
                                // A document already nested under a parent through
                                // ProduceTOCDocument is not listed again at job level.
                                if (docList.IndexOf(document) < 0)
                                {
                                    ProduceTOCDocument(document, fJobNode, false, docList, true);
                                }
                            }
                        }
                    }
                }

                // Global component and net groups are built only when the publish settings are PDF
                // settings with GlobalBookmarks set.
                PublishPDFSettings settings = fPublishSettings as PublishPDFSettings;
                if (settings != null && settings.GlobalBookmarks)
                {
                    OutGlobalComponentsAndNets(schList, ((OutputConfig_SCHPrint)OutputConfiguration).UsePhysicalDocuments);
                }
            }
            else
            {
                fJobNode.AddAttribute(CAttributeSelected);
                // Child documents are not processed, so the null unique-document list is never
                // read.
                ProduceTOCDocument(fDocument, fJobNode, false, null, false);
            }
        }

        /// <summary>
        /// Loads documents at most once per handler, guarded by SchDocsHaveBeenLoaded. It compiles
        /// the project on every call, loaded or not.
        /// </summary>
        public override void PreProcess()
        {
            base.PreProcess();
            var project = (Project) OutputConfiguration.Project;

            if (OutputConfiguration != null && OutputConfiguration.PredefinedOutput != null &&
                OutputConfiguration.PredefinedOutput.IsSchematicOutput() && SchDocsHaveBeenLoaded == false)
            {
                // Continuous compilation stays suspended while documents load and cross references
                // are added. It resumes when the guard is disposed at the end of the using block.
                using (new ContinuousCompilationSuspendGuard(project.ProjectFullPath(), true))
                {
                    project.LoadDocuments(true);
                    project.ProjectAdapter().DM_AddMissingAutoCrossRefs();
                    SchDocsHaveBeenLoaded = true;
                }
            }

            // Compilation runs after the optional load, so the data-model queries in ProduceTOC
            // see the loaded documents.
            project.ProjectAdapter().DM_CompileProjectOrDocument(null);
        }

        /// <summary>
        /// Null components are skipped. Components that can have more than one part get one entry
        /// per sub-part; all others get a single entry.
        /// </summary>
        private void ProduceTOCComponents(IDocument aDocument, ITOCNode aComponentsNode, bool aPhysicalDocuments)
        {
            int docCmpCount = aDocument.DM_ComponentCount();
            for (int i = 0; i < docCmpCount; i++)
            {
                IComponent component = aDocument.DM_Components(i);
                if (component != null)
                {
                    if (component.DM_MaxPartCount() > 1)
                    {
                        ProduceTOCComponentSubParts(aDocument, component, aComponentsNode, aPhysicalDocuments);
                    }
                    else
                    {
                        ProduceTOCComponent(aDocument, component, aComponentsNode, aPhysicalDocuments);
                    }
                }
            }
        }

        private void ProduceTOCNetsAndBuses(IDocument aDocument, ITOCNode aNetsNode, bool aPhysicalDocuments)
        {
            // When nets info is off, this returns without adding anything, so the caller's Nets
            // group stays empty and is removed.
            if (!fPublishSettings.GenerateNetsInfo)
            {
                return;
            }

            // Collects the wire nets of every bus on the document. A bus-section net found here is
            // not listed again as a standalone net.
            Dictionary<INet, int> netsToNotProcess = new Dictionary<INet, int>();

            int docBusCount = aDocument.DM_BusCount();
            for (int i = 0; i < docBusCount; i++)
            {
                IBus aBus = aDocument.DM_Buses(i);
                string busName = aBus.DM_FullBusName();
                // A bus node that already exists under this parent, by full bus name, is reused.
                // This lets several documents feed one global bus entry.
                ITOCNode busNode = aNetsNode.FindChildByName(busName);
                if (busNode == null)
                    busNode = SchTOCObject.Create(aNetsNode, busName, aBus.DM_BoundingRectangle_Full(), aDocument,
                        Pages, fPublishSettings.ZoomLevel,
                        new TRect {Left = -1, Top = -1, Right = -1, Bottom = -1}, string.Empty, true);
                ProduceTOCBusWires(aDocument, aBus, busNode, aPhysicalDocuments, netsToNotProcess);
            }

            int docNetCount = aDocument.DM_NetCount();
            for (int i = 0; i < docNetCount; i++)
            {
                INet aNet = aDocument.DM_Nets(i);
                if (aNet.DM_IsBusElement() == false)
                {
                    // Bus elements are never listed on their own. A bus section is listed only if
                    // it was not one of the bus wires handled above.
                    if (aNet.DM_IsBusSection() == false || netsToNotProcess.ContainsKey(aNet) == false)
                    {
                        ProduceTOCNet(aDocument, aNet, aNetsNode, aPhysicalDocuments);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the node for a schematic document and, when asked, the nodes for its child
        /// documents. aUniqueDocuments must not be null when aProcessChildDocuments is true.
        /// </summary>
        private void ProduceTOCDocument(IDocument aDocument, ITOCNode aJobNode, bool aPhysicalDocuments,
            List<IDocument> aUniqueDocuments, bool aProcessChildDocuments)
        {
            if (aDocument == null)
            {
                return;
            }
            // Documents whose kind is not SCH, compared through StringUtils.SameText, add nothing.
            if (StringUtils.SameText(aDocument.DM_DocumentKind(), "SCH") == false)
            {
                return;
            }

            ITOCNode documentNode = SchTOCObject.Create(aJobNode, aDocument.DM_FileName(), aDocument, Pages, false);
            // Physical entries carry the physical instance name as an attribute on the document
            // node.
            if (aPhysicalDocuments)
                documentNode.AddAttribute(aDocument.DM_PhysicalInstanceName());

            if (aProcessChildDocuments)
            {
                // Child documents are placed by their project source index, so they appear in
                // project order rather than the parent's child order. Children that are not
                // project source documents are dropped.
                IDocument[] orderedChildDocs = new IDocument[project.DM_LogicalDocumentCount()];
                int childDocCount = aDocument.DM_ChildDocumentCount();

                for (int i = 0; i < childDocCount; i++)
                {
                    IDocument childDocument = aDocument.DM_ChildDocuments(i);

                    int index = project.DM_IndexOfSourceDocument(childDocument.DM_FullPath());
                    if (index >= 0)
                    {
                        orderedChildDocs[index] = childDocument;
                    }
                }

                foreach (IDocument aChildDocument in orderedChildDocs)
                {
                    if (aChildDocument != null && aUniqueDocuments.IndexOf(aChildDocument) < 0)
                    {
                        // A child is recursed into first and added to the unique list afterwards.
                        // So it is marked only once its own subtree is built.
                        ProduceTOCDocument(aChildDocument, documentNode, aPhysicalDocuments, aUniqueDocuments, true);
                        aUniqueDocuments.Add(aChildDocument);
                    }
                }
            }

            // The Components, Nets and Ports groups are added one at a time. Each is removed right
            // away if empty, so the stored index is still valid when it is removed.
            int componentNodeIndex = TOCCreatorBase.AddGroupNode(documentNode, CNodeComponents);
            var componentNode = documentNode.GetState_Children(componentNodeIndex);
            ProduceTOCComponents(aDocument, componentNode, aPhysicalDocuments);
            if (componentNode.GetState_ChildCount() == 0)
            {
                documentNode.RemoveChild(componentNodeIndex);
            }

            int netNodeIndex = TOCCreatorBase.AddGroupNode(documentNode, CNodeNets);
            var netNode = documentNode.GetState_Children(netNodeIndex);
            ProduceTOCNetsAndBuses(aDocument, netNode, aPhysicalDocuments);
            if (netNode.GetState_ChildCount() == 0)
            {
                documentNode.RemoveChild(netNodeIndex);
            }

            int portNodeIndex = TOCCreatorBase.AddGroupNode(documentNode, CNodePorts);
            var portNode = documentNode.GetState_Children(portNodeIndex);
            ProduceTOCPorts(aDocument, portNode, aPhysicalDocuments);
            if (portNode.GetState_ChildCount() == 0)
            {
                documentNode.RemoveChild(portNodeIndex);
            }
        }

        /// <summary>
        /// Adds one entry per sub-part, labelled with the sub-part designator. Every sub-part entry
        /// uses the whole component's bounding rectangles. Pins are filtered to the sub-part's own
        /// part ID.
        /// </summary>
        private void ProduceTOCComponentSubParts(IDocument aDocument, IComponent aComponent, ITOCNode aComponentNode,
            bool aPhysicalDocuments)
        {
            int cmpSubPartCount = aComponent.DM_SubPartCount();
            for (int i = 0; i < cmpSubPartCount; i++)
            {
                IPart aSubPart = aComponent.DM_SubParts(i);
                string designatorForDisplay;
                // The physical designator is used only for physical documents with
                // ExpandDesignator set. Every other case uses the logical designator.
                if (aPhysicalDocuments == true && OutputConfiguration is OutputConfig_SCHPrint)
                {
                    OutputConfig_SCHPrint config = OutputConfiguration as OutputConfig_SCHPrint;
                    if (config != null && config.ExpandDesignator == true)
                    {
                        designatorForDisplay = aSubPart.DM_FullPhysicalDesignatorForDisplay();
                    }
                    else
                    {
                        designatorForDisplay = aSubPart.DM_FullLogicalDesignatorForDisplay();
                    }
                }
                else
                {
                    designatorForDisplay = aSubPart.DM_FullLogicalDesignatorForDisplay();
                }

                if (DMObjectHelper.HasSchEntity(aComponent))
                {
                    // The key is built from the displayed sub-part designator, so each sub-part
                    // gets its own key.
                    ITOCNode subPartNode = SchTOCObject.Create(aComponentNode, designatorForDisplay,
                        aComponent.DM_BoundingRectangle_Full(), aDocument, Pages, fPublishSettings.ZoomLevel,
                        aComponent.DM_BoundingRectangle_Designator(),
                        FormatKey(CSCHKeyHeaderComponent + designatorForDisplay), true);
                    ProduceTOCPartPins(aDocument, aSubPart, subPartNode);
                }
            }
        }

        /// <summary>
        /// Chooses the designator the same way as for sub-parts, but the key below always uses the
        /// logical designator, even when the label shows the physical one.
        /// </summary>
        private void ProduceTOCComponent(IDocument aDocument, IComponent aComponent, ITOCNode aComponentNode,
            bool aPhysicalDocuments)
        {
            string designatorForDisplay;
            if (aPhysicalDocuments == true && OutputConfiguration is OutputConfig_SCHPrint)
            {
                OutputConfig_SCHPrint config = OutputConfiguration as OutputConfig_SCHPrint;
                if (config != null && config.ExpandDesignator == true)
                {
                    designatorForDisplay = aComponent.DM_FullPhysicalDesignatorForDisplay();
                }
                else
                {
                    designatorForDisplay = aComponent.DM_FullLogicalDesignatorForDisplay();
                }
            }
            else
            {
                designatorForDisplay = aComponent.DM_FullLogicalDesignatorForDisplay();
            }

            if (DMObjectHelper.HasSchEntity(aComponent))
            {
                ITOCNode componentNode = SchTOCObject.Create(aComponentNode, designatorForDisplay,
                    aComponent.DM_BoundingRectangle_Full(), aDocument, Pages, fPublishSettings.ZoomLevel,
                    aComponent.DM_BoundingRectangle_Designator(),
                    FormatKey(CSCHKeyHeaderComponent + aComponent.DM_LogicalDesignator()), true);
                ProduceTOCPins(aDocument, aComponent, componentNode);
            }
        }

        /// <summary>
        /// Lists every wire net of the bus under the bus node. Each wire is recorded in
        /// aProcessedNets; only the key matters, and the value is always 0.
        /// </summary>
        private void ProduceTOCBusWires(IDocument aDocument, IBus aBus, ITOCNode aBusNode, bool aPhysicalDocuments,
            Dictionary<INet, int> aProcessedNets)
        {
            int busWireCount = aBus.DM_WireCount();
            for (int i = 0; i < busWireCount; i++)
            {
                INet wireNet = aBus.DM_Wires(i);
                aProcessedNets[wireNet] = 0;
                ProduceTOCNet(aDocument, wireNet, aBusNode, aPhysicalDocuments);
            }
        }

        /// <summary>
        /// Adds or reuses a net node, then fills Pins, Net Labels and Ports groups under it, each
        /// gated by its own publish setting.
        /// </summary>
        private void ProduceTOCNet(IDocument aDocument, INet aNet, ITOCNode aNetsNode, bool aPhysicalDocuments)
        {
            // createdIndex is -1 when the group already existed. In that case a pre-existing group
            // is never removed, even if empty.
            void DeleteIfCreatedAndEmpty(ITOCNode parent, int createdIndex)
            {
                if (createdIndex < 0) return;
                if (parent.GetState_Children(createdIndex).GetState_ChildCount() == 0)
                    parent.RemoveChild(createdIndex);
            }
            // Nets on documents that the schematic server does not return by full path are skipped
            // entirely.
            if (SCH.GlobalVars.SchServer.GetSchDocumentByPath(aDocument.DM_FullPath()) == null)
                return;

            string netName = aNet.DM_FullNetName();
            // The net node is reused by full net name. So the global Nets group merges a net that
            // appears on several documents into one node.
            ITOCNode netNode = aNetsNode.FindChildByName(netName);
            if (netNode == null)
            {
                netNode = SchTOCObject.Create(aNetsNode, netName, aNet.DM_BoundingRectangle_Full(), aDocument, Pages, fPublishSettings.ZoomLevel,
                            new TRect { Left = -1, Top = -1, Right = -1, Bottom = -1 }, string.Empty, true);
            }

            // Each out-index is -1 if the group already existed, or the new child's position if it
            // was created here.
            ITOCNode pinsNode = GetOrCreateGroupNode(netNode, CNodePins, out int pinsIdx);
            ITOCNode netLabelsNode = GetOrCreateGroupNode(netNode, CNodeNetLabels, out int netLabelsIdx);
            ITOCNode portsNode = GetOrCreateGroupNode(netNode, CNodePorts, out int portsIdx);
            ProduceTOCNetPins(aDocument, aNet, pinsNode);
            ProduceTOCNetLabels(aDocument, aNet, netLabelsNode, aPhysicalDocuments);
            ProduceTOCNetPorts(aDocument, aNet, portsNode, aPhysicalDocuments);

            // Delete any (temporarily) created node that is empty
            DeleteIfCreatedAndEmpty(netNode, portsIdx);
            // Groups are removed in reverse order of creation. If removal shifts later children,
            // the indices recorded earlier still point at the right nodes.
            DeleteIfCreatedAndEmpty(netNode, netLabelsIdx);
            DeleteIfCreatedAndEmpty(netNode, pinsIdx);
        }

        /// <summary>
        /// Adds one entry per document port that has a schematic entity. Its full bounding
        /// rectangle is used both as the target and as the second rectangle.
        /// </summary>
        private void ProduceTOCPorts(IDocument aDocument, ITOCNode aPortsNode, bool aPhysicalDocuments)
        {
            int docPortCount = aDocument.DM_PortCount();
            for (int i = 0; i < docPortCount; i++)
            {
                INetItem port = aDocument.DM_Ports(i);
                if (DMObjectHelper.HasSchEntity(port))
                {
                    SchTOCObject.Create(aPortsNode, port.DM_ShortDescriptorString(),
                        port.DM_BoundingRectangle_Full(), aDocument, Pages, fPublishSettings.ZoomLevel,
                        port.DM_BoundingRectangle_Full(),
                        FormatKey(CSCHKeyHeaderPort + port.DM_ShortDescriptorString()), true);
                }
            }
        }

        private void ProduceTOCPartPins(IDocument aDocument, IPart aPart, ITOCNode aComponentNode)
        {
            int partId = aPart.DM_PartID();
            int pinCountPart = aPart.DM_PinCount();
            for (int j = 0; j < pinCountPart; j++)
            {
                INetItem aPin = aPart.DM_Pins(j);
                // Hidden pins are skipped, and so are pins whose part ID differs from this
                // sub-part's. Example: for sub-part 2, a pin reporting part ID 1 is left out.
                if (aPin.DM_IsHidden() || aPin.DM_PartID() != partId)
                {
                    continue;
                }

                if (DMObjectHelper.HasSchEntity(aPin))
                {
                    SchTOCObject.Create(aComponentNode, aPin.DM_ShortDescriptorString(),
                        aPin.DM_BoundingRectangle_Full(), aDocument, Pages, fPublishSettings.ZoomLevel,
                        aPin.DM_BoundingRectangle(),
                        FormatKey(CSCHKeyHeaderPin + aPin.DM_ShortDescriptorString()), true);
                }
            }
        }

        private void ProduceTOCPins(IDocument aDocument, IComponent aComponent, ITOCNode aComponentNode)
        {
            int cmpPinCount = aComponent.DM_PinCount();
            for (int i = 0; i < cmpPinCount; i++)
            {
                INetItem aPin = aComponent.DM_Pins(i);
                // Hidden pins are skipped. Unlike the sub-part version, there is no part ID
                // filter, so all visible pins of the component are listed.
                if (aPin.DM_IsHidden() == true)
                {
                    continue;
                }

                if (DMObjectHelper.HasSchEntity(aPin))
                {
                    SchTOCObject.Create(aComponentNode, aPin.DM_ShortDescriptorString(),
                        aPin.DM_BoundingRectangle_Full(), aDocument, Pages, fPublishSettings.ZoomLevel,
                        aPin.DM_BoundingRectangle(),
                        FormatKey(CSCHKeyHeaderPin + aPin.DM_ShortDescriptorString()), true);
                }
            }
        }

        /// <summary>
        /// Net pins are labelled and keyed by full pin name, and only when MarkPins is set.
        /// </summary>
        private void ProduceTOCNetPins(IDocument aDocument, INet aNet, ITOCNode aNetNode)
        {
            if (!fPublishSettings.MarkPins)
                return;
            int cmpPinCount = aNet.DM_PinCount();
            for (int i = 0; i < cmpPinCount; i++)
            {
                INetItem aPin = aNet.DM_Pins(i);
                if (DMObjectHelper.HasSchEntity(aPin))
                {
                    SchTOCObject.Create(aNetNode, aPin.DM_FullPinName(),
                        aPin.DM_BoundingRectangle_Full(), aDocument, Pages, fPublishSettings.ZoomLevel,
                        aPin.DM_BoundingRectangle(),
                        FormatKey(CSCHKeyHeaderPin + aPin.DM_FullPinName()), true);
                }
            }
        }

        private void ProduceTOCNetLabels(IDocument aDocument, INet aNet, ITOCNode aNetLabelsNode, bool aPhysicalDocuments)
        {
            if (!fPublishSettings.MarkNetLabels)
                return;

            int cmpNetLabelCount = aNet.DM_NetLabelCount();
            for (int i = 0; i < cmpNetLabelCount; i++)
            {
                INetItem aNetLabel = aNet.DM_NetLabels(i);
                string displayName;
                // A net label shows the expanded full net name only on physical documents with
                // ExpandNetLabel set; otherwise it shows its net name. The key always uses the
                // label text.
                if (aPhysicalDocuments == true && OutputConfiguration is OutputConfig_SCHPrint)
                {
                    OutputConfig_SCHPrint config = OutputConfiguration as OutputConfig_SCHPrint;
                    if (config != null && config.ExpandNetLabel == true)
                    {
                        displayName = GetNetItemFullNetName(aNetLabel);
                    }
                    else
                    {
                        displayName = aNetLabel.DM_NetName();
                    }
                }
                else
                {
                    displayName = aNetLabel.DM_NetName();
                }
                if (DMObjectHelper.HasSchEntity(aNetLabel))
                {
                    SchTOCObject.Create(aNetLabelsNode, displayName,
                        aNetLabel.DM_BoundingRectangle_Full(), aDocument, Pages, fPublishSettings.ZoomLevel,
                        aNetLabel.DM_BoundingRectangle_Full(),
                        FormatKey(CSCHKeyHeaderNetLabel + aNetLabel.DM_NetLabelText()), true);
                }
            }
        }

        private void ProduceTOCNetPorts(IDocument aDocument, INet aNet, ITOCNode aPortsNode, bool aPhysicalDocuments)
        {
            if (!fPublishSettings.MarkPorts)
                return;

            int cmpPortCount = aNet.DM_PortCount();
            for (int i = 0; i < cmpPortCount; i++)
            {
                INetItem port = aNet.DM_Ports(i);
                if (DMObjectHelper.HasSchEntity(port))
                {
                    // Net ports are labelled with the full net name, but keyed by the port name.
                    SchTOCObject.Create(aPortsNode, GetNetItemFullNetName(port),
                        port.DM_BoundingRectangle_Full(), aDocument, Pages, fPublishSettings.ZoomLevel,
                        port.DM_BoundingRectangle_Full(),
                        FormatKey(CSCHKeyHeaderPort + port.DM_PortName()), true);
                }
            }
        }

        /// <summary>
        /// Returns the existing child with this name, or adds a new group node. createdIndex
        /// reports which case happened, so callers can remove only groups they created.
        /// </summary>
        private static ITOCNode GetOrCreateGroupNode(ITOCNode parent, string groupName, out int createdIndex)
        {
            createdIndex = -1;
            ITOCNode node = parent.FindChildByName(groupName);
            if (node == null)
            {
                createdIndex = TOCCreatorBase.AddGroupNode(parent, groupName);
                node = parent.GetState_Children(createdIndex);
            }
            return node;
        }
    }
}
