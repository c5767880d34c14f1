/*
 * Handles zoom, template, colour, font, line and arrow-style commands on a schematic sheet, plus
 * release-vault linking and the colour state queries a UI uses. Every command receives its
 * arguments as a parameter state string in a StringBuilder, which ParameterUtils parses into a
 * dictionary before branching on keys such as Object, Action, _Value_ or _Edit_. Editing commands
 * return at once at the viewer licence level. Otherwise they walk the current selection, wrapping
 * each change in BEGINMODIFY and ENDMODIFY broadcasts before invalidating the object. Zoom
 * commands share the lastViewRect field: most actions store the current view there first, so a
 * later Last action can return to it.
 */
namespace Melnotro.Sch.Layer2Base.ServerDocument
{
	using global::Melnotro.Edp.Classes.StringParameters;
	using global::Melnotro.Sch.Base.Utils;
	using global::Melnotro.Sch.DataModel.EngineObjects.Utils;
	using global::Melnotro.Sch.DataModel.FontManager;
	using global::Melnotro.Sch.DataModel.Utils;
	using global::Melnotro.Sch.DataModel.Utils.ExploreObjects;
	using global::Basic;
	using global::RT_ClientServerInterface;
	using global::RT_GeometryMaker;
	using global::RT_LogicalDocument;
	using global::RT_Workspace;
	using global::Rt_Comments.Interfaces;
	using global::Rt_Schematic;
	using global::SCHInterfaces;
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Text;
	using Consts = global::Rt_Schematic.Consts;
	using DXP = global::Melnotro.Dxp.Classes;

