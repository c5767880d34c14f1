/*
 * Runs the editor's interactive drag commands: dragging one object, dragging objects one click
 * after another, and dragging the selection. Each public command returns at once for a
 * non-graphical view or a viewer-level license. It wraps its work in analytics drag begin and end
 * calls, with the end call in a finally block, and adds a macro record with the click position
 * when the macro manager reports state 2. Dragging goes through a drag group: the group is set up
 * with the object under the cursor, locked content is confirmed with the user, and
 * ExecuteDragProcess then runs the interactive loop.
 */
using System.Collections.Generic;
using Autofac;
using Rt_Schematic;
using RT_ClientServerInterface;
using RT_SafeInterfaceList;
using RT_AnalyticsSch;
using RT_ProductFeatureInterfaces;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Rt_Schematic.Utils;
using SCHInterfaces;
using rt_basic;
using Melnotro.Sch.Base.Proxies.ObjectDragger;
using Melnotro.Sch.DataModel.Utils.RecordReplayTool;

namespace Melnotro.Sch.DataModel.ObjectDragger
{
	public class ObjectDragger
	{
		private const string MessageChooseObjectToDrag = "Choose object to drag...";
		private const string MessageChooseDragSelectionReference = "Choose drag selection reference location...";
		/// <summary>
		/// Resolved on first use and cached in a static field, so every ObjectDragger shares it.
		/// </summary>
		private static IAdvSchUtils advSchUtils;
		private readonly ISCH_DocumentInterface document;
		private readonly IServerDocumentView view;
		private static IAdvSchUtils AdvSchUtils => advSchUtils ?? (advSchUtils = IoCProvider.Resolve<ISchematicUtils>().AdvSchUtils());

		public ObjectDragger(ISCH_DocumentInterface document, IServerDocumentView view)
		{
			this.document = document;
			this.view = view;
		}

		private static IDragGroup CreateDragGroup(ISCH_DocumentInterface documentInterface, bool moveSelection)
		{
			return new DragGroupDelphi(documentInterface, AdvSchUtils, moveSelection);
		}

		/// <summary>
		/// Collects the straight run of vertices around segment vertexIndex, keeping the same X for
		/// a vertical segment or the same Y for a horizontal one. It walks back to vertex 1 and
		/// then forward, so the backward part is added in reverse. Example: vertices (0,0),
		/// (0,500), (0,900), (400,900) with segment 1 give (0,0), (0,500), (0,900). A slanted
		/// segment has no stop test, so every vertex is added.
		/// </summary>
		private static void GetLinePoints(IWire wire, int vertexIndex, ICollection<TLocation> locationList)
		{
			TLocation lineVertex = wire.GetState_Vertex(vertexIndex);
			TLocation delta = new TLocation
			{
				X = wire.GetState_Vertex(vertexIndex + 1).X - lineVertex.X,
				Y = wire.GetState_Vertex(vertexIndex + 1).Y - lineVertex.Y
			};
			for (int index = vertexIndex; index > 0; index--)
			{
				TLocation vertex = wire.GetState_Vertex(index);
				if ((delta.X == 0 && vertex.X != lineVertex.X) || (delta.Y == 0 && vertex.Y != lineVertex.Y))
				{
					break;
				}
				locationList.Add(vertex);
			}
			int verticesCount = wire.GetState_VerticesCount();
			for (int index = vertexIndex + 1; index <= verticesCount; index++)
			{
				TLocation vertex = wire.GetState_Vertex(index);
				if ((delta.X == 0 && vertex.X != lineVertex.X) || (delta.Y == 0 && vertex.Y != lineVertex.Y))
				{
					break;
				}
				locationList.Add(vertex);
			}
		}

		/// <summary>
		/// Replaces all of the wire's vertices with the list, using 1-based vertex indices.
		/// </summary>
		private static void SetVertices(IWire wire, IReadOnlyList<TLocation> locationList)
		{
			int count = locationList.Count;
			wire.SetState_VerticesCount(0);
			for (int i = 0; i < count; i++)
			{
				wire.InsertVertex(i + 1);
				wire.SetState_Vertex(i + 1, locationList[i]);
			}
		}

		private static bool RunProcessGraphicallyDrag(ISCH_GraphicalViewInterface view, IDragGroup dragGroup)
		{
			return IoCProvider.Resolve<ISchematicUtils>().AdvSchUtils().RunProcessGraphicallyDrag(view, dragGroup);
		}

		/// <summary>
		/// The steps run in this order: vertices are extracted from the document, the group is
		/// prepared, the interactive drag runs, and its result goes to UpdateAfterInteractive.
		/// </summary>
		private static void ExecuteDragProcess(ISCH_GraphicalViewInterface view, IDragGroup dragGroup)
		{
			OptimizePolyline.ExtractVerticesFromDocument(dragGroup.SchDocument());
			dragGroup.PrepareForInteractive();
			bool closedDialog = RunProcessGraphicallyDrag(view, dragGroup);
			dragGroup.UpdateAfterInteractive(closedDialog);
		}

