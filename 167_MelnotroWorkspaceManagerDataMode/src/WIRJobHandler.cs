/*
 * Builds the bookmark tree for harness wiring diagram print jobs, listing wiring diagram documents
 * and their child documents in file-name order. PreProcess loads documents once, without the
 * compilation and cross-reference steps the schematic handler uses. No components, nets or ports
 * are added; each entry is a document node.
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
    /// Only document nodes are added; there are no group nodes, so nothing is removed afterwards.
    /// </summary>
    internal class WirJobHandler : JobHandler
    {
        public WirJobHandler(IProject aProject, string aOutJobFilePath,
            OutputConfiguration aOutputConfiguration, PublishSettings aPublishSettings, bool loadSchDocs)
            : base(aProject, aOutJobFilePath, aOutputConfiguration, aPublishSettings, loadSchDocs)
        {
        }

        #region ProduceTOC

        /// <summary>
        /// base.ProduceTOC runs before anything is added to fJobNode. schList is filled but not
        /// passed on anywhere in this method.
        /// </summary>
        public override void ProduceTOC()
        {
            base.ProduceTOC();
            IProject theProject = ((Project)OutputConfiguration.Project).ProjectAdapter();
            List<IDocument> docList = new List<IDocument>();
            List<IDocument> schList = new List<IDocument>();

            if (OutputConfiguration.OutputGroup.PrinterOptions.GetOptions().PrintWhat == TPrintWhat.ePrintAllDocuments)
            {
                fJobNode.AddAttribute(CAttributeAllDocs);
                for (int i = 0; i < theProject.DM_LogicalDocumentCount(); i++)
                {
                    IDocument document = theProject.DM_LogicalDocuments(i);
                    // Only logical documents whose object kind is eIdDocumentHarnessWiringDiagram
                    // are listed at job level.
                    if (document.DM_ObjectKind() == TWorkspaceObjectId.eIdDocumentHarnessWiringDiagram)
                    {
                        schList.Add(document);
                        // A diagram already nested as another diagram's child is in docList and is
                        // not repeated at job level. Job-level documents themselves are never
                        // added to docList.
                        if (docList.IndexOf(document) < 0)
                        {
                            ProduceTOCDocument(document, fJobNode, false, docList, true);
                        }
                    }
                }
            }
            else
            {
                fJobNode.AddAttribute(CAttributeSelected);
                // The selected document is listed alone, and the null list is never read because
                // child processing is off.
                ProduceTOCDocument(fDocument, fJobNode, false, null, false);
            }
        }

        #endregion

        #region PreProcess

        /// <summary>
        /// Loads documents at most once, guarded by SchDocsHaveBeenLoaded. It passes false to
        /// LoadDocuments and does not compile the project.
        /// </summary>
        public override void PreProcess()
        {
            base.PreProcess();
            var project = (Project)OutputConfiguration.Project;

            if (OutputConfiguration != null && OutputConfiguration.PredefinedOutput != null &&
                OutputConfiguration.PredefinedOutput.IsSchematicOutput() && SchDocsHaveBeenLoaded == false)
            {
                project.LoadDocuments(false);
                SchDocsHaveBeenLoaded = true;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Adds a node for a wiring diagram and, if asked, recursively for its child diagrams.
        /// Non-diagram children add nothing because of the kind check.
        /// </summary>
        private void ProduceTOCDocument(IDocument aDocument, ITOCNode aJobNode, bool aPhysicalDocuments,
            List<IDocument> aUniqueDocuments, bool aProcessChildDocuments)
        {
            if (aDocument == null)
            {
                return;
            }
            if (StringUtils.SameText(aDocument.DM_DocumentKind(), "HarnessWiringDiagram") == false)
            {
                return;
            }

            ITOCNode documentNode = SchTOCObject.Create(aJobNode, aDocument.DM_FileName(), aDocument, Pages, false);
            if (aProcessChildDocuments)
            {
                // Children are keyed by file name, so two children with the same file name
                // collapse into one, and the last one wins.
                var orderedChildDocs = new Dictionary<string, IDocument>();
                int childDocCount = aDocument.DM_ChildDocumentCount();

                for (int i = 0; i < childDocCount; i++)
                {
                    IDocument childDocument = aDocument.DM_ChildDocuments(i);

                    orderedChildDocs[childDocument.DM_FileName()] = childDocument;
                }

                var sortedKeys = orderedChildDocs.Keys.ToArray();
                // Keys are sorted with the default string comparer. Example: children B.WirDoc and
                // A.WirDoc are listed A first.
                Array.Sort(sortedKeys);

                foreach (var fileName in sortedKeys)
                {
                    IDocument aChildDocument = orderedChildDocs[fileName];
                    if (aUniqueDocuments.IndexOf(aChildDocument) < 0)
                    {
                        // A child is recursed into before it is added to the unique list.
                        // aUniqueDocuments must not be null when aProcessChildDocuments is true.
                        ProduceTOCDocument(aChildDocument, documentNode, aPhysicalDocuments, aUniqueDocuments, true);
                        aUniqueDocuments.Add(aChildDocument);
                    }
                }
            }
        }

        #endregion
    }
}
