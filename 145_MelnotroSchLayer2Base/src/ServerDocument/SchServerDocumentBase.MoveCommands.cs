/*
 * Carries out the interactive editing commands of the schematic server document: deleting, moving,
 * bringing to front and rotating picked objects, deselecting, document preferences, dragging, text
 * and component search, jumps, cursor moves, pasting and placing a few primitives. Each command
 * gets the host's view and a parameter string, parses the string into a name-value dictionary, and
 * branches on keys such as Action, with a default when a key is missing or unknown. The picking
 * commands loop on ChooseLocation and a hit test until the user stops. Each edited object is
 * followed by FlushUndoIfNotGroupUndo.
 */
using Melnotro.Edp.Classes;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Base.Utils.IntegerMath.Spatial;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.Editor;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.ObjectDragger;
using Melnotro.Sch.DataModel.ObjectSelector;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.DataModel.Utils;
using Rt_Schematic;
using RT_AnalyticsSch;
using rt_basic;
using RT_ClientServerInterface;
using RT_SchDataModel;
using SCHInterfaces;
using System;
using System.Collections.Generic;
using System.Text;
using ParameterUtils = Melnotro.Edp.Classes.StringParameters.ParameterUtils;
using Consts = global::Rt_Schematic.Consts;

namespace Melnotro.Sch.Layer2Base.ServerDocument
{
	public abstract partial class SchServerDocumentBase : HighlightedDocument, ISCHDocumentCommands, ISCH_DocumentInterface, Rt_Comments.Interfaces.ICommentedDocument2, IReleaseResources, RT_GeometryMaker.IGeometryExporter, IUndoRedoSupport, IPreviewableDocument, RT_Workspace.IECO, ISchObjectHighlighter, RT_LogicalDocument.ILogicalDocument, IServerDocumentSaveStatusSupport
	{
		/// <summary>
		/// Takes one of two paths. If objects are selected for clearing, the work goes to Clear
		/// with no prompting. Otherwise the user picks objects to delete one at a time.
		/// </summary>
		public void DeleteObjects(IServerDocumentView view, StringBuilder parameters)
		{
			if (!(view is ISCH_GraphicalViewInterface graphicalViewInterface))
			{
				return;
			}
			if (HasSelectedObjectsForClear())
			{
				Clear(view, parameters);
				return;
			}
			// Picking one of these kinds is ignored and the user is prompted again; they are never
			// deleted here.
			HashSet<TObjectId> nonDeletableObjectIds = new HashSet<TObjectId>
			{
				TObjectId.eInstanceParameter,
				TObjectId.eNoERC,
				TObjectId.eSchDifferentialPairDirective,
				TObjectId.eParameterSet,
				TObjectId.eImplementationsList,
				TObjectId.eSimulationData,
				TObjectId.eSignalHarness,
				TObjectId.eBusEntry
			};
			TLocation locationInGlobalSpace = default(TLocation);
			// Each pass deletes at most one object; the loop ends only when ChooseLocation returns
			// false.
			while (ChooseLocation(graphicalViewInterface, Resources.ChooseObjectToDelete, ref locationInGlobalSpace))
			{
				ISchHitTest hitTest = CreateAccessibleHitTest(locationInGlobalSpace);
				IGraphicalObject hitObject = hitTest.GetObject_AskUserIfAmbiguous();
				// The null test comes first, so later calls never see null. The lock prompt comes
				// last, so the user is asked about a locked object only if it could otherwise be
				// deleted. Any failed test skips the object and prompts again.
				if (hitObject == null || nonDeletableObjectIds.Contains(hitObject.GetState_ObjectId()) || !CheckParamForDelete(hitObject) || !hitObject.CanDelete() || !ConfirmUserLockedPrimitive(hitObject))
				{
					continue;
				}
				// Drawing is switched off and the object's area marked for repaint before it
				// leaves its container.
				hitObject.SetState_EnableDraw(false);
				hitObject.GraphicallyInvalidate();
				IBasicContainer container = hitObject.GetState_Container();
				container.RemoveContainedObject(hitObject);
				// Sends a broadcast from the container carrying the removed object as event data.
				RobotManager.SendMessage(container, Consts.c_BroadCast, 1, hitObject);
				IGraphicalObject graphicalContainer = hitObject.GetState_GraphicalContainer();
				// A top-level object has no graphical container. A contained one leaves its parent
				// to be repainted and resized, since the parent's extent may shrink.
				if (graphicalContainer != null)
				{
					graphicalContainer.GraphicallyInvalidate();
					graphicalContainer.SetState_xSizeySize();
				}
				FlushUndoIfNotGroupUndo();
			}
		}

