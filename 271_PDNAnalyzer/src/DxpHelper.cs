/*
 * Wraps the DXP host client to find the workspace, the focused project and its documents, to load
 * a project's PCB board, to send router commands and to post messages to the workspace messages
 * panel. Most members reach the client through DXP.GlobalVars and use null propagation, so they
 * return null or false when no client or workspace is available. GetBoardFromDocument relies on
 * GetPcbDocumentFromProject: when given a schematic, it switches to the current project's first
 * loadable PCB document and shows it, then loads the board through the PCB server. Schematic
 * listing first loads the project's PCB and schematic documents, and compiles the project when
 * needed, before it filters the result. The version control manager is looked up lazily and cached
 * once a lookup succeeds.
 */
namespace PDNAnalyzer;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DXP;
using EDP;
using PCB;

internal static class DxpHelper
{
	internal static IClient Client => DXP.GlobalVars.Client;
	internal static IDXPWorkSpace Workspace => Client?.GetDXPWorkspace();
	internal static IServerModule GetServerModuleByName(string moduleName) => Client?.GetServerModuleByName(moduleName);
	internal static bool StartServer(string moduleName) => Client?.StartServer(moduleName) ?? false;
	internal static IProject GetCurrentProject() => GetWorkspace()?.DM_FocusedProject();
	/// <summary>
	/// The focused document is looked up again by its full path so that the caller gets the
	/// client's IServerDocument rather than the workspace's document object.
	/// </summary>
	internal static IServerDocument GetCurrentDocument() => GetWorkspace()?.DM_FocusedDocument() is { } document ? GetDocumentByPath(document.DM_FullPath()) : null;
	internal static IWorkspace GetWorkspace() => DXP.GlobalVars.Client?.GetDXPWorkspace() as IWorkspace;
	internal static IServerDocument GetDocumentByPath(string path) => DXP.GlobalVars.Client.GetDocumentByPath(path);

	internal static bool SendCommandToModule(string module, string command, string paratemets)
	{
		// The router addresses commands as "module:command", so module "PCB" with command "Zoom"
		// becomes "PCB:Zoom". If the router reports the command as disabled, nothing is sent and
		// the method returns false.
		var fullCommandName = module + ":" + command;
		if (!DXP.Utils.MessageRouterGetCommandEnabled(fullCommandName, paratemets, null))
		{
			return false;
		}

		// The parameters are passed by ref, but only the local copy changes, so any value the
		// module writes back does not reach the caller.
		DXP.Utils.MessageRouterSendCommandToModule(fullCommandName, ref paratemets, null);
		return true;
	}

	internal static bool SendCommandToModule(string module, string command, string paratemets, IServerDocumentView view)
	{
		// Same as the overload above, except that the enabled check and the send are scoped to the
		// given document view.
		var fullCommandName = module + ":" + command;
		if (!DXP.Utils.MessageRouterGetCommandEnabled(fullCommandName, paratemets, view))
		{
			return false;
		}

		DXP.Utils.MessageRouterSendCommandToModule(fullCommandName, ref paratemets, view);
		return true;
	}

	internal static IEnumerable<IServerDocument> GetDocuments(IServerModule serverModule)
	{
		// The document count is read once before the loop, so documents added while the caller
		// enumerates are not included.
		for (int documentCount = serverModule.GetDocumentCount(), i = 0; i < documentCount; i++)
		{
			yield return serverModule.GetDocuments(i);
		}
	}

	/// <summary>
	/// Returns the first PCB-kind logical document that is loaded or can be loaded. A PCB document
	/// that fails to load is skipped and the search moves on to the next one. Returns null for a
	/// null project or when no such document is found.
	/// </summary>
	internal static IServerDocument GetPcbDocumentFromProject(IProject project)
	{
		if (project != null && (project.DM_LogicalDocumentCount() > 0))
		{
			for (var n = 0; n < project.DM_LogicalDocumentCount(); n++)
			{
				var document = project.DM_LogicalDocuments(n);

				if (document.DM_DocumentKind() == "PCB")
				{
					if (!document.DM_DocumentIsLoaded())
					{
						_ = document.DM_LoadDocument();
					}
					if (document.DM_DocumentIsLoaded())
					{
						return GetDocumentByPath(document.DM_FullPath());
					}
				}
			}
		}
		return null;
	}