	public abstract partial class SchServerDocumentBase
		: HighlightedDocument,
		  SCHInterfaces.ISCHDocumentCommands,
		  SCHInterfaces.ISCH_DocumentInterface,
		  ICommentedDocument2,
		  IReleaseResources,
		  IGeometryExporter,
		  IUndoRedoSupport,
		  IPreviewableDocument,
		  IECO,
		  SCHInterfaces.ISchObjectHighlighter,
		  ILogicalDocument,
		  IServerDocumentSaveStatusSupport
	{
		#region ISchDocument wrappers
		#region Editing functions

		#region Update Component

		/// <summary>
		/// Updates the current template for a schematic sheet.
		/// </summary>
		/// <param name="view">RealTimeClient view.</param>
		/// <param name="actionParameters">StateString of action parameters.</param>
		public void UpdateCurrentTemplate(IServerDocumentView view, StringBuilder actionParameters)
		{
			// The flag is true only when a UseLatestRevision parameter exists and its value
			// matches "True"; otherwise the template update uses the non-latest path.
			bool useLatestRevision = ParameterUtils
				.ParameterExistsAndEquals(ParameterUtils.ParseParametersStateString(actionParameters.ToString()),
					"UseLatestRevision", "True");
			// The using block disposes the templates wrapper as soon as the single update call
			// returns, including when that call throws.
			using (ComWrapperExt<ISchTemplates> wc = GetTemplates())
			{
				wc.Value.DoUpdateTemplate(this, useLatestRevision, TTemplateUpdateAction.eTemplateUpdateAction_UpdateAll, false);
			}
		}

		/// <summary>
		/// Sets the current template to the one currently linked to this sheet.
		/// </summary>
		/// <param name="view">RT view.</param>
		/// <param name="parameters">Action parameters.</param>
		public void SetTemplateFromVault(IServerDocumentView view, StringBuilder parameters)
		{
			// Unlike UpdateCurrentTemplate, this reads nothing from the parameters and always
			// requests an update-all action.
			using (ComWrapperExt<ISchTemplates> wc = GetTemplates())
			{
				wc.Value.DoSetTemplateFromVault(this, TTemplateUpdateAction.eTemplateUpdateAction_UpdateAll, false);
			}
		}

		/// <summary>
		/// Updates the part from LibraryEditor.
		/// Due to crosslink this function is used to update from Libraries - Component
		/// </summary>
		/// <param name="view">RealTimeClient view.</param>
		/// <param name="parameters">Params including LibRef and Dest Transaction.</param>
		public virtual void UpdatePartFromLibraryEditor(IServerDocumentView view, StringBuilder parameters)
		{
			// Only SchematicLibrary Should Implement this
		}

		#endregion

		#region ZoomTo Modes

		/// <summary>
		/// Entry point for zoom commands: when a FocusDoc parameter names a different document, the
		/// zoom is forwarded to that document; otherwise it is applied to this one through
		/// PerformZoom.
		/// </summary>
		public void Zoom(IServerDocumentView view, StringBuilder parameters)
		{
			RT_ClientServerInterface.IClient client = IoCProvider.ResolveOptional<RT_ClientServerInterface.IClient>();
			// Without a registered client there is no way to find or show documents, so the
			// command does nothing.
			if(client is null)
			{
				return;
			}

			var paramList = ParameterUtils.ParseParametersStateString(parameters.ToString());
			// The document name comparison ignores case, so a FocusDoc that differs from this
			// document's name only in letter case still zooms this document directly.
			if(paramList.TryGetValue("FocusDoc", out var docPath)
			   && !string.Equals(docPath, GetDocumentName(), StringComparison.OrdinalIgnoreCase))
			{
				RT_ClientServerInterface.IServerDocument targetDocument = client.GetDocumentByPath(docPath);
				// A document that is not already open is opened using the kind the client derives
				// from its path; if that also yields null, nothing is shown or zoomed.
				if(targetDocument is null)
				{
					var documentKind = client.GetDocumentKindFromDocumentPath(docPath);
					targetDocument = client.OpenDocument(documentKind, docPath);
				}
				if(targetDocument is not null)
				{
					client.ShowDocument(targetDocument);
					// The original parameters, FocusDoc included, are passed unchanged to the
					// target's Zoom together with the view that became current after ShowDocument.
					if(client.GetCurrentView() is not null && targetDocument is SCHInterfaces.ISCHDocumentCommands command)
					{
						command.Zoom(client.GetCurrentView(), parameters);
					}
				}
			}
			else
			{
				PerformZoom(view, parameters);
			}
		}

		/// <summary>
		/// Stores the current view as the last view when the action calls for it, then dispatches
		/// on the Object parameter. A missing Object, or one that matches none of Point, Window,
		/// Filter and Selected, goes to ZoomOther, which handles the Action parameter.
		/// </summary>
		private void PerformZoom(IServerDocumentView view, StringBuilder parameters)
		{
			var parameterList = ParameterUtils.ParseParametersStateString(parameters.ToString());
			// This has to run before the dispatch below because the zoom methods change the view;
			// recording the rectangle afterwards would store the new view rather than the previous
			// one.
			if (IsZoomActionChangeView(parameterList))
			{
				DoSaveLastViewRect(view);
			}

			if (parameterList.TryGetValue("Object", out string value))
			{
				if (value.EqualsIgnoreCase("Point"))
				{
					ZoomPoint(view, parameterList);
				}
				else if (value.EqualsIgnoreCase("Window"))
				{
					ZoomWindow(view, parameterList);
				}
				else if (value.EqualsIgnoreCase("Filter"))
				{
					Zoom_Filter();
				}
				else if (value.EqualsIgnoreCase("Selected"))
				{
					Zoom_Selected();
				}
				else
				{
					ZoomOther(view, parameterList);
				}
			}
			else
			{
				ZoomOther(view, parameterList);
			}
		}


		/// <summary>
		/// Carries out the Action parameter on a graphical view. Views that do not implement
		/// ISCH_GraphicalViewInterface are ignored.
		/// </summary>
		private void ZoomOther(IServerDocumentView view, Dictionary<string, string> parameterList)
		{
			ISCH_GraphicalViewInterface gvi = view as ISCH_GraphicalViewInterface;
			if (gvi is null)
			{
				return;
			}

			double zoomFactor;
			// ZoomLevel is scaled by 1/100000, so ZoomLevel=50000 gives a factor of 0.5 and 100000
			// gives 1.0. A missing or unparsable level keeps the view's current factor instead.
			if (parameterList.TryGetValue("ZoomLevel", out string zoomLevel) && double.TryParse(zoomLevel, out zoomFactor)) //Zoom Level Should be supplied in the range of 0 - 100,000
			{
				zoomFactor /= 100000.0d;
			}
			else
			{
				zoomFactor = gvi.GetState_ZoomFactor();
			}

			// The four corners come back as int.MaxValue for every location parameter that is
			// absent or cannot be parsed.
			string action = ExtractZoomParams(parameterList, gvi, out var x1, out var y1, out var x2, out var y2);

			if (action.EqualsIgnoreCase("ZoomIn"))
			{
				gvi.ZoomIn();
			}
			else if (action.EqualsIgnoreCase("ZoomOut"))
			{
				gvi.ZoomOut();
			}
			else if (action.EqualsIgnoreCase("ZoomArea"))
			{
				// An explicit area is used only when all four coordinates were supplied. For
				// example, Location1=(1000,2000) and Location2=(3000,4000) gives that rectangle,
				// while leaving out any one value falls through to interactive picking.
				if (x1 != int.MaxValue && y1 != int.MaxValue && x2 != int.MaxValue && y2 != int.MaxValue)
				{
					TCoordRect zoomRect = new TCoordRect() { x1 = x1, y1 = y1, x2 = x2, y2 = y2 };

					SchDocument.GetState_ViewNotifier().Notify_ZoomOnRectangle(zoomRect);
				}
				else
				{
					// The zeroed rectangle is only a starting value; ChooseRectangleInteractively
					// fills it from the two corners the user picks, and the zoom happens only if
					// that call returns true.
					TCoordRect zoomRect = new TCoordRect() { Bottom = 0, Left = 0, Right = 0, Top = 0 };
					if (ChooseRectangleInteractively(gvi, ref zoomRect, Resources.ChooseFirstCorner, Resources.ChooseSecondCorner))
					{
						SchDocument.GetState_ViewNotifier().Notify_ZoomOnRectangle(zoomRect);
					}
				}
			}
			else if (action.EqualsIgnoreCase("Document"))
			{
				SchDocument.Zoom_Document();
			}
			else if (action.EqualsIgnoreCase("All"))
			{
				SchDocument.Zoom_All();
			}
			else if (action.EqualsIgnoreCase("Pan"))
			{
				gvi.ZoomPan();
			}
			else if (action.EqualsIgnoreCase("Redraw"))
			{
				SchDocument.GetState_ViewNotifier().Notify_ZoomRedraw();
			}
			else if (action.EqualsIgnoreCase("Last"))
			{
				// Last is excluded by IsZoomActionChangeView, so the saved rectangle has not been
				// overwritten yet when this runs.
				Zoom_Last(view);
			}
			else
			{
				// Any other action, including one not listed above, applies the zoom factor worked
				// out earlier, either from ZoomLevel or from the view's current factor.
				gvi.SetState_ZoomFactor(zoomFactor);
			}
		}

		/// <summary>
		/// Retrieve parameters from the zoom action.
		/// </summary>
		/// <param name="parameterList">All parameters.</param>
		/// <param name="graphicalInterface">Graphical view interface.</param>
		/// <param name="x1">Coordinates only available for "ZoomArea".</param>
		/// <param name="y1">Coordinates only available for "ZoomArea".</param>
		/// <param name="x2">Coordinates only available for "ZoomArea".</param>
		/// <param name="y2">Coordinates only available for "ZoomArea".</param>
		/// <returns>The action to be executed at the end.</returns>
		private static string ExtractZoomParams(Dictionary<string, string> parameterList, ISCH_GraphicalViewInterface graphicalInterface
			, out int x1, out int y1, out int x2, out int y2)
		{
			// The action string is whatever value is stored under Action, or null when the key is
			// absent; the caller compares it against the known action names.
			parameterList.TryGetValue("Action", out string actionString);

			// Any missing or unparsable location is set to int.MaxValue, so all four outputs are
			// always set.
			if (!ParameterUtils.ParameterExistsAndParseValue(parameterList, "Location1.x", ParameterUtils.ParseInt, out x1))
			{
				x1 = int.MaxValue;
			}
			if (!ParameterUtils.ParameterExistsAndParseValue(parameterList, "Location1.y", ParameterUtils.ParseInt, out y1))
			{
				y1 = int.MaxValue;
			}
			if (!ParameterUtils.ParameterExistsAndParseValue(parameterList, "Location2.x", ParameterUtils.ParseInt, out x2))
			{
				x2 = int.MaxValue;
			}
			if (!ParameterUtils.ParameterExistsAndParseValue(parameterList, "Location2.y", ParameterUtils.ParseInt, out y2))
			{
				y2 = int.MaxValue;
			}

			return actionString;
		}

		/// <summary>
		/// Reads lastViewRect into a local before DoSaveLastViewRect records the current view, then
		/// zooms on the local. The view being left therefore becomes the new last view.
		/// </summary>
		private void Zoom_Last(IServerDocumentView view)
		{
			TCoordRect localLastViewRect = lastViewRect;
			DoSaveLastViewRect(view);
			SchDocument.GetState_ViewNotifier().Notify_ZoomOnRectangle(localLastViewRect);
		}

		private void Zoom_Selected()
		{
			SchDocument.Zoom_Selected();
		}

		private void Zoom_Filter()
		{
			SchDocument.Zoom_Filter();
		}

		/// <summary>
		/// Zooms to the rectangle given by the Location and Corner parameters. If any of the four
		/// values is still -1 after parsing, the user picks the rectangle interactively instead.
		/// </summary>
		private void ZoomWindow(IServerDocumentView view, Dictionary<string, string> parameterList)
		{
			rt_basic.TLocation location1 = new rt_basic.TLocation() { X = -1, Y = -1 };
			rt_basic.TLocation location2 = new rt_basic.TLocation() { X = -1, Y = -1 };
			ParameterUtils.ParameterExistsAndParseValue(parameterList, "Location.x", ref location1.X, ParameterUtils.ParseInt);
			ParameterUtils.ParameterExistsAndParseValue(parameterList, "Location.y", ref location1.Y, ParameterUtils.ParseInt);
			ParameterUtils.ParameterExistsAndParseValue(parameterList, "Corner.X", ref location2.X, ParameterUtils.ParseInt);
			ParameterUtils.ParameterExistsAndParseValue(parameterList, "Corner.Y", ref location2.Y, ParameterUtils.ParseInt);

			// A coordinate of -1 is treated the same as a missing one, so a caller cannot pass -1
			// as a real coordinate here.
			if (!(location1.X == -1 || location1.Y == -1 || location2.X == -1 || location2.Y == -1))
			{
				GeometryUtils.ConvertToPositiveSlope(ref location1, ref location2);
				TCoordRect zoomRect = new TCoordRect() { Location1 = location1, Location2 = location2 };

				// Only this window path adjusts the rectangle with the navigation zoom precision;
				// the point and area paths send their rectangle unchanged.
				HighlighterBase.CorrectWithNavigationZoomPrecision(SchDocument, ref zoomRect);

				SchDocument.GetState_ViewNotifier().Notify_ZoomOnRectangle(zoomRect);
			}
			else
			{
				ISCH_GraphicalViewInterface gvi = view as ISCH_GraphicalViewInterface;
				if (gvi != null)
				{
					TCoordRect zoomRect = new TCoordRect() { Bottom = 0, Left = 0, Right = 0, Top = 0 };
					if (ChooseRectangleInteractively(gvi, ref zoomRect, Resources.ChooseFirstCorner, Resources.ChooseSecondCorner))
					{
						SchDocument.GetState_ViewNotifier().Notify_ZoomOnRectangle(zoomRect);
					}
				}
			}
		}

		/// <summary>
		/// Zooms to a box of size Width by Height centred on Location, limited to the sheet. Each
		/// value starts at -1, and if any of them is still -1 after parsing, the rectangle is
		/// picked interactively instead.
		/// </summary>
		private void ZoomPoint(IServerDocumentView view, Dictionary<string, string> parameterList)
		{
			rt_basic.TLocation location = new rt_basic.TLocation() { X = -1, Y = -1 };
			rt_basic.TLocation widthAndHeight = new rt_basic.TLocation() { X = -1, Y = -1 };
			ParameterUtils.ParameterExistsAndParseValue(parameterList, "Location.x", ref location.X, ParameterUtils.ParseInt);
			ParameterUtils.ParameterExistsAndParseValue(parameterList, "Location.y", ref location.Y, ParameterUtils.ParseInt);
			ParameterUtils.ParameterExistsAndParseValue(parameterList, "Width", ref widthAndHeight.X, ParameterUtils.ParseInt);
			ParameterUtils.ParameterExistsAndParseValue(parameterList, "Height", ref widthAndHeight.Y, ParameterUtils.ParseInt);

			if (!(location.X == -1 || location.Y == -1 || widthAndHeight.X == -1 || widthAndHeight.Y == -1))
			{
				// Half sizes use integer division. For example, Location=(5000,3000), Width=2000
				// and Height=1001 give loc1=(4000,3500) and loc2=(6000,2500); the odd height loses
				// one unit.
				rt_basic.TLocation loc1 = new rt_basic.TLocation()
				{
					X = location.X - widthAndHeight.X / 2,
					Y = location.Y + widthAndHeight.Y / 2
				};
				rt_basic.TLocation loc2 = new rt_basic.TLocation()
				{
					X = location.X + widthAndHeight.X / 2,
					Y = location.Y - widthAndHeight.Y / 2
				};

				// Restricting sheet zooming bounds
				loc1.X = Math.Max(0, Math.Min(loc1.X, SchDocument.GetState_SheetSizeX()));
				// Each coordinate is clamped to the range 0 to the sheet size on its axis. With a
				// sheet width of 11000, loc1.X=-500 becomes 0 and loc2.X=12000 becomes 11000, so a
				// box near an edge comes out smaller rather than shifted.
				loc1.Y = Math.Max(0, Math.Min(loc1.Y, SchDocument.GetState_SheetSizeY()));

				loc2.X = Math.Max(0, Math.Min(loc2.X, SchDocument.GetState_SheetSizeX()));
				loc2.Y = Math.Max(0, Math.Min(loc2.Y, SchDocument.GetState_SheetSizeY()));

				GeometryUtils.ConvertToPositiveSlope(ref loc1, ref loc2);
				TCoordRect zoomRect = new TCoordRect() { Location1 = loc1, Location2 = loc2 };

				SchDocument.GetState_ViewNotifier().Notify_ZoomOnRectangle(zoomRect);
			}
			else
			{
				ISCH_GraphicalViewInterface gvi = view as ISCH_GraphicalViewInterface;
				if (gvi != null)
				{
					TCoordRect zoomRect = new TCoordRect() { Bottom = 0, Left = 0, Right = 0, Top = 0 };

					if (ChooseRectangleInteractively(gvi, ref zoomRect, Resources.ChooseFirstCorner, Resources.ChooseSecondCorner))
					{
						SchDocument.GetState_ViewNotifier().Notify_ZoomOnRectangle(zoomRect);
					}
				}
			}
		}

		/// <summary>
		/// Copies the four edges of the view's virtual rectangle into lastViewRect, which Zoom_Last
		/// reads. A view that is not graphical leaves the stored rectangle as it was.
		/// </summary>
		private void DoSaveLastViewRect(IServerDocumentView view)
		{
			ISCH_GraphicalViewInterface gvi = view as ISCH_GraphicalViewInterface;
			if (gvi is null)
			{
				return;
			}

			TMyRect vRect = gvi.GetState_VirtualRect();

			lastViewRect.Left = vRect.Left;
			lastViewRect.Right = vRect.Right;
			lastViewRect.Top = vRect.Top;
			lastViewRect.Bottom = vRect.Bottom;
		}

		/// <summary>
		/// Returns false only when Action is Last or Redraw, ignoring case; any other action, or no
		/// Action at all, causes the current view to be saved before zooming.
		/// </summary>
		private static bool IsZoomActionChangeView(Dictionary<string, string> parameterList)
		{
			if (parameterList.TryGetValue("Action", out string value))
			{
				if (value.EqualsIgnoreCase("Last") || value.EqualsIgnoreCase("Redraw"))
				{
					return false;
				}
			}
			return true;
		}

		#endregion ZoomTo Modes

		#region Document Editing Select Color Functions

		/// <summary>
		/// Selects the color.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="parameters">The parameters.</param>
		public void SelectColor(IServerDocumentView view, StringBuilder parameters)
		{
			UpdateSelectColor(parameters, false);
		}

		/// <summary>
		/// Selects the area color.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="parameters">The parameters.</param>
		public void SelectAreaColor(IServerDocumentView view, StringBuilder parameters)
		{
			UpdateSelectColor(parameters, true);
		}

		/// <summary>
		/// Updates the select color.
		/// </summary>
		/// <param name="parameters">Command parameters</param>
		/// <param name="updateAreaColor">if set to <c>true</c> [update area color].</param>
		private void UpdateSelectColor(StringBuilder parameters, bool updateAreaColor)
		{
			// At the viewer licence level the command returns before parsing anything, so nothing
			// on the sheet changes.
			if (IsFunctionalityLicenseLevelViewer())
			{
				return;
			}

			var parameterList = ParameterUtils.ParseParametersStateString(parameters.ToString());
			if (!parameterList.TryGetValue("_Value_", out string value) || value.Length <= 0)
			{
				return;
			}

			// A value that is not a known colour name is read as hex after dropping its first
			// character; for example, "$FF" parses to 255. If both readings fail, the command
			// returns without touching the selection.
			if (!value.TryGetColor(out uint color) && !uint.TryParse(value.Remove(0, 1),
				NumberStyles.HexNumber, global::System.Globalization.CultureInfo.InvariantCulture, out color))
			{
				return;
			}

			ISelectedObjects selectedObjects = SchDocument.GetState_SelectedObjects();
			// The count is read once before the loop, and objects are fetched by index up to that
			// count.
			int selectionCount = selectedObjects.Count();
			for (int i = 0; i < selectionCount; i++)
			{
				IGraphicalObject obj = selectedObjects.At(i);

				// Each object's change is bracketed by BEGINMODIFY and ENDMODIFY broadcasts, then
				// the object is invalidated so it redraws with the new colour.
				RobotManager.SendMessage(obj, Consts.c_BroadCast, SchEventId.SCH_EV_BEGINMODIFY, Consts.c_NoEventData);

				if (updateAreaColor)
				{
					obj.SetState_AreaColor(color);
				}
				else
				{
					obj.SetState_Color(color);
				}

				RobotManager.SendMessage(obj, Consts.c_BroadCast, SchEventId.SCH_EV_ENDMODIFY, Consts.c_NoEventData);

				obj.GraphicallyInvalidate();
			}
		}

		#endregion


		#region Document Editing Select Font Functions

		/// <summary>
		/// Selects the name of the font.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="parameters">The parameters.</param>
		public void SelectFontName(IServerDocumentView view, StringBuilder parameters)
		{
			UpdateSelectFont(parameters, false);
		}

		/// <summary>
		/// Selects the size of the font.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="parameters">The parameters.</param>
		public void SelectFontSize(IServerDocumentView view, StringBuilder parameters)
		{
			UpdateSelectFont(parameters, true);
		}

		/// <summary>
		/// Updates the select font.
		/// </summary>
		/// <param name="parameters">Parameters to define the updated font and whether to show the font editor dialog.</param>
		/// <param name="setSize">True if only the font size changes, false if only other properties change.</param>
		private void UpdateSelectFont(StringBuilder parameters, bool setSize)
		{
			if (IsFunctionalityLicenseLevelViewer())
			{
				return;
			}

			var parameterList = ParameterUtils.ParseParametersStateString(parameters.ToString());
			// _Edit_=True opens the font dialog for each object, while _Value_ supplies a name or
			// size directly. With neither present, the command does nothing.
			bool hasEditKey = parameterList.TryGetValue("_Edit_", out string editValue) && editValue.EqualsIgnoreCase("True");
			bool hasValueKey = parameterList.TryGetValue("_Value_", out string value) && value.Length > 0;
			if (!(hasEditKey || hasValueKey))
			{
				return;
			}

			int size = 0;
			// A size that cannot be parsed becomes 10. This also applies when only _Edit_ was
			// given, since value is then empty and not used, because the dialog branch runs
			// instead.
			if (setSize && !int.TryParse(value, out size))
			{
				size = 10;
			}

			ISelectedObjects selectedObjects = SchDocument.GetState_SelectedObjects();
			int selectionCount = selectedObjects.Count();
			for (int i = 0; i < selectionCount; i++)
			{
				IGraphicalObject obj = selectedObjects.At(i);
				string fontString = ExploreObjectsImplementation.GetStringAttribute(obj, TObjectAttribute.eObjectAttribute_Font);
				// Objects whose font string does not map to a font id are skipped entirely, with
				// no modify messages sent.
				if (SchDataFontManager.Instance.GetFontIdFromFontProperties(fontString, out int fontId))
				{
					if (hasEditKey)
					{
						// Show the FontEditor
						SchematicDialogsFactory.Instance.CreateFontDialog().Run(ref fontId);
					}
					else
					{
						// No FontEditor
						FontDetails fontDetails = new FontDetails(fontId);

						if (setSize)
						{
							fontDetails.Size = size;
						}
						else
						{
							fontDetails.Name = value;
						}
						fontId = fontDetails.Id;
					}

					// The chosen id is turned back into a property string, because the object's
					// font attribute is stored as a string.
					fontString = SchDataFontManager.Instance.GetFontProperties(fontId);

					RobotManager.SendMessage(obj, Consts.c_BroadCast, SchEventId.SCH_EV_BEGINMODIFY, Consts.c_NoEventData);

					ExploreObjectsImplementation.SetStringAttribute(obj, TObjectAttribute.eObjectAttribute_Font, fontString);

					RobotManager.SendMessage(obj, Consts.c_BroadCast, SchEventId.SCH_EV_ENDMODIFY, Consts.c_NoEventData);

					obj.GraphicallyInvalidate();
				}
			}
		}
		#endregion

		#region Document Editing - Line Attribute Functions

		public void LineOrBorderWidthSelect(IServerDocumentView view, StringBuilder parameters)
		{
			TObjectAttribute[] attr = new TObjectAttribute[] { TObjectAttribute.eObjectAttribute_BorderWidth, TObjectAttribute.eObjectAttribute_LineWidth };
			// The string is converted with StringToSize and the result used as an ordinal. Border
			// width is tried before line width, so an object that accepts both gets only its
			// border width set.
			LineAttributeSelect(parameters, attr, (s) => (int)s.StringToSize());
		}

		public void LineStyleSelect(IServerDocumentView view, StringBuilder parameters)
		{
			TObjectAttribute[] attr = new TObjectAttribute[] { TObjectAttribute.eObjectAttribute_LineStyle };
			LineAttributeSelect(parameters, attr, (s) => (int)s.StringToLineStyle());
		}

		/// <summary>
		/// Applies one converted ordinal value to the selection. The value is converted once before
		/// the loop, and for each object only the first attribute in attrIds that can be edited is
		/// set, after which the inner loop stops.
		/// </summary>
		private void LineAttributeSelect(StringBuilder parameters, TObjectAttribute[] attrIds, Func<string, int> stringToAttr)
		{
			if (IsFunctionalityLicenseLevelViewer())
			{
				return;
			}

			var parameterList = ParameterUtils.ParseParametersStateString(parameters.ToString());
			if (!(parameterList.TryGetValue("_Value_", out string value) && value.Length > 0))
			{
				return;
			}

			int nValue = stringToAttr(value);

			ISelectedObjects selectedObjects = SchDocument.GetState_SelectedObjects();
			int selectionCount = selectedObjects.Count();
			for (int i = 0; i < selectionCount; i++)
			{
				IGraphicalObject obj = selectedObjects.At(i);
				foreach (var attrId in attrIds)
				{
					// An object that can edit none of the listed attributes is skipped, with no
					// modify messages and no redraw.
					if (ExploreObjectsImplementation.CanEditAttribute(obj, attrId, selectionCount > 0))
					{
						RobotManager.SendMessage(obj, Consts.c_BroadCast, SchEventId.SCH_EV_BEGINMODIFY, Consts.c_NoEventData);

						ExploreObjectsImplementation.SetOrdinalAttribute(obj, attrId, nValue);

						RobotManager.SendMessage(obj, Consts.c_BroadCast, SchEventId.SCH_EV_ENDMODIFY, Consts.c_NoEventData);

						obj.GraphicallyInvalidate();

						break;
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Polylines the style.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="parameters">The parameters.</param>
		public void PolylineArrowsAttributes(IServerDocumentView view, StringBuilder parameters)
		{
			// Sets start shape, end shape and size on every selected object, each only when its
			// own parameter is present and non-empty. The parameter keys come from
			// ObjectAttributeStringsFilter, indexed by attribute.
			if (IsFunctionalityLicenseLevelViewer())
			{
				return;
			}

			TLineShape startLineShape = TLineShape.eLineShapeNone;
			TLineShape endLineShape = TLineShape.eLineShapeNone;
			TSize lineSize = TSize.eSmall;

			var parameterList = ParameterUtils.ParseParametersStateString(parameters.ToString());
			bool hasStartArrowValue = parameterList.TryGetValue(RtSchematicExt.ObjectAttributeStringsFilter[(int)TObjectAttribute.eObjectAttribute_StartLineShape], out string startLineShapeString) && startLineShapeString.Length > 0;
			bool hasEndArrowValue = parameterList.TryGetValue(RtSchematicExt.ObjectAttributeStringsFilter[(int)TObjectAttribute.eObjectAttribute_EndLineShape], out string endLineShapeString) && endLineShapeString.Length > 0;
			bool hasArrowSizeValue = parameterList.TryGetValue(RtSchematicExt.ObjectAttributeStringsFilter[(int)TObjectAttribute.eObjectAttribute_LineShapeSize], out string lineShapeSizeString) && lineShapeSizeString.Length > 0;
			// If none of the three arrow parameters is present, the command returns before
			// touching the selection.
			if (!(hasStartArrowValue || hasEndArrowValue || hasArrowSizeValue))
			{
				return;
			}

			if (hasStartArrowValue)
			{
				startLineShape = startLineShapeString.StringToLineShape();
			}
			if (hasEndArrowValue)
			{
				endLineShape = endLineShapeString.StringToLineShape();
			}
			if (hasArrowSizeValue)
			{
				lineSize = lineShapeSizeString.StringToSize();
			}

			ISelectedObjects selectedObjects = SchDocument.GetState_SelectedObjects();
			int selectionCount = selectedObjects.Count();
			for (int i = 0; i < selectionCount; i++)
			{
				IGraphicalObject obj = selectedObjects.At(i);

				RobotManager.SendMessage(obj, Consts.c_BroadCast, SchEventId.SCH_EV_BEGINMODIFY, Consts.c_NoEventData);

				// Attributes without a parameter are left untouched, so the eLineShapeNone and
				// eSmall defaults above are never written on their own.
				if (hasStartArrowValue)
				{
					ExploreObjectsImplementation.SetOrdinalAttribute(obj, TObjectAttribute.eObjectAttribute_StartLineShape, (int)startLineShape);
				}
				if (hasEndArrowValue)
				{
					ExploreObjectsImplementation.SetOrdinalAttribute(obj, TObjectAttribute.eObjectAttribute_EndLineShape, (int)endLineShape);
				}
				if (hasArrowSizeValue)
				{
					ExploreObjectsImplementation.SetOrdinalAttribute(obj, TObjectAttribute.eObjectAttribute_LineShapeSize, (int)lineSize);
				}

				RobotManager.SendMessage(obj, Consts.c_BroadCast, SchEventId.SCH_EV_ENDMODIFY, Consts.c_NoEventData);

				obj.GraphicallyInvalidate();
			}
		}

		#region Component Library Browsing

		#region IReleaseResources

		/// <summary>
		/// Changes how the Document is Managed (Root Node of TC FActory when Schematic Sheets or Projects are Checked in and Out)
		/// </summary>
		/// <param name="view"></param>
		/// <param name="parameters"></param>
		public void LinkSchDocToReleaseVault(IServerDocumentView view, StringBuilder parameters)
		{
			string badGuidError = String.Empty;

			string idParams = parameters.ToString();
			// The link call reports a problem through the ref string; any non-empty text is thrown
			// as an Exception to the caller.
			LinkDocumentToReleaseVault(idParams, ref badGuidError);

			if (!String.IsNullOrEmpty(badGuidError))
			{
				throw new Exception(badGuidError);
			}
		}

		/// <summary>
		/// Releases the document by putting a copy in the Released folder and incrementing the version in the regular file.
		/// </summary>
		/// <param name="view"></param>
		/// <param name="parameters"></param>
		public void ReleaseSchDocument(IServerDocumentView view, StringBuilder parameters)
		{
			string errorString = string.Empty;
			string param = parameters.ToString();
			// On failure the error text is logged when there is any, and parameters is left
			// unchanged.
			if (!ReleaseDocument(param, ref errorString))
			{
				if (!string.IsNullOrEmpty(errorString))
				{
					Logger?.Error(errorString);
				}

				return;
			}

			// On success the parameter string is rebuilt. If it contains a Result parameter, that
			// parameter is set to True and the StringBuilder is refilled, so the caller reads the
			// outcome from the same builder it passed in.
			global::DXP.ParameterList paramList = new global::DXP.ParameterList(param);

			global::DXP.Parameter resultParam = paramList.FindParameter("Result");
			if (resultParam is not null)
			{
				resultParam.Value = "True";
				parameters.Clear();
				parameters.Append(paramList);
			}
		}

		#endregion IReleaseResources
		#endregion Component Library Browsing
		#endregion

		#region ISchDocument wrapper get states
		#region Get Color States

		/// <summary>
		/// Gets the color select state.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="parameters">The parameters.</param>
		/// <param name="enabled">if set to <c>true</c> [enabled].</param>
		/// <param name="argChecked">if set to <c>true</c> [arg checked].</param>
		/// <param name="argVisible">if set to <c>true</c> [arg visible].</param>
		/// <param name="argCaption">The arg.</param>
		/// <param name="argImageFile">The arg image file.</param>
		public void GetColorSelectState(object context, StringBuilder parameters, ref bool enabled, ref bool argChecked, ref bool argVisible,
			StringBuilder argCaption, StringBuilder argImageFile)
		{
			// Only enabled and the _Value_ entry in parameters are set; the checked, visible,
			// caption and image arguments are not changed.
			GetAnyColorSelectState(parameters, TObjectAttribute.eObjectAttribute_Color, out enabled);
		}

		/// <summary>
		/// Gets the color of the area select state.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="parameters">The parameters.</param>
		/// <param name="enabled">if set to <c>true</c> [enabled].</param>
		/// <param name="argChecked">if set to <c>true</c> [arg checked].</param>
		/// <param name="argVisible">if set to <c>true</c> [arg visible].</param>
		/// <param name="argCaption">The arg.</param>
		/// <param name="argImageFile">The arg image file.</param>
		public void GetAreaColorSelectState(object context, StringBuilder parameters, ref bool enabled, ref bool argChecked, ref bool argVisible,
			StringBuilder argCaption, StringBuilder argImageFile)
		{
			GetAnyColorSelectState(parameters, TObjectAttribute.eObjectAttribute_AreaColor, out enabled);
		}

		/// <summary>
		/// Gets the any color select state.
		/// </summary>
		/// <param name="parameters">Request parameters to update.</param>
		/// <param name="colorId">The color Id.</param>
		/// <param name="enabled">True if currently possible.</param>
		private void GetAnyColorSelectState(StringBuilder parameters, TObjectAttribute colorId, out bool enabled)
		{
			// Sets enabled to true only when something is selected, every selected object allows
			// the attribute to be edited, and all of them share the same ordinal colour value. The
			// colour text is then written back into parameters under _Value_.
			string colorString = string.Empty;

			ISelectedObjects selectedObjects = SchDocument.GetState_SelectedObjects();
			int selectionCount = selectedObjects.Count();
			enabled = selectionCount > 0;
			if (enabled)
			{
				bool first = false;
				int firstColor = 0;

				for (int i = 0; i < selectionCount; i++)
				{
					IGraphicalObject obj = selectedObjects.At(i);
					// The third argument is true only when more than one object is selected, so
					// the editability check can differ between a single object and a multiple
					// selection.
					if (!ExploreObjects.Instance.CanEditAttribute(obj, colorId, selectionCount > 1))
					{
						enabled = false;
						break;
					}

					int currentColor = ExploreObjects.Instance.GetOrdinalAttribute(obj, colorId);
					if (!first)
					{
						first = true;
						firstColor = currentColor;
					}
					else if (firstColor != currentColor)
					{
						enabled = false;
						break;
					}

					// A colour with no known name is written as $ followed by eight hex digits;
					// for example, 255 becomes $000000FF.
					if (!((uint)currentColor).TryGetColorString(out string name))
					{
						name = $"${currentColor:X8}";
					}

					if (i > 0)
					{
						// When a later object's name differs, the shared text is cleared to empty.
						// A loop that stops early at a break keeps whatever text was gathered from
						// the objects before it.
						if (!string.Equals(name, colorString, StringComparison.OrdinalIgnoreCase))
						{
							colorString = string.Empty;
						}
					}
					else
					{
						colorString = name;
					}
				}
			}

			// Whatever the outcome, the builder is replaced with the original parameters plus
			// _Value_. An empty selection writes an empty value.
			string tmp = parameters.ToString();
			parameters.Clear();
			parameters.Append(ParameterUtils.SetStateParameter(tmp, "_Value_", colorString));
		}
		#endregion

		#region Get Font States

		/// <summary>
		/// Gets the font name select state.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="parameters">The parameters.</param>
		/// <param name="enabled">if set to <c>true</c> [enabled].</param>
		/// <param name="argChecked">if set to <c>true</c> [arg checked].</param>
		/// <param name="argVisible">if set to <c>true</c> [arg visible].</param>
		/// <param name="argCaption">The arg.</param>
		/// <param name="argImageFile">The arg image file.</param>
		public void GetFontNameSelectState(object context, StringBuilder parameters, ref bool enabled, ref bool argChecked, ref bool argVisible,
			StringBuilder argCaption, StringBuilder argImageFile)
		{
			// Only enabled comes from GetFontSelectState; false selects the font name rather than
			// the size, and the other ref and StringBuilder arguments are not touched here.
			GetFontSelectState(parameters, false, out enabled);
		}

		/// <summary>
		/// Gets the font size select state.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="parameters">The parameters.</param>
		/// <param name="enabled">if set to <c>true</c> [enabled].</param>
		/// <param name="argChecked">if set to <c>true</c> [arg checked].</param>
		/// <param name="argVisible">if set to <c>true</c> [arg visible].</param>
		/// <param name="argCaption">The arg.</param>
		/// <param name="argImageFile">The arg image file.</param>
		public void GetFontSizeSelectState(object context, StringBuilder parameters, ref bool enabled, ref bool argChecked, ref bool argVisible,
			StringBuilder argCaption, StringBuilder argImageFile)
		{
			GetFontSelectState(parameters, true, out enabled);
		}
		#endregion
		#endregion
		#endregion
	}
}