		/// <summary>
		/// An unlocked object passes. A locked one is refused outright when the preference protects
		/// locked objects; otherwise the user decides through a No/Yes prompt.
		/// </summary>
		private static bool ConfirmUserLockedPrimitive(IGraphicalObject hitObject)
		{
			if (!hitObject.GetState_GraphicallyLocked())
			{
				return true;
			}
			if (Melnotro.Sch.Base.Utils.IoCProvider.Resolve<IPreferences>().Get_ProtectGraphicallyLockedObjects())
			{
				return false;
			}
			return DXP.Utils.ConfirmNoYes(Resources.PrimitiveLocked_Continue);
		}

		/// <summary>
		/// Builds a new selector for each call over this document's data and the given view, with
		/// services taken from the IoC provider and the data-model singleton.
		/// </summary>
		public override IObjectSelector CreateObjectSelector(IServerDocumentView view)
		{
			IAnalyticsSch analytics = Melnotro.Sch.Base.Utils.IoCProvider.Resolve<IAnalyticsSch>();
			ISchematicUtils schUtils = Melnotro.Sch.Base.Utils.IoCProvider.Resolve<ISchematicUtils>();
			ISchDataModelHelper schDataModelHelper = Melnotro.Sch.DataModel.SchDataModel.Instance.Helper;
			IServerModule server = GetServerModule();
			return new ObjectSelector(SchDocument.ServerDocument().GetIData(), view, analytics, schUtils, server, schDataModelHelper, true);
		}

		public void DeSelect(IServerDocumentView view, StringBuilder parameters)
		{
			IObjectSelector objectSelector = CreateObjectSelector(view);
			string parametersString = parameters.ToString();
			Dictionary<string, string> parameterList = ParameterUtils.ParseParametersStateString(parametersString);
			// A missing Action, "All" and any unknown value all deselect everything. Matching
			// ignores case, so "lasso" works like "Lasso".
			if (parameterList.TryGetValue("Action", out var action))
			{
				if (action.EqualsIgnoreCase("All"))
				{
					objectSelector.DeSelectAll(true);
				}
				else if (action.EqualsIgnoreCase("Lasso"))
				{
					objectSelector.DeSelectLasso();
				}
				else if (action.EqualsIgnoreCase("InsideArea"))
				{
					objectSelector.DeSelectInside();
				}
				else if (action.EqualsIgnoreCase("OutsideArea"))
				{
					objectSelector.DeSelectOutside();
				}
				else if (action.EqualsIgnoreCase("TouchingArea"))
				{
					objectSelector.DeSelectTouching();
				}
				else if (action.EqualsIgnoreCase("TouchingLine"))
				{
					objectSelector.DeSelectTouchingLine();
				}
				else if (action.EqualsIgnoreCase("AllOpenDocuments"))
				{
					objectSelector.DeSelectAllDocuments();
				}
				else if (action.EqualsIgnoreCase("AllInUnion"))
				{
					// Only this action looks at context sensitivity, read from the raw parameter
					// string.
					objectSelector.DeSelectAllInUnion(IsContextSensitive(parametersString));
				}
				else
				{
					objectSelector.DeSelectAll(true);
				}
			}
			else
			{
				objectSelector.DeSelectAll(true);
			}
		}