	internal static IServerDocument GetPcbDocumentFromCurrentProject() => GetPcbDocumentFromProject(GetCurrentProject());

	internal static IPCB_Board GetBoardFromDocument(IServerDocument document)
	{
		if (document == null)
		{
			return null;
		}

		// A schematic is replaced by the current project's PCB document, which is also brought
		// into view. If the project has none, the method returns null.
		if (string.Equals(document?.GetKind(), "SCH", StringComparison.OrdinalIgnoreCase))
		{
			document = GetPcbDocumentFromCurrentProject();
			if (document != null)
			{
				Client.ShowDocument(document);
			}
		}

		if (document == null)
		{
			return null;
		}

		if (PCB.GlobalVars.PCBServer == null)
		{
			return null;
		}

		if (string.Equals(document.GetKind(), "PCB", StringComparison.OrdinalIgnoreCase))
		{
			// Files whose names contain "SimulationDummy.PcbDoc" never yield a board.
			if (document.GetFileName().Contains("SimulationDummy.PcbDoc"))
			{
				return null;
			}

			return PCB.GlobalVars.PCBServer.LoadPCBBoardByPath(document.GetFileName());
		}

		return null;
	}

	/// <summary>
	/// This calls GetLoadedDocuments, which has side effects (loading, and possibly compiling).
	/// ToArray runs the filter once and stores the result.
	/// </summary>
	internal static IEnumerable<IDocument> GetSchematicDocuments(IProject project) => GetLoadedDocuments(project).Where(IsSchDocument).ToArray();

	/// <summary>
	/// Returns every logical document of any kind. Only PCB and schematic documents are loaded.
	/// </summary>
	private static IEnumerable<IDocument> GetLoadedDocuments(IProject project)
	{
		var totalLogicalDocuments = project.DM_LogicalDocumentCount();
		var hasSchematics = false;

		// CircuitStudio interfaces don't allow the project file to be accessed and the document information is fragmented across multiple interfaces - hence the need for this hodgepodge collecting of documents.
		var documents = new List<IDocument>();
		bool isPcbDoc;
		bool isSchDoc;

		for (var i = 0; i < totalLogicalDocuments; i++)
		{
			var document = project.DM_LogicalDocuments(i);
			documents.Add(document);
			isPcbDoc = IsPcbDocument(document);
			isSchDoc = IsSchDocument(document);

			if (isSchDoc)
			{
				hasSchematics = true; // could potentially be multiple schematic sheets - but not until we support them currently if a SchDoc exists then we require netlist/pin mapping update
			}

			// once we have the document we load the document so that it is associated with the workspace - otherwise we are unable to create associations between design and documents
			if ((isPcbDoc || isSchDoc) && !document.DM_DocumentIsLoaded())
			{
				_ = document.DM_LoadDocument();
			}
		}

		// Here we need to check if the workspace has a Schematic document that needs compilation - otherwise the NetList/Pin mapping will be incorrect until the project is compiled
		if (hasSchematics && project.DM_NeedsCompile())
		{
			// LaunchCommand takes the parameter string by ref, so it must be held in a local
			// variable.
			var parameterString = "Action=Compile|ObjectKind=FocusedProject|SuppressMessagesPanel=True";
			_ = DXP.GlobalVars.Client.GetCommandLauncher().LaunchCommand("WorkspaceManager:Compile", ref parameterString, null);
		}

		// Return the documents
		return documents;
	}

