/*
 * Implements the managed-project side of a workspace project: compiling, cross-selecting parts
 * onto PCB documents, building component mappings, and keeping server-backed state such as write
 * access, managed parameters, notification services and online sync in step with the vault.
 * Several methods compile or read the flattened design before acting, and DoCrossSelection
 * brackets its data-model reads with BeginRead/EndRead. Write access is checked once in the
 * background; its result is cached in fields that GetHasWriteAccessAsync reads and
 * ResetHasWriteAccess clears. Setters for release options call SetModified only when the value
 * really changes, and lazily created helpers (ECO, report factory, notification service, scrap
 * documents) are cached on the instance after their first use.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;

using Autofac;

using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Dxp.NotificationScheduling;

using Melnotro.Edp.Interfaces;
using Melnotro.Edp.Classes.Milestones;


using Melnotro.WorkspaceManager.Core;

using Basic.IO;


using DataModels.Interfaces;
using DataModels.LibraryCompiler;

using DefaultData;

using DXP;

using EDP;
using EDP.DocumentCache;
using DataModels.LibraryCompiler.Output;
using DataModels.LibraryCompiler.Output.Checks;

using EDMS_UtilitiesDotNet;
using EDMS_UtilitiesInterfaces;

using PCB;

using Pipe.Interfaces;

using PluginProject;

using ProcessMDMCommands;
using ProcessMDMCommands.Context;

using ProjectServices.Interfaces;
using ProjectServices.Interfaces.Server;

using ProjectUtilities.Common;


using RT_ClientServerInterface;

using Rt_EDMS;
using Rt_Schematic;
using Rt_UnifiedDataModel;

using SCH;

using WS;
using WS_BasicDeclarations;
using WS_Libraries;

using rt_basic;
using RT_Dll;
using RT_FISolution;
using RT_FlatDMUtils;
using RT_InterfaceListAdapter;
using RT_LogicalDocument;
using RT_LogicalUtilities;
using RT_TransactionLog;
using RT_VcsInterfaces;
using RT_VCSFileNames;
using RT_Wizard;
using RT_Workspace;
using RT_WSDatamodel;


using WS_Interfaces;
using static Basic.DotNetHelpers;

using DataModels;

using EDP.Computed;
using DataModels.FlatDesignDocument;
using DataModels.Interfaces.Managers;
using DataModels.PCB;


using ecoeditor;
using EDP.Engineering;
using Melnotro.Dxp.NotificationScheduling.DataModelScheduling;
using DataModels.Abstractions;
using WS.Document;

using Melnotro.WorkspaceManager.Core.DataModel;


namespace Melnotro.WorkspaceManager.DataModel;

internal partial class Project : Connective, IVaultFileless, INotificationHandler
{
    #region Static methods
    /// <summary>
    /// Decides which physical documents a cross selection should cover by finding selected subparts
    /// that share a schematic handle, meaning the same schematic part is instantiated more than
    /// once. If any exist, the user is asked: Yes limits the scope to the active channel, No covers
    /// all physical documents, and Cancel returns eXSS_None. With no shared parts it returns
    /// eXSS_AllPhysicalDoc without asking, and a null flattened document returns eXSS_None.
    /// </summary>
    private static Project.TXSelectionScope GetState_XSelectionScope(RT_Workspace.IProject aProject, RT_Workspace.IDocument aFlatDocument)
    {
        Project.TXSelectionScope result = Project.TXSelectionScope.eXSS_None;
        if (aFlatDocument == null)
        {
            return result;
        }
        //Find components that have subparts instantiated multiple times on _diff_ channels
        List<RT_Workspace.IPart> connectedParts = new();
        List<Project.SharedPart> sharedParts = new();
        // Gathers every currently selected subpart of every component in the flattened document;
        // the list is sorted next, so equal handles end up next to each other.
        for (int i = 0; i < aFlatDocument.DM_ComponentCount(); i++)
        {
            RT_Workspace.IComponent component = aFlatDocument.DM_Components(i);
            for (int j = 0; j < component.DM_SubPartCount(); j++)
            {
                RT_Workspace.IPart part = component.DM_SubParts(j);
                if (ProjectUtils.IsConnectiveSelectedNow(aProject, part))
                {
                    connectedParts.Add(part);
                }
            }
        }
        // After sorting, each run of equal handles is found by comparing neighbours.
        connectedParts.Sort(CompareSCHObjectHandle);
        Project.SharedPart sharedPart = null;
        // Walks neighbouring pairs, so a list of fewer than two parts runs no iterations. For
        // sorted handles A, A, B, C, C, C: the pair at i=0 opens a SharedPart for A, and i=1 (A vs
        // B) stores it. i=2 (B vs C) stores nothing, i=3 opens one for C, and i=4 increments its
        // count. The C entry is then stored after the loop.
        for (int i = 0; i <= connectedParts.Count - 2; i++)
        {
            var p1 = connectedParts[i];
            var p2 = connectedParts[i + 1];
            if (string.Equals(p1.DM_SchHandle(), p2.DM_SchHandle()))
            {
                if (sharedPart != null)
                {
                    sharedPart.InstancesCount++;
                }
                else
                {
                    sharedPart = new Project.SharedPart(p1);
                }
            }
            else
            {
                if (sharedPart != null)
                {
                    sharedParts.Add(sharedPart);
                }
                sharedPart = null;
            }
        }
        // The last run reaches the end of the list without meeting a different handle, so it has
        // to be stored here.
        if (sharedPart != null)
        {
            sharedParts.Add(sharedPart);
        }
        //Ask the user what to do
        if (sharedParts.Count != 0)
        {
            string message = string.Empty;
            // Only the first 25 shared parts are written out; the 26th adds a single "..." line
            // and any beyond that are left out, which keeps the dialog a readable size.
            for (int k = 0; k < sharedParts.Count; k++)
            {
                var listedPart = sharedParts[k];
                if (k < 25)
                {
                    if (!string.IsNullOrEmpty(message))
                    {
                        message += "\r";
                    }
                    message = message + listedPart.LogicalDesignator + " is instantiated " + listedPart.InstancesCount.ToString() + " times on " + listedPart.LogicalDocument;
                }
                else if (k == 25)
                {
                    message += "\r...";
                }
            }
            message += "\r\rSelect only parts on the active channels?";
            var dialogResult = DXP.Utils.ConfirmNoYesCancelWithCaption("Choose Cross selection scope", message);
            if (dialogResult == TDialogResult.mrYes)
            {
                result = Project.TXSelectionScope.eXSS_ActivePhysicalDoc;
            }
            else if (dialogResult == TDialogResult.mrNo)
            {
                result = Project.TXSelectionScope.eXSS_AllPhysicalDoc;
            }
            else if (dialogResult == TDialogResult.mrCancel)
            {
                result = Project.TXSelectionScope.eXSS_None;
            }
        }
        else
        {
            result = Project.TXSelectionScope.eXSS_AllPhysicalDoc;
        }
        sharedParts = null;
        connectedParts = null;
        return result;
    }

    /// <summary>
    /// True only when the part is selected and its owning channel is the one currently shown by its
    /// logical document. If the server document is not a logical document, a selected part counts
    /// as being on the active document.
    /// </summary>
    private static bool PartIsSelectedOnActivePhysicalDocument(RT_Workspace.IProject aProject, RT_Workspace.IPart aPart)
    {
        bool result = false;
        if (!ProjectUtils.IsConnectiveSelectedNow(aProject, aPart))
        {
            return result;
        }
        RT_Workspace.IDocument document = aPart.DM_OwnerDocument();
        if (document == null)
        {
            return result;
        }
        string serverDocPath = aPart.DM_OwnerDocumentFullPath();
        RT_ClientServerInterface.IServerDocument serverDocument = DXP.GlobalVars.Client.GetDocumentByPath(serverDocPath);
        if (serverDocument == null)
        {
            return result;
        }
        RT_LogicalDocument.ILogicalDocument logicalDocument = serverDocument as RT_LogicalDocument.ILogicalDocument;
        if (logicalDocument != null)
        {
            // The channel's physical room name is compared with the name of the logical document's
            // active physical tab.
            result = DXP.StringUtils.SameText(logicalDocument.GetActivePhysicalDocument(), document.DM_PhysicalRoomName());
        }
        else
        {
            result = true;
        }
        return result;
    }

    private static bool PartIsSelectedOnAnyPhysicalDocument(RT_Workspace.IProject aProject, RT_Workspace.IDMObject aPart)
    {
        return ProjectUtils.IsConnectiveSelectedNow(aProject, aPart);
    }
    #endregion

    /// <summary>
    /// Adds a server project as a sub-project of this one. If no existing local file is given, the
    /// project revision is checked out first, and that call fills in localPath. The method stops
    /// with a warning when no enterprise vault is connected, and marks this project modified only
    /// when a sub-project was actually added.
    /// </summary>
    public virtual void AddSubManagedProject(string projectGUID, string revisionGUID, string localPath)
    {
        if (string.IsNullOrEmpty(localPath) || !System.IO.File.Exists(localPath))
        {
            BasicUtils.TheWorkspace.CheckoutManagedProject(projectGUID, revisionGUID, out localPath,
                string.Empty, string.Empty, false, string.Empty, false);
        }

        var serverVaultGUID = WorkspaceUtils.EnterpriseVaultGUID();
        if (string.IsNullOrEmpty(serverVaultGUID))
        {
            DXP.Utils.ShowWarning("Server is not connected.", "");
            return;
        }

        IEDMS_Vault serverVault = DXP.Edms.GetDxpServerManager().GetEnterpriseVault();
        var subProject = AddAsSubManagedProject(localPath, serverVault.GetVaultGUID(), projectGUID,
            revisionGUID, System.IO.Path.GetFileName(localPath), serverVault.GetServiceURL(), serverVault.GetHRID());

        if (subProject != null)
        {
            SetModified();
        }
    }

    /// <summary>
    /// An empty or null id clears the error fields on every logical document that is a
    /// SourceDocument; otherwise only the matching schematic is cleared.
    /// </summary>
    public void ClearSchematicObjectsErrorFields(string schematicId)
    {
        if (string.IsNullOrEmpty(schematicId))
        {
            LogicalDocuments.ForEach(item =>
            {
                SourceDocument sourceDocument = item as SourceDocument;
                if (sourceDocument == null)
                {
                    return;
                }
                ClearSchematicObjectsErrorFieldsOfDocument(sourceDocument.DocumentID);
            });
            return;
        }
        ClearSchematicObjectsErrorFieldsOfDocument(schematicId);
    }

    /// <summary>
    /// Runs a smart compile; the cancelled flag is local, so the caller cannot see whether it was
    /// cancelled.
    /// </summary>
    public bool Compile()
    {
        bool cancelled = false;
        return this.CompileEx(false, ref cancelled);
    }

    /// <summary>
    /// Compiles this project as the workspace's current project. all=true resets the violation
    /// manager and forces eCompile_All, otherwise eCompile_Smart runs. The status bar is pushed and
    /// popped around the whole call. Message-manager updates are batched, except for multi-board
    /// assembly projects. The panel views are refreshed after EndUpdate, and only when compiling
    /// did not throw.
    /// </summary>
    public bool CompileEx(bool all, ref bool cancelled)
    {
        var result = false;
        DXP.Utils.StatusBarPushStatus();
        try
        {
            if (ObjectKind != RT_Workspace.TWorkspaceObjectId.eIdDocumentMBA)
            {
                BasicUtils.TheWorkspace.MessagesManager.BeginUpdate();
            }
            try
            {
                BasicUtils.TheWorkspace.MessagesManager.ClearMessages();
                if (all)
                {
                    // The violation manager is reset only for a full compile; a smart compile
                    // leaves its state as it is.
                    ResetViolationManagerForCompile();
                }
                // The current project must be set before DoMainCompile so that the compile runs
                // against this project.
                BasicUtils.TheWorkspace.CurrentProject = this;
                if (all)
                {
                    result = this.DoMainCompile(RT_Workspace.TCompileMode.eCompile_All,
                                                null, ref cancelled, false);
                }
                else
                {
                    result = this.DoMainCompile(RT_Workspace.TCompileMode.eCompile_Smart,
                                                null, ref cancelled, false);
                }
            }
            finally
            {
                if (ObjectKind != RT_Workspace.TWorkspaceObjectId.eIdDocumentMBA)
                {
                    BasicUtils.TheWorkspace.MessagesManager.EndUpdate();
                }
            }
            Compile_UpdatePanelViews();
        }
        finally
        {
            DXP.Utils.StatusBarPopStatus();
        }
        return result;
    }

	/// <summary>
	/// Rebuilds the list of physical tabs on each open logical document from the compiled model,
	/// keeping the active tab where it still exists. Documents that are not open as logical
	/// documents are skipped.
	/// </summary>
	public void UpdatePhysicalSheets()
    {
		void UpdatePhysicalSheetOnDocument( RT_Workspace.IDocument document1)
		{
			RT_LogicalDocument.ILogicalDocument curDoc = DXP.GlobalVars.Client.GetDocumentByPath(document1.DM_FullPath()) as RT_LogicalDocument.ILogicalDocument;
			RT_LogicalDocument.ILogicalDocumentEx curExEntity;
			if (curDoc == null || ((curExEntity = (curDoc as RT_LogicalDocument.ILogicalDocumentEx)) == null))
			{
				return;
			}
			// Fill in the list of Physical tabs
			bool foundActiveSheet = false;
			// The active tab name is saved before the list is cleared, because clearing loses it.
			// For example, if tab "B" was active and the rebuilt list is A, B, C, then B is made
			// active again; if B no longer exists, the active tab is not set again.
			string currentActiveSheet = curDoc.GetActivePhysicalDocument();
			curDoc.ClearPhysicalDocuments();
			// New tabs are added between BeginPhysicalDocumentsChange and
			// EndPhysicalDocumentsChange, so the change is reported as one batch.
			curExEntity.BeginPhysicalDocumentsChange();
			for (int idp = 0, dpCount = document1.DM_PhysicalDocumentCount(); idp < dpCount; idp++)
			{
				RT_Workspace.IDocument dmDoc = document1.DM_PhysicalDocument(idp);
				if (dmDoc != null)
				{
					string physicalName = dmDoc.DM_PhysicalRoomName();
					if (!foundActiveSheet && DXP.StringUtils.SameText(currentActiveSheet, physicalName))
					{
						foundActiveSheet = true;
					}
					curDoc.AddPhysicalDocument(physicalName);
				}
			}
			curExEntity.EndPhysicalDocumentsChange();
			if (foundActiveSheet && !String.IsNullOrEmpty(currentActiveSheet))
			{
				curDoc.SetActivePhysicalDocument(currentActiveSheet);
			}
		}

		RT_Workspace.IProject project = ProjectAdapter();
		for (int i = 0, iCount = project.DM_LogicalDocumentCount(); i < iCount; i++)
		{
			RT_Workspace.IDocument document = project.DM_LogicalDocuments(i);
			if (document != null)
			{
				UpdatePhysicalSheetOnDocument(document);
			}
		}
	}

    /// <summary>
    /// Builds component mappings between the flattened design and a project library or integrated
    /// library document, and caches the result in compMappings. Other document kinds or unknown
    /// paths give null. If there is no flattened document yet, a smart compile runs first and the
    /// method checks again.
    /// </summary>
    public ComponentMappings ComponentMappings(string anImplementationDocument)
    {
        var project = this.ProjectAdapter();
        if (project == null)
        {
            return null;
        }
        RT_Workspace.IDocument doc = project.DM_GetDocumentFromPath(anImplementationDocument);
        if (doc == null)
        {
            return null;
        }
        var kind = doc.DM_ObjectKind();
        if (kind == RT_Workspace.TWorkspaceObjectId.eIdProjectLibrary || kind == RT_Workspace.TWorkspaceObjectId.eIdDocumentIntegratedLib)
        {
            var flat = project.DM_DocumentFlattened();
            if (flat == null)
            {
                project.DM_MainCompile(RT_Workspace.TCompileMode.eCompile_Smart, null, false, true);
            }
            // The elaborate compile state of the library document is reset before the mappings are
            // built from it.
            Melnotro.WorkspaceManager.Core.DMObjectHelper.ResetCompileElaborate(doc);
            if (flat == null)
            {
                flat = project.DM_DocumentFlattened();
                if (flat == null)
                {
                    return null;
                }
            }

            this.compMappings = new ComponentMappings(flat, doc);
            return this.compMappings;
        }
        return null;
    }
    /// <summary>
    /// Source-to-target variant: the target must be a project library, and both documents have
    /// their elaborate compile state reset before the mapping is built and cached in compMappings.
    /// </summary>
    public ComponentMappings ComponentMappings(string aSourceDocument, string anImplementationDocument)
    {
        var project = this.ProjectAdapter();
		if (project == null)
        {
            return null;
        }

        RT_Workspace.IDocument source = project.DM_GetDocumentFromPath(aSourceDocument);
		if (source == null)
        {
            return null;
        }
        RT_Workspace.IDocument target = project.DM_GetDocumentFromPath(anImplementationDocument);
		if (target == null)
        {
            return null;
        }
        if (target.DM_ObjectKind() == RT_Workspace.TWorkspaceObjectId.eIdProjectLibrary)
        {
            Melnotro.WorkspaceManager.Core.DMObjectHelper.ResetCompileElaborate(source);
            Melnotro.WorkspaceManager.Core.DMObjectHelper.ResetCompileElaborate(target);
            this.compMappings = new ComponentMappings(source, target);
            return this.compMappings;
        }
        return null;
    }
	/// <summary>
	/// Turns off simple sync for a non-shared project on a server that supports it. When
	/// aUpdateParameters is true, the client is unregistered only if writing UseSimpleSync=False to
	/// the server succeeds. Unregistration errors are swallowed, and the client reference is
	/// dropped in every case once unregistration is attempted.
	/// </summary>
	public void DisableOnlineSynchronization(bool aUpdateParameters)
	{
		if (IsShared || !EDP.RtEdmsUtils.IsServerFeatureSupported("SimpleSyncSupport"))
		{
			return;
		}
		if (!aUpdateParameters || SetManagedParameterValue("UseSimpleSync", false.ToString(), TManagedProjectParameterSource.eManagedProjectParameter_Specific))
		{
			if (this.fISRClient != null)
			{
				try
				{
					this.fISRClient.UnregisterProject();
				}
				catch
				{
				}
				finally
				{
					this.fISRClient = null;
				}
			}
		}
	}

	/// <summary>
	/// Writes a single project-specific or generic parameter to the server for this managed
	/// project. Shared projects, empty names and an unavailable projects service all return false
	/// without contacting the server. A server error message is shown to the user.
	/// </summary>
	private bool SetManagedParameterValue(string aParameterName, string aParameterValue, TManagedProjectParameterSource aParameterSource)
	{
		bool result = false;
		if (IsShared)
		{
			return result;
		}
		if (string.IsNullOrEmpty(aParameterName))
        {
            return result;
        }
		IEDMS_ManagedProjectsService projectsService = WorkspaceUtils.GetProjectsService(this.VaultGUID, this.ManagedProjectGUID, IsShared);
		if (projectsService == null)
        {
            return result;
        }
		IEDMS_ManagedProjectParameter edmsParameter = projectsService.CreateProjectParameter();
		edmsParameter.SetParameterName(aParameterName);
		edmsParameter.SetParameterValue(aParameterValue);
		edmsParameter.SetParameterSource(aParameterSource);
		// The service accepts only a list, so the single parameter is wrapped in a one-item
		// interface list.
		IInterfaceListAdapter edmsParameters = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();
		edmsParameters.Add(edmsParameter);
		string errorMessage;
		result = projectsService.SetProjectParameters(this.ManagedProjectGUID, edmsParameters.AsInterfaceList(), out errorMessage);
		if (!result && !string.IsNullOrEmpty(errorMessage))
		{
			DXP.Utils.ShowError(errorMessage, "");
		}
		return result;
	}

	/// <summary>
	/// Cross-selects onto the current PCB document every flattened component that has a selected
	/// subpart within the chosen scope. It needs a PCB document that the crossprober can target,
	/// and compiles smartly first so that the flattened model is up to date.
	/// </summary>
	public void DoCrossSelection()
    {
        if (!this.NavigationCrossprober().CanCrossSelect(BasicUtils.TheWorkspace.CurrentDocument().FullPath))
        {
            DXP.Utils.ShowInfo("Open the PCB documents to cross select to before proceeding", "");
            return;
        }
        this.MainCompile(RT_Workspace.TCompileMode.eCompile_Smart,
                         null, false);
        IInterfaceListAdapter connectives = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();
        TXSelectionScope scope = TXSelectionScope.eXSS_AllPhysicalDoc;
        // Find what is selected in each logical document.
        // Find out on what physical documents they occur.
        var project = ProjectAdapter();
        var flatDocument = project.DM_DocumentFlattened();
        var anyDocument = EDP.GlobalVars.EDPWorkspace.DM_FocusedDocument();
        // Without a compiled flattened document, the focused document's components are scanned
        // instead.
        if (flatDocument is null)
            flatDocument = anyDocument;
        ILogicalDocument logicalDocument = null;
        if (anyDocument is not null)
        {
            logicalDocument = DXP.GlobalVars.Client.GetDocumentByPath(anyDocument.DM_FullPath()) as ILogicalDocument;
        }
        DataModel.BeginRead();
        try
        {
            // The user is only asked about scope when the focused document is not a logical
            // document or has an active physical tab; a logical document with no active tab keeps
            // the default scope, all physical documents.
            if (logicalDocument is null
                || !String.IsNullOrEmpty(logicalDocument.GetActivePhysicalDocument()))
            {
                scope = GetState_XSelectionScope(project, project.DM_DocumentFlattened());
            }
            // eXSS_None, for example after Cancel in the scope dialog, skips the scan, so nothing
            // is cross-selected.
            if (scope != TXSelectionScope.eXSS_None)
            {
                for (int i = 0, iCount = flatDocument.DM_ComponentCount(); i < iCount; i++)
                {
                    var component = flatDocument.DM_Components(i);
                    int subPartCount = component.DM_SubPartCount();
                    for (int j = 0, jCount = subPartCount; j < jCount; j++)
                    {
                        var part = component.DM_SubParts(j);
                        // skip unselected parts
                        if ((scope == TXSelectionScope.eXSS_ActivePhysicalDoc && PartIsSelectedOnActivePhysicalDocument(project, part))
                           || (scope == TXSelectionScope.eXSS_AllPhysicalDoc && PartIsSelectedOnAnyPhysicalDocument(project, part)))
                            connectives.Add(component);
                    }
                }
            }
        }
		finally 
		{ 
			this.DataModel.EndRead(); 
		}
        if (connectives.GetCount() != 0)
        {
            this.NavigationCrossprober().CrossSelectObjects(connectives, BasicUtils.TheWorkspace.CurrentDocument().FullPath);
        }
    }

    /// <summary>
    /// Looks the document up in GeneratedDocuments by reference, through IndexOf.
    /// </summary>
    public bool DocumentIsGenerated(SourceDocument aDocument)
    {
        return this.GeneratedDocuments.IndexOf(aDocument) >= 0;
    }

    /// <summary>
    /// Runs the configuration manager dialog inside a BeginUpdate/EndUpdate pair. If the dialog is
    /// accepted, a compile follows, but only when a file named the project full path with
    /// "Structure" appended directly exists.
    /// </summary>
    public bool Import_FromUser_ProjectConfigurationManagement()
    {
		this.BeginUpdate();
		bool accepted;
		try
		{
            var proj = this.ProjectAdapter();
			accepted = this.DialogManager().RunAbstractProjectConfigurationManager(proj, this.GetConfigurationManagerClassName());
		}
		finally
		{
			this.EndUpdate();
		}
		if (accepted && System.IO.File.Exists(this.ProjectFullPath() + "Structure"))
		{
			this.Compile();
		}
		return accepted;
	}

	/// <summary>
	/// Shows the project options dialog with this project set as the workspace's right-click
	/// project, and stops early when CheckPropertiesOK fails. When the dialog is accepted, the
	/// project is marked modified and its managed output jobs are cached again and validated.
	/// Listeners then get ProjectOptionsChanged, and the previous right-click project is put back.
	/// </summary>
	public virtual bool Import_FromUser_Options(string projectPropetiesPage)
	{
		bool result = false;
		Project oldProject = BasicUtils.TheWorkspace.RightClickProject;
		BasicUtils.TheWorkspace.RightClickProject = this;
		if (!this.CheckPropertiesOK())
		{
			return false;
		}
		this.BeginUpdate();
		try
		{
			var proj = this.ProjectAdapter();
			if (this.DialogManager().RunProjectPropertiesForm(proj, projectPropetiesPage, string.Empty))
			{
				this.SetModified();
				result = true;
			}
		}
		finally
		{
			this.EndUpdate();
		}
		if (result)
		{
			this.EnsureAllCachedManagedOutputJobs();
			this.ValidateManagedOutputJobs();
			BasicUtils.TheWorkspace.NotifyWorkspace(RT_Workspace.TWorkspaceNotification.ProjectOptionsChanged, this);
		}
		BasicUtils.TheWorkspace.RightClickProject = oldProject;
		return result;
	}

    public void FixDesignatorAnnotationAfterUniqueIdChange(string aOldUniqueId, string aNewUniqueId, string aLogicalDesignator, bool aRemoveOriginal)
    {
		this.AnnotationManager.FixDesignatorAnnotationAfterUniqueIdChange(aOldUniqueId, aNewUniqueId, aLogicalDesignator, aRemoveOriginal);
	}

	public void FixSheetNumberAnnotationAfterUniqueIdChange(string aOldUniqueId, string aNewUniqueId, string aDocumentFileName, bool aRemoveOriginal)
	{
		this.AnnotationManager.FixSheetNumberAnnotationAfterUniqueIdChange(aOldUniqueId, aNewUniqueId, aDocumentFileName, aRemoveOriginal);
	}


    /// <summary>
    /// Base check always passes; derived project kinds can block the options dialog by overriding
    /// it.
    /// </summary>
    protected virtual bool CheckPropertiesOK()
    {
        return true;
    }
    /// <param name="part1">IPart "OBJ"</param>
    /// <param name="part2">IPart "OBJ"</param>
    /// <returns></returns>
    private static int CompareSCHObjectHandle(RT_Workspace.IPart part1, RT_Workspace.IPart part2)
    {
        return DXP.StringUtils.CompareText(part1.DM_SchHandle(), part2.DM_SchHandle());
    }

    public Configuration GetDefaultConfiguration()
    {
        return this.fDefaultConfiguration;
    }
    /// <summary>
    /// Returns the document kind for a new PCB: multi-board assembly projects use
    /// "MultiBoardAssembly", and board-level projects choose between "PCADPCB" and "PCB" from
    /// DefaultPcbPcad. Other project kinds follow the workspace preference, and any preference not
    /// handled in the switch gives "Prompt".
    /// </summary>
    public string GetDefaultPcbType()
    {
        if (ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdDocumentMBA)
        {
            return "MultiBoardAssembly";
        }
        if (ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdProjectBoardLevel)
        {
            if (DefaultPcbPcad)
            {
                return "PCADPCB";
            }
            return "PCB";
        }
        else
        {
			var wsPrefs = Melnotro.WorkspaceManager.Core.IoCProvider.Resolve<RT_Workspace.IWorkspacePreferences>();

			switch (wsPrefs.GetDefaultPcbKind())
            {
                case RT_Workspace.TDefaultPcbKind.dpkCylelor:
                    return "PCB";
                case RT_Workspace.TDefaultPcbKind.dpkPcad:
                    return "PCADPCB";
            }
            return "Prompt";
        }
    }

	/// <summary>
	/// Finds a document by id, searching logical, generated, control-panel and missing-file
	/// documents in that order; the first match wins. Ids are compared with SameText, and an id
	/// made only of whitespace returns null.
	/// </summary>
	public SourceDocument GetDocumentByDocumentId( string aDocumentId )
	{
		if( string.IsNullOrEmpty( aDocumentId.Trim() ) )
		{
			return null;
		}
		int i = 0;
		int logicalCount = LogicalDocuments.Count;
		while( i < logicalCount )
		{
			SourceDocument sourceDocument = LogicalDocuments[ i ];
			if( StringUtils.SameText( sourceDocument.DocumentID, aDocumentId ) )
			{
				return sourceDocument;
			}
			i++;
		}
		int j = 0;
		int generatedCount = GeneratedDocuments.Count;
		while( j < generatedCount )
		{
			SourceDocument sourceDocument = (SourceDocument)GeneratedDocuments[ j ];
			if( StringUtils.SameText( sourceDocument.DocumentID, aDocumentId ) )
			{
				return sourceDocument;
			}
			j++;
		}
		int k = 0;
		int controlPanelCount = ControlPanelDocuments.Count;
		while( k < controlPanelCount )
		{
			SourceDocument sourceDocument = (SourceDocument)ControlPanelDocuments[ k ];
			if( StringUtils.SameText( sourceDocument.DocumentID, aDocumentId ) )
			{
				return sourceDocument;
			}
			k++;
		}
		int l = 0;
		int missingCount = MissingFiles.Count;
		while( l < missingCount )
		{
			SourceDocument sourceDocument = (SourceDocument)MissingFiles[ l ];
			if( StringUtils.SameText( sourceDocument.DocumentID, aDocumentId ) )
			{
				return sourceDocument;
			}
			l++;
		}
		return null;
	}

	/// <summary>
	/// The ECO interface is created on the first call from the project adapter and reused
	/// afterwards.
	/// </summary>
	public IECO ECO_GetInterface()
	{
		if (this.fECO == null)
		{
			this.fECO = Melnotro.WorkspaceManager.Core.IoCProvider.Resolve<IProjectServiceFactory>().CreateProjectECO(ProjectAdapter());
		}
		return this.fECO;
	}
	/// <summary>
	/// Returns the cached result once a check has finished. Until then it starts a background
	/// check, if none is running, and reports true for the time being, so callers can see a
	/// positive answer before the real result arrives through SetHasWriteAccess.
	/// </summary>
	public bool GetHasWriteAccessAsync()
    {
		if( this.fHasWriteAccessChecked )
		{
			return this.fHasWriteAccess;
		}
		RunCheckWriteAccessTask();
		return true;
	}

	/// <summary>
	/// True when the project has a managed GUID and a vault GUID, and that vault is the connected
	/// enterprise vault; it is compared with SameText.
	/// </summary>
	public bool IsManagedByCurrentVault()
	{
        return !string.IsNullOrEmpty(ManagedProjectGUID)
               && !string.IsNullOrEmpty(VaultGUID) 
               && DXP.StringUtils.SameText(VaultGUID, WorkspaceUtils.EnterpriseVaultGUID());
	}

    /// <summary>
    /// Shared projects count as connected when the portal session is logged in, and a missing
    /// portal counts as not connected; other projects must be managed by the current vault.
    /// </summary>
    public bool IsConnectedToServer()
    {
        if (IsShared)
        {
            return DXP.GlobalVars.Portal?.LoggedIn() ?? false;
        }
        else
        {
            return IsManagedByCurrentVault();
        }
	}

	/// <summary>
	/// Starts at most one write-access check at a time, and needs both GUIDs. A non-shared project
	/// must also be connected. The GUIDs and path are copied into locals before the task starts,
	/// and the continuation looks the project up again by path, so the result is applied only if
	/// that project is still open.
	/// </summary>
	private void RunCheckWriteAccessTask()
	{
		if( this.fCheckWriteAccessTask != null )
		{
			return;
		}
		if( string.IsNullOrEmpty(VaultGUID) || string.IsNullOrEmpty(ManagedProjectGUID)) 
		{
			return;
		}
        if(!IsShared && !IsConnectedToServer())
        {
            return;
        }
		var hasWriteAccess = false;
		string serverGUID = VaultGUID;
		string projectGUID = ManagedProjectGUID;
		string projectPath = this.ProjectFullPath();
		this.fCheckWriteAccessCancellationSource = new CancellationTokenSource();
		this.fCheckWriteAccessTask = new Task(() =>
		{
			hasWriteAccess = CheckHasWriteAccess(serverGUID, projectGUID, IsShared);
		}, this.fCheckWriteAccessCancellationSource.Token);
		// The continuation shows any error, stores the result and warns shared-project editors who
		// have no active subscription. It then clears the task field, so a later call can start a
		// new check.
		this.fCheckWriteAccessTask.ContinueWith(task =>
		{
			if (task.IsCanceled)
			{
				return;
			}
			if (task.Exception != null)
			{
				DXP.Utils.ShowError("Check project access rights error: " + task.Exception.Message, "");
			}
			else
			{
				Project project = BasicUtils.TheWorkspace.GetProjectFromPath(projectPath);
				if (project != null)
				{
					project.SetHasWriteAccess(hasWriteAccess);
				}
                if (hasWriteAccess && IsShared && !DXP.GlobalVars.Client.GetSecurityServerManager().HasActiveSubscription())
                {
                    DXP.Utils.ShowWarning("You are opening a project that was shared with you for editing. Please note that only users with active subscription are allowed to push modifications to the Workspace.", "");
                }
            }
			this.fCheckWriteAccessTask = null;
		}, TaskContinuationOptions.None);
		this.fCheckWriteAccessTask.Start();
	}

	/// <summary>
	/// Asks the projects service whether the user has update rights on the project. A missing
	/// service or a project-not-found error gives false. Any other error message with a denied
	/// permission is thrown, so the continuation shows it.
	/// </summary>
	private static bool CheckHasWriteAccess(string aServerGUID, string aProjectGUID, bool aIsSharedWithMe)
	{
		bool accessDenied;
		IEDMS_ManagedProjectsService projectsService = WorkspaceUtils.GetProjectsService(aServerGUID, aProjectGUID, aIsSharedWithMe, "", 4, out accessDenied);
		if (projectsService == null)
		{
			return false;
		}
		string errorMessage;
		bool hasPermission = projectsService.HasPermissionOnProject(aProjectGUID, Rt_EDMS.Consts.cAccessRights_Update, out errorMessage);
		if (!hasPermission && !string.IsNullOrEmpty(errorMessage) && !EDP.RtEdmsUtils.IsProjectNotFoundError(errorMessage))
		{
			throw new Exception(errorMessage);
		}
		return hasPermission;
	}

	/// <summary>
	/// Marks write access as checked, and raises ProjectStateChanged only when the value actually
	/// changes.
	/// </summary>
	public void SetHasWriteAccess(bool aValue)
	{
		this.fHasWriteAccessChecked = true;
		if (this.fHasWriteAccess != aValue)
		{
			this.fHasWriteAccess = aValue;
			BasicUtils.TheWorkspace.NotifyWorkspace(RT_Workspace.TWorkspaceNotification.ProjectStateChanged, this);
		}
	}

	/// <summary>
	/// Clears both the value and the checked flag, so the next GetHasWriteAccessAsync starts a new
	/// server check.
	/// </summary>
	public void ResetHasWriteAccess()
	{
		this.fHasWriteAccess = false;
		this.fHasWriteAccessChecked = false;
	}

	private void SetIncludeDesignInRelease(bool aValue)
	{
		if (this.fIncludeDesignInRelease != aValue)
		{
			this.fIncludeDesignInRelease = aValue;
			this.SetModified();
		}
	}

	/// <summary>
	/// Shared projects use their own notification service, built from the "PUSH" shared-service
	/// parameters and created only when aCreateIfNeeded is set. A failed Connect shows an error,
	/// but the service is still cached and returned. Non-shared projects always use the server
	/// manager's common service.
	/// </summary>
	public IEDMS_NotificationService GetNotificationService(bool aCreateIfNeeded = false)
	{
		if (IsShared)
		{
			if (this.fNotificationService == null & aCreateIfNeeded)
			{
				string serverURL;
				string reflectorURL;
				if (!EDP.RtEdmsUtils.GetSharedServiceParameters(this.VaultGUID, this.ManagedProjectGUID, "PUSH", out serverURL, out reflectorURL))
				{
					return null;
				}
				this.fNotificationService = DXP.Edms.GetDxpServerManager().CreateCustomSharedNotificationService(serverURL, this.VaultGUID, this.ManagedProjectGUID);
				string errorMessage;
				if (!this.fNotificationService.Connect(out errorMessage))
				{
					DXP.Utils.ShowError("Initialize notification service error: " + errorMessage, "");
				}
			}
			return this.fNotificationService;
		}
		return DXP.Edms.GetDxpServerManager().GetNotificationService();
	}

	private void SetReleaseFolderPath(string aValue)
	{
		if (!string.Equals(this.fReleaseFolderPath, aValue))
		{
			this.fReleaseFolderPath = aValue;
			this.SetModified();
		}
	}

	private void SetReleaseMode(TProjectReleaseMode aValue)
	{
		if (this.fReleaseMode != aValue)
		{
			this.fReleaseMode = aValue;
			this.SetModified();
		}
	}

	private void SetReleaseZipPath(string aValue)
	{
		if (!string.Equals(this.fReleaseZipPath, aValue))
		{
			this.fReleaseZipPath = aValue;
			this.SetModified();
		}
	}

	/// <summary>
	/// The report factory is created on first use and cached.
	/// </summary>
	public ReportFactory GetReportFactory()
	{
		if (this.fReportFactory == null)
		{
			this.fReportFactory = new ReportFactory(null);
		}
		return this.fReportFactory;
	}

	/// <summary>
	/// Collects capabilities from owned projects that are open in the workspace, recursing through
	/// their own owned projects; the result is always true.
	/// </summary>
	public virtual bool GetRequiredCapabilities(ICapabilityList aCapabilities)
	{
		int i = 0;
		int count = OwnedProjects.Count;
		while (i < count)
		{
			Project project = BasicUtils.TheWorkspace.GetProjectFromPath(OwnedProjects[i]);
			if (project != null)
			{
				project.GetRequiredCapabilities(aCapabilities);
			}
			i++;
		}
		return true;
	}

	/// <summary>
	/// Scrap documents are cached by path. A miss creates a document of unknown mode owned by this
	/// project, unless canAdd is false, in which case it returns null.
	/// </summary>
	public SourceDocument GetScrapDocument(string documentPath, bool canAdd = true)
	{
		int index = 0;
		if (this.fScrapDocuments.Find(documentPath, ref index))
		{
			return (SourceDocument)this.fScrapDocuments.Objects[index];
		}
		else if (canAdd)
		{
			SourceDocument sourceDocument = this.CreateDocumentFromPath(documentPath, TDocumentMode.eDocumentMode_Unknown);
			sourceDocument.Project = this;
			this.fScrapDocuments.AddObject(documentPath, sourceDocument);
			return sourceDocument;
		}
		return null;
	}

	public DocumentStructure GetTopLevelDocumentStructure()
	{
		return fDocumentStructure;
	}

	public ISch_Lib GetVariantSchLibrary()
	{
		return this.CreateOrOpenVariantSchLibrary(this.VariantSchLibraryPath());
	}

	/// <summary>
	/// Opens the variant schematic library hidden, or creates it, saves it and adds it to version
	/// control if it is new. If the opened document is not a schematic library, it is closed and
	/// null is returned.
	/// </summary>
	private ISch_Lib CreateOrOpenVariantSchLibrary(string aPath)
	{
		IServerDocument serverDocument;
		if (System.IO.File.Exists(aPath))
        {
            serverDocument = DXP.GlobalVars.Client.OpenDocumentShowOrHide("SCHLIB", aPath, false);
        }
        else
		{
			serverDocument = DXP.GlobalVars.Client.OpenNewDocument("SCHLIB", aPath, aPath, true);
			Melnotro.WorkspaceManager.Core.DelphiServiceConcentrator.Instance.LoadSaveManager().SaveSingleDocument(serverDocument, string.Empty);
			AddToVCSIfNeeded(aPath);
		}
		if (SCH.GlobalVars.SchServer == null)
        {
            return null;
        }
        ISch_Lib library = SCH.GlobalVars.SchServer.GetSchDocumentByPath(aPath) as ISch_Lib;
		if (library != null)
        {
            return library;
        }
        if (serverDocument != null)
		{
			DXP.GlobalVars.Client.CloseDocument(serverDocument);
		}
		return null;
	}

	/// <summary>
	/// Adds the file only when it exists, the project is under version control and a VCS manager
	/// can be obtained; the manager is then refreshed for that file.
	/// </summary>
	private void AddToVCSIfNeeded(string aPath)
	{
		IVcsManager manager = null;
		IVcsProject vcsProject;
        if (!System.IO.File.Exists(aPath) || ((vcsProject = FVCSProject as IVcsProject) == null || !EDP.RtVcsUtils.GetVCSManager(ref manager)))
        {
            return;
        }
        VcsFileNames vcsFileNames = new VcsFileNames(aPath);
		vcsProject.Add(vcsFileNames, string.Empty, default(TAddedFileCallBackMethod), default(TVcsAddFlags));
		manager.Refresh(vcsFileNames);
	}

	public string GetWebURL(string aPage, string aOpenedFrom = "", bool aIncludeAuthToken = false)
	{
		return ProjectUtils.GetProjectURL(VaultGUID, ManagedProjectGUID, aPage, aOpenedFrom, aIncludeAuthToken);
	}

	/// <summary>
	/// Builds the output folder and creates each level on demand. For example, with OutputPath
	/// "C:\Out\" and a timestamped folder, the trailing backslash is trimmed and the result becomes
	/// "C:\Out &lt;stamp&gt;". Archiving copies every logical document into that base folder. With
	/// SeparateFolderForEachOutput the returned path becomes "C:\Out
	/// &lt;stamp&gt;\&lt;anOutputType&gt;".
	/// </summary>
	public string InitializeOutputPath(string anOutputType)
	{
		string outputPath = this.OutputPath;
		if (this.TimeStampedOutputFolder)
		{
			outputPath = outputPath.TrimEnd(new char[] { '\\' }) + " " + DXP.RtUtils.GetDateAndTimeStamp();
		}
		if (!VFSAPI.VFS_DirectoryExists(outputPath))
		{
			VFSAPI.VFS_CreateDir(outputPath);
		}
		if (this.ArchiveProject)
		{
			for (int i = 0; i < this.LogicalDocuments.Count; i++)
			{
				VFSAPI.VFS_CopyFile(this.LogicalDocuments[i].FullPath, outputPath);
			}
		}
		if (this.SeparateFolderForEachOutput)
		{
			outputPath = System.IO.Path.Combine(outputPath, anOutputType);
			if (!VFSAPI.VFS_DirectoryExists(outputPath))
			{
				VFSAPI.VFS_CreateDir(outputPath);
			}
		}
		return outputPath;
	}

	public bool IsManaged()
	{
		return !string.IsNullOrEmpty(this.ManagedProjectGUID);
	}

	public bool IsManagedDocument(RT_Workspace.IDocument aDocument)
	{
		return aDocument != null && EDP.EDMS_RevisionCache.IsProjectManagedDocumentsPath(ProjectFullPath(), aDocument.DM_FullPath());
	}

	/// <summary>
	/// A project counts as a template when its fileless vault link has a revision GUID and its
	/// content type matches a fixed content-type GUID.
	/// </summary>
	public bool IsTemplate()
	{
		return this.VaultFileless != null && !string.IsNullOrEmpty(this.VaultFileless.GetRevisionGUID()) && DXP.StringUtils.SameText(this.VaultFileless.GetContentTypeGUID(), "FC1A77C8-015E-41BE-8C61-DDB93FE93299");
	}

	/// <summary>
	/// Sets the vault link and then takes the release vault name from the resolved vault's HRID, or
	/// sets it empty when the vault cannot be resolved.
	/// </summary>
	public void LinkToVault(string aVaultGUID, string aItemGUID = "", string aRevisionGUID = "")
	{
		VaultGUID = aVaultGUID;
		ItemGUID = aItemGUID;
		RevisionGUID = aRevisionGUID;
		if (Vault() != null)
		{
			ReleaseVaultName = Vault().GetHRID();
			return;
		}
		ReleaseVaultName = string.Empty;
	}

	/// <summary>
	/// Replaces ManagedParameters with the generic parameters, taken from aParameters or, when that
	/// is null, fetched from the server. Project-specific ones are skipped. If the service is
	/// missing or the fetch fails, the existing list is left untouched and no notification is sent;
	/// on success, listeners get cProjectManagedParametersChanged.
	/// </summary>
	public void LoadManagedParameters(rt_basic.IInterfaceList aParameters = null)
	{
		IInterfaceListAdapter interfaceListAdapter;
		if (aParameters == null)
		{
			IEDMS_ManagedProjectsService projectsService = WorkspaceUtils.GetProjectsService(this.VaultGUID, this.ManagedProjectGUID, this.IsShared);
			if (projectsService == null)
			{
				return;
			}
			interfaceListAdapter = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();
			string errorMessage;
			if (!projectsService.GetProjectParameters(this.ManagedProjectGUID, interfaceListAdapter.AsInterfaceList(), out errorMessage))
			{
				return;
			}
		}
		else
		{
			interfaceListAdapter = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter(aParameters);
		}

		ManagedParameters.Clear();
		int i = 0;
		int parameterCount = interfaceListAdapter.GetCount();
		while (i < parameterCount)
		{
			object listItem = interfaceListAdapter.Get(i);
			IEDMS_ManagedProjectParameter edmsParameter;
			edmsParameter = listItem as IEDMS_ManagedProjectParameter;
            if (edmsParameter != null && edmsParameter.GetParameterSource() == TManagedProjectParameterSource.eManagedProjectParameter_Generic)
            {
                Parameter parameter = new Parameter(null);
			    parameter.Name = edmsParameter.GetParameterName();
			    parameter.Value = edmsParameter.GetParameterValue();
			    ManagedParameters.Add(parameter);
            }
			i++;
		}
		DXP.GlobalVars.Client.BroadcastNotification(new DocumentNotification(RT_ClientServerInterface.Consts.cProjectManagedParametersChanged, ServerDocument(), ProjectFullPath()));
	}

	/// <summary>
	/// For a managed project, it looks for project files of the same kind under the project folder
	/// that carry the same managed GUID, and creates a duplicated-project-files violation when more
	/// than one path is found.
	/// </summary>
	public void CheckProjectGuidDuplicates()
	{
		if (!IsManaged())
		{
			return;
		}
		TStringList projectPaths = new TStringList();
		string documentKindFromFullPath = BasicUtils.GetDocumentKindFromFullPath(ProjectFullPath(), true);
		GetProjectsByGUID(FullPathProjectFolder(), ManagedProjectGUID, documentKindFromFullPath, projectPaths);
		if (projectPaths.Count > 1)
		{
			CreateViolations.CreateViolation_DuplicatedProjectFiles(this);
		}
	}
}