		public void DocumentPreferences(IServerDocumentView view, StringBuilder parametersString)
		{
			Dictionary<string, string> parameters = ParameterUtils.ParseParametersStateString(parametersString.ToString());
			// First tries to apply the whole parameter string directly. If that succeeds, the
			// post-import step runs and the document counts as modified without any dialog. If it
			// fails, the page named by Tab is shown first when given, and the dialog's result is
			// returned.
			bool RunDocumentPreferencesDialog()
			{
				ISchDocument schDocument = SchDocument;
				if (!schDocument.SetState_FromParameters(parametersString.ToString()))
				{
					if (parameters.TryGetValue("Tab", out var tabName))
					{
						schDocument.SetState_ActivePage(tabName);
					}
					return schDocument.Import_FromUser();
				}
				schDocument.PostProcess_Import_FromUser();
				return true;
			}
			// Checked before the other actions, and returns without the redraw below.
			if (ParameterUtils.ParameterExistsAndEquals(parameters, "Action", "ProjectSystemParameters"))
			{
				RunProjectSystemParametersManager(SchDocument);
				return;
			}
			bool isDocumentModified;
			if (parameters.TryGetValue("Action", out var action))
			{
				// An unknown Action leaves this false, so nothing happens. A missing Action
				// instead opens the preferences dialog.
				isDocumentModified = false;
				if (Melnotro.Sch.Base.Utils.StringExtensions.EqualsIgnoreCase(action, "SetVisibleGrid"))
				{
					isDocumentModified = SchDocument.Import_FromUser_VisibleGrid();
				}
				else if (Melnotro.Sch.Base.Utils.StringExtensions.EqualsIgnoreCase(action, "SetSnapGrid"))
				{
					isDocumentModified = SchDocument.Import_FromUser_SnapGrid();
				}
				else if (Melnotro.Sch.Base.Utils.StringExtensions.EqualsIgnoreCase(action, "SetElectricalGrid"))
				{
					isDocumentModified = SchDocument.Import_FromUser_ElectricalGrid();
				}
				else if (Melnotro.Sch.Base.Utils.StringExtensions.EqualsIgnoreCase(action, "EditProperties"))
				{
					isDocumentModified = RunDocumentPreferencesDialog();
				}
			}
			else
			{
				isDocumentModified = RunDocumentPreferencesDialog();
			}
			// Only a change triggers the zoom redraw, the full update and the mini-viewer refresh.
			if (isDocumentModified)
			{
				SchDocument.GetState_ViewNotifier().Notify_ZoomRedraw();
				SchDocument.GetState_ViewNotifier().Notify_FullUpdate();
				if (GetServerModule() is ISCHServerInterface schServer)
				{
					// The "using" block disposes the wrapper once the refresh is done, even if the
					// refresh throws.
					using (ComWrapperExt<ISchMiniViewer> schMiniViewer = new ComWrapperExt<ISchMiniViewer>(schServer.GetInterface_MiniViewer(), schServer, false))
					{
						ISchMiniViewer value = schMiniViewer.Value;
						if (value != null)
						{
							value.Refresh(SchDocument.ServerDocumentBasic());
						}
					}
				}
			}
		}

		public void Drag(IServerDocumentView view, StringBuilder parameters)
		{
			ObjectDragger moveSelectedObjects = new ObjectDragger(SchDocument.ServerDocument(), view);
			// A missing or unknown Action falls back to DragItems.
			if (ParameterUtils.ParseParametersStateString(parameters.ToString()).TryGetValue("Action", out var parameter))
			{
				if (parameter.EqualsIgnoreCase("MultipleObjects"))
				{
					moveSelectedObjects.DragItems();
				}
				else if (parameter.EqualsIgnoreCase("SelectedObjects"))
				{
					// With nothing selected, "SelectedObjects" does nothing at all.
					if (SchDocument.GetState_SelectedObjects().Count() > 0)
					{
						moveSelectedObjects.SelectionDrag(true, false);
					}
				}
				else if (parameter.EqualsIgnoreCase("SingleObject"))
				{
					moveSelectedObjects.DragSingleItem();
				}
				else
				{
					moveSelectedObjects.DragItems();
				}
			}
			else
			{
				moveSelectedObjects.DragItems();
			}
		}

		public void FindAndReplaceText(IServerDocumentView view, StringBuilder parameters)
		{
			// If the server module does not implement IFindReplace, these search commands silently
			// do nothing.
			IFindReplace findReplace = GetServerModule() as IFindReplace;
			if (findReplace != null)
			{
				findReplace.DoTextFindAndReplace(view, this, parameters.ToString());
			}
		}

		public void FindNextText(IServerDocumentView view, StringBuilder parameters)
		{
			IFindReplace findReplace = GetServerModule() as IFindReplace;
			// DoNavigateNext gets the first chance. Only when it returns false is a fresh find run
			// with the parameters.
			if (findReplace != null && !findReplace.DoNavigateNext())
			{
				findReplace.DoFindNextText(view, this, parameters.ToString());
			}
		}

		public void FindText(IServerDocumentView view, StringBuilder parameters)
		{
			IFindReplace findReplace = GetServerModule() as IFindReplace;
			if (findReplace != null)
			{
				findReplace.DoTextFind(view, this, parameters.ToString());
			}
		}

