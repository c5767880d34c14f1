/*
 * Extends the system-design document adapter for diagram documents with ERC and harness-definition
 * access. ERC calls go to the document's ErcPerformer, and harness lookups go to the document
 * itself.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    using DXP;
    using RT_CommonInterfaces;
    using RT_SystemDesign.ECO;
    using RT_Workspace;
    using System;

    /// <summary>
    /// This class function as an adapter from DocumentSystemDesign_Diagram to WS_Interfaces.IErcPerformer and RT_SystemDesign.ECO.IHarnessDefinitionDocument
    /// </summary>
    internal class DocumentSystemDesign_DiagramAdapter : DocumentSystemDesign_BaseAdapter, WS_Interfaces.IErcPerformer, RT_SystemDesign.ECO.IHarnessDefinitionDocument
    {
        public DocumentSystemDesign_DiagramAdapter(AbstractObject aAdaptedObject)
            : base(aAdaptedObject)
        {
        }

        private DocumentSystemDesign_Diagram AdaptedObject => GetAdaptedObject<DocumentSystemDesign_Diagram>();

        /// <summary>
        /// Replaces the throwing base version, so harness lookups work for diagram documents.
        /// </summary>
        public override System.String FindDefinitionForHarness(RT_Workspace.IProject argHarnessProject)
        {
            return AdaptedObject.FindDefinitionForHarness(argHarnessProject);
        }

        /// <summary>
        /// Both ERC members reach through the ErcPerformer property on each call; the adapter keeps
        /// no reference to the performer.
        /// </summary>
        public System.Boolean GetCanRunErc()
        {
            return AdaptedObject.ErcPerformer.GetCanRunErc();
        }

        public void RunErc()
        {
            AdaptedObject.ErcPerformer.RunErc();
        }

        public System.Int32 DM_HarnessDefinitionCount()
        {
            // Reads Count of the same HarnessDefinitions collection that DM_HarnessDefinitions
            // indexes, so the two form an index pair.
            return AdaptedObject.HarnessDefinitions.Count;
        }

        public RT_SystemDesign.ECO.IDM_SystemDesignHarnessDefinition DM_HarnessDefinitions(System.Int32 argIndex)
        {
            _ = BasicUtils.ObjectSupports(AdaptedObject.HarnessDefinitions[argIndex], out RT_SystemDesign.ECO.IDM_SystemDesignHarnessDefinition Result);
            return Result;
        }
    }
}
