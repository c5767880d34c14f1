/*
 * Abstract base for the workspace options-page managers. Its constructor fetches the workspace
 * preferences object once and exposes it read-only to subclasses through WsmPrefs.
 */
using RT_Workspace;
using DXP;

using rt_basic;
using RT_ClientServerInterface;
using RT_CommonInterfaces;

namespace Melnotro.WorkspaceManager.Preferences
{
	/// <summary>
	/// Extends 'OptionsFormDataManager' with access to the workspace preferences.
	/// </summary>
	internal abstract class WSMOptionsFormDataManager : OptionsFormDataManager
	{
	 #region Properties

   protected RT_Workspace.IWorkspacePreferences WsmPrefs
   {
     get; 			
   }
	 
   #endregion Properties
   #region Constructor

    public WSMOptionsFormDataManager()
		{
			WsmPrefs = EDP.GlobalVars.EDPWorkspace.DM_Preferences();
		}

    #endregion Constructor
  }
}
