/*
 * Handles a library component dragged onto a schematic document. While the drag is over the view,
 * bounds and the loaded and drawn flags come from the dragged object. On entry the symbol's
 * parameter string is parsed; for items that carry both a vault GUID and a revision GUID,
 * placement parameters fetched from the library interface replace it before the integrated drag
 * starts. On leave the drawn preview is erased by drawing it again inverted. On drop a modal
 * placement request is built at the preview component's location, recorded if the macro manager is
 * recording, passed to the object editor, and a completion notification is broadcast.
 */
#nullable enable

using System;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.Interfaces;
using Basic;
using DXP;
using Rt_ClientServer;
using Rt_Library;
using Rt_Schematic;
using RT_ClientServerInterface;
using RT_DragDrop;
using RT_PerformanceAnalytics;
using rt_basic;
using RT_Utils;
using SCHInterfaces;
using SysUtils;

namespace Melnotro.Sch.Commands.Interactive.DragDrop
{
	public class DragDropLibraryComponent : DragDropTargetBase
	{
		public DragDropLibraryComponent(ISchDocument schDocument, ISCHPainter painter) : base(schDocument, painter)
		{
		}

		/// <summary>
		/// A rectangle is reported only when the symbol is both loaded and drawn and the shared
		/// global component is a graphical object; every other case returns false with a default
		/// rectangle.
		/// </summary>
		protected override bool GetBoundingRectangle(IDragDropObject dragDropObject, out TCoordRect br)
		{
			if (dragDropObject is IDragDropLibraryComponent ddComponent && ddComponent.GetSymbolLoaded() && ddComponent.GetSymbolDrawn())
			{
				if (GetGlobalComponent() is ISch_GraphicalObject comp)
				{
					br = comp.BoundingRectangle_Full();
					return true;
				}
			}
			br = default;
			return false;
		}

		/// <summary>
		/// These flag accessors forward to the dragged object only when it is a library component,
		/// so other objects read as false and writes to them are ignored.
		/// </summary>
		protected override bool GetSymbolLoaded(IDragDropObject dragDropObject)
		{
			return dragDropObject is IDragDropLibraryComponent ddComponent ? ddComponent.GetSymbolLoaded() : false;
		}

		protected override void SetSymbolLoaded(IDragDropObject dragDropObject, bool loaded)
		{
			if(dragDropObject is IDragDropLibraryComponent ddComponent)
				ddComponent.SetSymbolLoaded(loaded);
		}

		protected override bool GetSymbolDrawn(IDragDropObject dragDropObject)
		{
			return dragDropObject is IDragDropLibraryComponent ddComponent ? ddComponent.GetSymbolDrawn() : false;
		}

		protected override void SetSymbolDrawn(IDragDropObject dragDropObject, bool drawn)
		{
			if (dragDropObject is IDragDropLibraryComponent ddComponent)
				ddComponent.SetSymbolDrawn(drawn);
		}

		protected override bool HandleEnter(IDragDropObject dragDropObject, IServerDocumentView serverDocumentView)
		{
			var libraryComponent = dragDropObject as IDragDropLibraryComponent;
			PreProcess();
			// A dragged object that is not a library component yields an empty parameter string
			// here.
			var symbolParams = libraryComponent?.GetSymbolParametersSafe() ?? string.Empty;
			var parameters = ParameterUtils.ParseParametersStateString(symbolParams);

			LookupStartTimeFromParams(parameters);

			// The source is reset on every entry and becomes managed only when both VaultGUID and
			// RevisionGUID are present.
			PlacementSource = TPlacementSource.PlacementSourceUnknown;
			if (parameters.TryGetValue("VaultGUID", out var vaultGuid)
				&& parameters.TryGetValue("RevisionGUID", out var revisionGuid))
			{
				PlacementSource = TPlacementSource.PlacementSourceManaged;
				// The fetched master parameters replace the dragged ones entirely, so the only
				// values carried over are the visibility flags, PartID and CurFootPrint.
				var masterParams = ParameterUtils.ParseParametersStateString(
					EDP.Utils.GetLibraryInterface().GetComponentPlacementParameters(RT_Library.TLibIdentifierKind.eLIBID_VaultRevision, vaultGuid, revisionGuid));

				string visibleParam = string.Empty;
				// Visibility is reconfigured only when ConfigureVisibilityOnAdd equals "True",
				// ignoring case, and the visible list is non-empty.
				if (parameters.TryGetValue("ConfigureVisibilityOnAdd", out var configureVisOnAdd)
				&& configureVisOnAdd.Equals("True", StringComparison.OrdinalIgnoreCase)
				&& parameters.TryGetValue("VisibleOnAddParamList", out visibleParam)
				&& !string.IsNullOrEmpty(visibleParam))
				{
					ConfigParamsVisibility(masterParams, visibleParam);
				}

				// PartID overrides the master value only when it is non-empty, but CurFootPrint is
				// copied whenever the key exists, even if empty.
				if (parameters.TryGetValue("PartID", out var partId) && !string.IsNullOrEmpty(partId))
					masterParams["PartID"] = partId;

				if (parameters.TryGetValue("CurFootPrint", out var footprint))
					masterParams["CurFootPrint"] = footprint;

				parameters = masterParams;
				// The string is rebuilt so that the string and the dictionary passed on describe
				// the same parameters.
				symbolParams = ParameterUtils.JoinParametersIntoString(parameters);
			}
			
			return BeginDragIntegratedComponent(symbolParams, parameters, dragDropObject);
		}
		
