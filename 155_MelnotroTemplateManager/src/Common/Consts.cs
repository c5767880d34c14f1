/*
 * Holds the template manager's shared constants: file extensions for each template kind, arrays
 * that group those extensions, arrays of project kind names for each document kind, and fixed
 * lists of template kinds. The kind lists are closely related. SupportedDefaultTemplateKinds and
 * DefaultsGridKinds hold the same 23 kinds in slightly different order. SortingOrderKinds holds
 * those 23 plus four more, and those four are exactly DisabledForSetAsDefaultKinds. The
 * set-as-default converter reads DisabledForSetAsDefaultKinds, so a new kind has to be added by
 * hand to each list it belongs to.
 */
using System.Collections.Generic;
using RT = RT_Workspace;

namespace Melnotro.TemplateManager.Common
{
	/// <summary>
	/// Every member is a const or a static readonly field. The readonly arrays and lists can still
	/// have their contents changed at run time, and any such change is seen by all code that reads
	/// them.
	/// </summary>
	public static class Consts
	{
		/// <summary>
		/// Consts are copied into each assembly that uses them at compile time, so changing any
		/// const here needs those assemblies rebuilt.
		/// </summary>
		public const string VaultLinkPrefix = "dxp://VaultExplorer:Navigate_URL";

		/// <summary>
		/// The only entry of FileTemplateExtensionsAny; it is a wildcard pattern rather than a real
		/// extension.
		/// </summary>
		public const string FileTemplateExtensionAny = ".*";
		/// <summary>
		/// The plain schematic document extension appears only in
		/// FileTemplateExtensionsSchematicDefault. FileTemplateExtensionsSchematic holds just the
		/// .SchDot form on the next line.
		/// </summary>
		public const string FileTemplateExtensionSchematic = ".SchDoc";
		public const string FileTemplateExtensionSchematicDot = ".SchDot";
		public const string FileTemplateExtensionSchematicLib = ".SchLib";
		public const string FileTemplateExtensionPCB = ".PcbDoc";
		public const string FileTemplateExtensionPCBProject = ".PrjPCB";
		public const string FileTemplateExtensionMBProject = ".PrjMbd";
		public const string FileTemplateExtensionPCBLibrary = ".PcbLib";
		public const string FileTemplateExtensionDraftsmanDocument = ".PCBDwf";
		public const string FileTemplateExtensionDraftsmanDocumentDot = ".DwfDot";
		public const string FileTemplateExtensionDraftsmanSheet = ".DwsDot";
		/// <summary>
		/// Six spreadsheet extensions, BOM1 to BOM6, all grouped into the single
		/// FileTemplateExtensionsBOM array in that order.
		/// </summary>
		public const string FileTemplateExtensionBOM1 = ".xlt";
		public const string FileTemplateExtensionBOM2 = ".xltx";
		public const string FileTemplateExtensionBOM3 = ".xltm";
		public const string FileTemplateExtensionBOM4 = ".xls";
		public const string FileTemplateExtensionBOM5 = ".xlsx";
		public const string FileTemplateExtensionBOM6 = ".xlsm";
		public const string FileTemplateExtensionActiveBOM = ".BomDoc";
		public const string FileTemplateExtensionOutputJob = ".OutJob";
		public const string FileTemplateExtensionMultiBoardSchematic = ".MbsDoc";
		public const string FileTemplateExtensionMultiBoardAssembly = ".MbaDoc";
		public const string FileTemplateExtensionLayerStack = ".stackup";
		public const string FileTemplateExtensionCAMTastic = ".Cam";
		public const string FileTemplateExtensionDatabaseLib = ".DBLib";
		public const string FileTemplateExtensionDatabaseLink = ".DBLink";
		public const string FileTemplateExtensionPcb3DLib = ".Pcb3DLib";
		public const string FileTemplateExtensionScriptDSUnit = ".Pas";
		/// <summary>
		/// The DS, VBS and JS form constants all equal ".Dfm", so a file's extension alone cannot
		/// tell which of the three form kinds it belongs to. The matching unit constants do differ
		/// from one another.
		/// </summary>
		public const string FileTemplateExtensionScriptDSForm = ".Dfm";
		public const string FileTemplateExtensionScriptVBSUnit = ".Vbs";
		public const string FileTemplateExtensionScriptVBSForm = ".Dfm";
		public const string FileTemplateExtensionScriptJSUnit = ".Js";
		public const string FileTemplateExtensionScriptJSForm = ".Dfm";
		public const string FileTemplateExtensionScriptTclUnit = ".TCL";
		public const string FileTemplateExtensionScriptBasUnit = ".Bas";
		/// <summary>
		/// Each harness kind has a document extension and a matching Dot extension. The harness
		/// project extension is also part of FileTemplateExtensionsProject.
		/// </summary>
		public const string FileTemplateExtensionHarnessWiring = ".WirDoc";
		public const string FileTemplateExtensionHarnessWiringDot = ".WirDot";
		public const string FileTemplateExtensionHarnessLayout = ".LdrDoc";
		public const string FileTemplateExtensionHarnessLayoutDot = ".LdrDot";
		public const string FileTemplateExtensionHarnessProject = ".PrjHar";

