/*
 * Extension helpers that turn the host API's indexed collections into lazy IEnumerable sequences.
 * They also read and write the workspace's cross-select preference, get a document's modified
 * date, and give ItemManagerAction values a string name.
 */
using System.Collections.Generic;
using System;
using Melnotro.BOM;
using Melnotro.BOM.Helpers;
using Melnotro.BOM.UI.AB;
using ItemManager.Core.Collections;
using Newtonsoft.Json.Linq;
using Melnotro.Edp.Interfaces;
using RT_ClientServerInterface;
using RT_ComponentDetails;
using RT_ComponentSearch;
using RT_ComponentSearch.PartAllocations;
using RT_CompositeDocument;
using RT_Library;
using RT_Workspace;

namespace Melnotro.ActiveBOM.Server.EdpCommon;

public static class Extensions {
	/// <summary>
	/// The count is read once when enumeration starts, and items are fetched by index 0 to count-1
	/// as the caller advances.
	/// </summary>
	public static IEnumerable<IComponent> GetComponents(this IDocument document) {
		int componentCount = document.DM_ComponentCount();
		for (int i = 0; i < componentCount; i++) {
			yield return document.DM_Components(i);
		}
	}

	public static bool GetCrossSelectEnabled(this IClient client) {
		return ((IWorkspace)client.GetDXPWorkspace()).DM_Preferences().GetCrossSelectMode();
	}

	public static void SetCrossSelectEnabled(this IClient client, bool value) {
		((IWorkspace)client.GetDXPWorkspace()).DM_Preferences().SetCrossSelectMode(value);
	}

	public static DateTime? GetModifiedDate(this IDocument document) {
		// Null when the document is null, or when its server document is missing or isn't a
		// DXP.ServerDocument.
		return (document?.DM_ServerDocument() as DXP.ServerDocument)?.GetDocumentModifiedDate().ToDateTime();
	}

	public static string AsString(this ItemManagerAction action) {
		// Any action other than the three listed throws NotImplementedException naming the value.
		return action switch {
			ItemManagerAction.UpdateToLatestRevision => "UpdateToLatestRevision",
			ItemManagerAction.ChooseManually => "ChooseManually",
			ItemManagerAction.UpdateTo => "UpdateTo",
			// ReSharper disable once HeapView.BoxingAllocation
			_ => throw new NotImplementedException($"{action}")
		};
	}

	public static IEnumerable<ManagedComponentIdentifier> AsEnumerable(this IManagedComponentIdentifierList componentList) {
		// Same pattern as GetComponents: the count is read once, then items are fetched by index
		// lazily.
		int listCount = componentList.GetCount();
		for (int i = 0; i < listCount; i++) {
			yield return componentList.GetItem(i);
		}
	}
}