		private bool ViewOnly()
		{
			return AdvSchUtils.IsFunctionalityLicenseLevelViewer();
		}

		/// <summary>
		/// Returns false only when nothing could be tried: no graphical view, a document not in
		/// editor view, or no object at the location. Once an object is found it returns true even
		/// if the user declines, so DragSingleItem does not retry.
		/// </summary>
		private bool PerformDragSingleItem(TLocation location, bool griddedCursor = false)
		{
			ISCH_GraphicalViewInterface viewInterface = view as ISCH_GraphicalViewInterface;
			if (viewInterface == null)
			{
				return false;
			}
			ISchDocument iData = document.GetIData();
			if (iData != null && !iData.IsInEditorView())
			{
				return false;
			}
			IGraphicalObject gObject = GetObjectUnderMouseClick(iData, location, griddedCursor, true);
			if (gObject == null)
			{
				return false;
			}
			IAnalyticsSch service = IoCProvider.ResolveOptional<IAnalyticsSch>();
			// The end call in finally runs only when this start call returned true.
			bool placeModifyStarted = service?.SchematicUserActivitiesTracker().PlaceModifyStart((int)gObject.GetState_ObjectId()) ?? false;
			try
			{
				// Objects that can drag wires, apart from sheet and harness entries, move through
				// a drag group. All other objects are moved with the location editor.
				if (gObject.CanDragWires() && !gObject.GetState_ObjectId().OneOf(TObjectId.eSheetEntry, TObjectId.eHarnessEntry))
				{
					IDragGroup dragGroup = CreateDragGroup(document, false);
					// With the old router a wire is not dragged whole. A non-drawing replica
					// holding only the straight run around the clicked segment is dragged in its
					// place.
					if (!IoCProvider.Resolve<ISchematicFeatures>().UseNewRouter() && gObject.GetState_ObjectId().OneOf(Rt_Schematic.Consts.WireObjectsArray) && gObject is IWire wire)
					{
						int hitSegment = wire.GetState_HitSegment(location, 300000);
						List<TLocation> list = new List<TLocation>();
						GetLinePoints(wire, hitSegment, list);
						IWire replica = (IWire)wire.I_Replicate_SetOriginal();
						SetVertices(replica, list);
						replica.SetState_xSizeySize();
						replica.SetEnableDraw(false);
						gObject = replica;
					}
					dragGroup.SetupToMoveObject(gObject);
					bool proceed = true;
					if (gObject.GetState_GraphicallyLocked())
					{
						// With locked-object protection on, the drag is refused without a prompt.
						// Otherwise, after the prompt the cursor is put back at the click
						// location.
						proceed = !IoCProvider.Resolve<IPreferences>().Get_ProtectGraphicallyLockedObjects() && DXP.Utils.ConfirmNoYes("This primitive is locked. Continue?");
						viewInterface.SetState_PhysicalCursorXY(location.X, location.Y);
					}
					else if (dragGroup.HasLockedObject())
					{
						proceed = DXP.Utils.ConfirmNoYes("Drag group contains locked primitives. Continue?");
					}
					if (proceed)
					{
						ExecuteDragProcess(viewInterface, dragGroup);
					}
					// Finalized whether or not the drag ran.
					dragGroup.DoFinalize();
				}
				else
				{
					if (gObject.GetState_GraphicallyLocked())
					{
						if (IoCProvider.Resolve<IPreferences>().Get_ProtectGraphicallyLockedObjects() || !DXP.Utils.ConfirmNoYes("This primitive is locked. Continue?"))
						{
							return true;
						}
						viewInterface.SetState_PhysicalCursorXY(location.X, location.Y);
					}
					// Drawing stays off while EditLocation runs. It is then restored, and the size
					// is recomputed before the redraw.
					gObject.SetEnableDraw(false);
					gObject.GraphicallyInvalidate();
					viewInterface.ObjectEditor().EditLocation(gObject, viewInterface, true);
					gObject.SetEnableDraw(true);
					gObject.SetState_xSizeySize();
					gObject.GraphicallyInvalidate();
				}
			}
			finally
			{
				if (placeModifyStarted)
				{
					service?.SchematicUserActivitiesTracker().PlaceModifyEnd();
				}
			}
			return true;
		}

		/// <summary>
		/// Builds the macro record text from the action name, the click position, the
		/// choose-location flag and whether the process was started by click-and-hold.
		/// </summary>
		private string GetObjectDraggerData(string actionName, bool chooseLocation)
		{
			ISCH_GraphicalViewInterface viewInterface = (ISCH_GraphicalViewInterface)view;
			ObjectDraggerRRDtO data = new ObjectDraggerRRDtO
			{
				ActionName = actionName,
				X = viewInterface.GetState_CursorClickPositionX(),
				Y = viewInterface.GetState_CursorClickPositionY(),
				ChooseLocation = chooseLocation,
				ClickAndHold = IoCProvider.Resolve<ISchematicUtils>().GetProcessLaunchedByClickAndHold()
			};
			return data.ToString();
		}

