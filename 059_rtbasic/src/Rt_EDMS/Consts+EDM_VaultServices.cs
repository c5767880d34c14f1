/*
 * Holds compile-time constants and read-only lookup tables for the document-management and vault
 * services. These cover feature-permission identifiers, unified-login application IDs,
 * content-type display names, access-right and folder-attribute bit flags, parameter keys, and
 * captions keyed by enums. Const members are copied into the calling assemblies at compile time,
 * so changing a value means rebuilding every consumer. The static readonly dictionaries and arrays
 * are built once, when Consts is initialized. Each dictionary wraps a Dictionary that nothing else
 * references, so callers can only read it. The flag arrays near the end use TEDMS_VaultFlag
 * values, which the using static directive lets the code name without qualification.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using static Rt_EDMS.TEDMS_VaultFlag;

namespace Rt_EDMS;

public partial class Consts
{
	/// <summary>
	/// Single-character separator for filter strings. Because it is a char rather than a string, it
	/// can be passed straight to string.Split(char) or IndexOf(char).
	/// </summary>
	public const char cEDMS_FilterSeparator = '|';
	/// <summary>
	/// Two-character text kept beside the filter separator. It contains no '|', so it can appear
	/// inside one filter segment without splitting that segment.
	/// </summary>
	public const string cEDMS_EscapedSeparator = "{}";
	/// <summary>
	/// Zero is the value reserved for an unlimited wait. Under this convention a wait argument of 0
	/// cannot also mean "return immediately".
	/// </summary>
	public const int cEDMS_WaitInfinite = 0;

	/// <summary>
	/// These identifiers are to be used in calls to <see cref="IEDMS_VaultServices.PubHasPermission"/>, so that they reflect the current state of the licensed features.
	/// <br></br>Note that this set of identifiers is subject to change in future versions, whereas constants and permission names that end with '_LIC' are supposed to be left untouched to ensure backward comapatibility with <see cref="IEDMS_VaultServices.PubHasLicense"/>
	/// </summary>
	#region Vault Feature Permissions
	public const string cMelnotro_Vault_Supply_Chain					="Melnotro_Vault_Supply_Chain";
	/// <summary>
	/// Each value in this region repeats its constant's name without the leading 'c'. For example,
	/// the TC2 entry holds its own name minus that 'c'.
	/// </summary>
	public const string cMelnotro_Vault_Backup_And_Restore			="Melnotro_Vault_Backup_And_Restore";
	public const string cMelnotro_Vault_Release_Management			="Melnotro_Vault_Release_Management";
	public const string cMelnotro_Vault_Network_Installation_Service	="Melnotro_Vault_Network_Installation_Service";
	public const string cMelnotro_Vault_Design_Reuse					="Melnotro_Vault_Design_Reuse";
	public const string cMelnotro_Vault_Design_Document_Management	="Melnotro_Vault_Design_Document_Management";
	public const string cMelnotro_Vault_Concurrent_Design				="Melnotro_Vault_Concurrent_Design";
	public const string cMelnotro_Vault_Markup_System					="Melnotro_Vault_Markup_System";
	public const string cMelnotro_Vault_Private_License_Server		="Melnotro_Vault_Private_License_Server";
	public const string cMelnotro_Vault_Integrated_SVN				="Melnotro_Vault_Integrated_SVN";
	public const string cMelnotro_Vault_TC2							="Melnotro_Vault_TC2";
	public const string cMelnotro_Vault_Component_Management			="Melnotro_Vault_Component_Management";
	public const string cMelnotro_Vault_Managed_Projects				="Melnotro_Vault_Managed_Projects";
	public const string cMelnotro_Vault_Support_AD_Connection			="Melnotro_Vault_Support_AD_Connection";
	#endregion

	/// <summary>
	/// These identifiers are to be used in calls to <see cref="IEDMS_VaultServices.PubHasPermission"/>, so that they reflect the current state of the licensed features.
	/// <br></br>Note that this set of identifiers is subject to change in future versions, whereas constants and permission names that end with '_LIC' are supposed to be left untouched to ensure backward comapatibility with <see cref="IEDMS_VaultServices.PubHasLicense"/>
	/// </summary>
	#region Workspace Feature Permissions
	public const string cMelnotro_AFS_CompareGerber						= "Melnotro_AFS_CompareGerber";
	/// <summary>
	/// Workspace permissions follow the same rule of "name without the leading 'c'", except for the
	/// two entries marked below.
	/// </summary>
	public const string cMelnotro_AFS_PLM_Integration_Library				= "Melnotro_AFS_PLM_Integration_Library";
	public const string cMelnotro_AFS_Project_History						= "Melnotro_AFS_Project_History";
	public const string cMelnotro_AFS_Component_WhereUsed					= "Melnotro_AFS_Component_WhereUsed";
	/// <summary>
	/// This entry breaks the naming rule: the value inserts "_Checks" before "_Enabled". A
	/// permission string built from the constant name would therefore not match it.
	/// </summary>
	public const string cMelnotro_AFS_A365STD_Enabled						= "Melnotro_AFS_A365STD_Checks_Enabled";
	public const string cMelnotro_AFS_Component_Templates					= "Melnotro_AFS_Component_Templates";
	/// <summary>
	/// It is grouped with the workspace permissions, yet its value starts with Melnotro_Vault_.
	/// </summary>
	public const string cMelnotro_Vault_Managed_Outjobs					= "Melnotro_Vault_Managed_Outjobs";
	public const string cMelnotro_AFS_UserGroups							= "Melnotro_AFS_UserGroups";
	public const string cMelnotro_AFS_OperationPermissions				= "Melnotro_AFS_OperationPermissions";
	public const string cMelnotro_AFS_Custom_Part_Providers				= "Melnotro_AFS_Custom_Part_Providers";
	public const string cMelnotro_AFS_PartRequest							= "Melnotro_AFS_PartRequest";
	public const string cMelnotro_AFS_Lifecycle							= "Melnotro_AFS_Lifecycle";
	public const string cMelnotro_AFS_MCAD_Collaboration					= "Melnotro_AFS_MCAD_Collaboration";
	public const string cMelnotro_AFS_RevisionScheme						= "Melnotro_AFS_RevisionScheme";
	public const string cMelnotro_AFS_Connection_SubscribersOnly			= "Melnotro_AFS_Connection_SubscribersOnly";
	public const string cMelnotro_AFS_LifecycleApproval					= "Melnotro_AFS_LifecycleApproval";
	public const string cMelnotro_AFS_Locks_Soft							= "Melnotro_AFS_Locks_Soft";
	public const string cMelnotro_AFS_PCL_Control							= "Melnotro_AFS_PCL_Control";
	public const string cMelnotro_AFS_GenericComponents					= "Melnotro_AFS_GenericComponents";
	public const string cMelnotro_AFS_CompSync_Client						= "Melnotro_AFS_CompSync_Client";
	public const string cMelnotro_AFS_ShowLabel_PRO 						= "Melnotro_AFS_ShowLabel_PRO";
	public const string cMelnotro_AFS_ShowLabel_ENT 						= "Melnotro_AFS_ShowLabel_ENT";
	public const string cMelnotro_AFS_ShowLabel_NEXUS						= "Melnotro_AFS_ShowLabel_NEXUS";
	public const string cMelnotro_AFS_ShowLabel_ELM 						= "Melnotro_AFS_ShowLabel_ELM";
	public const string cMelnotro_AFS_VCS_Migrate							= "Melnotro_AFS_VCS_Migrate";
	public const string cMelnotro_AFS_Reuse_Snippets						= "Melnotro_AFS_Reuse_Snippets";
	public const string cMelnotro_AFS_Reuse_Blocks						= "Melnotro_AFS_Reuse_Blocks";
	public const string cMelnotro_AFS_CompareLocalChanges					= "Melnotro_AFS_CompareLocalChanges";
	public const string cMelnotro_AFS_CompareSCH							= "Melnotro_AFS_CompareSCH";
	public const string cMelnotro_AFS_ComparePCB							= "Melnotro_AFS_ComparePCB";
	public const string cMelnotro_AFS_CompareBOM							= "Melnotro_AFS_CompareBOM";
	public const string cMelnotro_AFS_CompareLocalChanges_BOM				= "Melnotro_AFS_CompareLocalChanges_BOM";
	public const string cMelnotro_AFS_Dictionaries						= "Melnotro_AFS_Dictionaries";
	public const string cMelnotro_AFS_ProjectHistoryReport					= "Melnotro_AFS_ProjectHistoryReport";
	/// <summary>
	/// This entry also breaks the naming rule: the value has an underscore between Assembly and
	/// View that the constant name lacks.
	/// </summary>
	public const string cMelnotro_AFS_AssemblyView							= "Melnotro_AFS_Assembly_View";
	public const string cMelnotro_AFS_Platform_App_SiliconExpert_Basic		= "Melnotro_AFS_Platform_App_SiliconExpert_Basic";
	public const string cMelnotro_AFS_Harness								= "Melnotro_AFS_Harness";
	public const string cMelnotro_AFS_BOM									= "Melnotro_AFS_BOM";
	public const string cMelnotro_AFS_GlobalLibraries						= "Melnotro_AFS_GlobalLibraries";
	public const string cMelnotro_AFS_Sharing_Advanced						= "Melnotro_AFS_Sharing_Advanced";
	public const string cMelnotro_AFS_Audit_Export_Comments				= "Melnotro_AFS_Audit_Export_Comments";
	public const string cMelnotro_AFS_Audit_Export_BOMCompare				= "Melnotro_AFS_Audit_Export_BOMCompare";
	public const string cMelnotro_AFS_WorkspaceGuests						= "Melnotro_AFS_WorkspaceGuests";
	public const string cMelnotro_AFS_System_Data_Model					= "Melnotro_AFS_System_Data_Model";
	#endregion


	/// <summary>
	/// GUID given to applications, using Unified Login, in order to access Workspace Manager (mainly used by <see cref="IEDMS_UnifiedLogin"/>)
	/// </summary>
	#region Application IDs
	public const string cUnifiedLoginAppIDEDMSMelnotroDesigner = "00000000-0000-0000-0000-000000000001";
	/// <summary>
	/// The application IDs are stored as GUID-formatted strings so they can be consts. Guid.Parse
	/// turns them into Guid values where one is needed.
	/// </summary>
	public const string cUnifiedLoginAppIDEDMSSynchronizer = "00000000-0000-0000-0000-000000000002";
	#endregion

	/// <summary>
	/// This GUID sits outside the Application IDs region and is written in upper-case hex.
	/// Guid.Parse accepts either case, but an ordinal string comparison against lower-case GUID
	/// text would not match.
	/// </summary>
	public const string cWorkspaceGuestsOrganizationGuid = "B8FD6A69-6DE8-40A6-B127-3A3211715712";

	/// <summary>
	/// Friendly Name for each content type <br />
	/// These names are used in the backend and surfaced through web API calls.
	/// </summary>
	#region Content Types
	public const string cContentTypeFriendlyName_Component				= "Component";
	/// <summary>
	/// Values are display text containing spaces, hyphens and mixed case, such as "Device-Class"
	/// and "Data-Class". They cannot be used as identifiers or file names without conversion.
	/// </summary>
	public const string cContentTypeFriendlyName_EmbeddedDesign			= "Embedded Design";
	public const string cContentTypeFriendlyName_FpgaDesign				= "FPGA Design";
	public const string cContentTypeFriendlyName_OpenBus				= "Open Bus Document";
	public const string cContentTypeFriendlyName_PartChoiceList			= "Part Choice List";
	public const string cContentTypeFriendlyName_PcbComponent			= "PCB Component";
	public const string cContentTypeFriendlyName_PcbDesign				= "PCB Design";
	public const string cContentTypeFriendlyName_PcbDocument			= "PCB Document";
	public const string cContentTypeFriendlyName_PcbBlank				= "Blank PCB";
	public const string cContentTypeFriendlyName_PcbAssembly			= "Assembled PCB";
	public const string cContentTypeFriendlyName_Pcb3dModel				= "3D Model";
	public const string cContentTypeFriendlyName_SchematicSheet			= "Schematic Sheet";
	public const string cContentTypeFriendlyName_SchematicTempalte		= "Schematic Template";
	public const string cContentTypeFriendlyName_SimulationModel		= "Simulation Model";
	public const string cContentTypeFriendlyName_SiModel				= "SI Model";
	public const string cContentTypeFriendlyName_Symbol					= "Symbol";
	public const string cContentTypeFriendlyName_MorfikPackage			= "Morfik Package";
	public const string cContentTypeFriendlyName_MorfikWebResource		= "Morfik Web Resource ";
	public const string cContentTypeFriendlyName_MorfikXAppDesign		= "Morfik XApp Design";
	public const string cContentTypeFriendlyName_MorfikXAppImage		= "Morfik XApp Image";
	public const string cContentTypeFriendlyName_MorfikXAppSet			= "Morfik XApp Set";
	public const string cContentTypeFriendlyName_WebItem				= "Web Item";
	public const string cContentTypeFriendlyName_DeviceClass			= "Device-Class";
	public const string cContentTypeFriendlyName_DataClass				= "Data-Class";
	public const string cContentTypeFriendlyName_Outputjob				= "Outputjob";
	public const string cContentTypeFriendlyName_RichText				= "Text Document";
	public const string cContentTypeFriendlyName_UnknownType			= "Unknown Type";
	public const string cContentTypeFriendlyName_Preferences			= "Melnotro Designer Preferences";
	public const string cContentTypeFriendlyName_3dModel				= "Melnotro 3D Model";
	public const string cContentTypeFriendlyName_BinaryFile				= "Melnotro Binary File";
	public const string cContentTypeFriendlyName_ComponentTemplate		= "Component Template";
	public const string cContentTypeFriendlyName_ReuseBlock				= "Reuse Block";
	public const string cContentTypeFriendlyName_SchematicSnippet		= "Schematic Snippet";
	public const string cContentTypeFriendlyName_PCBSnippet				= "PCB Snippet";
	public const string cContentTypeFriendlyName_Script					= "Melnotro Script File";
	public const string cContentTypeFriendlyName_BOMTemplate			= "Melnotro BOM Template";
	public const string cContentTypeFriendlyName_MelnotroLayerstack		= "Melnotro Layerstack";
	public const string cContentTypeFriendlyName_Datasheet				= "Melnotro Datasheet File";
	public const string cContentTypeFriendlyName_ProjectTemplate		= "Project Template";
	public const string cContentTypeFriendlyName_Project				= "Project";
	public const string cContentTypeFriendlyName_DraftsmanDocumentTemplate	= "Melnotro Draftsman Document Template";
	public const string cContentTypeFriendlyName_DraftsmanSheetTemplate		= "Melnotro Draftsman Sheet Template";
	public const string cContentTypeFriendlyName_ProjectReviewPackage	= "Project Review Package";

	#region Harness
	/// <summary>
	/// The harness content types form a sub-region nested inside Content Types. They share the
	/// cContentTypeFriendlyName_ prefix and are otherwise ordinary entries.
	/// </summary>
	public const string cContentTypeFriendlyName_HarnessWiring			= "Harness Wiring";
	public const string cContentTypeFriendlyName_HarnessLayout			= "Harness Layout";
	public const string cContentTypeFriendlyName_HarnessWiringTemplate	= "Harness Wiring Template";
	public const string cContentTypeFriendlyName_HarnessLayoutTemplate	= "Harness Layout Template";
	#endregion

	#endregion



	#region AccessRights
	/// <summary>
	/// Single-bit flags meant to be OR-combined into one int: Read|Update is 3, and
	/// Read|Create|Delete is 1+4+8 = 13. Test a right with (rights &amp; cAccessRights_Delete) != 0
	/// rather than with equality, because a mask with more than one bit set equals no single flag.
	/// </summary>
	public const int cAccessRights_Read = 1 << 0;
	public const int cAccessRights_Update = 1 << 1;
	public const int cAccessRights_Create = 1 << 2;
	public const int cAccessRights_Delete = 1 << 3;
	#endregion

	#region FolderAttributes
	/// <summary>
	/// A flag space separate from the access rights, yet it also uses bit 0 (value 1). If folder
	/// attributes and access rights were mixed in one mask, SystemFolder would read as Read.
	/// </summary>
	public const int cFolderAttributes_SystemFolder =						1 << 0;
	#endregion

	public const string cUnavailableComponent = "Unavailable component";
	public const string cUnavailableFootprint = "Unavailable footprint";
	/// <summary>
	/// Most managed-project keys share the "Projects." prefix, for example "Projects.Hrid". The
	/// external-repository keys and the option keys after them have no prefix or use "Sch.".
	/// </summary>
	public const string cParamName_ManagedProjectType										= "Projects.ProjectType";
	public const string cParamName_ManagedProjectHrid											= "Projects.Hrid";
	public const string cParamName_ManagedProjectLocalHrids									= "Projects.LocalHrids";
	public const string cParamName_ManagedProjectRepositoryGuid								= "Projects.RepositoryGuid";
	public const string cParamName_ManagedProjectRepositoryPath								= "Projects.RepositoryPath";
	public const string cParamName_ManagedProjectVaultFolderPath								= "Projects.VaultFolderPath";
	public const string cParamName_ManagedProjectVaultFolderDefaultPath				= "Projects.VaultFolderDefaultPath";
	public const string cParamName_ManagedProjectTemplateItemRevisionGuid				= "Projects.TemplateItemRevisionGuid";
	public const string cParamName_ExternalRepository                                     = "ExternalRepository";
	public const string cParamName_ExternalRepositoryType                                   = "ExternalRepositoryType";
	public const string cParamName_ForceSchTemplateForCreation							= "Sch.ForceSchTemplateForCreation";
	public const string cParamName_ErrorIfNoneFound										= "ErrorIfNoneFound";
	public const string cParamName_KeepLifecycleState									= "KeepLifecycleState";
	
	/// <summary>
	/// Holds the same text, "Project", as cContentTypeFriendlyName_Project, but it is a separate
	/// constant, so changing one leaves the other as it is.
	/// </summary>
	public const string cGetSharedFilterType_Project =														"Project";
	public const string cReleaseVaultPanelViewName = "Vault Explorer";
	/// <summary>
	/// A GUID stored as upper-case text, written the same way as the workspace-guests organization
	/// GUID above.
	/// </summary>
	public const string cContentVaultGuid = "B7D15EC3-160A-466F-A46C-7801FE6295A7";

	#region UserLogin
	/// <summary>
	/// Fault code as dotted text. Keeping it in one const means every comparison uses exactly the
	/// same characters.
	/// </summary>
	public const string cFaultCodeClientIDSUserLoginRequired					= "Client.IDS.UserLoginRequired";
	#endregion

	#region EDM_ItemRevisionSignOff
	/// <summary>
	/// Captions for the five listed revision sequences. The indexer throws KeyNotFoundException for
	/// any TULB_RevisionSequence value not listed, so use TryGetValue when the value may fall
	/// outside these five.
	/// </summary>
	public readonly static IReadOnlyDictionary<TULB_RevisionSequence, string> cRevisionSequenceCaptions =
		new ReadOnlyDictionary<TULB_RevisionSequence, string>(
			new Dictionary<TULB_RevisionSequence, string> {
				{ TULB_RevisionSequence.eRevisionSequence_NumericZero,	"Numeric (Zero)"},
				{ TULB_RevisionSequence.eRevisionSequence_NumericOne,		"Numeric (One)"},
				{ TULB_RevisionSequence.eRevisionSequence_AlphaUpper, 		"Alphabetical (Uppercase)"},
				{ TULB_RevisionSequence.eRevisionSequence_AlphaLower, 		"Alphabetical (Lowercase)"},
				{ TULB_RevisionSequence.eRevisionSequence_ASME, 		"ASME Y14.35M"}
			}
		);
	#endregion

	#region EDM_Form
	/// <summary>
	/// Maps sixteen TEDM_SpecialString values, from both the edm_ and eSS_ naming families, to
	/// short token names. A duplicate key in this initializer would make Dictionary.Add throw
	/// ArgumentException during static initialization, which surfaces as
	/// TypeInitializationException on the first use of Consts. Uniqueness of the values is not
	/// checked, so a reverse lookup must scan Values.
	/// </summary>
	public readonly static IReadOnlyDictionary<TEDM_SpecialString, string> cEDM_SpecialStrings =
		new ReadOnlyDictionary<TEDM_SpecialString, string>(
			new Dictionary<TEDM_SpecialString, string> {
				{TEDM_SpecialString.edm_ItemNumber,																"Item"		},
				{TEDM_SpecialString.edm_RevisionID, 															"ItemRevision" 		},
				{TEDM_SpecialString.edm_ItemNumberAndRevisionID, 												"ItemAndRevision"	},
				{TEDM_SpecialString.edm_RevisionConfigID, 														"ItemRevisionBase"	},
				{TEDM_SpecialString.edm_AssemblyChildLineNumberAtParentRevisionLevelDotted,						"ItemRevisionLevel1"	},
				{TEDM_SpecialString.edm_AssemblyChildLineNumberAtParentRevisionLevelDottedWithoutParentID,		"ItemRevisionLevel2"	},
				{TEDM_SpecialString.edm_AssemblyChildLineNumberAtParentRevisionLevelDottedAndRevisionConfigID,	"ItemRevisionLevel1AndBase"	},
				{TEDM_SpecialString.edm_AssemblyChildLineNumberAtParentRevisionLevelDottedWithoutParentIDAndRevisionID,	"ItemRevisionLevel2AndLevel1"	},
				{TEDM_SpecialString.eSS_ITEM_NAME,																"ItemName"	},
				{TEDM_SpecialString.eSS_ITEM_DESCRIPTION,														"ItemDescription"	},
				{TEDM_SpecialString.eSS_ITEM_USAGE_DATE,														"ItemUsageDate"	},
				{TEDM_SpecialString.eSS_ITEM_REVISION_IDENTIFIER,												"ItemRevisionIdentifier"	},
				{TEDM_SpecialString.eSS_ITEM_STATE,																"ItemState"	},
				{TEDM_SpecialString.eSS_REVISION_ABBREVIATION,													"RevisionAbbreviation"	},
				{TEDM_SpecialString.eSS_REVISION_INT_ID,														"RevisionIntId"	},
				{TEDM_SpecialString.eSS_REVISION_NUMBER,														"RevisionNumber"	}
			}
		);
	#endregion

	#region EDM_Tasks
	/// <summary>
	/// Despite the Array suffix this is a dictionary. eTaskActionType_UnDefined maps to an empty
	/// caption, so a lookup for it succeeds and returns "" instead of throwing.
	/// </summary>
	public readonly static IReadOnlyDictionary<TTaskActionType, string> cTaskActionTypeCaptionArray =
		new ReadOnlyDictionary<TTaskActionType, string>(
			new Dictionary<TTaskActionType, string>{
				{TTaskActionType.eTaskActionType_UnDefined,	""},
				{TTaskActionType.eTaskActionType_Request,		"Requests"},
				{TTaskActionType.eTaskActionType_Allow,		"Approve"},
				{TTaskActionType.eTaskActionType_Reject,		"Reject"},
				{TTaskActionType.eTaskActionType_Cancel,		"Cancel"},
				{TTaskActionType.eTaskActionType_Await,		"Awaiting"},
				{TTaskActionType.eTaskActionType_Remind,		"Remind"}
			}
		);
	#endregion

	#region VaultUnifier
	/// <summary>
	/// Two released-file types, Design and Released, in that order. readonly fixes only the array
	/// reference, not the elements stored in it.
	/// </summary>
	public readonly static TULB_ReleasedFileType[] cItemRevisionDocumentTypes =
			new TULB_ReleasedFileType[]{TULB_ReleasedFileType.eReleasedFileType_Design, TULB_ReleasedFileType.eReleasedFileType_Released};
	/// <summary>
	/// Flag sets passed as arrays. This one holds only edmsForceRefresh and leaves out edmsWait,
	/// which both sync sets below include.
	/// </summary>
	public readonly static TEDMS_VaultFlag[] cEDMSFlags_RefreshAsync =
			new TEDMS_VaultFlag[]{ edmsForceRefresh};
	public readonly static TEDMS_VaultFlag[] cEDMSFlags_ExecuteSync =
			new TEDMS_VaultFlag[]{edmsWait, edmsShowDialog};
	/// <summary>
	/// The same flags as cEDMSFlags_ExecuteSync plus edmsRefreshAfterAddUpdate. Keep its first two
	/// entries in step with that set when editing either one.
	/// </summary>
	public readonly static TEDMS_VaultFlag[] cEDMSFlags_EditAndRefreshSync =
			new TEDMS_VaultFlag[]{edmsWait, edmsShowDialog, edmsRefreshAfterAddUpdate};
	#endregion

	#region EDM_Interfaces
	/// <summary>
	/// Definition type names kept as exact text; a comparison against them must match case and
	/// spelling.
	/// </summary>
	public const string cDefinitionTypeDictionary = "Dictionary";
	public const string cDefinitionTypeExtendedSimpleType = "ExtendedSimpleType";
	/// <summary>
	/// Acquisition pointer object types are plain ints numbered 0 to 6 with no gaps. Item is 0 and
	/// revision is 1, their link forms are 2 and 3, folder is 4, and the repeatable item and
	/// revision are 5 and 6.
	/// </summary>
	public const int cAcquisitionPointerObjectTypeItem = 0;
	public const int cAcquisitionPointerObjectTypeRevision = 1;
	public const int cAcquisitionPointerObjectTypeItemLink = 2;
	public const int cAcquisitionPointerObjectTypeRevisionLink = 3;
	public const int cAcquisitionPointerObjectTypeFolder = 4;
	public const int cAcquisitionPointerObjectTypeRepeatableItem = 5;
	public const int cAcquisitionPointerObjectTypeRepeatableRevision = 6;
	public const string cItemRevisionStatisticTypeDownload = "Download";
	#endregion

	#region Unified Login Client
	public const string cNoResponseReceived = "No response received.";
	#endregion
}