		/// <summary>
		/// Only one kind of jump runs, tried in this order: LocationMark, then NewLocation, then
		/// Origin. Each jump saves the view rectangle before moving.
		/// </summary>
		public void Jump(IServerDocumentView view, StringBuilder parametersString)
		{
			if (!(view is ISCH_GraphicalViewInterface graphicalViewInterface))
			{
				return;
			}
			Dictionary<string, string> parameters = ParameterUtils.ParseParametersStateString(parametersString.ToString());
			// An out-of-range or unset mark number is ignored in JumpToLocationMark, with no
			// message.
			if (ParameterUtils.ParameterExistsAndParseValue<int>(parameters, "LocationMark", ParameterUtils.ParseInt, out var locationMarkNumber))
			{
				JumpToLocationMark(locationMarkNumber, graphicalViewInterface);
				return;
			}
			if (ParameterUtils.ParameterExistsAndEquals(parameters, "NewLocation", true))
			{
				// The cursor position seeds x and y, so a parameter that gives one coordinate
				// keeps the other from the cursor. For example, a cursor at (500,700) with
				// Location.x=100 jumps to (100,700).
				int x = graphicalViewInterface.GetState_CursorX();
				int y = graphicalViewInterface.GetState_CursorY();
				if (GetState_JumpCoordinateFromParameters(parameters, ref x, ref y))
				{
					DoSaveLastViewRect(view);
					// Zooms to a square 10000000 units out on each side of the target. For
					// (100,700) the corners are (-9999900,-9999300) and (10000100,10000700).
					Basic.TCoordRect rectangle = new Basic.TCoordRect
					{
						x1 = x - 10000000,
						y1 = y - 10000000,
						x2 = x + 10000000,
						y2 = y + 10000000
					};
					SchDocument.GetState_ViewNotifier().Notify_ZoomOnRectangle(rectangle);
					graphicalViewInterface.JumpTo(x, y);
				}
			}
			else if (ParameterUtils.ParameterExistsAndEquals(parameters, "Origin", true))
			{
				DoSaveLastViewRect(view);
				graphicalViewInterface.JumpTo(0, 0);
			}
		}

		private void JumpToLocationMark(int locationMarkNumber, ISCH_GraphicalViewInterface graphicalViewInterface)
		{
			// Rejects negative numbers, numbers at or past the array's length, and marks that were
			// never set.
			if (locationMarkNumber >= 0 && locationMarkNumber < locationMarks.Length && locationMarks[locationMarkNumber].IsSet)
			{
				DoSaveLastViewRect(graphicalViewInterface);
				graphicalViewInterface.SetState_VirtualRectangle_AroundXY(locationMarks[locationMarkNumber].X, locationMarks[locationMarkNumber].Y);
				graphicalViewInterface.SetState_PhysicalCursorXY(locationMarks[locationMarkNumber].X, locationMarks[locationMarkNumber].Y);
			}
		}

		/// <summary>
		/// Returns true when either coordinate came from the parameters. Otherwise it shows a
		/// dialog in the document's unit, and the dialog's result decides whether the jump goes
		/// ahead.
		/// </summary>
		private bool GetState_JumpCoordinateFromParameters(Dictionary<string, string> parameters, ref int x, ref int y)
		{
			bool xyFound = false;
			if (ParameterUtils.ParameterExistsAndParseValue(parameters, "Location.x", ParameterUtils.ParseInt, out var xFromParameter))
			{
				x = xFromParameter;
				xyFound = true;
			}
			if (ParameterUtils.ParameterExistsAndParseValue(parameters, "Location.y", ParameterUtils.ParseInt, out var yFromParameter))
			{
				y = yFromParameter;
				xyFound = true;
			}
			if (!xyFound)
			{
				return GetXYLocationDialog(Resources.JumpToLocation, SchDocument.GetState_Unit(), ref x, ref y);
			}
			return true;
		}

		public void JumpComponent(IServerDocumentView view, StringBuilder parameters)
		{
			IFindReplace findReplace = GetServerModule() as IFindReplace;
			if (findReplace != null)
			{
				findReplace.DoComponentFind(view, this, parameters.ToString());
			}
		}

		public void MeasureDistance(IServerDocumentView view, StringBuilder parameters)
		{
			if (!(view is ISCH_GraphicalViewInterface graphicalViewInterface))
			{
				return;
			}
			// The loop body is empty because ChooseDistance does the measuring. Measuring repeats
			// until it returns false.
			do
			{
			}
			while (ChooseDistance(graphicalViewInterface));
		}