		public void DragSingleItem()
		{
			if (!(view is ISCH_GraphicalViewInterface viewInterface) || ViewOnly())
			{
				return;
			}
			IAnalyticsSch service = IoCProvider.ResolveOptional<IAnalyticsSch>();
			service?.FeatureTracker().DragBegin();
			try
			{
				IMacroManager macroManager = IoCProvider.ResolveOptional<IClient>()?.GetMacroManager();
				if (macroManager != null && (int)macroManager.GetState() == 2)
				{
					macroManager.AddRecord(IoCProvider.Resolve<IServerModule>().GetModuleName(), "DRAG", GetObjectDraggerData("SingleObjects", chooseLocation: false));
				}
				// The raw cursor with a gridded hit test is tried first. The gridded cursor is
				// tried only if that finds nothing.
				if (!PerformDragSingleItem(viewInterface.GetState_Cursor(), griddedCursor: true))
				{
					PerformDragSingleItem(viewInterface.GetState_GriddedCursor());
				}
			}
			finally
			{
				service?.FeatureTracker().DragEnd();
			}
		}

		public void DragItems()
		{
			if (!(view is ISCH_GraphicalViewInterface viewInterface) || ViewOnly())
			{
				return;
			}
			TLocation location = default(TLocation);
			// Repeats until the user cancels the location prompt. Each pick is a separate drag
			// with its own analytics bracket, and undo is flushed after each one.
			while (AdvSchUtils.ChooseLocation(viewInterface, ref location, MessageChooseObjectToDrag))
			{
				IAnalyticsSch service = IoCProvider.ResolveOptional<IAnalyticsSch>();
				service?.FeatureTracker().DragBegin();
				try
				{
					IMacroManager macroManager = IoCProvider.ResolveOptional<IClient>()?.GetMacroManager();
					if (macroManager != null && (int)macroManager.GetState() == 2)
					{
						macroManager.AddRecord(IoCProvider.Resolve<IServerModule>().GetModuleName(), "DRAG", GetObjectDraggerData("MultipleObjects", chooseLocation: false));
					}
					PerformDragSingleItem(location);
					AdvSchUtils.FlushUndoIfNotGroupUndo(false);
				}
				finally
				{
					service?.FeatureTracker().DragEnd();
				}
			}
		}

		public void SelectionDrag(bool chooseLocation, bool griddedCursor = false)
		{
			if (!(view is ISCH_GraphicalViewInterface viewInterface) || ViewOnly())
			{
				return;
			}
			TLocation location = default(TLocation);
			// Without chooseLocation no prompt is shown and the drag starts at once.
			if (!chooseLocation || AdvSchUtils.ChooseLocation(viewInterface, ref location, MessageChooseDragSelectionReference))
			{
				IAnalyticsSch service = IoCProvider.ResolveOptional<IAnalyticsSch>();
				service?.FeatureTracker().DragBegin();
				try
				{
					IMacroManager macroManager = IoCProvider.ResolveOptional<IClient>()?.GetMacroManager();
					if (macroManager != null && (int)macroManager.GetState() == 2)
					{
						macroManager.AddRecord(IoCProvider.Resolve<IServerModule>().GetModuleName(), "DRAG", GetObjectDraggerData("SelectedObjects", chooseLocation));
					}
					ISchDocument iData = document.GetIData();
					if (iData != null && !iData.IsInEditorView())
					{
						return;
					}
					// The hit test uses the current cursor, not the chosen reference location, and
					// never asks the user to pick.
					IGraphicalObject gObject = GetObjectUnderMouseClick(iData, viewInterface.GetState_Cursor(), griddedCursor);
					IDragGroup dragGroup = CreateDragGroup(document, true);
					dragGroup.SetupToMoveObject(gObject);
					bool proceed = true;
					if (dragGroup.HasLockedObject())
					{
						// After the prompt the cursor returns to the chosen location, or to the
						// gridded cursor when no location was chosen.
						TLocation cursorLocation = chooseLocation ? location : viewInterface.GetState_GriddedCursor();
						proceed = DXP.Utils.ConfirmNoYes("Drag group contains locked primitives.  Continue?");
						viewInterface.SetState_PhysicalCursorXY(cursorLocation.X, cursorLocation.Y);
					}
					if (proceed)
					{
						ExecuteDragProcess(viewInterface, dragGroup);
					}
				}
				finally
				{
					service?.FeatureTracker().DragEnd();
				}
			}
		}

		/// <summary>
		/// Builds a hit test of accessible objects at the location and drops non-selectable ones.
		/// It then returns the top object, or lets the user pick among overlapping ones.
		/// </summary>
		private IGraphicalObject GetObjectUnderMouseClick(ISchDocument schDocument, TLocation location, bool griddedCursor = false, bool shouldAskUser = false)
		{
			ISchHitTest schHitTest = IoCProvider.Resolve<ISchematicUtils>().CreateAccessibleObjectsHitTest_GriddedCursor(schDocument, location, griddedCursor);
			schHitTest.RemoveNonSelectableObjects();
			if (!shouldAskUser)
			{
				return schHitTest.GetTopObject();
			}
			return schHitTest.GetObject_AskUserIfAmbiguous();
		}
	}
}
