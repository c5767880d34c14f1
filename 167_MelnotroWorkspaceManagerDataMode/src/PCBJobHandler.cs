/*
 * Builds the table of contents for a PCB print job. PreProcess turns off tree-view export and
 * compiles the board. ProduceTOC creates a board node with one child per print-out. PostProcess
 * turns the export flag back on and compiles again, so the three must run in that order for the
 * flag to be restored. Each print-out node gets a Components group and a Nets group, and a group
 * left without children is removed. Component and pad filtering both go through IsLayerIncluded,
 * which consults a per-component cache of bottom-layer-pad results, and InPrintingArea, which
 * applies the configured print area.
 */
using System.Collections.Generic;
using Melnotro.WorkspaceManager.Core;
using Basic;
using RT_PCB;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    // TJobHandlerPCB
    internal partial class PCBJobHandler : JobHandler
    {
        // TJobHandlerPCB.cszKeyHeader_Component
        private const string CPCBKeyHeaderComponent = "CO";
        // TJobHandlerPCB.cszKeyHeader_Pad
        private const string CPCBKeyHeaderPad = "PA";

        /// <summary>
        /// Per-component bottom-layer-pad results, handed by IsLayerIncluded to
        /// ComponentHasBottomLayerPads. The cache is emptied at the start of every ProduceTOC that
        /// has a document, so results from an earlier run are not reused.
        /// </summary>
        private Dictionary<RT_PCB.IPCB_Component, bool> cacheCompHasBottomLayerPads;

        public PCBJobHandler(RT_Workspace.IProject aProject, string aOutJobFilePath, OutputConfiguration aOutputConfiguration,
                             PublishSettings aPublishSettings, bool loadSchDocs)
            : base(aProject, aOutJobFilePath, aOutputConfiguration, aPublishSettings, loadSchDocs)
        {
            cacheCompHasBottomLayerPads = new Dictionary<RT_PCB.IPCB_Component, bool>();
        }

        public override void ProduceTOC()
        {
            base.ProduceTOC();

            // Without a current document nothing is listed, and the cache is left as it was.
            if (fDocument == null)
                return;

            cacheCompHasBottomLayerPads.Clear();

            ProduceTOCBoard(fDocument, fJobNode);
        }

        public override void PreProcess()
        {
            base.PreProcess();

            // PreProcess and PostProcess both act only when fDocument is set, so the flag is
            // cleared and restored as a pair.
            if (fDocument != null)
            {
                Project project = (Project)this.OutputConfiguration.Project;

                // Don't care about Targets in Export Documents to Tree View
                project.ExportDocumentsToTreeViewOnCompile = false;

                // Compile the board to generate unrouted net information.
                ProjectUtils.CompileIfNeededExt(project.ProjectAdapter(), fDocument);
            }
        }

        public override void PostProcess()
        {
            base.PostProcess();

            if (fDocument != null)
            {
                Project project = (Project)this.OutputConfiguration.Project;

                // Returns Export Document to Tree View back to WYSIWYG
                project.ExportDocumentsToTreeViewOnCompile = true;

                // Do not compile quietly (for backward compatibility)
                ProjectUtils.CompileIfNeededExt(project.ProjectAdapter(), null);
            }
        }

        private void ProduceTOCBoard(RT_Workspace.IDocument aDocument, RT_Outputs.ITOCNode aJobNode)
        {
            // Page names come only from a PCB print output generator; with any other generator no
            // board node is created at all.
            var outputGeneratorPcbPrint = this.OutputConfiguration.GetCurrentOutputGenerator() as RT_PcbPrint.IPcbPrint_OutputGenerator;
            if (outputGeneratorPcbPrint == null)
                return;

            RT_Outputs.ITOCNode boardNode = PCBTOCObject.Create(aJobNode, aDocument.DM_FileName());

            for (int i = 0, iCount = this.OutputConfiguration.GetState_PrintOutCount(); i < iCount; i++)
            {
                // Print-out i is paired with the generator's page name at the same index i.
                ProduceTOCPrintOut(fDocument, this.OutputConfiguration.GetState_PrintOut(i), outputGeneratorPcbPrint.GetPageName(i), boardNode, i);
            }
        }

        // TJobHandlerPCB.ProduceTOCPrintOutInternal
        private void ProduceTOCPrintOut(RT_Workspace.IDocument aDocument, RT_PcbPrint.IPCBPrint_PrintOut aPrintOut, 
                                        string aPageName, RT_Outputs.ITOCNode aBoardNode, int aPrintOutIndex)
        {
            RT_Outputs.ITOCNode printOutNode = PCBTOCObject.Create(aBoardNode, aPageName, aPrintOutIndex, Pages, false);

            // Produce components contents for print-out
            int componentsIndex = TOCCreatorBase.AddGroupNode(printOutNode, CNodeComponents);
            RT_Outputs.ITOCNode componentsNode = printOutNode.GetState_Children(componentsIndex);
            ProduceTOCComponents(aDocument, componentsNode, aPrintOutIndex);
            // The Components group is dropped when no component passes the layer and area filters,
            // for example a bottom-only print-out of a board whose components all sit on the top
            // layer.
            if (componentsNode.GetState_ChildCount() == 0)
            {
                // No component was added to node, remove empty node.
                printOutNode.RemoveChild(componentsIndex);
            }

            // Produce nets contents for print-out
            int netsIndex = TOCCreatorBase.AddGroupNode(printOutNode, CNodeNets);
            RT_Outputs.ITOCNode netsNode = printOutNode.GetState_Children(netsIndex);
            // With GenerateNetsInfo off, ProduceTOCNets adds nothing, so the Nets group is removed
            // again.
            ProduceTOCNets(aDocument, netsNode, aPrintOutIndex);
            if (netsNode.GetState_ChildCount() == 0)
            {
                // No net was added to node, remove empty node.
                printOutNode.RemoveChild(netsIndex);
            }
        }

        // TJobHandlerPCB.ProduceTOCComponentsInternal
        private void ProduceTOCComponents(RT_Workspace.IDocument aDocument, RT_Outputs.ITOCNode aComponentsNode, int aPrintOutIndex)
        {
            RT_Workspace.IUnifiedDataModel dataModel = this.project.DM_DataModel();
            // Data-model reads are bracketed by BeginRead and EndRead; the finally block makes
            // EndRead run even if a component query throws.
            dataModel.BeginRead();
            try
            {
                for (int i = 0, iCount = aDocument.DM_ComponentCount(); i < iCount; i++)
                {
                    IComponent comp = aDocument.DM_Components(i);
                    dynamic component;
                    // The component's PCB handle is resolved to a live object. Components without
                    // one, or whose object is not an IPCB_Component, are skipped without a node.
                    if (dataModel.SupportsInterface(comp.DM_PcbHandle(), out component))
                    {
                        IPCB_Component pcbComponent = component as IPCB_Component;
                        if (pcbComponent != null)
                        {
                            // Table of contents header processing
                            TCoordRect boundingRect = pcbComponent.BoundingRectangle();

                            // The component to include?
                            if (IsLayerIncluded(pcbComponent, aPrintOutIndex) && InPrintingArea(boundingRect))
                            {
                                // Prepare index for 'Go To' command
                                string index = string.Empty;
                                IPCB_Text compName = pcbComponent.GetState_Name();
                                TCoordRect nameRect = compName.BoundingRectangleForSelection();
                                // The component node is created whenever its bounding rectangle
                                // passes the filter, but its go-to key is set only if the name
                                // text also lies in the print area; otherwise the key stays empty.
                                if (InPrintingArea(nameRect))
                                {
                                    // This component is displayed on current printout.
                                    index = FormatKey(CPCBKeyHeaderComponent + compName.GetState_Text());
                                }

                                // NOTE: bounding_rect using for clear UI distance between destinations is several times more than the size of destination entity.
                                // But here we don't have much choice..
                                RT_Outputs.ITOCNode compNode = PCBTOCObject.Create(aComponentsNode, compName.GetDesignatorDisplayString(), boundingRect, aDocument, aPrintOutIndex, Pages,
                                                                       fPublishSettings.ZoomLevel, nameRect, index, true);

                                // Produce to Contents pins of the component
                                ProduceTOCPads(aDocument, pcbComponent, compNode, aPrintOutIndex);
                            }
                        }
                    }
                }
            }
            finally
            {
                dataModel.EndRead();
            }
        }

        private void ProduceTOCNets(RT_Workspace.IDocument aDocument, RT_Outputs.ITOCNode aNetsNode, int aPrintOutIndex)
        {
            if (!fPublishSettings.GenerateNetsInfo)
                return;

            // This rectangle has every side set to -1. It is passed for every net node in the slot
            // where component nodes receive their name rectangle, and net nodes also get an empty
            // key.
            TCoordRect bounding_rect = new TCoordRect()
            {
                Left = -1,
                Top = -1,
                Right = -1,
                Bottom = -1
            };

            for (int i = 0, iCount = aDocument.DM_NetCount(); i < iCount; i++)
            {
                RT_Workspace.INet net = aDocument.DM_Nets(i);
                // Only nets backed by a PCB net object are listed. Each net's extent is the union
                // of its items' rectangles.
                if (DMObjectHelper.HasPcbEntity(net) && (DMObjectHelper.PcbEntity_ObjectId(net) == RT_PCB.TObjectId.eNetObject))
                {
                    TCoordRect boundingRect = CalculateNetBoundingRectangle(net);
                    if (InPrintingArea(boundingRect))
                    {
                        int netIndex = PCBTOCObject.AddChildNode(aNetsNode, net.DM_FullNetName(), boundingRect, aDocument, aPrintOutIndex, Pages,
                                                                 fPublishSettings.ZoomLevel, bounding_rect,
                                                                 string.Empty, true);
                        RT_Outputs.ITOCNode netNode = aNetsNode.GetState_Children(netIndex);

                        // Produce to Contents net's pins
                        ProduceTOCNetPins(aDocument, net, netNode, aPrintOutIndex);
                        // A net node is kept only if at least one pin was added. When MarkPins is
                        // off, ProduceTOCNetPins adds none, so every net node is removed and the
                        // Nets group ends up empty too.
                        if (netNode.GetState_ChildCount() == 0)
                        {
                            // No pin was added to node, remove empty node.
                            aNetsNode.RemoveChild(netIndex);
                        }
                    }
                }
            }
        }

        private bool InPrintingArea(TCoordRect aBoundingRect)
        {
            // Filtering applies only in specific-area mode; a null configuration, or any other
            // print-area setting, accepts every rectangle.
            if ((this.OutputConfiguration != null) && (this.OutputConfiguration.GetState_PrintArea() == RT_PcbPrint.TPCBPrintArea.ePCBPrintArea_SpecificArea))
            {
                rt_basic.TRect selectedArea;
                selectedArea.Left = this.OutputConfiguration.GetState_PrintAreaLowerLeftCorner().x;
                selectedArea.Bottom = this.OutputConfiguration.GetState_PrintAreaLowerLeftCorner().y;
                selectedArea.Right = this.OutputConfiguration.GetState_PrintAreaUpperRightCorner().x;
                selectedArea.Top = this.OutputConfiguration.GetState_PrintAreaUpperRightCorner().y;

                TPoint lowerLeftCorner;
                lowerLeftCorner.X = aBoundingRect.Left;
                lowerLeftCorner.Y = aBoundingRect.Bottom;

                TPoint upperRightCorner;
                upperRightCorner.X = aBoundingRect.Right;
                upperRightCorner.Y = aBoundingRect.Top;

                // Only the lower-left and upper-right corners are tested, not overlap. For
                // example, with an area from (0,0) to (100,100), a rectangle from (90,90) to
                // (150,150) is accepted because its lower-left corner is inside.
                return PublishUtils.PointInRectangle(lowerLeftCorner, selectedArea) || PublishUtils.PointInRectangle(upperRightCorner, selectedArea);
            }

            return true;
        }

        private bool IsLayerIncluded(IPCB_Component aComponent, int aPrintOutIndex)
        {
            // A null component, such as when a pad's GetState_Component returns null, is always
            // included; so is any component when the print-out is null.
            if (aComponent == null)
                return true;

            var currentPrintOut = this.OutputConfiguration?.GetState_PrintOut(aPrintOutIndex);

            if (currentPrintOut != null)
            {
                // Top-layer components with bottom-layer pads follow the multi-layer setting, and
                // other top-layer components follow the top setting. Bottom-layer components
                // follow the bottom setting, and components on any other layer are included.
                if (aComponent.GetState_Layer() == RT_PCB.TV6_Layer.eTopLayer)
                {
                    if (ComponentHasBottomLayerPads(aComponent, cacheCompHasBottomLayerPads))
                        return currentPrintOut.GetState_IncludeMultiLayerComponents();
                    else
                        return currentPrintOut.GetState_IncludeTopLayerComponents();
                }
                else if (aComponent.GetState_Layer() == RT_PCB.TV6_Layer.eBottomLayer)
                    return currentPrintOut.GetState_IncludeBottomLayerComponents();
            }

            return true;
        }

        private TCoordRect CalculateNetBoundingRectangle(RT_Workspace.INet aNet)
        {
            // Left and Bottom start at int.MaxValue and Right and Top at 0, then widen with each
            // item that has a PCB entity. For example, items (L10,B20,R30,T40) and
            // (L5,B25,R50,T35) give (5,20,50,40). A net with no such items returns the starting
            // values unchanged.
            TCoordRect boundingRect = default;
            boundingRect.Left = int.MaxValue;
            boundingRect.Bottom = int.MaxValue;
            boundingRect.Right = 0;
            boundingRect.Top = 0;

            for (int i = 0, iCount = aNet.DM_AllNetItemCount(); i < iCount; i++)
            {
                RT_Workspace.INetItem netItem = aNet.DM_AllNetItems(i);
                if (DMObjectHelper.HasPcbEntity(netItem))
                {
                    rt_basic.TRect itemBoundingRect = netItem.DM_BoundingRectangle();

                    int value = itemBoundingRect.Left;
                    if (value < boundingRect.Left)
                        boundingRect.Left = value;

                    value = itemBoundingRect.Bottom;
                    if (value < boundingRect.Bottom)
                        boundingRect.Bottom = value;

                    value = itemBoundingRect.Right;
                    if (value > boundingRect.Right)
                        boundingRect.Right = value;

                    value = itemBoundingRect.Top;
                    if (value > boundingRect.Top)
                        boundingRect.Top = value;
                }
            }

            return boundingRect;
        }

        private void ProduceTOCNetPins(RT_Workspace.IDocument aDocument, RT_Workspace.INet aNet, RT_Outputs.ITOCNode aNetNode, int aPrintOutIndex)
        {
            if (!fPublishSettings.MarkPins)
                return;

            RT_Workspace.IUnifiedDataModel dataModel = this.project.DM_DataModel();
            // Same read bracket as in ProduceTOCComponents, with EndRead guaranteed by the finally
            // block.
            dataModel.BeginRead();
            try
            {
                for (int i = 0, iCount = aNet.DM_PinCount(); i < iCount; i++)
                {
                    RT_Workspace.INetItem pin = aNet.DM_Pins(i);
                    dynamic component;
                    // Each pin is resolved through its PCB handle to a pad. The pad's owning
                    // component decides layer inclusion, and the pad's own rectangle decides area
                    // inclusion.
                    if (dataModel.SupportsInterface(pin.DM_PcbHandle(), out component))
                    {
                        IPCB_Pad pad = component as IPCB_Pad;
                        // The full pin name is the node title and, prefixed with the pad header,
                        // the go-to key. The pad rectangle is passed for both rectangle arguments.
                        if (pad != null)
                        {
                            // Table of contents header processing
                            TCoordRect boundingRect = pad.BoundingRectangle();

                            // The pad to include?
                            if (IsLayerIncluded(pad.GetState_Component(), aPrintOutIndex) && InPrintingArea(boundingRect))
                            {
                                // Create a unique name for TOC object.
                                string key = pin.DM_FullPinName();

                                // NOTE: bounding_rect using for clear UI distance between destinations is several times more than the size of destination entity.
                                // But here we don't have much choice..
                                PCBTOCObject.Create(aNetNode, key, boundingRect, aDocument, aPrintOutIndex, Pages, fPublishSettings.ZoomLevel,
                                                    boundingRect, FormatKey(CPCBKeyHeaderPad+key), true);
                            }
                        }
                    }
                }
            }
            finally
            {
                dataModel.EndRead();
            }
        }
    }
}
