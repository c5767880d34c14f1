/*
 * Keeps schematic ports of one or more documents in step with sheet entries. The constructor and
 * AddNewDocument gather top-level ports that are not compilation-masked from each document as
 * unmatched ports. AddPorts places new ports built from sheet entries on the first document.
 * EditPort and RemovePorts push changes back to existing ports in their own documents. Placement
 * goes through the gridded cursor and a selection move, and a failed move unregisters the new
 * ports again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.HierarchySynchronization.PortAdaptors;
using Melnotro.Sch.Interfaces;
using RT_ClientServerInterface;
using rt_basic;
using SCHInterfaces;
using Rt_Schematic;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.HierarchySynchronization.PortManagers;
internal sealed class SchematicPortManager : PortManager
{
	public SchematicPortManager(IServerDocument document, IRobotManager robotManager, IClient client, ISchDataModelHelper schDataModelHelper) : base(document)
	{
		this.robotManager = robotManager;
		this.client = client;
		this.schDataModelHelper = schDataModelHelper;
		GatherPortsFromDocument(document);
	}

	#region Overrides of PortManager
	public override bool SupportAdditionalDocument() => true;

	public override List<IAdaptedPort> AddPorts(IList<ISchSheetEntry> sheetEntryList)
	{
		// Null or empty input returns null, while a failed move further down returns an empty list
		// instead.
		if (sheetEntryList == null || sheetEntryList.Count == 0)
		{
			return null;
		}

		// New ports always go to the first tracked server document.
		var serverDocument = GetServerDocuments()[0];
		if (serverDocument is not ISCH_DocumentInterface schDocument)
		{
			return null;
		}

		var sheet    = schDocument.GetISchSheet();
		var graphics = schDocument.GetFirstGraphicalView();
		if (graphics == null)
		{
			return null;
		}

		var portList = new List<IAdaptedPort>();
		// The selection is cleared first, so only the ports created below are selected when the
		// selection move runs.
		sheet.GetState_SelectedObjects().Clear();
		graphics.UpdateLogicalCursorPosition();

		for (var i = 0; i < sheetEntryList.Count; ++i)
		{
			var sheetEntry = sheetEntryList[i];
			if (sheetEntry == null)
			{
				continue;
			}

			// Entries are spread along Y from the cursor in steps of 1000000 units. With three
			// entries, the first gets offset 2, the second 1 and the last 0.
			var offsetY = sheetEntryList.Count - 1 - i;

			var schPort = ObjectsFactory.Instance
				.GetGlobalCopy<ISchPort>(TObjectId.ePort, sheet.GetState_UnitSystem());
			schPort.SetState_Name(sheetEntry.ExtractPortName());
			schPort.SetState_HarnessType(sheetEntry.GetState_HarnessType());
			schPort.SetState_IOType(sheetEntry.GetState_IOType());

			var position = graphics.GetState_GriddedCursor();
			schPort.MoveToXY(position.X, position.Y + offsetY * 1000000);

			sheet.I_RegisterInDocument(schPort);
			schPort.SetState_Selection(true);

			var adaptedPort = new AdaptedPort(schPort);
			portList.Add(adaptedPort);
		}

		client?.ShowDocument(serverDocument);

		var cursor = graphics.GetState_GriddedCursor();
		var result = schDataModelHelper.ClipboardDoSelectionMove(cursor, schDocument, graphics);
		// The selection is cleared again after the move, whether or not it succeeded.
		sheet.GetState_SelectedObjects().Clear();

		if (result)
		{
			return portList;
		}

		// On failure, each newly registered port is unregistered and the emptied list is returned.
		foreach (var port in portList.Select(port => port.GetSchObjectHandle()).OfType<ISchPort>())
		{
			sheet.I_UnRegisterFromDocument(port);
		}

		portList.Clear();
		return portList;
	}

	public override bool RemovePorts(List<IAdaptedPort> portList)
	{
		if (portList == null)
		{
			return false;
		}

		var ports = portList.Select(port => port.GetSchObjectHandle()).OfType<ISchPort>();

		foreach (var schPort in ports)
		{
			var schDocument = schPort.GetOwnerDocumentExt();
			if (schDocument == null)
			{
				continue;
			}

			// Drawing is switched off around invalidation and unregistering and is turned back on
			// afterwards.
			schPort.SetEnableDraw(false);

			schPort.GraphicallyInvalidate();
			schDocument.I_UnRegisterFromDocument(schPort);
			schPort.SetEnableDraw(true);
		}

		// Base bookkeeping runs only after the ports have been detached from their documents.
		return base.RemovePorts(portList);
	}

	public override void EditPort(IPortSheetEntryLink portSheetEntryLink)
	{
		if (portSheetEntryLink == null)
		{
			return;
		}

		var port      = portSheetEntryLink.GetPort();
		var sheetEntry = portSheetEntryLink.GetSheetEntry();

		if (port.GetSchObjectHandle() is not ISchPort schPort)
		{
			return;
		}

		// The adapted port takes its values from the sheet entry first. The schematic port then
		// copies them inside a broadcast modify scope, which is null and skipped when there is no
		// robot manager.
		port.SetName(sheetEntry.ExtractPortName());
		port.SetIOType(sheetEntry.GetState_IOType());
		port.SetHarnessType(sheetEntry.GetState_HarnessType());

		using var scope = robotManager?.CreateBroadcastModifyScope(schPort);
		schPort.SetState_Name(port.GetName());
		schPort.SetState_IOType(port.GetIOType());
		schPort.SetState_HarnessType(port.GetHarnessType());
		schPort.GraphicallyInvalidate();
	}

	public override void AddNewDocument(IServerDocument document)
	{
		// Documents already tracked are skipped, so their ports are not gathered twice.
		if (GetServerDocuments().Contains(document))
		{
			return;
		}

		GetServerDocuments().Add(document);
		GatherPortsFromDocument(document);
	}

	#endregion

	#region Private Methods
	private void GatherPortsFromDocument(IServerDocument document)
	{
		if (document is not ISCH_DocumentInterface schDoc)
		{
			return;
		}

		var schPorts = SchIterator.GetObjects<ISchPort>(schDoc.GetIData(), TLookupDepth.eLookupFirstLevel, TObjectId.ePort)
		                     .Where(p => p.GetState_CompilationMasked() == false);

		foreach (var schPort in schPorts)
		{
			var adaptedPort = new AdaptedPort(schPort);
			AddUnmatchedPort(adaptedPort);
		}
	}
	#endregion

	#region Variables

	private readonly IRobotManager             robotManager;
	private readonly IClient                   client;
	private readonly ISchDataModelHelper       schDataModelHelper;

	#endregion
}
