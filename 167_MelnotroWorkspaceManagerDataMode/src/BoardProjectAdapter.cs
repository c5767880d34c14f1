/*
 * Adds the board-project calls on top of ProjectReleaserSourceAdapter for a BoardProject model
 * object: the harness definition list and the reference object manager of the project's DDM board
 * project.
 */
using RT_Template;
using RT_Workspace;
using Rt_Util;
using RT_AbstractInterfaces;
using RT_SafeInterfaceList;
using DXP;
using RT_InterfaceListAdapter;
using Basic;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{    
    internal class BoardProjectAdapter : ProjectReleaserSourceAdapter, IBoardProject
    {   
        public BoardProjectAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject) { }
        BoardProject AdaptedObject { get { return GetAdaptedObject<BoardProject>(); } }

        #region IBoardProject
        public IHarnessDefinitionList DM_GetHarnessDefinitionList()
        {
            // This runs first, so the list is read only after the model has been asked to ensure
            // its harness files are in the project.
            AdaptedObject.EnsureHarnessFilesInProject();
            return AdaptedObject.GetHarnessDefinitionList();
        }

        public object DM_ReferenceObjectManager()
        {
            IDDMBoardProject project = null;
            if (AdapterUtils.TryGetDDMBoardProject(AdaptedObject, ref project))
            {
                // The manager comes from the DDM board project, and the method returns null when
                // the cache has none.
                return project.ReferenceObjectManager();
            }
            return null;
        }
        #endregion
    }
}
