/*
 * Base adapter for system-design documents, exposing their connections, modules and harness
 * connections through IWSM_DocumentSystemDesign_Base on top of the source-document adapter.
 * Indexed members read the Connections and Modules collections directly and convert each item with
 * BasicUtils.ObjectSupports. FindDefinitionForHarness is virtual and throws here;
 * DocumentSystemDesign_DiagramAdapter overrides it.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    using DXP;
    using RT_CommonInterfaces;
    using RT_SystemDesign.ECO;
    using RT_Workspace;
    using System;
    using IStrings = RT_CommonInterfaces.IStrings;

    /// <summary>
    /// This class function as an adapter from DXP.DocumentSystemDesign_Base to WS_Interfaces.IWSM_DocumentSystemDesign_Base
    /// </summary>
    internal class DocumentSystemDesign_BaseAdapter : SourceDocumentAdapter, WS_Interfaces.IWSM_DocumentSystemDesign_Base
    {
        public DocumentSystemDesign_BaseAdapter(AbstractObject aAdaptedObject)
            : base(aAdaptedObject)
        {
        }

        /// <summary>
        /// Each subclass declares its own private AdaptedObject with a narrower type; this one
        /// serves only the members declared in this class.
        /// </summary>
        private DocumentSystemDesign_Base AdaptedObject => GetAdaptedObject<DocumentSystemDesign_Base>();

        public virtual System.String FindDefinitionForHarness(RT_Workspace.IProject argHarnessProject)
        {
            // Any document type whose adapter does not override this throws
            // NotImplementedException.
            throw new NotImplementedException("Only supported in Multi Board Schematic");
        }

        public System.Int32 ConnectionCount()
        {
            return AdaptedObject.Connections.Count;
        }

        public RT_SystemDesign.ECO.IDM_SystemDesignConnection Connections(System.Int32 argConnectionIndex)
        {
            // ConnectionCount reads the Count of the same collection, so the two form an index
            // pair.
            _ = BasicUtils.ObjectSupports(AdaptedObject.Connections[argConnectionIndex], out RT_SystemDesign.ECO.IDM_SystemDesignConnection Result);
            return Result;
        }

        public WS_Interfaces.IWSM_SystemDesignModule FindOwnerModule(WS_Interfaces.IWSM_DMObject argConnective)
        {
            // The conversion is applied to the document itself, not to argConnective.
            _ = BasicUtils.ObjectSupports(AdaptedObject, out WS_Interfaces.IWSM_SystemDesignModule Result);
            return Result;
        }

        public IStrings GetHarnessConnections()
        {
            // A new TStringList is built on each call holding only the keys of HarnessConnections,
            // in the order its Keys enumerate; two keys give a two-item list and the values are
            // not copied.
            TStringList Result = new TStringList();
            foreach (System.String item in AdaptedObject.HarnessConnections.Keys)
            {
                Result.Add(item);
            }
            return Result;
        }

        public System.Int32 ModuleCount()
        {
            return AdaptedObject.Modules.Count;
        }

        public WS_Interfaces.IWSM_SystemDesignModule Modules(System.Int32 argModuleIndex)
        {
            _ = BasicUtils.ObjectSupports(AdaptedObject.Modules[argModuleIndex], out WS_Interfaces.IWSM_SystemDesignModule Result);
            return Result;
        }
    }
}
