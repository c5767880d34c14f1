/*
 * Builds table-of-contents nodes for OpenBus documents in a print job. PreProcess compiles the
 * project first. ProduceTOC then walks the physical or the logical document hierarchy, or only the
 * job's selected document, depending on the print options. ProduceTOCDocument drops any document
 * whose kind is not OPENBUS. For each remaining document it adds a node, recurses into its
 * children and adds a Components group filled by ProduceTOCComponents. A shared list of visited
 * child documents keeps a document from being listed twice when it is reached both as a child and
 * by the flat document loops.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.WorkspaceManager.Core;
using Basic;

namespace Melnotro.WorkspaceManager.DataModel
{
    // TJobHandlerOpenBus
    internal class OpenBusJobHandler : JobHandler
    {
        public OpenBusJobHandler(RT_Workspace.IProject aProject, string aOutJobFilePath, OutputConfiguration aOutputConfiguration,
                                 PublishSettings aPublishSettings, bool loadSchDocs)
            : base(aProject, aOutJobFilePath, aOutputConfiguration, aPublishSettings, loadSchDocs)
        {
        }

        public override void PreProcess()
        {
            base.PreProcess();

            // Для корректного получения netlist (с учетом Bus Blasting'а), компилируем проект (правда, все равно для этого формата netlist'а не будет).
            Project project = (Project)this.OutputConfiguration.Project;
            // The project is looked up again in the workspace by its full path and compiled
            // through that handle, rather than through the configuration's Project object.
            EDP.GlobalVars.EDPWorkspace.DM_GetProjectFromPath(project.ProjectFullPath()).DM_Compile();
        }

        // TJobHandlerOpenBus.ProduceTOCInternal
        public override void ProduceTOC()
        {
            base.ProduceTOC();

            RT_Workspace.IProject project = ((Project)this.OutputConfiguration.Project).ProjectAdapter();

            // Generate contents to page
            List<RT_Workspace.IDocument> uniqueDocuments = new List<RT_Workspace.IDocument>();
            // Print-all mode lists the top-level document tree and then any remaining documents;
            // any other print mode lists only fDocument, without children.
            if (this.OutputConfiguration.OutputGroup.PrinterOptions.GetOptions().PrintWhat == RT_Outputs.TPrintWhat.ePrintAllDocuments)
            {
                fJobNode.AddAttribute(CAttributeAllDocs);

                // This cast requires the output configuration to be a schematic print
                // configuration; any other type throws InvalidCastException here.
                if (((OutputConfig_SCHPrint)this.OutputConfiguration).UsePhysicalDocuments)
                {
                    fJobNode.AddAttribute(CAttributePhysical);

                    // The shared list records every child visited during the recursion, but the
                    // top-level document itself is never added, which is why the loop below
                    // compares against it explicitly.
                    ProduceTOCDocument(project.DM_TopLevelPhysicalDocument(), fJobNode, true, uniqueDocuments, true);

                    // OpenBus documents could not be in physical hierarchy
                    for (int i = 0, iCount = project.DM_PhysicalDocumentCount(); i < iCount; i++)
                    {
                        RT_Workspace.IDocument doc = project.DM_PhysicalDocuments(i);
                        // A document is handled here only if its object kind is in the classic
                        // schematic id set, it is not the top-level document, and it was not
                        // already reached as a child. ProduceTOCDocument still drops it unless its
                        // kind is OPENBUS.
                        if (RT_Workspace.Consts.cClassicSchDocumentIds.Contains(doc.DM_ObjectKind()) &&
                            (doc != project.DM_TopLevelPhysicalDocument()) && (uniqueDocuments.IndexOf(doc) < 0))
                        {
                            ProduceTOCDocument(doc, fJobNode, true, uniqueDocuments, true);
                        }
                    }
                }
                else
                {
                    fJobNode.AddAttribute(CAttributeLogical);

                    // Same walk as the physical branch, but no instance-name attribute is added
                    // and component designators are always logical.
                    ProduceTOCDocument(project.DM_TopLevelLogicalDocument(), fJobNode, false, uniqueDocuments, true);

                    // OpenBus documents could not be in logical hierarchy
                    for (int i = 0, iCount = project.DM_LogicalDocumentCount(); i < iCount; i++)
                    {
                        RT_Workspace.IDocument doc = project.DM_LogicalDocuments(i);
                        if (RT_Workspace.Consts.cClassicSchDocumentIds.Contains(doc.DM_ObjectKind()) &&
                            ((doc != project.DM_TopLevelLogicalDocument())) && (uniqueDocuments.IndexOf(doc) < 0))
                        {
                            ProduceTOCDocument(doc, fJobNode, false, uniqueDocuments, true);
                        }
                    }
                }
            }
            else
            {
                fJobNode.AddAttribute(CAttributeSelected);
                // Passing a null list works here only because aProcessChildDocuments is false, so
                // the list is never read or written.
                ProduceTOCDocument(fDocument, fJobNode, false, null, false);
            }

            uniqueDocuments = null;
        }

        private void ProduceTOCDocument(RT_Workspace.IDocument aDocument, RT_Outputs.ITOCNode aJobNode, bool aPhysicalDocuments,
                                        List<RT_Workspace.IDocument> aUniqueDocuments, bool aProcessChildDocuments)
        {
            if (aDocument == null)
                return;

            // A document of another kind is skipped together with its whole subtree, because
            // recursion into children happens only past this check.
            if (!DXP.StringUtils.SameText(aDocument.DM_DocumentKind(), "OPENBUS"))
                return;

            RT_Outputs.ITOCNode docNode = SchTOCObject.Create(aJobNode, aDocument.DM_FileName(), aDocument, Pages, false);

            if (aPhysicalDocuments)
            {
                docNode.AddAttribute(aDocument.DM_PhysicalInstanceName());
            }

            if (aProcessChildDocuments)
            {
                for (int i = 0, iCount = aDocument.DM_ChildDocumentCount(); i < iCount; i++)
                {
                    RT_Workspace.IDocument child = aDocument.DM_ChildDocuments(i);
                    // A child is added to the list only after its recursion returns; a child
                    // already in the list is skipped along with its descendants.
                    if (aUniqueDocuments.IndexOf(child) < 0)
                    {
                        ProduceTOCDocument(child, docNode, aPhysicalDocuments, aUniqueDocuments, true);

                        aUniqueDocuments.Add(child);
                    }
                }
            }

            // The Components group is added after the child document nodes, so children appear
            // before it under docNode; the returned index is used to fetch the group node back.
            int componentsIndex = TOCCreatorBase.AddGroupNode(docNode, CNodeComponents);
            ProduceTOCComponents(aDocument, docNode.GetState_Children(componentsIndex), aPhysicalDocuments);
        }

        private void ProduceTOCComponents(RT_Workspace.IDocument aDocument, RT_Outputs.ITOCNode aComponentsNode, bool aPhysicalDocuments)
        {
            for (int i = 0, iCount = aDocument.DM_ComponentCount(); i < iCount; i++)
            {
                RT_Workspace.IComponent comp = aDocument.DM_Components(i);
                string designator;
                // Physical designators are shown only when physical documents are listed and the
                // configuration is a schematic print configuration with ExpandDesignator set;
                // every other case uses the logical designator.
                if (aPhysicalDocuments)
                {
                    OutputConfig_SCHPrint SCHPrintConfig = this.OutputConfiguration as OutputConfig_SCHPrint;
                    if (SCHPrintConfig != null && SCHPrintConfig.ExpandDesignator)
                        designator = comp.DM_FullPhysicalDesignatorForDisplay();
                    else
                        designator = comp.DM_FullLogicalDesignatorForDisplay();
                }
                else
                {
                    designator = comp.DM_FullLogicalDesignatorForDisplay();
                }

                // Components without a schematic entity get no node. The go-to key is always built
                // from the logical designator, even when the displayed text is the physical one.
                if (DMObjectHelper.HasSchEntity(comp))
                    SchTOCObject.Create(aComponentsNode, designator, comp.DM_BoundingRectangle_Full(), aDocument, 
                                        Pages, fPublishSettings.ZoomLevel, comp.DM_BoundingRectangle_Designator(), FormatKey(CSCHKeyHeaderComponent + comp.DM_LogicalDesignator()), false);
            }
        }
    }
}