		/// <summary>
		/// Each array below lists the extensions for one template kind or group, and most hold a
		/// single entry.
		/// </summary>
		public static readonly string[] FileTemplateExtensionsAny                        = new[] { FileTemplateExtensionAny                       };
		/// <summary>
		/// Holds only .SchDot, while the Default array on the next line puts .SchDoc ahead of it so
		/// both extensions are present.
		/// </summary>
		public static readonly string[] FileTemplateExtensionsSchematic                  = new[] { FileTemplateExtensionSchematicDot              };
		public static readonly string[] FileTemplateExtensionsSchematicDefault           = new[] { FileTemplateExtensionSchematic , FileTemplateExtensionSchematicDot };
		public static readonly string[] FileTemplateExtensionsSchematicLibrary           = new[] { FileTemplateExtensionSchematicLib              };
		public static readonly string[] FileTemplateExtensionsPCB                        = new[] { FileTemplateExtensionPCB                       };
		public static readonly string[] FileTemplateExtensionsPCBProject                 = new[] { FileTemplateExtensionPCBProject                };
		public static readonly string[] FileTemplateExtensionsMBProject                  = new[] { FileTemplateExtensionMBProject                 };
		/// <summary>
		/// Groups the PrjPCB, PrjMbd and PrjHar extensions in that order. The PCBProject, MBProject
		/// and HarnessProject arrays each hold one of them alone.
		/// </summary>
		public static readonly string[] FileTemplateExtensionsProject                    = new[] { FileTemplateExtensionPCBProject, FileTemplateExtensionMBProject, FileTemplateExtensionHarnessProject};
		public static readonly string[] FileTemplateExtensionsPCBLibrary                 = new[] { FileTemplateExtensionPCBLibrary                };
		public static readonly string[] FileTemplateExtensionsDraftsmanDocument          = new[] { FileTemplateExtensionDraftsmanDocumentDot      };
		/// <summary>
		/// Follows the schematic pattern: .PCBDwf then .DwfDot, whereas
		/// FileTemplateExtensionsDraftsmanDocument holds only .DwfDot.
		/// </summary>
		public static readonly string[] FileTemplateExtensionsDraftsmanDocumentDefault   = new[] { FileTemplateExtensionDraftsmanDocument, FileTemplateExtensionDraftsmanDocumentDot };
		public static readonly string[] FileTemplateExtensionsDraftsmanSheet             = new[] { FileTemplateExtensionDraftsmanSheet            };
		public static readonly string[] FileTemplateExtensionsBOM                        = new[] { FileTemplateExtensionBOM1                      ,
																								   FileTemplateExtensionBOM2                      ,
																								   FileTemplateExtensionBOM3                      ,
																								   FileTemplateExtensionBOM4                      ,
																								   FileTemplateExtensionBOM5                      ,
																								   FileTemplateExtensionBOM6                      };
		public static readonly string[] FileTemplateExtensionsActiveBOM                  = new[] { FileTemplateExtensionActiveBOM                 };
		public static readonly string[] FileTemplateExtensionsOutputJob                  = new[] { FileTemplateExtensionOutputJob                 };
		public static readonly string[] FileTemplateExtensionsMultiBoardSchematic        = new[] { FileTemplateExtensionMultiBoardSchematic       };
		public static readonly string[] FileTemplateExtensionsMultiBoardAssembly         = new[] { FileTemplateExtensionMultiBoardAssembly        };
		public static readonly string[] FileTemplateExtensionsLayerStack                 = new[] { FileTemplateExtensionLayerStack                };
		public static readonly string[] FileTemplateExtensionsCAMTastic                  = new[] { FileTemplateExtensionCAMTastic                 };
		public static readonly string[] FileTemplateExtensionsDatabaseLib                = new[] { FileTemplateExtensionDatabaseLib               };
		public static readonly string[] FileTemplateExtensionsDatabaseLink               = new[] { FileTemplateExtensionDatabaseLink              };
		public static readonly string[] FileTemplateExtensionsPcb3DLib                   = new[] { FileTemplateExtensionPcb3DLib                  };
		public static readonly string[] FileTemplateExtensionsScriptDSUnit               = new[] { FileTemplateExtensionScriptDSUnit              };
		public static readonly string[] FileTemplateExtensionsScriptDSForm               = new[] { FileTemplateExtensionScriptDSForm              };
		public static readonly string[] FileTemplateExtensionsScriptVBSUnit              = new[] { FileTemplateExtensionScriptVBSUnit             };
		public static readonly string[] FileTemplateExtensionsScriptVBSForm              = new[] { FileTemplateExtensionScriptVBSForm             };
		public static readonly string[] FileTemplateExtensionsScriptJSUnit               = new[] { FileTemplateExtensionScriptJSUnit              };
		public static readonly string[] FileTemplateExtensionsScriptJSForm               = new[] { FileTemplateExtensionScriptJSForm              };
		public static readonly string[] FileTemplateExtensionsScriptTclUnit              = new[] { FileTemplateExtensionScriptTclUnit             };
		public static readonly string[] FileTemplateExtensionsScriptBasUnit              = new[] { FileTemplateExtensionScriptBasUnit             };
		public static readonly string[] FileTemplateExtensionsHarnessProject             = new[] { FileTemplateExtensionHarnessProject            };
		/// <summary>
		/// Both harness Dot extensions, wiring before layout; the two arrays after it hold each one
		/// alone.
		/// </summary>
		public static readonly string[] FileTemplateExtensionsHarness                    = new[] { FileTemplateExtensionHarnessWiringDot, FileTemplateExtensionHarnessLayoutDot };
		public static readonly string[] FileTemplateExtensionsHarnessLayout              = new[] { FileTemplateExtensionHarnessLayoutDot          };
		public static readonly string[] FileTemplateExtensionsHarnessWiring              = new[] { FileTemplateExtensionHarnessWiringDot          };
		/// <summary>
		/// These two harness Default arrays put the Dot extension first and the document extension
		/// second. That is the reverse of the order in the schematic and draftsman Default arrays.
		/// </summary>
		public static readonly string[] FileTemplateExtensionsHarnessWiringDefault       = new[] { FileTemplateExtensionHarnessWiringDot          , FileTemplateExtensionHarnessWiring };
		public static readonly string[] FileTemplateExtensionsHarnessLayoutDefault       = new[] { FileTemplateExtensionHarnessLayoutDot          , FileTemplateExtensionHarnessLayout };