		public virtual void ModelManager(IServerDocumentView view, StringBuilder parameters)
		{
		}

		public void MoveCursor(IServerDocumentView view, StringBuilder parametersString)
		{
			if (!(view is ISCH_GraphicalViewInterface graphicalInterface))
			{
				return;
			}
			Dictionary<string, string> parameters = ParameterUtils.ParseParametersStateString(parametersString.ToString());
			// Right is the default, and an unrecognised Direction keeps it.
			TCursorMove direction = TCursorMove.eMove_Right;
			if (parameters.TryGetValue("Direction", out var resultDirection))
			{
				if (resultDirection.EqualsIgnoreCase("Up"))
				{
					direction = TCursorMove.eMove_Up;
				}
				else if (resultDirection.EqualsIgnoreCase("Down"))
				{
					direction = TCursorMove.eMove_Down;
				}
				else if (resultDirection.EqualsIgnoreCase("Left"))
				{
					direction = TCursorMove.eMove_Left;
				}
				else if (resultDirection.EqualsIgnoreCase("Right"))
				{
					direction = TCursorMove.eMove_Right;
				}
			}
			bool isBigStep = false;
			if (parameters.TryGetValue("BigSteps", out var resultIsBigStep))
			{
				// Only "True" (any case) turns on big steps; any other value means small steps.
				isBigStep = resultIsBigStep.EqualsIgnoreCase("True");
			}
			graphicalInterface.AutopanByArrowKeys(direction, isBigStep);
		}

		public void MoveObject(IServerDocumentView view, StringBuilder parameters)
		{
			if (!(view is ISCH_GraphicalViewInterface graphicalViewInterface))
			{
				return;
			}
			TLocation locationInGlobalSpace = default(TLocation);
			while (ChooseLocation(graphicalViewInterface, Resources.ChooseObjectToMove, ref locationInGlobalSpace))
			{
				ISchHitTest hitTest = CreateAccessibleHitTest(locationInGlobalSpace);
				IGraphicalObject hitObject = hitTest.GetObject_AskUserIfAmbiguous();
				// Unlike delete, hitting nothing or the document itself ends the command instead
				// of prompting again.
				if (hitObject == null || DocumentUtils.IsDocumentObjectId(hitObject.GetState_ObjectId()))
				{
					break;
				}
				if (!ConfirmUserMovingLockedObject(hitObject))
				{
					continue;
				}
				// The finally block re-enables drawing, recomputes the size and flushes undo even
				// if the edit throws.
				hitObject.SetEnableDraw(false);
				try
				{
					hitObject.GraphicallyInvalidate();
					graphicalViewInterface.ObjectEditor().EditLocation(hitObject, graphicalViewInterface, true);
				}
				finally
				{
					hitObject.SetEnableDraw(true);
					hitObject.GraphicallyInvalidate();
					hitObject.SetState_xSizeySize();
					FlushUndoIfNotGroupUndo();
				}
			}
		}

		public void MoveObjectToFront(IServerDocumentView view, StringBuilder parameters)
		{
			if (!(view is ISCH_GraphicalViewInterface graphicalViewInterface))
			{
				return;
			}
			TLocation locationInGlobalSpace = default(TLocation);
			while (ChooseLocation(graphicalViewInterface, Resources.ChooseObjectToMoveToFront, ref locationInGlobalSpace))
			{
				ISchHitTest hitTest = CreateAccessibleHitTest(locationInGlobalSpace);
				IGraphicalObject hitObject = hitTest.GetObject_AskUserIfAmbiguous();
				if (hitObject == null || DocumentUtils.IsDocumentObjectId(hitObject.GetState_ObjectId()))
				{
					break;
				}
				// An index of -1 from I_IndexOfObject skips the object and prompts again, as does
				// declining the lock prompt.
				if (SchDocument.I_IndexOfObject(hitObject) == -1 || !ConfirmUserMovingLockedObject(hitObject))
				{
					continue;
				}
				hitObject.SetEnableDraw(false);
				try
				{
					hitObject.GraphicallyInvalidate();
					if (hitObject.GetState_ObjectId() == TObjectId.eParameter)
					{
						hitObject.SetState_GeneralField(1);
					}
					// The object is moved to the end of its container's list, or of the document's
					// when it has no container, only if EditLocation returns true. The end of the
					// list is the position this command treats as the front.
					if (graphicalViewInterface.ObjectEditor().EditLocation(hitObject, graphicalViewInterface, true))
					{
						if (hitObject.GetState_Container() != null)
						{
							hitObject.GetState_Container().MoveObjectToEnd(hitObject);
						}
						else
						{
							SchDocument.MoveObjectToEnd(hitObject);
						}
					}
				}
				finally
				{
					hitObject.SetEnableDraw(true);
					hitObject.GraphicallyInvalidate();
					hitObject.SetState_xSizeySize();
					FlushUndoIfNotGroupUndo();
					// The whole document is invalidated as well as the object, since the drawing
					// order has changed.
					SchDocument.GraphicallyInvalidate();
				}
			}
		}

