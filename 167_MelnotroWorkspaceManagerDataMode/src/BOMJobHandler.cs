/*
 * Builds the table of contents for a bill-of-materials job from a spreadsheet named in the output
 * configuration. PreProcess compiles the project when needed and waits for a non-DDM source
 * document to go idle. ProduceTOC first lets the base class create the job node. It then reads the
 * spreadsheet and adds one entry per component under a Components group, each keyed by a formatted
 * highlight key.
 */
using Melnotro.WorkspaceManager.Core;
using RT_Outputs;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class BOMJobHandler : JobHandler
    {
        /// <summary>
        /// Header put in front of each component's highlight key before FormatKey replaces its
        /// punctuation, giving BOM keys their own prefix.
        /// </summary>
        private const string CBOMKeyHeaderComponent = "BC";
        
        public BOMJobHandler(IProject aProject, string aOutJobFilePath, OutputConfiguration aOutputConfiguration, PublishSettings aPublishSettings, bool loadSchDocs)
            : base(aProject, aOutJobFilePath, aOutputConfiguration, aPublishSettings, loadSchDocs)
        {
        }

        public override void PreProcess()
        {
            base.PreProcess();
            // Runs after the base step, so the project is compiled before the document is made
            // idle. DDM objects are not passed to EnsureIdle.
            ProjectUtils.CompileIfNeededExt(OutputConfiguration.Project.ProjectAdapter(), fDocument);
            if (fDocument != null && !fDocument.DM_IsDDMObject())
            {
                fDocument.ToClass<SourceDocument>().EnsureIdle();
            }
        }


        public override void ProduceTOC()
        {
            base.ProduceTOC();

            ProduceTOCDocument(fJobNode);
        }

        /// <summary>
        /// DocumentPath must have the form "file|table". An empty path, a path with no '|', or a
        /// file that does not exist ends the method without adding any TOC entries.
        /// </summary>
        private void ProduceTOCDocument(ITOCNode aJobNode)
        {
            if (string.IsNullOrEmpty(OutputConfiguration.DocumentPath))
                return;
            // IndexOf finds the first '|'. For "C:\out\bom.xls|Sheet1" the file part is
            // "C:\out\bom.xls", and any later '|' stays in the table name.
            int lTableNameIndex = OutputConfiguration.DocumentPath.IndexOf("|");
            if (lTableNameIndex < 0)
                return;
            string lXLSFilePath = OutputConfiguration.DocumentPath.Substring(0, lTableNameIndex);
            // Remove drops the file path and the '|' separator. For
            // "a.xls|Sheet1" this gives "Sheet1".
            string lTableName = OutputConfiguration.DocumentPath.Remove(0, lTableNameIndex + 1);

            if (!System.IO.File.Exists(lXLSFilePath))
                return;

            DelphiObjects_Interfaces.IBomReader lBomReader = DelphiServiceConcentrator.Instance.DelphiObjectFactory().CreateBomReader_XLS(lXLSFilePath, lTableName);
            try
            {
                // Nothing is added to the TOC when the reader fails to load.
                if (lBomReader.Load())
                {
                    int lComponentsGroupIndex = TOCCreatorBase.AddGroupNode(aJobNode, CNodeComponents);
                    ITOCNode lComponentsNode = aJobNode.GetState_Children(lComponentsGroupIndex);
                    ProduceTOCComponents(lBomReader, lComponentsNode);
                    // The group is added before its children are known and removed again when no
                    // component produced a child, so an empty Components group never stays in the
                    // TOC.
                    if (lComponentsNode.GetState_ChildCount() == 0)
                    {
                        aJobNode.RemoveChild(lComponentsGroupIndex);
                    }
                }
            }
            finally
            {
                lBomReader = null;
            }
        }

        private void ProduceTOCComponents(DelphiObjects_Interfaces.IBomReader aBomWorksheet, ITOCNode aComponentsNode)
        {
            int lComponentCount = aBomWorksheet.GetComponentCount();
            for (int lIndex = 0; lIndex < lComponentCount; lIndex++)
            {
                // One Create call per component index, with the bounding rectangle passed twice. A
                // highlight key "R1.2" becomes FormatKey("BCR1.2") = "BCR102".
                BomTOCObject.Create(aComponentsNode,
                                      aBomWorksheet.GetComponentDesignator(lIndex),
                                      aBomWorksheet.GetComponentBoundingRect(lIndex),
                                      aBomWorksheet,
                                      Pages,
                                      fPublishSettings.ZoomLevel,
                                      aBomWorksheet.GetComponentBoundingRect(lIndex),
                                      FormatKey(CBOMKeyHeaderComponent + aBomWorksheet.GetComponentHighlightKey(lIndex)),
                                       true);
            }
        }
    }
}