		/// <summary>
		/// Each array below lists project kind names for one document kind. FREEDOCSPROJECT appears
		/// in 10 of the 22 arrays.
		/// </summary>
		public static readonly string[] DefaultTemplateProjectDocumentsSchematic         = new[] { "PCBPROJECT", "FREEDOCSPROJECT" };
		public static readonly string[] DefaultTemplateProjectDocumentsDraftsmanDocument = new[] { "PCBPROJECT" };
		public static readonly string[] DefaultTemplateProjectDocumentsFootprint         = new[] { "PCBPROJECT", "INTEGRATEDLIBRARY", "FREEDOCSPROJECT" };
		public static readonly string[] DefaultTemplateProjectDocumentsSymbol            = new[] { "PCBPROJECT", "INTEGRATEDLIBRARY", "FREEDOCSPROJECT" };
		public static readonly string[] DefaultTemplateProjectDocumentsPCB               = new[] { "PCBPROJECT", "FREEDOCSPROJECT" };
		public static readonly string[] DefaultTemplateProjectDocumentsActiveBOM         = new[] { "PCBPROJECT" };
		public static readonly string[] DefaultTemplateProjectDocumentsOutputJob         = new[] { "PCBPROJECT", "FREEDOCSPROJECT" };
		/// <summary>
		/// The multi-board arrays use the mixed-case SystemDesign and the harness array uses
		/// HarnessDesign, unlike the upper-case names elsewhere. Any case-sensitive comparison has
		/// to match these exact spellings.
		/// </summary>
		public static readonly string[] DefaultTemplateProjectDocumentsMultiBoardSchematic = new[] { "SystemDesign" };
		public static readonly string[] DefaultTemplateProjectDocumentsMultiBoardAssembly = new[] { "SystemDesign" };
		public static readonly string[] DefaultTemplateProjectDocumentsCAMTastic         = new[] { "PCBPROJECT", "FREEDOCSPROJECT" };
		public static readonly string[] DefaultTemplateProjectDocumentsDatabaseLib       = new[] { "PCBPROJECT", "INTEGRATEDLIBRARY", "FREEDOCSPROJECT" };
		public static readonly string[] DefaultTemplateProjectDocumentsDatabaseLink      = new[] { "PCBPROJECT", "INTEGRATEDLIBRARY", "FREEDOCSPROJECT" };
		/// <summary>
		/// The only array holding FREEDOCSPROJECT with no other project kind.
		/// </summary>
		public static readonly string[] DefaultTemplateProjectDocumentsPcb3DLib          = new[] { "FREEDOCSPROJECT" };
		/// <summary>
		/// All eight script unit and form arrays hold SCRIPTPROJECT alone.
		/// </summary>
		public static readonly string[] DefaultTemplateProjectDocumentsScriptDSUnit      = new[] { "SCRIPTPROJECT" };
		public static readonly string[] DefaultTemplateProjectDocumentsScriptDSForm      = new[] { "SCRIPTPROJECT" };
		public static readonly string[] DefaultTemplateProjectDocumentsScriptVBSUnit     = new[] { "SCRIPTPROJECT" };
		public static readonly string[] DefaultTemplateProjectDocumentsScriptVBSForm     = new[] { "SCRIPTPROJECT" };
		public static readonly string[] DefaultTemplateProjectDocumentsScriptJSUnit      = new[] { "SCRIPTPROJECT" };
		public static readonly string[] DefaultTemplateProjectDocumentsScriptJSForm      = new[] { "SCRIPTPROJECT" };
		public static readonly string[] DefaultTemplateProjectDocumentsScriptTclUnit     = new[] { "SCRIPTPROJECT" };
		public static readonly string[] DefaultTemplateProjectDocumentsScriptBasUnit     = new[] { "SCRIPTPROJECT" };
		public static readonly string[] DefaultTemplateProjectDocumentsHarness           = new[] { "HarnessDesign", "FREEDOCSPROJECT" };

