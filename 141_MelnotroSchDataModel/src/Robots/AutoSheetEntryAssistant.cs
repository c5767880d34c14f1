/*
 * Adds a sheet entry automatically when an interactive wire placement ends on a sheet symbol, but
 * only while the auto sheet entries preference is on. Handle_InteractivePlacementSuccess hit-tests
 * the wire's end point for a sheet symbol. GetSideAndDistanceFromTop then picks the symbol's edge
 * and snaps the wire end onto it. GetNameAndIoType builds a temporary data-model document through
 * a spatial analysis context to find the wire's net. That net's objects give the entry's name by a
 * fixed priority and its IO type by a majority vote over ports, sheet entries or pins. The new
 * entry is added to the symbol, placed from side and distance, and passed to the robot manager's
 * SendMessage.
 */
using System;
using System.Linq;
using Melnotro.Edp.Classes.Utils;
using Melnotro.Sch.Base;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Interfaces;
using Basic;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using RT_Workspace;
using Rt_Schematic;
using rt_basic;
using SCHInterfaces;
namespace Melnotro.Sch.DataModel.Robots
{
	public class AutoSheetEntryAssistant : AbstractAssistant
	{
		public AutoSheetEntryAssistant(IAssistantContext assistantContext)
			: base(assistantContext)
		{
		}
		/// <summary>
		/// Accepts any edit-object notification; Handle_InteractivePlacementSuccess repeats the
		/// cast and does its own filtering.
		/// </summary>
		public override bool CanHandleNotification(IAssistantNotification aNotification)
		{
			IEditObjectNotification editNotification = aNotification as IEditObjectNotification;
			return (editNotification != null);
		}
		protected override void Handle_InteractivePlacementSuccess(IAssistantNotification aNotification)
		{
			string aNetName = "";
			TPortIO aIOType = TPortIO.ePortUnspecified;
			// The preference is checked first, so nothing is hit-tested or analysed when auto
			// sheet entries are off.
			if (!context.Preferences.Get_AutoSheetEntries())
			{
				return;
			}
			IEditObjectNotification editNotification = aNotification as IEditObjectNotification;
			if (editNotification == null)
			{
				return;
			}
			IWire wire = editNotification.GetState_GraphicalObject() as IWire;
			// Only a wire with at least two vertices is handled; any other placed object is
			// ignored.
			if (wire == null || ((IStructuredConstraintedObject)wire).GetState_VerticesCount() < 2)
			{
				return;
			}
			ISchDocument schDocument = default(ISchDocument);
			if (wire != null)
			{
				schDocument = wire.GetOwnerDocumentExt();
			}

			// Builds a new sheet entry by replicating the factory's global sheet-entry object in
			// the document's unit system. It captures schDocument and is called only after the
			// null check below.
			ISchSheetEntry CreateSheetEntry()
			{
				return (ISchSheetEntry)((IBasicContainer)context.ObjectsFactory.GetGlobalObject(TObjectId.eSheetEntry, schDocument.GetState_UnitSystem(), (TExtendedObjectId)0)).I_Replicate_ForgetOriginal();
			}

			if (schDocument == null)
				return;

			// This reads the vertex at index VerticesCount, the same vertex that is snapped and
			// used for the entry location below. If a sheet entry rather than a symbol is topmost
			// there, the cast yields null and nothing is created.
			ISchSheetSymbol sheetSymbol = GetSheetSymbolAtLocation(schDocument, wire.GetState_Vertex(((IStructuredConstraintedObject)wire).GetState_VerticesCount()));
			if (sheetSymbol == null)
			{
				return;
			}
			TLeftRightSide aSide = TLeftRightSide.eLeftSide;
			int aDistanceFromTop = 0;
			TLocation aLocation = wire.GetState_Vertex(((IStructuredConstraintedObject)wire).GetState_VerticesCount());
			// aLocation is passed by ref and comes back snapped onto the chosen edge; writing it
			// back into the wire keeps the wire end on the new entry.
			GetSideAndDistanceFromTop(sheetSymbol, ref aLocation, ref aSide, ref aDistanceFromTop);
			((IStructuredConstraintedObject)wire).SetState_Vertex(((IStructuredConstraintedObject)wire).GetState_VerticesCount(), aLocation);
			// Name and IO type are looked up after the wire end has been moved, so the spatial
			// analysis sees the snapped geometry.
			GetNameAndIoType(schDocument, wire, ref aNetName, ref aIOType);
			ISchSheetEntry sheetEntry = CreateSheetEntry();
			sheetEntry.SetState_Name(aNetName);
			((IBasicContainer)sheetSymbol).AddContainedObject((IBasicContainer)(object)sheetEntry);
			sheetEntry.SetState_Side(aSide);
			sheetEntry.SetState_DistanceFromTop(aDistanceFromTop);
			sheetEntry.SetState_IOType(aIOType);
			((IGraphicalObject)sheetEntry).SetState_Location(((IStructuredConstraintedObject)wire).GetState_Vertex(((IStructuredConstraintedObject)wire).GetState_VerticesCount()));
			sheetEntry.SetLocationFromSideAndDistanceFromTop((IRectangularEntryContainer)sheetSymbol);
			context.RobotManager.SendMessage(sheetSymbol, unchecked((nint)0), (ushort)1, sheetEntry);
		}
		/// <summary>
		/// The hit test also includes sheet entries, so an entry lying over the point hides the
		/// symbol: the top object fails the cast and null is returned.
		/// </summary>
		private ISchSheetSymbol GetSheetSymbolAtLocation(ISchDocument aDocument, TLocation aLocation)
		{
			TObjectSet aFilter = new TObjectSet(Rt_Schematic.Consts.SheetSymbolObjectsArray.Concat(Rt_Schematic.Consts.SheetEntryObjectsArray).ToArray());
			TObjectSet aTest = default(TObjectSet);
			return ((ISpatialIterator)context.SchematicUtils.CreateAccessibleObjectsHitTest_Filtered((IGraphicalObject)(object)aDocument, aLocation, ref aFilter, ref aTest)).GetTopObject() as ISchSheetSymbol;
		}
		/// <summary>
		/// Uses the same filtered hit test as GetSheetSymbolAtLocation, keeping the top object only
		/// when it is a sheet entry.
		/// </summary>
		private ISchSheetEntry GetSheetEntryAtLocation(ISchDocument aDocument, TLocation aLocation)
		{
			TObjectSet aFilter = new TObjectSet(Rt_Schematic.Consts.SheetSymbolObjectsArray.Concat(Rt_Schematic.Consts.SheetEntryObjectsArray).ToArray());
			TObjectSet aTest = default(TObjectSet);
			return ((ISpatialIterator)context.SchematicUtils.CreateAccessibleObjectsHitTest_Filtered((IGraphicalObject)(object)aDocument, aLocation, ref aFilter, ref aTest)).GetTopObject() as ISchSheetEntry;
		}
		/// <summary>
		/// An exact match on an edge coordinate wins in the order left, right, top, bottom and
		/// leaves the point unchanged. Otherwise the nearest edge is chosen and the point is moved
		/// onto it. A null symbol yields the left side and distance 0.
		/// </summary>
		private static void GetSideAndDistanceFromTop(ISchSheetSymbol aSheetSymbol, ref TLocation aLocation, ref TLeftRightSide aSide, ref int aDistanceFromTop)
		{
			aSide = TLeftRightSide.eLeftSide;
			aDistanceFromTop = 0;
			if (aSheetSymbol == null)
			{
				return;
			}
			TCoordRect bounds = ((IBasicGraphicalObject)aSheetSymbol).GetState_OwnBoundingRectangle();
			if (aLocation.X == bounds.Left)
			{
				aSide = TLeftRightSide.eLeftSide;
			}
			else if (aLocation.X == bounds.Right)
			{
				aSide = TLeftRightSide.eRightSide;
			}
			else if (aLocation.Y == bounds.Top)
			{
				aSide = TLeftRightSide.eTopSide;
			}
			else if (aLocation.Y == bounds.Bottom)
			{
				aSide = TLeftRightSide.eBottomSide;
			}
			else
			{
				// Strict less-than means a tie keeps the earlier edge. Example: bounds Left 100,
				// Right 500, Top 800, Bottom 400 and point (120, 600) give distances 20, 380, 200
				// and 200, so left wins and X becomes 100.
				double shortestDistance = 2147483647.0;
				double distance = GeometryUtils.PointToLineDist((double)aLocation.X, (double)aLocation.Y, (double)bounds.Left, (double)bounds.Top, (double)bounds.Left, (double)bounds.Bottom);
				if (distance < shortestDistance)
				{
					aSide = TLeftRightSide.eLeftSide;
					shortestDistance = distance;
				}
				distance = GeometryUtils.PointToLineDist((double)aLocation.X, (double)aLocation.Y, (double)bounds.Right, (double)bounds.Top, (double)bounds.Right, (double)bounds.Bottom);
				if (distance < shortestDistance)
				{
					aSide = TLeftRightSide.eRightSide;
					shortestDistance = distance;
				}
				distance = GeometryUtils.PointToLineDist((double)aLocation.X, (double)aLocation.Y, (double)bounds.Left, (double)bounds.Top, (double)bounds.Right, (double)bounds.Top);
				if (distance < shortestDistance)
				{
					aSide = TLeftRightSide.eTopSide;
					shortestDistance = distance;
				}
				distance = GeometryUtils.PointToLineDist((double)aLocation.X, (double)aLocation.Y, (double)bounds.Left, (double)bounds.Bottom, (double)bounds.Right, (double)bounds.Bottom);
				if (distance < shortestDistance)
				{
					aSide = TLeftRightSide.eBottomSide;
				}
				// The cases assign the left, right, top and bottom bound in that order, changing
				// one coordinate of the point.
				switch ((int)aSide)
				{
				case 0:
					aLocation.X = bounds.Left;
					break;
				case 1:
					aLocation.X = bounds.Right;
					break;
				case 2:
					aLocation.Y = bounds.Top;
					break;
				case 3:
					aLocation.Y = bounds.Bottom;
					break;
				}
			}

			// The distance is measured from the symbol's location, not from its bounding
			// rectangle. It runs along Y for the left and right edges and along X otherwise; for
			// example, symbol Y 1000 and point Y 700 give 300.
			if (aSide == TLeftRightSide.eLeftSide || aSide == TLeftRightSide.eRightSide)
			{
				aDistanceFromTop = Math.Abs(((IBasicGraphicalObject)aSheetSymbol).GetState_Location().Y - aLocation.Y);
			}
			else
			{
				aDistanceFromTop = Math.Abs(((IBasicGraphicalObject)aSheetSymbol).GetState_Location().X - aLocation.X);
			}
		}
		/// <summary>
		/// Each name helper returns "" for a null item and falls back to DM_Id when the item's own
		/// text is null or empty.
		/// </summary>
		private static string GetPinName(INetItem aPin)
		{
			string name = "";
			if (aPin == null)
			{
				return name;
			}
			name = aPin.DM_PinName();
			if (string.IsNullOrEmpty(name))
			{
				name = aPin.DM_Id();
			}
			return name;
		}
		private static string GetNetLabelName(INetItem aNetLabel)
		{
			string name = "";
			if (aNetLabel == null)
			{
				return name;
			}
			name = aNetLabel.DM_NetLabelText();
			if (string.IsNullOrEmpty(name))
			{
				name = aNetLabel.DM_Id();
			}
			return name;
		}
		private static string GetPortName(INetItem aPort)
		{
			string name = "";
			if (aPort == null)
			{
				return name;
			}
			name = aPort.DM_PortName();
			if (string.IsNullOrEmpty(name))
			{
				name = aPort.DM_Id();
			}
			return name;
		}
		private static string GetSheetEntryName(INetItem aSheetEntry)
		{
			string name = "";
			if (aSheetEntry == null)
			{
				return name;
			}
			name = aSheetEntry.DM_SheetName();
			if (string.IsNullOrEmpty(name))
			{
				name = aSheetEntry.DM_Id();
			}
			return name;
		}
		private static string GetCrossSheetConnectorName(ICrossSheet aCrossSheet)
		{
			string name = "";
			if (aCrossSheet == null)
			{
				return name;
			}
			name = aCrossSheet.DM_CrossSheetText();
			if (string.IsNullOrEmpty(name))
			{
				name = aCrossSheet.DM_Id();
			}
			return name;
		}
		private static string GetPowerObjectName(INetItem aPowerObject)
		{
			string name = "";
			if (aPowerObject == null)
			{
				return name;
			}
			name = aPowerObject.DM_PowerText();
			if (string.IsNullOrEmpty(name))
			{
				name = aPowerObject.DM_Id();
			}
			return name;
		}
		/// <summary>
		/// Takes the first item of the first non-empty group, in the order net labels, ports, sheet
		/// entries, pins, cross-sheet connectors, power objects; with none of them the name stays
		/// empty.
		/// </summary>
		private static string GetNameFromNetObjects(INet aNet)
		{
			string name = "";
			if (aNet.DM_NetLabelCount() != 0)
			{
				name = GetNetLabelName(aNet.DM_NetLabels(0));
			}
			else if (aNet.DM_PortCount() != 0)
			{
				name = GetPortName(aNet.DM_Ports(0));
			}
			else if (aNet.DM_SheetEntryCount() != 0)
			{
				name = GetSheetEntryName(aNet.DM_SheetEntrys(0));
			}
			else if (aNet.DM_PinCount() != 0)
			{
				name = GetPinName(aNet.DM_Pins(0));
			}
			else if (aNet.DM_CrossSheetConnectorCount() != 0)
			{
				name = GetCrossSheetConnectorName(aNet.DM_CrossSheetConnectors(0));
			}
			else if (aNet.DM_PowerObjectCount() != 0)
			{
				name = GetPowerObjectName(aNet.DM_PowerObjects(0));
			}
			return name;
		}
		/// <summary>
		/// Maps by underlying value: 0 to input, 1 to bidirectional and 2 to output. Values 3 to 7
		/// and any other value give unspecified.
		/// </summary>
		private static TPortIO PinElectricalToPortIo(TPinElectrical aPinElectrical)
		{
			TPortIO result = TPortIO.ePortUnspecified;
			switch ((int)aPinElectrical)
			{
			case 0:
				result = TPortIO.ePortInput;
				break;
			case 1:
				result = TPortIO.ePortBidirectional;
				break;
			case 2:
				result = TPortIO.ePortOutput;
				break;
			case 3:
				result = TPortIO.ePortUnspecified;
				break;
			case 4:
				result = TPortIO.ePortUnspecified;
				break;
			case 5:
				result = TPortIO.ePortUnspecified;
				break;
			case 6:
				result = TPortIO.ePortUnspecified;
				break;
			case 7:
				result = TPortIO.ePortUnspecified;
				break;
			}
			return result;
		}
		/// <summary>
		/// Remaps by underlying value: 0 to unspecified, 1 to input, 2 to output and 3 to
		/// bidirectional. Any other value is returned unchanged.
		/// </summary>
		private static TPortIO InvertPortIo(TPortIO aPortIo)
		{
			TPortIO result = aPortIo;
			switch ((int)aPortIo)
			{
			case 0:
				result = TPortIO.ePortUnspecified;
				break;
			case 1:
				result = TPortIO.ePortInput;
				break;
			case 2:
				result = TPortIO.ePortOutput;
				break;
			case 3:
				result = TPortIO.ePortBidirectional;
				break;
			}
			return result;
		}
		/// <summary>
		/// Counts one vote in the bucket indexed by the port IO's underlying value, so the array
		/// must cover every value the two mappings can produce.
		/// </summary>
		private static void UpdatePortIoCount(TPinElectrical pinElectrical, bool aInvert, int[] aPortIoCount)
		{
			TPortIO aPortIo = PinElectricalToPortIo(pinElectrical);
			if (aInvert)
			{
				aPortIo = InvertPortIo(aPortIo);
			}
			aPortIoCount[(int)aPortIo]++;
		}
		/// <summary>
		/// Only the first non-empty group votes. Ports vote as mapped, while sheet entries or pins
		/// pass their mapping through InvertPortIo. The array has one slot per TPortIO name.
		/// </summary>
		private static TPortIO GetIoFromNetObjects(INet aNet)
		{
			int portIoTypeCount = Enum.GetNames(typeof(TPortIO)).Length;
			int[] portIoCounts = new int[portIoTypeCount];
			if (aNet.DM_PortCount() != 0)
			{
				for (int i = 0; i < aNet.DM_PortCount(); i++)
				{
					UpdatePortIoCount(aNet.DM_Ports(i).DM_Electric(), aInvert: false, portIoCounts);
				}
			}
			else if (aNet.DM_SheetEntryCount() != 0)
			{
				for (int j = 0; j < aNet.DM_SheetEntryCount(); j++)
				{
					UpdatePortIoCount(aNet.DM_SheetEntrys(j).DM_Electric(), aInvert: true, portIoCounts);
				}
			}
			else if (aNet.DM_PinCount() != 0)
			{
				for (int k = 0; k < aNet.DM_PinCount(); k++)
				{
					UpdatePortIoCount(aNet.DM_Pins(k).DM_Electric(), aInvert: true, portIoCounts);
				}
			}
			int mostCommonPortIo = 0;
			int highestCount = 0;
			// The >= comparison lets a later index win ties: counts 0, 2, 2, 1 give index 2. When
			// nothing was counted every slot is 0, so the last index is returned.
			for (int l = 0; l < portIoTypeCount; l++)
			{
				if (portIoCounts[l] >= highestCount)
				{
					highestCount = portIoCounts[l];
					mostCommonPortIo = l;
				}
			}
			return (TPortIO)mostCommonPortIo;
		}
		/// <summary>
		/// The highlighter is released by the using block when the method ends. Only the first net
		/// found is used; if none is found, aNetName and aIOType keep the values they came in with.
		/// </summary>
		private void GetNameAndIoTypeFromSchObject(ISchDocument aDocument, IGraphicalObject aGraphicalObject, IDocument aDMScrapDocument, ref string aNetName, ref TPortIO aIOType)
		{
			using ComWrapper<ISchHighlighter> highlighter = new ComWrapper<ISchHighlighter>(context.SchDataModelHelper.CreateSchHighlighter(((ISchServerDocument)aDocument).ServerDocumentBasic(), true));
			SafeInterfaceList nets = new SafeInterfaceList();
			highlighter.Value.GetState_AllNetsOnDocumentForGraphicalObject(aGraphicalObject as ISch_GraphicalObject, aDMScrapDocument, (ISafeInterfaceList)(object)nets);
			if (((ISafeInterfaceList)nets).GetCount_ISafeInterfaceList() > 0)
			{
				INet net = ((ISafeInterfaceList)nets).First_ISafeInterfaceList() as INet;
				aNetName = GetNameFromNetObjects(net);
				aIOType = GetIoFromNetObjects(net);
			}
		}
		private void GetNameAndIoType(ISchDocument aDocument, IWire aWire, ref string aNetName, ref TPortIO aIoType)
		{
			// The outputs are reset first, so every early return yields an empty name and an
			// unspecified IO type.
			aNetName = "";
			aIoType = TPortIO.ePortUnspecified;
			if (!DocumentUtils.IsDocumentObjectIdEx(aDocument, out var aObjectId))
				return;

			IDocument dmDocument = null;
			var state_DocumentName = aDocument.GetState_DocumentName();
			// The context is created under the document name and must be destroyed under the same
			// name; the finally block does this even when analysis or DM generation throws.
			var spatialAnalysisContextsManager = context.SpatialAnalysisContextsManager.Invoke(aObjectId);
			var spatialAnalysisContext = spatialAnalysisContextsManager.CreateContext(state_DocumentName);
			try
			{
				if (spatialAnalysisContext != null)
				{
					// The wire is registered before analysis so that the generated data-model
					// document reflects its current geometry.
					spatialAnalysisContext.RegisterObjectToBeUpdated((IGraphicalObject)aWire);
					spatialAnalysisContext.PerformSpatialAnalysis();
					dmDocument = spatialAnalysisContext.GenerateDMDocument();
				}
			}
			finally
			{
				if (spatialAnalysisContext != null)
				{
					spatialAnalysisContextsManager.DestroyContext(state_DocumentName);
				}
			}

			if (dmDocument == null)
				return;

			GetNameAndIoTypeFromSchObject(aDocument, aWire, dmDocument, ref aNetName, ref aIoType);
			// For a wire with object id 20 whose net name contains no "..", a sheet entry under
			// vertex 1 is queried as well. If that entry lies on a net, its name and IO type
			// replace those found for the wire.
			if ((int)aWire.GetState_ObjectId() == 20 && aNetName.IndexOf("..",StringComparison.Ordinal) == -1)
			{
				ISchSheetEntry sheetEntryAtLocation = GetSheetEntryAtLocation(aDocument, aWire.GetState_Vertex(1));
				if (sheetEntryAtLocation != null)
				{
					GetNameAndIoTypeFromSchObject(aDocument, (IGraphicalObject)(object)sheetEntryAtLocation, dmDocument, ref aNetName, ref aIoType);
				}
			}
		}
	}
}