		/// <summary>
		/// Walks the numbered keys ParameterName0, ParameterName1 and so on, stopping at the first
		/// missing index, and sets the matching ParameterVisibleN to "True" or "False". For
		/// example, with list "Value, Tolerance", ParameterName0=Value and ParameterName1=Comment,
		/// the result is ParameterVisible0=True and ParameterVisible1=False, and the walk ends at
		/// index 2. Names match exactly and case-sensitively after trimming, and a gap in the
		/// numbering ends the walk early.
		/// </summary>
		private void ConfigParamsVisibility(System.Collections.Generic.Dictionary<string, string> parameters, string visibleParamListString)
		{
			if (string.IsNullOrEmpty(visibleParamListString)) return;

			var paramIndex = 0;
			var visibleList = visibleParamListString.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			for (var i = 0; i < visibleList.Length; i++)
				visibleList[i] = visibleList[i].Trim();

			while (true)
			{
				var paramIndexStr = paramIndex.ToString();

				if (!parameters.TryGetValue("ParameterName" + paramIndexStr, out var paramName))
					break;

				var visibility = Array.Exists(visibleList, param => param == paramName) ? "True" : "False";
				parameters["ParameterVisible" + paramIndexStr] = visibility;
				paramIndex++;
			}
		}

		protected override void HandleLeave(IDragDropObject dragDropObject)
		{
			// The preview is erased only if it was drawn and a global component exists;
			// DragLeavePostProcess runs in every case.
			if (dragDropObject is IDragDropLibraryComponent ddComponent && ddComponent.GetSymbolDrawn())
			{
				if (GetGlobalComponent() is { } drawnComponent)
				{
					ExportToScreenInvert(drawnComponent);
					ddComponent.SetSymbolDrawn(false);
				}
			}

			DragLeavePostProcess();
		}
		
		/// <summary>
		/// Does nothing without a client, and adds a record only while the macro manager is in
		/// record state; the COM wrapper is disposed when the method returns.
		/// </summary>
		private void SetupMacroManager(string tempParams, string parameters)
		{
			var client = IoCProvider.ResolveOptional<IClient>();
			if (client is null) return;
			using var macroManagerWrapper = new ComWrapperExt<IMacroManager>(client.GetMacroManager(), client, false);

			if (macroManagerWrapper.Value is { } macroManager && macroManager.GetState() == TMacroManagerState.MacroManagerState_Record)
			{
				var sb = new System.Text.StringBuilder(128);
				sb.Append('{');
				// The record takes the form {"Params":"<symbol params>","Location":"<placement
				// params>","ClickAndHold":true}; the Location field holds the whole joined
				// placement string, not just coordinates.
				sb.Append('"'); sb.Append("Params");   sb.Append('"'); sb.Append(':'); sb.Append('"'); sb.Append(tempParams); sb.Append('"'); sb.Append(',');
				sb.Append('"'); sb.Append("Location"); sb.Append('"'); sb.Append(':'); sb.Append('"'); sb.Append(parameters);       sb.Append('"'); sb.Append(',');
				sb.Append('"'); sb.Append("ClickAndHold"); sb.Append('"'); sb.Append(':'); sb.Append("true");
				sb.Append('}');
				macroManager.AddRecord("SCH", "PLACE_LIBRARY_COMPONENT", sb.ToString());
			}
		}
		
		protected override void HandleDrop(IDragDropObject dragDropObject)
		{
			var libraryComponent = dragDropObject as IDragDropLibraryComponent;
			// Early exits still call PostProcess, so the drag state is cleaned up even when
			// nothing is placed.
			if (libraryComponent is null || !libraryComponent.GetSymbolLoaded() || SchDocument is null)
			{
				PostProcess();
				return;
			}
			var globalComponent = GetGlobalComponent();
			var tempParams = libraryComponent.GetSymbolParametersSafe();
			var localParams = ParameterUtils.ParseParametersStateString(tempParams);

			// Keys are case-insensitive, and ModalMode is always requested.
			var placeParams = new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
			{
				{ "ModalMode", "True" }
			};

			// The drop point is the preview component's current location; a preview at (1000,
			// 2000) gives Location.x=1000 and Location.y=2000.
			var loc = globalComponent.GetState_Location();
			placeParams.Add("Location.x", loc.X.ToString());
			placeParams.Add("Location.y", loc.Y.ToString());
			if (localParams.TryGetValue("PlacingFromDatabase", out var db))
				placeParams.Add("PlacingFromDatabase", db);

			var parameters = ParameterUtils.JoinParametersIntoString(placeParams);
			SetupMacroManager(tempParams, parameters);

			IGraphicalObject? anObject = null;
			var svrDoc = SchDocument.ServerDocument();
			// The view wrapper is disposed right after placement. PlaceObject gets its own copy of
			// the parameters and the preview component, and fills anObject by ref. If ObjectEditor
			// is null, nothing is placed, but cleanup and notification still follow.
			using (var aView = new ComWrapperExt<ISCH_GraphicalViewInterface>(svrDoc.GetFirstGraphicalView(), svrDoc, false))
			{
				var parametersBuff = new System.Text.StringBuilder(parameters);
				ObjectEditor?.PlaceObject(TObjectId.eSchComponent, parametersBuff, true,
					Rt_Schematic.TPlacementMode.PlaceMode_DragClickAndHold, SchDocument, aView.Value, ref anObject, globalComponent,
					0);
			}

			// The new object is invalidated so it is repainted after the drop.
			anObject?.GraphicallyInvalidate();
			PostProcess();
            // Other listeners are told the drag completed, but only when a client is available.
            var client = IoCProvider.ResolveOptional<IClient>();
			if (client != null)
			{
				var notification = new DragDropNotification((int)TDragDrop_Action.TDragDrop_Action_Completed, dragDropObject);
				client.BroadcastNotification(notification);
			}
		}
	}
}