		public void RotateSelectedObjects(IServerDocumentView view, StringBuilder parametersString)
		{
			if (!(view is ISCH_GraphicalViewInterface graphicalViewInterface))
			{
				return;
			}
			TLocation locationInGlobalSpace = default(TLocation);
			ISelectedObjects selectedObjects = SchDocument.GetState_SelectedObjects();
			Dictionary<string, string> parameters = ParameterUtils.ParseParametersStateString(parametersString.ToString());
			if (ParameterUtils.ParameterExistsAndEquals(parameters, "ContextSensitive", true))
			{
				// Context-sensitive mode drops the current selection and uses the object under the
				// last click. If nothing is there, the command ends.
				selectedObjects.Clear();
				locationInGlobalSpace.X = graphicalViewInterface.GetState_CursorClickPositionX();
				locationInGlobalSpace.Y = graphicalViewInterface.GetState_CursorClickPositionY();
				IGraphicalObject hitObject = CreateAccessibleHitTest(locationInGlobalSpace).GetObject_AskUserIfAmbiguous();
				if (hitObject != null)
				{
					hitObject.SetState_Selection(true);
				}
				else
				{
					return;
				}
			}
			else if (selectedObjects.Count() <= 0 && ChooseLocation(graphicalViewInterface, Resources.ChooseObjectToRotate, ref locationInGlobalSpace))
			{
				IGraphicalObject chosenObject = CreateAccessibleHitTest(locationInGlobalSpace).GetObject_AskUserIfAmbiguous();
				if (chosenObject != null)
				{
					chosenObject.SetState_Selection(true);
					if (chosenObject.GetState_GraphicallyLocked() && Melnotro.Sch.DataModel.Preferences.Preferences.Instance.Get_ProtectGraphicallyLockedObjects())
					{
						chosenObject.SetState_Selection(false);
					}
				}
			}
			int rotationObjectCount = selectedObjects.Count();
			// The command stops when nothing is selected or the user declines to touch locked
			// objects.
			if (rotationObjectCount <= 0 || !DocumentUtils.ConfirmUserSelectedLockedObjects(SchDocument, true, false))
			{
				return;
			}
			if (rotationObjectCount == 1)
			{
				IGraphicalObject selectedObject = selectedObjects.At(0);
				// A single collapsed polygon or rectangle is left unrotated.
				if ((selectedObject is ICollapsiblePolygon collapsiblePolygon && collapsiblePolygon.GetState_Collapsed()) || (selectedObject is ICollapsibleRectangle collapsibleRectangle && collapsibleRectangle.GetState_Collapsed()))
				{
					return;
				}
				// A single component turns about its own location; everything else turns about the
				// selection's centre point.
				if (selectedObject is ISchComponent component)
				{
					locationInGlobalSpace = component.GetState_Location();
				}
				else
				{
					locationInGlobalSpace = selectedObjects.GetStateCentrePoint();
				}
			}
			else
			{
				locationInGlobalSpace = selectedObjects.GetStateCentrePoint();
			}
			// Action=Clockwise selects eRotate270. Any other or missing Action selects eRotate90.
			TRotationBy90 rotationType = (!ParameterUtils.ParameterExistsAndEquals(parameters, "Action", "Clockwise")) ? TRotationBy90.eRotate90 : TRotationBy90.eRotate270;
			SchDocument.GetState_ViewNotifier().Notify_BatchUpdateBegin();
			// Message 13 is sent before the rotation and 14 in the finally block, so the pair
			// stays balanced even if the rotation throws. The same holds for the batch update
			// begin and end.
			object robot = RobotManager.GetStateRobotByName("UpdateSelectionCentrePointRobot");
			RobotManager.SendMessage(Consts.c_FromSystem, robot, 13, Consts.c_NoEventData);
			try
			{
				// The order matters: open the transaction, hand over the selection, rotate, update
				// the data, then store the changes.
				commandManager.BeginTransaction(TSchCommandType.eModifyCommand);
				commandManager.SetSelectedObjects(selectedObjects);
				commandManager.Rotate(locationInGlobalSpace, rotationType);
				commandManager.UpdateSchData();
				commandManager.StoreChanges();
				EditObjectListNotification notification = new EditObjectListNotification((int)TSchCommandType.eRotateSelectedObjects);
				// Each rotated object goes into one notification. A parameter whose container is a
				// library also has its library parameters synchronised.
				for (int i = 0; i < selectedObjects.Count(); i++)
				{
					IGraphicalObject rotatedObject = selectedObjects.At(i);
					notification.AddObject(rotatedObject);
					if (rotatedObject.GetState_Container() is ISchLib schLib && rotatedObject is ISchParameter parameter)
					{
						schLib.SynchronizeLibraryParameters(parameter);
					}
				}
				Melnotro.Sch.Base.Utils.IoCProvider.Resolve<IAssistantManager>().Notify(notification);
			}
			finally
			{
				RobotManager.SendMessage(Consts.c_FromSystem, robot, 14, Consts.c_NoEventData);
				SchDocument.GetState_ViewNotifier().Notify_BatchUpdateEnd();
			}
		}

