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
		public override bool CanHandleNotification(IAssistantNotification aNotification)
		{
			IEditObjectNotification val = aNotification as IEditObjectNotification;
			return (val != null);
		}
		/// <summary>
		/// Runs only when the auto sheet entries preference is on and the placed object is a wire
		/// with at least two vertices whose last vertex lies on a sheet symbol.
		/// </summary>
		protected override void Handle_InteractivePlacementSuccess(IAssistantNotification aNotification)
		{
			string aNetName = "";
			TPortIO aIOType = (TPortIO)0;
			if (!context.Preferences.Get_AutoSheetEntries())
			{
				return;
			}
			IEditObjectNotification val = aNotification as IEditObjectNotification;
			if (val == null)
			{
				return;
			}
			IWire val2 = val.GetState_GraphicalObject() as IWire;
			if (val2 == null || ((IStructuredConstraintedObject)val2).GetState_VerticesCount() < 2)
			{
				return;
			}
			ISchDocument schDocument = default(ISchDocument);
			if (val2 != null)
			{
				schDocument = val2.GetOwnerDocumentExt();
			}

			ISchSheetEntry CreateSheetEntry()
			{
				return (ISchSheetEntry)((IBasicContainer)context.ObjectsFactory.GetGlobalObject((TObjectId)40, schDocument.GetState_UnitSystem(), (TExtendedObjectId)0)).I_Replicate_ForgetOriginal();
			}

			if (schDocument == null)
				return;

			// Vertices are counted from 1, so this index is the wire's end point.
			ISchSheetSymbol val3 = GetSheetSymbolAtLocation(schDocument, val2.GetState_Vertex(((IStructuredConstraintedObject)val2).GetState_VerticesCount()));
			if (val3 == null)
			{
				return;
			}
			TLeftRightSide aSide = (TLeftRightSide)0;
			int aDistanceFromTop = 0;
			TLocation aLocation = val2.GetState_Vertex(((IStructuredConstraintedObject)val2).GetState_VerticesCount());
			// aLocation may be snapped onto the symbol edge here; the next line writes it back so
			// the wire ends exactly on the entry.
			GetSideAndDistanceFromTop(val3, ref aLocation, ref aSide, ref aDistanceFromTop);
			((IStructuredConstraintedObject)val2).SetState_Vertex(((IStructuredConstraintedObject)val2).GetState_VerticesCount(), aLocation);
			GetNameAndIoType(schDocument, val2, ref aNetName, ref aIOType);
			ISchSheetEntry val4 = CreateSheetEntry();
			val4.SetState_Name(aNetName);
			((IBasicContainer)val3).AddContainedObject((IBasicContainer)(object)val4);
			val4.SetState_Side(aSide);
			val4.SetState_DistanceFromTop(aDistanceFromTop);
			val4.SetState_IOType(aIOType);
			((IGraphicalObject)val4).SetState_Location(((IStructuredConstraintedObject)val2).GetState_Vertex(((IStructuredConstraintedObject)val2).GetState_VerticesCount()));
			// Final position is recomputed from side and offset relative to the symbol, replacing
			// the raw location set above.
			val4.SetLocationFromSideAndDistanceFromTop((IRectangularEntryContainer)val3);
			// Tells the robot manager about the entry added to the symbol.
			context.RobotManager.SendMessage(val3, unchecked((nint)0), (ushort)1, val4);
		}
		private ISchSheetSymbol GetSheetSymbolAtLocation(ISchDocument aDocument, TLocation aLocation)
		{
			// Sheet entries are in the filter too, so a hit on an entry is the top object; the
			// cast to ISchSheetSymbol then gives null there.
			TObjectSet aFilter = new TObjectSet(Rt_Schematic.Consts.SheetSymbolObjectsArray.Concat(Rt_Schematic.Consts.SheetEntryObjectsArray).ToArray());
			TObjectSet aTest = default(TObjectSet);
			return ((ISpatialIterator)context.SchematicUtils.CreateAccessibleObjectsHitTest_Filtered((IGraphicalObject)(object)aDocument, aLocation, ref aFilter, ref aTest)).GetTopObject() as ISchSheetSymbol;
		}
		private ISchSheetEntry GetSheetEntryAtLocation(ISchDocument aDocument, TLocation aLocation)
		{
			TObjectSet aFilter = new TObjectSet(Rt_Schematic.Consts.SheetSymbolObjectsArray.Concat(Rt_Schematic.Consts.SheetEntryObjectsArray).ToArray());
			TObjectSet aTest = default(TObjectSet);
			return ((ISpatialIterator)context.SchematicUtils.CreateAccessibleObjectsHitTest_Filtered((IGraphicalObject)(object)aDocument, aLocation, ref aFilter, ref aTest)).GetTopObject() as ISchSheetEntry;
		}
		/// <summary>
		/// Snaps aLocation onto the sheet symbol's bounding rectangle and reports which edge it is
		/// on and the offset along that edge. A point already on an edge keeps its coordinates;
		/// otherwise it is moved onto the nearest edge line. On a null symbol both outputs stay 0
		/// and aLocation is unchanged.
		/// </summary>
		private static void GetSideAndDistanceFromTop(ISchSheetSymbol aSheetSymbol, ref TLocation aLocation, ref TLeftRightSide aSide, ref int aDistanceFromTop)
		{
			aSide = (TLeftRightSide)0;
			aDistanceFromTop = 0;
			if (aSheetSymbol == null)
			{
				return;
			}
			TCoordRect val = ((IBasicGraphicalObject)aSheetSymbol).GetState_OwnBoundingRectangle();
			if (aLocation.X == val.Left)
			{
				aSide = (TLeftRightSide)0;
			}
			else if (aLocation.X == val.Right)
			{
				aSide = (TLeftRightSide)1;
			}
			else if (aLocation.Y == val.Top)
			{
				aSide = (TLeftRightSide)2;
			}
			else if (aLocation.Y == val.Bottom)
			{
				aSide = (TLeftRightSide)3;
			}
			else
			{
				// Start above any real edge distance so the first comparison always wins.
				double num = 2147483647.0;
				double num2 = GeometryUtils.PointToLineDist((double)aLocation.X, (double)aLocation.Y, (double)val.Left, (double)val.Top, (double)val.Left, (double)val.Bottom);
				if (num2 < num)
				{
					aSide = (TLeftRightSide)0;
					num = num2;
				}
				num2 = GeometryUtils.PointToLineDist((double)aLocation.X, (double)aLocation.Y, (double)val.Right, (double)val.Top, (double)val.Right, (double)val.Bottom);
				if (num2 < num)
				{
					aSide = (TLeftRightSide)1;
					num = num2;
				}
				num2 = GeometryUtils.PointToLineDist((double)aLocation.X, (double)aLocation.Y, (double)val.Left, (double)val.Top, (double)val.Right, (double)val.Top);
				if (num2 < num)
				{
					aSide = (TLeftRightSide)2;
					num = num2;
				}
				num2 = GeometryUtils.PointToLineDist((double)aLocation.X, (double)aLocation.Y, (double)val.Left, (double)val.Bottom, (double)val.Right, (double)val.Bottom);
				// Strict less-than means a tie keeps the edge tested first, in the order left,
				// right, top, bottom.
				if (num2 < num)
				{
					aSide = (TLeftRightSide)3;
				}
				switch ((int)aSide)
				{
				case 0:
					aLocation.X = val.Left;
					break;
				case 1:
					aLocation.X = val.Right;
					break;
				case 2:
					aLocation.Y = val.Top;
					break;
				case 3:
					aLocation.Y = val.Bottom;
					break;
				}
			}

			// Sides 0 and 1 are the vertical edges, so the offset is measured in Y from the
			// symbol's location; sides 2 and 3 measure it in X. Math.Abs keeps the distance
			// positive whichever way the axis runs.
			if ((int)aSide == 0 || aSide == (TLeftRightSide)1)
			{
				aDistanceFromTop = Math.Abs(((IBasicGraphicalObject)aSheetSymbol).GetState_Location().Y - aLocation.Y);
			}
			else
			{
				aDistanceFromTop = Math.Abs(((IBasicGraphicalObject)aSheetSymbol).GetState_Location().X - aLocation.X);
			}
		}
		/// <summary>
		/// Each name helper falls back to DM_Id when the displayed text is null or empty, and
		/// returns "" for a null item.
		/// </summary>
		private static string GetPinName(INetItem aPin)
		{
			string text = "";
			if (aPin == null)
			{
				return text;
			}
			text = aPin.DM_PinName();
			if (string.IsNullOrEmpty(text))
			{
				text = aPin.DM_Id();
			}
			return text;
		}
		private static string GetNetLabelName(INetItem aNetLabel)
		{
			string text = "";
			if (aNetLabel == null)
			{
				return text;
			}
			text = aNetLabel.DM_NetLabelText();
			if (string.IsNullOrEmpty(text))
			{
				text = aNetLabel.DM_Id();
			}
			return text;
		}
		private static string GetPortName(INetItem aPort)
		{
			string text = "";
			if (aPort == null)
			{
				return text;
			}
			text = aPort.DM_PortName();
			if (string.IsNullOrEmpty(text))
			{
				text = aPort.DM_Id();
			}
			return text;
		}
		private static string GetSheetEntryName(INetItem aSheetEntry)
		{
			string text = "";
			if (aSheetEntry == null)
			{
				return text;
			}
			text = aSheetEntry.DM_SheetName();
			if (string.IsNullOrEmpty(text))
			{
				text = aSheetEntry.DM_Id();
			}
			return text;
		}
		private static string GetCrossSheetConnectorName(ICrossSheet aCrossSheet)
		{
			string text = "";
			if (aCrossSheet == null)
			{
				return text;
			}
			text = aCrossSheet.DM_CrossSheetText();
			if (string.IsNullOrEmpty(text))
			{
				text = aCrossSheet.DM_Id();
			}
			return text;
		}
		private static string GetPowerObjectName(INetItem aPowerObject)
		{
			string text = "";
			if (aPowerObject == null)
			{
				return text;
			}
			text = aPowerObject.DM_PowerText();
			if (string.IsNullOrEmpty(text))
			{
				text = aPowerObject.DM_Id();
			}
			return text;
		}
		/// <summary>
		/// The name comes from the first object of the first non-empty group, in the order net
		/// labels, ports, sheet entries, pins, cross-sheet connectors, power objects. An empty net
		/// gives "".
		/// </summary>
		private static string GetNameFromNetObjects(INet aNet)
		{
			string text = "";
			if (aNet.DM_NetLabelCount() != 0)
			{
				text = GetNetLabelName(aNet.DM_NetLabels(0));
			}
			else if (aNet.DM_PortCount() != 0)
			{
				text = GetPortName(aNet.DM_Ports(0));
			}
			else if (aNet.DM_SheetEntryCount() != 0)
			{
				text = GetSheetEntryName(aNet.DM_SheetEntrys(0));
			}
			else if (aNet.DM_PinCount() != 0)
			{
				text = GetPinName(aNet.DM_Pins(0));
			}
			else if (aNet.DM_CrossSheetConnectorCount() != 0)
			{
				text = GetCrossSheetConnectorName(aNet.DM_CrossSheetConnectors(0));
			}
			else if (aNet.DM_PowerObjectCount() != 0)
			{
				text = GetPowerObjectName(aNet.DM_PowerObjects(0));
			}
			return text;
		}
		/// <summary>
		/// Electrical types 3 to 7 all fall back to TPortIO 0; any value outside 0 to 7 does too.
		/// </summary>
		private static TPortIO PinElectricalToPortIo(TPinElectrical aPinElectrical)
		{
			TPortIO result = (TPortIO)0;
			switch ((int)aPinElectrical)
			{
			case 0:
				result = (TPortIO)2;
				break;
			case 1:
				result = (TPortIO)3;
				break;
			case 2:
				result = (TPortIO)1;
				break;
			case 3:
				result = (TPortIO)0;
				break;
			case 4:
				result = (TPortIO)0;
				break;
			case 5:
				result = (TPortIO)0;
				break;
			case 6:
				result = (TPortIO)0;
				break;
			case 7:
				result = (TPortIO)0;
				break;
			}
			return result;
		}
		/// <summary>
		/// Swaps 1 and 2 and leaves 0 and 3 as they are.
		/// </summary>
		private static TPortIO InvertPortIo(TPortIO aPortIo)
		{
			TPortIO result = aPortIo;
			switch ((int)aPortIo)
			{
			case 0:
				result = (TPortIO)0;
				break;
			case 1:
				result = (TPortIO)2;
				break;
			case 2:
				result = (TPortIO)1;
				break;
			case 3:
				result = (TPortIO)3;
				break;
			}
			return result;
		}
		private static void UpdatePortIoCount(TPinElectrical pinElectrical, bool aInvert, int[] aPortIoCount)
		{
			TPortIO aPortIo = PinElectricalToPortIo(pinElectrical);
			if (aInvert)
			{
				aPortIo = InvertPortIo(aPortIo);
			}
			// Relies on every TPortIO value being below the number of enum names that sized the
			// array.
			aPortIoCount[(int)aPortIo]++;
		}
		/// <summary>
		/// Picks the direction that most of the net's ports, sheet entries or pins agree on. Only
		/// the first non-empty group is counted, in that order. Entries and pins are inverted
		/// because they face the other way from the new entry.
		/// </summary>
		private static TPortIO GetIoFromNetObjects(INet aNet)
		{
			int num = Enum.GetNames(typeof(TPortIO)).Length;
			int[] array = new int[num];
			if (aNet.DM_PortCount() != 0)
			{
				for (int i = 0; i < aNet.DM_PortCount(); i++)
				{
					UpdatePortIoCount(aNet.DM_Ports(i).DM_Electric(), aInvert: false, array);
				}
			}
			else if (aNet.DM_SheetEntryCount() != 0)
			{
				for (int j = 0; j < aNet.DM_SheetEntryCount(); j++)
				{
					UpdatePortIoCount(aNet.DM_SheetEntrys(j).DM_Electric(), aInvert: true, array);
				}
			}
			else if (aNet.DM_PinCount() != 0)
			{
				for (int k = 0; k < aNet.DM_PinCount(); k++)
				{
					UpdatePortIoCount(aNet.DM_Pins(k).DM_Electric(), aInvert: true, array);
				}
			}
			int num2 = 0;
			int num3 = 0;
			// The >= lets a later index win a tie, and with no votes at all the last TPortIO value
			// is returned, not 0.
			for (int l = 0; l < num; l++)
			{
				if (array[l] >= num3)
				{
					num3 = array[l];
					num2 = l;
				}
			}
			return (TPortIO)num2;
		}
		private void GetNameAndIoTypeFromSchObject(ISchDocument aDocument, IGraphicalObject aGraphicalObject, IDocument aDMScrapDocument, ref string aNetName, ref TPortIO aIOType)
		{
			using ComWrapper<ISchHighlighter> val = new ComWrapper<ISchHighlighter>(context.SchDataModelHelper.CreateSchHighlighter(((ISchServerDocument)aDocument).ServerDocumentBasic(), true));
			SafeInterfaceList val2 = new SafeInterfaceList();
			val.Value.GetState_AllNetsOnDocumentForGraphicalObject(aGraphicalObject as ISch_GraphicalObject, aDMScrapDocument, (ISafeInterfaceList)(object)val2);
			// Only the first net found is used; with none, the outputs keep their earlier values.
			if (((ISafeInterfaceList)val2).GetCount_ISafeInterfaceList() > 0)
			{
				INet val3 = ((ISafeInterfaceList)val2).First_ISafeInterfaceList() as INet;
				aNetName = GetNameFromNetObjects(val3);
				aIOType = GetIoFromNetObjects(val3);
			}
		}
		/// <summary>
		/// Builds a temporary spatial-analysis context for the document so the newly placed wire is
		/// included in the generated data-model document, and reads the net from that. On any early
		/// exit the outputs stay "" and 0.
		/// </summary>
		private void GetNameAndIoType(ISchDocument aDocument, IWire aWire, ref string aNetName, ref TPortIO aIoType)
		{
			aNetName = "";
			aIoType = (TPortIO)0;
			if (!DocumentUtils.IsDocumentObjectIdEx(aDocument, out var aObjectId))
				return;

			IDocument val = null;
			var state_DocumentName = aDocument.GetState_DocumentName();
			var spatialAnalysisContextsManager = context.SpatialAnalysisContextsManager.Invoke(aObjectId);
			var spatialAnalysisContext = spatialAnalysisContextsManager.CreateContext(state_DocumentName);
			try
			{
				if (spatialAnalysisContext != null)
				{
					spatialAnalysisContext.RegisterObjectToBeUpdated((IGraphicalObject)aWire);
					spatialAnalysisContext.PerformSpatialAnalysis();
					val = spatialAnalysisContext.GenerateDMDocument();
				}
			}
			finally
			{
				// The context is destroyed even if analysis throws, so no context stays registered
				// under the document name.
				if (spatialAnalysisContext != null)
				{
					spatialAnalysisContextsManager.DestroyContext(state_DocumentName);
				}
			}

			if (val == null)
				return;

			GetNameAndIoTypeFromSchObject(aDocument, aWire, val, ref aNetName, ref aIoType);
			// For object id 20, when the net name has no "..", a sheet entry under the wire's
			// first vertex is queried again and its net overrides the name and direction.
			if ((int)aWire.GetState_ObjectId() == 20 && aNetName.IndexOf("..",StringComparison.Ordinal) == -1)
			{
				ISchSheetEntry sheetEntryAtLocation = GetSheetEntryAtLocation(aDocument, aWire.GetState_Vertex(1));
				if (sheetEntryAtLocation != null)
				{
					GetNameAndIoTypeFromSchObject(aDocument, (IGraphicalObject)(object)sheetEntryAtLocation, val, ref aNetName, ref aIoType);
				}
			}
		}
	}
}
