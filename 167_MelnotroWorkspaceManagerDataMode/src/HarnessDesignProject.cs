/*
 * Defines the harness design project type. It sets its object kind, builds a harness adapter and
 * HarnessConfiguration objects, and places output jobs in a Harness subfolder of the base path. It
 * accepts any document kind for configurations but admits only harness definition documents as
 * implementation documents, and it refuses CAM jobs and PCB documents as objects. Compiling any
 * document compiles the whole project, and only source and assembly configuration sets are
 * created.
 */
using System.IO;
using DXP;
using RT_ClientServerInterface;
using RT_Workspace;
using WS_BasicDeclarations;
using WS_Interfaces;
using Project = Melnotro.WorkspaceManager.DataModel.Project;

namespace Melnotro.WorkspaceManager.DataModel
{
    //! class TWSProjectHarness
    internal class HarnessDesignProject : ReleaserConfigurationSourceProject
    {
        //! constructor - polymorphic
        public HarnessDesignProject()
        : base(null)
        {
            ObjectKind = TWorkspaceObjectId.eIdProjectHarnessDesign;
        }

        //! overriden method DoCreateAdapter
        protected override IAdapter DoCreateAdapter()
        {
            return new HarnessDesignProjectAdapter(this);
        }

        #region Configurations
        //! overriden method CreateConfiguration
        protected override Configuration CreateConfiguration(Connective aOwnerProject, string aName)
        {
            return new HarnessConfiguration(aOwnerProject, aName);
        }

        protected override string GetConfigurationClassName()
        {
            // Returns the type name of HarnessConfiguration, the same class that
            // CreateConfiguration instantiates.
            return typeof(HarnessConfiguration).Name;
        }

        protected override bool SupportsDocumentKind(string kind)
        {
            // Returns true for any kind string, including null or empty.
            return true;
        }

        //! overriden method GetConfigurationManagerClassName
        protected override string GetConfigurationManagerClassName()
        {
            return "THarnessConfigurationForm";
        }

        //! overriden method GetDefaultOutputJobPath
        protected override string GetDefaultOutputJobPath()
        {
            // For a base path P, the result is P\Harness. Path.Combine supplies the separator.
            return Path.Combine(base.GetDefaultOutputJobPath(), "Harness");
        }
        #endregion


        #region Source Documents
        public override bool SupportsSourceConfigurations()
        {
            return true;
        }
        #endregion

        #region Assembly Documents
        public override bool SupportsAssemblyConfigurations()
        {
            return true;
        }
        #endregion

        #region UI
        //! overriden method SupportsOptionsMode
        public override bool SupportsOptionsMode(TProjectOptionsMode mode)
        {
            // enable only the required modes; used to determine what default configuration options are set for this project

            return (!(mode == TProjectOptionsMode.eProjectOptions_Options));
        }
        #endregion

        #region Documents
        public override bool IsValidImplementationDocument(SourceDocument document)
        {
            if (document == null)
                return false;
            // Null, or any kind other than harness definitions, is rejected.
            return document.ObjectKind == TWorkspaceObjectId.eIdDocumentHarnessDefinitions;
        }

        //! overriden method AcceptObjectKind
        public override bool AcceptObjectKind(TWorkspaceObjectId aObjectKind)
        {
            return (!((aObjectKind == TWorkspaceObjectId.eIdCamJob) ||
                      (aObjectKind == TWorkspaceObjectId.eIdDocumentPCB)));
        }

        #endregion
        #region Compilation
        public override bool CompileProjectOrDocument(IDocument aDocument)
        {
            // The passed document is ignored. The project adapter is asked for a full compile with
            // no specific document.
            return ProjectAdapter().DM_MainCompile(TCompileMode.eCompile_All, null, false, true);
        }
        #endregion


        #region Configurations Support
        public override void EnsureStandardConfigurations()
        {
            GetOrCreateSourceConfigurations();
            GetOrCreateAssemblyConfigurations();
        }
        #endregion

        #region Reports

        /// <summary>
        /// View-only state comes entirely from the system feature setting, not from anything in the
        /// project.
        /// </summary>
        public override bool IsViewOnly()
        {
            // Harness designs are also view only if the Harness option is off.
            return EDP.GlobalVars.ProductFeatures.GetSystemFeatures().HarnessDesignViewOnly();
        }
        #endregion
    }
}
