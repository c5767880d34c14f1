using RT_CommonInterfaces;
using DXP;
using System.IO;
using RT_ClientServerInterface;
using rt_basic;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Preferences
{
	/// <summary>
	/// This factory class provides access to the implementations
	/// of 'IOptionsFormDataManager'.
	/// </summary>
  public class OptionsFormDataManagerFactory : OptionsDataManager.Interfaces.IOptionsFormDataManagerFactory
  {
   #region Constructor

    /// <summary>
    /// Keeps no state; every CreateManager_ call returns a new, separate manager.
    /// </summary>
    public OptionsFormDataManagerFactory()
    {
    }

    #endregion Constructor
    #region Interface

    #region Workspace
    /// <summary>
    /// Creates a manager for the Data Setup form's 'Workspace|Backup' page.
    /// </summary>
    public RT_ClientServerInterface.IOptionsFormDataManager CreateManager_Backup()
    {
      return new OptionsFormDataManager_Backup();
    }

    /// <summary>
    /// Creates a manager for the Data Setup form's 'Workspace|Customizations' page.
    /// </summary>
    public RT_ClientServerInterface.IOptionsFormDataManager CreateManager_Customizations()
    {
      return new OptionsFormDataManager_Customizations();
    }
    
    /// <summary>
    /// Creates a manager for the Data Setup form's 'Workspace|DesktopLayout' page.
    /// </summary>
    public RT_ClientServerInterface.IOptionsFormDataManager CreateManager_DesktopLayout()
    {
      return new OptionsFormDataManager_DesktopLayout();
    }

    /// <summary>
    /// Creates a manager for the Data Setup form's 'Workspace|File Templates' page.
    /// </summary>
    public RT_ClientServerInterface.IOptionsFormDataManager CreateManager_FileTemplates()
    {
      return new OptionsFormDataManager_FileTemplates();
    }
    
    /// <summary>
    /// Creates a manager for the Data Setup form's 'Workspace|Templates' page.
    /// </summary>
    public RT_ClientServerInterface.IOptionsFormDataManager CreateManager_Templates()
    {
      return new OptionsFormDataManager_Templates();
    }

    #endregion
    
    #region System

    /// <summary>
    /// Creates a manager for the Data Setup form's 'System|Default Locations' page.
    /// </summary>
    public RT_ClientServerInterface.IOptionsFormDataManager CreateManager_DefaultLocations()
    {
      return new OptionsFormDataManager_DefaultLocations();
    }
   
    /// <summary>
    /// Creates a manager for the Data Setup form's 'System|File Locking' page.
    /// </summary>
    public RT_ClientServerInterface.IOptionsFormDataManager CreateManager_FileLocking()
    {
      return new OptionsFormDataManager_FileLocking();
    }
    
    /// <summary>
    /// Creates a manager for the Data Setup form's 'System|FileTypes' page.
    /// </summary>
    public RT_ClientServerInterface.IOptionsFormDataManager CreateManager_FileTypes()
    {
      return new OptionsFormDataManager_FileTypes();
    }

    /// <summary>
    /// Creates a manager for the Data Setup form's 'System|General' page.
    /// </summary>
    public RT_ClientServerInterface.IOptionsFormDataManager CreateManager_General()
    {
      return new OptionsFormDataManager_General();
    }

    /// <summary>
    /// Creates a manager for the Data Setup form's 'System|General' page.
    /// </summary>
    public RT_ClientServerInterface.IOptionsFormDataManager CreateManager_GeneralSimple()
    {
      return new OptionsFormDataManager_GeneralSimple();
    }
    
    /// <summary>
    /// Creates a manager for the Data Setup form's 'System|LastWorkspace' page.
    /// </summary>
    public RT_ClientServerInterface.IOptionsFormDataManager CreateManager_LastWorkspace()
    {
      return new OptionsFormDataManager_LastWorkspace();
    }
    
    /// <summary>
    /// Creates a manager for the Data Setup form's 'System|ManagedProjects' page.
    /// </summary>
    public RT_ClientServerInterface.IOptionsFormDataManager CreateManager_ManagedProjects()
    {
      return new OptionsFormDataManager_ManagedProjects();
    }
    
    /// <summary>
    /// Creates a manager for the Data Setup form's 'System|MouseWheel' page.
    /// </summary>
    public RT_ClientServerInterface.IOptionsFormDataManager CreateManager_MouseWheel()
    {
      return new OptionsFormDataManager_MouseWheel();
    }
    
    /// <summary>
    /// Creates a manager for the Data Setup form's 'System|Navigation' page.
    /// </summary>
    public RT_ClientServerInterface.IOptionsFormDataManager CreateManager_Navigation()
    {
      return new OptionsFormDataManager_Navigation();
    }
    
    /// <summary>
    /// Creates a manager for the Data Setup form's 'System|Network' page.
    /// </summary>
    public RT_ClientServerInterface.IOptionsFormDataManager CreateManager_Network()
    {
      return new OptionsFormDataManager_Network();
    }
    
    /// <summary>
    /// Creates a manager for the Data Setup form's 'System|Portal' page.
    /// </summary>
    public RT_ClientServerInterface.IOptionsFormDataManager CreateManager_Portal()
    {
      return new OptionsFormDataManager_Portal();
    }
    
    /// <summary>
    /// Creates a manager for the Data Setup form's 'System|PrinterSettings' page.
    /// </summary>
    public RT_ClientServerInterface.IOptionsFormDataManager CreateManager_PrinterSettings()
    {
      return new OptionsFormDataManager_PrinterSettings();
    }
    
    /// <summary>
    /// Creates a manager for the Data Setup form's 'System|Transparency' page.
    /// </summary>
    public RT_ClientServerInterface.IOptionsFormDataManager CreateManager_Transparency()
    {
      return new OptionsFormDataManager_Transparency();
    }
    
    /// <summary>
    /// Creates a manager for the Data Setup form's 'Client|Design Insight' page.
    /// </summary>
    public RT_ClientServerInterface.IOptionsFormDataManager CreateManager_DesignInsight()
    {
      return new OptionsFormDataManager_DesignInsight();
    }
    

    #endregion System

    #region Projects

    /// <summary>
    /// Creates a manager for the Data Setup form's 'Projects|Desktop' page.
    /// </summary>
    public RT_ClientServerInterface.IOptionsFormDataManager CreateManager_ProjectPanel()
    {
      return new OptionsFormDataManager_ProjectPanel();
    }

    #endregion 
    
    #region UI

    /// <summary>
    /// Creates a manager for the Data Setup form's 'Client|View' page.
    /// </summary>
    public RT_ClientServerInterface.IOptionsFormDataManager CreateManager_View()
    {
      return new OptionsFormDataManager_View();
    }

    #endregion 

    #endregion Interface
  }
}
