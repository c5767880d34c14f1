/*
 * Builds the TOC for electronics system design output jobs. After the base class has created the
 * job node, ProduceTOC either walks every logical project document of the ESD object kind or takes
 * just the selected document, depending on the printer option. ProduceTOCDocument then adds a node
 * for each ESD document and recurses into its children in name order. A shared list makes each
 * child appear once. PreProcess loads the project's documents once for schematic outputs, unless
 * the loaded flag is already set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.WorkspaceManager.Core;
using DXP;
using RT_Outputs;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class EsdJobHandler : JobHandler
    {
        public EsdJobHandler(IProject aProject, string aOutJobFilePath, OutputConfiguration aOutputConfiguration, PublishSettings aPublishSettings, bool loadSchDocs)
            : base(aProject, aOutJobFilePath, aOutputConfiguration, aPublishSettings, loadSchDocs)
        {
        }

        public override void ProduceTOC()
        {
            base.ProduceTOC();

            // This local project hides the inherited field and is taken from the output
            // configuration rather than the constructor argument.
            IProject project = OutputConfiguration.Project.ProjectAdapter();

            List<IDocument> uniqueEsdLogDocuments = new List<IDocument>();
            List<IDocument> esdDocList = new List<IDocument>();

            TPrintWhat printWhat = OutputConfiguration.OutputGroup.PrinterOptions.GetOptions().PrintWhat;
            switch (printWhat)
            {
                // A top-level document already reached as a child of an earlier one is skipped
                // here, because only child documents are added to the shared list.
                case TPrintWhat.ePrintAllDocuments:
                    fJobNode.AddAttribute(CAttributeAllDocs);
                    for (int i = 0; i < project.DM_LogicalDocumentCount(); i++)
                    {
                        IDocument doc = project.DM_LogicalDocuments(i);
                        if (doc.DM_ObjectKind() == RT_Workspace.TWorkspaceObjectId.eIdDocumentElectronicsSystemDesign)
                        {
                            esdDocList.Add(doc);
                            if (uniqueEsdLogDocuments.IndexOf(doc) < 0)
                                ProduceTOCDocument(doc, fJobNode, false, uniqueEsdLogDocuments, true);
                        }
                    }
                    break;

                default:
                    fJobNode.AddAttribute(CAttributeSelected);
                    // Only the selected document gets a node. Its children are not visited, so
                    // passing a null list is acceptable.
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
                // Loads at most once per handler. The flag starts true when the caller asked not
                // to load schematic documents, and it is set after loading so later calls skip
                // this step.
                project.LoadDocuments(false);
                SchDocsHaveBeenLoaded = true;
            }
        }

        private void ProduceTOCDocument(IDocument aDocument, ITOCNode aJobNode, bool aPhysicalDocuments,
                List<IDocument> aUniqueDocuments, bool aProcessChildDocuments)
        {
            if (aDocument == null)
                return;

            // Filters by document kind string, separately from the object-kind test in ProduceTOC.
            if (!StringUtils.SameText(aDocument.DM_DocumentKind(), "ESD"))
                return;

            ITOCNode lDocumentGroup = SchTOCObject.Create(aJobNode, aDocument.DM_FileName(),
                                                   aDocument, Pages, false);

            if (aProcessChildDocuments)
            {
                Dictionary<string, IDocument> lDocumentDictionary = new Dictionary<string, IDocument>();
                for (int i = 0; i < aDocument.DM_ChildDocumentCount(); i++)
                {
                    IDocument lDocument = aDocument.DM_ChildDocuments(i);
                    // Keyed by file name, so of two children with the same name only the later one
                    // is kept.
                    lDocumentDictionary[lDocument.DM_FileName()] = lDocument;
                }

                string[] lDocumentNames = lDocumentDictionary.Keys.ToArray();
                // Sorting gives the child nodes in name order, so a child named "A" comes before
                // one named "B".
                Array.Sort(lDocumentNames);

                foreach (string lDocumentName in lDocumentNames)
                {
                    IDocument lChildDocument = lDocumentDictionary[lDocumentName];

                    if (aUniqueDocuments.IndexOf(lChildDocument) < 0)
                    {
                        // Recurses before marking the child as seen. The list must be non-null
                        // here, because IndexOf has already been called on it.
                        ProduceTOCDocument(lChildDocument, lDocumentGroup, aPhysicalDocuments, aUniqueDocuments, true);
                        aUniqueDocuments.Add(lChildDocument);
                    }
                }
            }
        }
    }
}