		/// <summary>
		/// Array of 23 kinds, the same set as DefaultsGridKinds. Here tkActiveBOM comes sixth,
		/// after tkFootprint, rather than third.
		/// </summary>
		public static readonly RT.TTemplateKind[] SupportedDefaultTemplateKinds = new[]
		{
			RT.TTemplateKind.tkSchematic,
			RT.TTemplateKind.tkPCB,
			RT.TTemplateKind.tkDraftsmanDocument,
			RT.TTemplateKind.tkSymbol,
			RT.TTemplateKind.tkFootprint,
			RT.TTemplateKind.tkActiveBOM,
			RT.TTemplateKind.tkOutputJob,
			RT.TTemplateKind.tkMultiBoardSchematic,
			RT.TTemplateKind.tkMultiBoardAssembly,
			RT.TTemplateKind.tkCAMTastic,
			RT.TTemplateKind.tkDatabaseLib,
			RT.TTemplateKind.tkDatabaseLink,
			RT.TTemplateKind.tkPcb3DLib,
			RT.TTemplateKind.tkScriptDSUnit,
			RT.TTemplateKind.tkScriptDSForm,
			RT.TTemplateKind.tkScriptVBSUnit,
			RT.TTemplateKind.tkScriptVBSForm,
			RT.TTemplateKind.tkScriptJSUnit,
			RT.TTemplateKind.tkScriptJSForm,
			RT.TTemplateKind.tkScriptTclUnit,
			RT.TTemplateKind.tkScriptBasUnit,
			RT.TTemplateKind.tkHarnessWiring,
			RT.TTemplateKind.tkHarnessLayout
		};

		/// <summary>
		/// Ten kinds in a fixed order. It includes tkProject, tkBOM, tkDraftsmanSheet and
		/// tkLayerStack, which the default lists leave out. It omits tkPCB, tkActiveBOM, tkSymbol
		/// and the multi-board, CAM, database, 3D library and script kinds.
		/// </summary>
		public static readonly List<RT.TTemplateKind> TemplatesGridKinds = new()
		{
			RT.TTemplateKind.tkProject,
			RT.TTemplateKind.tkSchematic,
			RT.TTemplateKind.tkBOM,
			RT.TTemplateKind.tkDraftsmanDocument,
			RT.TTemplateKind.tkDraftsmanSheet,
			RT.TTemplateKind.tkFootprint,
			RT.TTemplateKind.tkLayerStack,
			RT.TTemplateKind.tkOutputJob,
			RT.TTemplateKind.tkHarnessWiring,
			RT.TTemplateKind.tkHarnessLayout
		};

