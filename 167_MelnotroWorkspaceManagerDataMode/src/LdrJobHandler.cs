/*
 * Builds the TOC for harness layout drawing jobs. After the base class has created the job node,
 * ProduceTOC either walks every logical project document of the harness layout drawing object kind
 * or takes just the selected document, as chosen by the printer option. ProduceTOCDocument adds a
 * node for each matching document and recurses into its children in name order. A shared list
 * keeps each child to a single appearance. PreProcess loads the project's documents once for
 * schematic outputs, unless the loaded flag is already set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.WorkspaceManager.Core;
using RT_Outputs;
using RT_Workspace;

using DXP;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class LdrJobHandler : JobHandler
    {
        public LdrJobHandler(IProject aProject, string aOutJobFilePath, OutputConfiguration aOutputConfiguration, PublishSettings aPublishSettings, bool loadSchDocs)
            : base(aProject, aOutJobFilePath, aOutputConfiguration, aPublishSettings, loadSchDocs)
        {
        }

        public override void ProduceTOC()
        {
            base.ProduceTOC();

            // This local project hides the inherited field and comes from the output configuration
            // instead of the constructor argument.
            IProject project = OutputConfiguration.Project.ProjectAdapter();

            List<IDocument> uniqueWirLogDocuments = new List<IDocument>();
            List<IDocument> wirDocList = new List<IDocument>();

            TPrintWhat printWhat = OutputConfiguration.OutputGroup.PrinterOptions.GetOptions().PrintWhat;
            switch (printWhat)
            {
                // A top-level document already added as a child of an earlier one is skipped,
                // since only child documents go into the shared list.
                case TPrintWhat.ePrintAllDocuments:
                    fJobNode.AddAttribute(CAttributeAllDocs);
                    for (int i = 0; i < project.DM_LogicalDocumentCount(); i++)
                    {
                        IDocument doc = project.DM_LogicalDocuments(i);
                        if (doc.DM_ObjectKind() == RT_Workspace.TWorkspaceObjectId.eIdDocumentHarnessLayoutDrawing)
                        {
                            wirDocList.Add(doc);
                            if (uniqueWirLogDocuments.IndexOf(doc) < 0)
                                ProduceTOCDocument(doc, fJobNode, false, uniqueWirLogDocuments, true);
                        }
                    }
                    break;

                default:
                    fJobNode.AddAttribute(CAttributeSelected);
                    // Only the selected document gets a node. Children are not processed, which is
                    // why a null list can be passed.
                    ProduceTOCDocument(fDocument, fJobNode, false, null, false);
                    break;
            }
        }

        public override void PreProcess()
        {
            base.PreProcess();

            Project project = (Project)OutputConfiguration.Project;
            if (OutputConfiguration != null && OutputConfiguration.PredefinedOutput != null &&
                OutputConfiguration.PredefinedOutput.IsSchematicOutput() && !SchDocsHaveBeenLoaded)
            {
                // Runs at most once per handler. The flag begins true when the caller did not ask
                // for schematic documents, and it is set here so later calls skip the load.
                project.LoadDocuments(false);
                SchDocsHaveBeenLoaded = true;
            }
        }

        private void ProduceTOCDocument(IDocument aDocument, ITOCNode aJobNode, bool aPhysicalDocuments,
                List<IDocument> aUniqueDocuments, bool aProcessChildDocuments)
        {
            if (aDocument == null)
                return;

            // Filters by document kind string, independently of the object-kind test in
            // ProduceTOC.
            if (!StringUtils.SameText(aDocument.DM_DocumentKind(), "HarnessLayoutDrawing"))
                return;

            ITOCNode lDocumentGroup = SchTOCObject.Create(aJobNode, aDocument.DM_FileName(),
                                                   aDocument, Pages, false);

            if (aProcessChildDocuments)
            {
                Dictionary<string, IDocument> lDocumentDictionary = new Dictionary<string, IDocument>();
                for (int i = 0; i < aDocument.DM_ChildDocumentCount(); i++)
                {
                    IDocument lDocument = aDocument.DM_ChildDocuments(i);
                    // Keyed by file name, so when two children share a name only the later one
                    // remains.
                    lDocumentDictionary[lDocument.DM_FileName()] = lDocument;
                }

                string[] lDocumentNames = lDocumentDictionary.Keys.ToArray();
                // Sorting yields the child nodes in name order, so a child named "A" comes before
                // one named "B".
                Array.Sort(lDocumentNames);

                foreach (string lDocumentName in lDocumentNames)
                {
                    IDocument lChildDocument = lDocumentDictionary[lDocumentName];

                    if (aUniqueDocuments.IndexOf(lChildDocument) < 0)
                    {
                        // Recurses first, then marks the child as seen. The list must not be null
                        // here, because IndexOf has already been called on it.
                        ProduceTOCDocument(lChildDocument, lDocumentGroup, aPhysicalDocuments, aUniqueDocuments, true);
                        aUniqueDocuments.Add(lChildDocument);
                    }
                }
            }
        }
    }
}
