/*
 * Defines the board-level project type. It sets the object kind, builds its own adapter and PCB
 * configurations, and declares which option pages, configuration families and document kinds it
 * accepts. When compiling, CompileDocumentKinds picks the inputs: schematics if the project holds
 * any, and three netlist formats otherwise. DocumentKindIsValidToCompile accepts those same four
 * kinds. EnsureStandardConfigurations creates the source, fabrication and assembly configuration
 * sets that the three Supports methods report.
 */
using System;
using DXP;
using Melnotro.Dxp.Interfaces;
using Melnotro.WorkspaceManager.Core;
using RT_Workspace;
using WS_BasicDeclarations;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class BoardProject : ReleaserConfigurationSourceProject
    {
        #region Project
        /// <summary>
        /// Passes null to the base constructor. DDMObjectsCache.LoadProjects checks the board-level
        /// kind set here before it looks up a board design-data project.
        /// </summary>
        public BoardProject()
        : base(null)
        {
            // required for preview as a document
            ObjectKind = TWorkspaceObjectId.eIdProjectBoardLevel;
        }

        protected override IAdapter DoCreateAdapter()
        {
            return new BoardProjectAdapter(this);
        }
        #endregion

        #region Configurations
        protected override Configuration CreateConfiguration(Connective aOwnerProject, string aName)
        {
            // Every configuration created for this project is a PCBConfiguration, whatever owner
            // and name are passed in.
            return new PCBConfiguration(aOwnerProject, aName);
        }

        protected override string GetConfigurationManagerClassName()
        {
            return "TPCBConfigurationForm";
        }
        #endregion


        #region Source Documents
        public override bool SupportsSourceConfigurations()
        {
            return true;
        }
        #endregion

        #region Assembly Documents
        public override bool SupportsFabricationConfigurations()
        {
            return true;
        }

        public override bool SupportsAssemblyConfigurations()
        {
            return true;
        }
        #endregion

        #region UI

        public override bool SupportsOptionsMode(TProjectOptionsMode mode)
        {
            // The general Options page is hidden only for reuse blocks. Every other mode is
            // allowed.
            if (mode == TProjectOptionsMode.eProjectOptions_Options)
                return !IsReuseBlock();
            // Board projects show every option page (the host's modes hold no BOM, CAD or drill template page).
            return true;
        }



        #endregion

        #region Documents

        /// <summary>
        /// Implementing overridden method.
        /// </summary>
        /// <param name="document">SourceDocument</param>
        /// <returns>Boolean value</returns>
        public override bool IsPrimaryImplementationDocument(SourceDocument document)
        {
            // Only a PCB document counts as primary. A null document or any other kind returns
            // false, including the schematics accepted by IsValidImplementationDocument.
            return (document != null) &&
                   (document.ObjectKind == TWorkspaceObjectId.eIdDocumentPCB);
        }
        public override bool IsValidImplementationDocument(SourceDocument document)
        {
            if (document == null)
                return false;
            // Six kinds are valid implementation documents: schematic, PCB, their two library
            // kinds, EDIF and harness wiring diagram. Null or any other kind is rejected.
            switch (document.ObjectKind)
            {
                case TWorkspaceObjectId.eIdDocumentSCH:
                case TWorkspaceObjectId.eIdDocumentPCB:
                case TWorkspaceObjectId.eIdDocumentPCBLIB:
                case TWorkspaceObjectId.eIdDocumentSCHLIB:
                case TWorkspaceObjectId.eIdDocumentEDIF:
                case TWorkspaceObjectId.eIdDocumentHarnessWiringDiagram:
                    return true;
                default:
                    return false;
            }
        }
        #endregion

        #region Compilation

        public override bool DocumentKindIsValidToCompile(string documentKind)
        {
            if (StringUtils.SameText(documentKind, "SCH"))
                return true;
            if (StringUtils.SameText(documentKind, "PROTELNETLIST"))
                return true;
            if (StringUtils.SameText(documentKind, "PCAD16_NETLIST"))
                return true;
            if (StringUtils.SameText(documentKind, "EDIF"))
                return true;
            return false;
        }

        public override TStringList CompileDocumentKinds()
        {
            // The inherited list is cleared, refilled and returned on each call, so a caller
            // holding an earlier result sees it change. A project with a schematic yields just
            // SCH. A project without one yields PROTELNETLIST, PCAD16_NETLIST and EDIF.
            fCompileDocumentKinds.Clear();
            if (HasLogicalDocumentOfKind("SCH"))
                fCompileDocumentKinds.Add("SCH");
            else
            {
                fCompileDocumentKinds.Add("PROTELNETLIST");
                fCompileDocumentKinds.Add("PCAD16_NETLIST");
                fCompileDocumentKinds.Add("EDIF");
            }
            return fCompileDocumentKinds;
        }

        #endregion

        #region Configurations Support

        public override void EnsureStandardConfigurations()
        {
            // Fetches or creates the three families in this order. Harness design projects request
            // only the source and assembly families.
            GetOrCreateSourceConfigurations();
            GetOrCreateFabricationConfigurations();
            GetOrCreateAssemblyConfigurations();
        }

        #endregion
    }
}
