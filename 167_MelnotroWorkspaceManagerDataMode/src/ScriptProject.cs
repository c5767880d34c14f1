/*
 * Project kind for script projects: it sets its object kind and turns off four option pages that
 * do not apply to scripts, leaving all other project behaviour to Project.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    using DXP;
    using DXPBasePathItems;
    using EDMS_FileUtilities;
    using IntegratedLibraryUtils;
    using RT_CommonInterfaces;
    using RT_CompilerExtensions.Interfaces;
    using RT_Workspace;

    internal class ScriptProject : Project
    {
        #region Creation & Destruction
        public ScriptProject() :
            base(null)
        {
            // Script projects have no server document, so the base receives null.
            ObjectKind = TWorkspaceObjectId.eIdProjectScript;
        }
        #endregion

        #region Public Methods

        
        /// <summary>
        /// Returns false for FPGA configurations, violation levels, difference levels and item
        /// manager pages, and true for every other mode.
        /// </summary>
        public override bool SupportsOptionsMode(WS_BasicDeclarations.TProjectOptionsMode mode)
        {
            switch (mode)
            {
                case WS_BasicDeclarations.TProjectOptionsMode.eProjectOptions_FPGAConfigurationsManagement:
                case WS_BasicDeclarations.TProjectOptionsMode.eProjectOptions_ViolationLevels:
                case WS_BasicDeclarations.TProjectOptionsMode.eProjectOptions_DifferenceLevels:
                case WS_BasicDeclarations.TProjectOptionsMode.eProjectOptions_ItemManager:
                    return false;

                default:
                    return true;
            }
        }


        #endregion
    }
}