		/// <summary>
		/// Same 23 kinds as SupportedDefaultTemplateKinds, but held in a List and ordered with
		/// tkActiveBOM right after tkPCB.
		/// </summary>
		public static readonly List<RT.TTemplateKind> DefaultsGridKinds = new()
		{
			RT.TTemplateKind.tkSchematic,
			RT.TTemplateKind.tkPCB,
			RT.TTemplateKind.tkActiveBOM,
			RT.TTemplateKind.tkDraftsmanDocument,
			RT.TTemplateKind.tkSymbol,
			RT.TTemplateKind.tkFootprint,
			RT.TTemplateKind.tkOutputJob,
			RT.TTemplateKind.tkMultiBoardSchematic,
			RT.TTemplateKind.tkMultiBoardAssembly,
			RT.TTemplateKind.tkCAMTastic,
			RT.TTemplateKind.tkDatabaseLib,
			RT.TTemplateKind.tkDatabaseLink,
			RT.TTemplateKind.tkPcb3DLib,
			RT.TTemplateKind.tkScriptDSUnit,
			RT.TTemplateKind.tkScriptDSForm,
			RT.TTemplateKind.tkScriptVBSUnit,
			RT.TTemplateKind.tkScriptVBSForm,
			RT.TTemplateKind.tkScriptJSUnit,
			RT.TTemplateKind.tkScriptJSForm,
			RT.TTemplateKind.tkScriptTclUnit,
			RT.TTemplateKind.tkScriptBasUnit,
			RT.TTemplateKind.tkHarnessWiring,
			RT.TTemplateKind.tkHarnessLayout
		};

		/// <summary>
		/// A kind in this list always makes TemplateKindToSetAsDefaultEnabledMultiConverter return
		/// false. These four are exactly the kinds in SortingOrderKinds that are missing from
		/// SupportedDefaultTemplateKinds.
		/// </summary>
		public static readonly List<RT.TTemplateKind> DisabledForSetAsDefaultKinds = new()
		{
			RT.TTemplateKind.tkBOM,
			RT.TTemplateKind.tkProject,
			RT.TTemplateKind.tkDraftsmanSheet,
			RT.TTemplateKind.tkLayerStack
		};

		/// <summary>
		/// All 27 kinds from the other lists in one order. It is DefaultsGridKinds with tkProject
		/// placed first, tkBOM after tkSchematic, and tkDraftsmanSheet and tkLayerStack after
		/// tkDraftsmanDocument.
		/// </summary>
		public static readonly List<RT.TTemplateKind> SortingOrderKinds = new()
		{
			RT.TTemplateKind.tkProject,
			RT.TTemplateKind.tkSchematic,
			RT.TTemplateKind.tkBOM,
			RT.TTemplateKind.tkPCB,
			RT.TTemplateKind.tkActiveBOM,
			RT.TTemplateKind.tkDraftsmanDocument,
			RT.TTemplateKind.tkDraftsmanSheet,
			RT.TTemplateKind.tkLayerStack,
			RT.TTemplateKind.tkSymbol,
			RT.TTemplateKind.tkFootprint,
			RT.TTemplateKind.tkOutputJob,
			RT.TTemplateKind.tkMultiBoardSchematic,
			RT.TTemplateKind.tkMultiBoardAssembly,
			RT.TTemplateKind.tkCAMTastic,
			RT.TTemplateKind.tkDatabaseLib,
			RT.TTemplateKind.tkDatabaseLink,
			RT.TTemplateKind.tkPcb3DLib,
			RT.TTemplateKind.tkScriptDSUnit,
			RT.TTemplateKind.tkScriptDSForm,
			RT.TTemplateKind.tkScriptVBSUnit,
			RT.TTemplateKind.tkScriptVBSForm,
			RT.TTemplateKind.tkScriptJSUnit,
			RT.TTemplateKind.tkScriptJSForm,
			RT.TTemplateKind.tkScriptTclUnit,
			RT.TTemplateKind.tkScriptBasUnit,
			RT.TTemplateKind.tkHarnessWiring,
			RT.TTemplateKind.tkHarnessLayout
		};
	}
}