	private static bool IsPcbDocument(IDocument document) => document.DM_DocumentKind() == "PCB";
	private static bool IsSchDocument(IDocument document) => document.DM_DocumentKind() == "SCH";

	/// <summary>
	/// Despite its name, this resolves the project from the board's file name.
	/// </summary>
	internal static IProject GetProjectByDocumentName(IPCB_Board board) => GetProjectByFilePath(board.GetState_FileName());

	internal static IProject GetProjectByFilePath(String filePath) => DXP.GlobalVars.Client.GetDXPWorkspace()?.DM_GetDocumentFromPath(filePath)?.DM_Project() as IProject;

	public static void ReportHintMessage(string source, string message) => ReportMessageImpl(source, message, Severity.Hint);

	public static void ReportWarningMessage(string source, string message) => ReportMessageImpl(source, message, Severity.Warning);

	public static void ReportErrorMessage(string source, string message) => ReportMessageImpl(source, message, Severity.Error);

	/// <summary>
	/// Returns without doing anything when there is no client, no IWorkspace or no messages
	/// manager.
	/// </summary>
	private static void ReportMessageImpl(string source, string message, Severity severity)
	{
		// Add a hint to the System and Design Compiler Messages panel
		if (!((DXP.GlobalVars.Client?.GetDXPWorkspace() as IWorkspace)?.DM_MessagesManager() is { } messageManager))
		{
			return;
		}

		// Message Types: "[Fatal Error]", "[Error]", "[Warning]" and "Hint"
		string[] messageTypes = ["[Error]", "[Fatal Error]", "[Warning]", "[Hint]", "[Info]"];
		int[] pictoIndices = [74, 74, 73, 72, 72];
		messageManager.AddMessage(messageTypes[Convert.ToInt32(severity)], message, "Power Analyzer by Keysight", source, string.Empty, string.Empty, pictoIndices[Convert.ToInt32(severity)], false, string.Empty, string.Empty);
	}

	public static IServerDocument OpenDocument(string kind, string path) => DXP.GlobalVars.Client.OpenDocument(kind, path);
	public static void CloseDocument(IServerDocument serverDocument) => DXP.GlobalVars.Client.CloseDocument(serverDocument);

	private static IEnumerable<T> GetEnumerable<T>(int count, Func<int, T> itemProvider) =>
		Enumerable.Range(0, count).Select(itemProvider);

	private static IVcsManager vcsManager;

	public static IVcsManager VcsManager
	{
		get
		{
			// The cached value is set only when the module casts to IVcsManager. Until then, each
			// get queries the client again.
			if (vcsManager == null && DXP.GlobalVars.Client != null)
			{
				var manager = DXP.GlobalVars.Client.GetServerModuleByName("VersionControl");
				if (manager != null)
				{
					vcsManager = manager as IVcsManager;
				}
			}
			return vcsManager;
		}
	}

	public const string ContentVaultGuid = "B7D15EC3-160A-466F-A46C-7801FE6295A7";
	public struct VaultConnectionResult(DxpHelper.CloundVaultConnectionStatus status, IEDMS_Vault vault)
	{
		public IEDMS_Vault Vault { get; private set; } = vault;
		public CloundVaultConnectionStatus Status { get; private set; } = status;

		/// <summary>
		/// True only for Connected. The one-argument constructor leaves Vault null.
		/// </summary>
		public readonly bool IsConnected => Status == CloundVaultConnectionStatus.Connected;

		public VaultConnectionResult(CloundVaultConnectionStatus status)
			: this(status, null)
		{
		}
	}

	public enum CloundVaultConnectionStatus { PortalNotAdded, NotLoggedIn, SessionNotFound, VaultNotFound, VaultDisabled, Connected }
	/// <summary>
	/// The order of these members is used as an index into the message type and icon arrays in
	/// ReportMessageImpl.
	/// </summary>
	private enum Severity { Error, FatalError, Warning, Hint, Info }
}