		public void Paste(IServerDocumentView view, StringBuilder parametersString)
		{
			// Needs both a graphical view and a server module that implements ISchClipboard;
			// otherwise it does nothing.
			if (!(view is ISCH_GraphicalViewInterface graphicalInterface) || !(GetServerModule() is ISchClipboard clipboard))
			{
				return;
			}
			Dictionary<string, string> parameters = ParameterUtils.ParseParametersStateString(parametersString.ToString());
			// PasteSpecial is checked before RubberStamp, and either one returns before a normal
			// paste.
			if (ParameterUtils.ParameterExistsAndEquals(parameters, "Action", "PasteSpecial"))
			{
				RunPasteSpecial(clipboard, SchDocument, graphicalInterface);
				return;
			}
			if (ParameterUtils.ParameterExistsAndEquals(parameters, "Action", "RubberStamp"))
			{
				clipboard.DoRubberStamp(this, graphicalInterface, parametersString);
				return;
			}
			// Persistent mode is on only when ClipboardMode equals "Persistent". Designator reset
			// follows the user preference.
			bool persistent = ParameterUtils.ParameterExistsAndEquals(parameters, "ClipboardMode", "Persistent");
			bool resetDesignator = Melnotro.Sch.DataModel.Preferences.Preferences.Instance.Get_ResetPartsDesignatorsOnPaste();
			clipboard.DoSelectionPaste(this, view, true, false, true, false, persistent, true, false, resetDesignator, false, false, null, null, false);
		}

		public void PlaceAnnotation(IServerDocumentView view, StringBuilder parameters)
		{
			if (view is ISCH_GraphicalViewInterface graphicalViewInterface)
			{
				IGraphicalObject targetOwner = null;
				// Places a text object. The owner starts as null and is passed by ref, so
				// PlaceObject may set it.
				graphicalViewInterface.ObjectEditor().PlaceObject(TObjectId.eText, parameters, true, TPlacementMode.TPlacementMode_Normal, SchDocument, graphicalViewInterface, ref targetOwner, null, 0d);
			}
		}

		public void PlaceArc(IServerDocumentView view, StringBuilder parameters)
		{
			if (view is ISCH_GraphicalViewInterface graphicalViewInterface)
			{
				IGraphicalObject targetOwner = null;
				graphicalViewInterface.ObjectEditor().PlaceObject(TObjectId.eArc, parameters, true, TPlacementMode.TPlacementMode_Normal, SchDocument, graphicalViewInterface, ref targetOwner, null, 0d);
			}
		}

		public void PlaceBezier(IServerDocumentView view, StringBuilder parameters)
		{
			if (view is ISCH_GraphicalViewInterface graphicalViewInterface)
			{
				IGraphicalObject targetOwner = null;
				graphicalViewInterface.ObjectEditor().PlaceObject(TObjectId.eBezier, parameters, true, TPlacementMode.TPlacementMode_Normal, SchDocument, graphicalViewInterface, ref targetOwner, null, 0d);
			}
		}
	}
}
