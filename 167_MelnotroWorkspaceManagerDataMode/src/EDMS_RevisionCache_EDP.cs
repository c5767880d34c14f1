/*
 * Resolves the file path behind a schematic sheet symbol. A symbol that references a managed
 * revision is looked up in the revision cache by its vault and revision GUIDs. Any other symbol is
 * looked up in the component library by its source library name and design item ID, which returns
 * the path through an out parameter.
 */
using Rt_Schematic;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
	internal static class EDMS_RevisionCache_EDP
	{
		public static string GetFullPathForDesignItemSheetSymbol(ISch_SheetSymbol aSheetSymbol, string aProjectPath, string aFileExt = "")
		{
			string aPath;
			if (IsManagedSheet(aSheetSymbol))
			{
				aPath = GetDocumentRevisionForSheetSymbol(aSheetSymbol, aProjectPath, aFileExt);
			}
			else
			{
				EDP.Utils.GetLibraryInterface().FindComponentDesignItemDeviceSheet(0, aSheetSymbol.GetState_SourceLibraryName(), aSheetSymbol.GetState_DesignItemId(), out aPath);
			}
			return aPath;
		}

		/// <summary>
		/// Managed means a design-item symbol whose vault GUID and revision GUID are both
		/// non-empty; missing either sends the caller down the library route.
		/// </summary>
		public static bool IsManagedSheet(ISch_SheetSymbol aSheetSymbol)
		{
			return aSheetSymbol.GetState_SymbolType() == TSheetSymbolType.eSheetSymbolType_DesignItem && !string.IsNullOrEmpty(aSheetSymbol.GetState_VaultGUID()) && !string.IsNullOrEmpty(aSheetSymbol.GetState_RevisionGUID());
		}

		public static string GetDocumentRevisionForSheetSymbol(ISch_SheetSymbol aSheetSymbol, string aProjectPath, string aFileExt = "")
		{
			return EDP.EDMS_RevisionCache.GetDocumentRevisionFromGUIDs(aSheetSymbol.GetState_VaultGUID(), aSheetSymbol.GetState_RevisionGUID(), aProjectPath, aFileExt);
		}
	}
}
