/*
 * Reads one schematic sheet into the workspace data model. Run loads the sheet's objects into
 * spatial lists and into two SpatialAnalyser instances: wireData for wires, busData for buses and
 * harness items. It then runs connectivity analysis on them and moves the results into the
 * DocumentSCH's parts, sheet symbols, harness connectors, text frames, blankets and nets.
 * ReadSheetObjects dispatches each SCH object by its id to a LoadFromSchematic_* handler, which
 * builds a Part, Pin, Port, NetLabel, PowerObject, SheetEntry or Directive and routes it to one
 * analyser through GetNetItemKind. A segment or net item is only tested against blankets and
 * compile masks already in their lists when it is added, so load order matters. All working state
 * lives on the instance: InitializeInstance creates it, Reset clears it for reuse and
 * FinalizeInstance drops it.
 */
#region "Imports"
using System;
using System.Collections.Generic;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using System.IO;
using Basic;
using Rt_Schematic;
using RT_Workspace;
using rt_basic;
using Rt_Util;
using RT_LibraryInterface;
using RT_Library;
using DXP;
using static DXP.Types;
using RT_InterfaceListAdapter;
using Rt_TreeListAdapter;
using Melnotro.WorkspaceManager.Core;
using SCH;
using Melnotro.DotNetSupport;
using static Basic.DotNetHelpers;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Edp.Classes.Utils;
using EDP;
using System.Runtime.InteropServices;
using TObjectSet = Rt_Schematic.TObjectSet;

#endregion
namespace Melnotro.WorkspaceManager.DataModel
{
	internal partial class ReaderSCH : ReaderBaseSCH
	{
		#region "Private Variables and Constants"
		/// <summary>
		/// Maps an open bus pin's handle to the Y offset that GetPinHotSpot uses as its hot spot;
		/// cleared by Reset so offsets from a previous read are not reused.
		/// </summary>
		public PinLocationOffset PinOffsetMap {get ; private set;}
		public string DocumentFileName {get ; private set;}
		/// <summary>
		/// Counts GND bus power objects turned into bus net labels. It is pre-incremented before
		/// use, so the first such object on a read yields "GND1_BUS[..] &lt;= GND". Reset puts it
		/// back to zero.
		/// </summary>
		public int PowerBusCounter_GND {get;set;}
		protected bool descendIntoSheetParts {get; private set;}
		/// <summary>
		/// Collects the open bus components and links found while reading the sheet, through
		/// LoadFromSchematic_OpenBusComponent and LoadFromSchematic_OpenBusLink.
		/// </summary>
		protected OpenBusSignalWirer openBusSignalWirer {get; private set;}
		/// <summary>
		/// Blankets read from the sheet. Segments, net items, ports, sheet symbols and directives
		/// are checked against this list as they are loaded, and only blankets already in it can
		/// claim them.
		/// </summary>
		protected ConnectiveList spatialBlankets {get; private set;}
		/// <summary>
		/// Parts built by AddPart, kept ordered by part name and number with duplicates accepted.
		/// FindPart, BuildComponentObjects and ConstructSheetFromConnectiveData read it.
		/// </summary>
		protected ConnectiveList spatialParts {get; private set;}
		/// <summary>
		/// Ordinary sheet symbols. ExpandComplexSheetSymbols later appends the replicas it creates
		/// for multi-channel symbols.
		/// </summary>
		protected ConnectiveList spatialSheetSymbols {get; private set;}
		/// <summary>
		/// Harness connector instances, which AddSheetSymbol separates from ordinary sheet symbols.
		/// GetNetItemKind also reads this list to classify items touching a connector's master
		/// entry.
		/// </summary>
		protected ConnectiveList spatialHarnessConnectors {get; private set;}
		/// <summary>
		/// Analyser for single wires. Its GraphicalNets become ordinary nets on the document after
		/// DoSpatialAnalysis.
		/// </summary>
		protected SpatialAnalyser wireData {get; private set;}
		/// <summary>
		/// Analyser for buses and for signal harness items: AddNetItemToAnalyser, AddPinToAnalyser
		/// and the harness segments all feed harness kinds into it.
		/// </summary>
		protected SpatialAnalyser busData {get; private set;}
		/// <summary>
		/// Junctions seen on the sheet. Each is also added as a wire breakpoint so the analysis
		/// splits wires at that point.
		/// </summary>
		protected List<ISch_Junction> manualJunctions {get; private set;}
		/// <summary>
		/// VCC counterpart of PowerBusCounter_GND, pre-incremented per VCC bus power object and
		/// reset to zero by Reset.
		/// </summary>
		protected int powerBusCounter_VCC {get; private set;}
		/// <summary>
		/// Counter used by AddPart to give bus connector parts unique designators. It is
		/// pre-incremented, so the first one on a sheet gets the suffix _JB_C1.
		/// </summary>
		protected int busJoinerIndex {get; private set;}
		/// <summary>
		/// FullComponent objects, one per distinct designator, found by FindComponentForPart.
		/// BuildComponentObjects fills the list, and non-FPGA documents use a component's index in
		/// it as the channel offset of its parts.
		/// </summary>
		protected ConnectiveList fullComponents {get; private set;}
		#endregion
		#region "Public Interface"
		public ReaderSCH() : base()
		{
		}
		/// <summary>
		/// Creates every list and analyser the reader uses. Runs before Setup, so the analysers are
		/// only linked to the document later, in Setup.
		/// </summary>
		protected override void InitializeInstance()
		{
			base.InitializeInstance();
			ObjectKind = TWorkspaceObjectId.eIdDocumentSCH;
			descendIntoSheetParts = true;
			openBusSignalWirer = new OpenBusSignalWirer(this);
			PinOffsetMap = new PinLocationOffset();
			spatialBlankets = new ConnectiveList(Document);
			// Sheet symbols and harness connectors share the sheet symbol name comparer. All three
			// ordered lists accept duplicate keys, so two parts with equal names are both kept.
			spatialParts = new ConnectiveList(Document, InstanceUtils.ComparePartNamesAndPartNumbers, DXP.Types.TDuplicates.dupAccept, 10, 50);
			spatialSheetSymbols = new ConnectiveList(Document, InstanceUtils.CompareSheetSymbolNames, DXP.Types.TDuplicates.dupAccept, 10, 50);
			spatialHarnessConnectors = new ConnectiveList(Document, InstanceUtils.CompareSheetSymbolNames, DXP.Types.TDuplicates.dupAccept, 10, 50);
			wireData = new SpatialAnalyser("Wire");
			busData = new SpatialAnalyser("Bus");
			manualJunctions = new List<ISch_Junction>();
		}
		/// <summary>
		/// Drops the reader's own references before the base class finalizes. Any call after this
		/// that touches the lists or analysers fails on null.
		/// </summary>
		protected override void FinalizeInstance()
		{
			PinOffsetMap = null;
			openBusSignalWirer = null;
			spatialBlankets = null;
			spatialParts = null;
			spatialSheetSymbols = null;
			spatialHarnessConnectors = null;
			wireData = null;
			busData = null;
			manualJunctions = null;
			base.FinalizeInstance();
		}
		/// <summary>
		/// Entry point for reading a sheet. With aComponentsOnly set it only collects parts for
		/// annotation. Otherwise it reads everything, runs spatial analysis, builds the document's
		/// nets and structure, and removes redundant parameters. It returns silently if the
		/// document has no data model, the load fails, or the document interface is not an
		/// ISch_Sheet.
		/// </summary>
		public override void Run(bool aComponentsOnly, bool aShowStatusInfo = true)
		{
			if(Document.DataModel == null)
			{
				return;
			}
			// The read bracket opens here, and the finally block below closes it on every path,
			// including the early returns and any exception from the reading steps.
			Document.DataModel.BeginRead();
			try
			{
				if(!Document.SmartLoad())
				{
					return;
				}
				object intfTemp;
				ISch_Sheet aSchSheet;
				// The sheet object comes from the data model as an untyped out value and must be
				// cast. Any other interface type ends the run without reading.
				if(Document.DataModel.SupportsDocumentInterface(Document.DocumentID, out intfTemp))
				{
					aSchSheet = intfTemp as ISch_Sheet;
					if(aSchSheet == null)
					{
						return;
					}
				}
				else
				{
					return;
				}
				DocumentFileName = Document.FileName;
				// Status display is optional so batch or nested reads can stay quiet;
				// DocumentFileName is set first because the loaders copy it into every net item.
				if (aShowStatusInfo)
				{
					BasicUtils.TheWorkspace.DialogManager.CompilerStatus().ShowDocument(Document.FileName);
				}
				if(aSchSheet == null)
				{
					DXP.Utils.ShowError("Document not loaded:" + DocumentFileName, "");
					return;
				}
				// Reading happens before analysis in both modes. Components-only runs skip the
				// spatial analysis because only parts are kept.
				ReadSheet(aSchSheet, aComponentsOnly);
				if(!aComponentsOnly)
				{
					DoSpatialAnalysis(aSchSheet);
				}
				// Builds the document from whatever the reader collected. In components-only mode
				// it only refills the annotation part list.
				ConstructSheetFromConnectiveData(aComponentsOnly);
				if(!aComponentsOnly)
				{
					//Options, but don't delete parameters in childs.
					Document.RemoveRedundantParameters(true);
				}
			}
			finally
			{
				Document.DataModel.EndRead();
			}
		}
		/// <summary>
		/// Returns the reader to the state InitializeInstance left it in, so the same instance can
		/// read another sheet. Counters drop to zero, so GND and VCC bus numbering and bus joiner
		/// numbering restart at 1.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			descendIntoSheetParts = true;
			PowerBusCounter_GND = 0;
			powerBusCounter_VCC = 0;
			busJoinerIndex = 0;
			PinOffsetMap.Clear();
			openBusSignalWirer.Clear();
			spatialBlankets.DeleteAll();
			spatialParts.DeleteAll();
			spatialSheetSymbols.DeleteAll();
			spatialHarnessConnectors.DeleteAll();
			wireData.Reset();
			busData.Reset();
			manualJunctions.Clear();
		}
		/// <summary>
		/// The analysers need the document before anything is read, so Setup must come between
		/// InitializeInstance and Run.
		/// </summary>
		public override void Setup(DocumentBaseSCH aDocument)
		{
			base.Setup(aDocument);
			wireData.Setup(Document);
			busData.Setup(Document);
		}
		/// <summary>
		/// Test helper that runs only part of the pipeline. It reads the full sheet, adds line-end
		/// breakpoints to both analysers, and runs spatial analysis on wires only, with no abort
		/// checks and no net resolution.
		/// </summary>
		public void DoSpatialAnalysisForTest(ISch_Sheet aSchSheet)
		{
			ReadSheet(aSchSheet, false);
			wireData.AddAllLineEndsToBreakPoints();
			busData.AddAllLineEndsToBreakPoints();
			wireData.DoSpatialAnalysis();
		}
		/// <summary>
		/// Number of wire nets found so far; only meaningful after the spatial analysis has run.
		/// </summary>
		public int WireGraphicalNetsCount()
		{
			return wireData.GraphicalNets.Count;
		}
		/// <summary>
		/// Hides the base Document with a typed view of the same field; the cast throws
		/// InvalidCastException if the reader was set up with another document type.
		/// </summary>
		public new DocumentSCH Document
		{
			get
			{
				return (DocumentSCH) fDocument;
			}
		}
		#endregion
		#region "Internal Members"
		/// <summary>
		/// Turns loaded geometry into resolved nets in a fixed order. First lines are split and
		/// grouped into nets, then NoERC parameters move onto their nets. Next harnesses, sheet
		/// symbol channels and buses are expanded, then names are resolved, and finally harness
		/// directions and power objects are marked. Each step checks for a scrap abort and returns
		/// early, so an aborted run leaves the analysers partly processed.
		/// </summary>
		private void DoSpatialAnalysis(ISch_Sheet aSchSheet)
		{
			// Local step used on both analysers' nets: items that are not Net are skipped, and the
			// net's fields are recalculated after its parameters change.
			void MoveNoERCParametersToNet(object item)
			{
				Net net = item as Net;
				if(net == null)
				{
					return;
				}
				MoveParametersFromNoERCsToNet(net);
				net.RemoveDuplicateParameters();
				net.SetCalculatedFields();
			}
			// Line ends become breakpoints so the spatial analysis splits lines there and items
			// sitting at those ends can be connected.
			wireData.AddAllLineEndsToBreakPoints();
			if(Document.CheckScrapAborted())
			{
				return;
			}
			busData.AddAllLineEndsToBreakPoints();
			if(Document.CheckScrapAborted())
			{
				return;
			}
			// Groups wire segments and the items touching them into graphical nets.
			wireData.DoSpatialAnalysis();
			if(Document.CheckScrapAborted())
			{
				return;
			}
			// Sets each net item's owner net, which the NoERC move below relies on to find items
			// by net.
			wireData.SetOwnerNetsForNetItems();
			if(Document.CheckScrapAborted())
			{
				return;
			}
			//must execute after SetOwnerNetsForNetItems
			wireData.GraphicalNets.ForEach(MoveNoERCParametersToNet);
			// Abort checks follow every step, so the run can stop between any two of them.
			if(Document.CheckScrapAborted())
			{
				return;
			}
			// Runs after the NoERC items have been moved out of the nets, so those directives are
			// no longer among the net items checked.
			wireData.CheckForFloatingObjects();
			if(Document.CheckScrapAborted())
			{
				return;
			}
			// The bus side repeats the same steps in the same order as the wire side above.
			busData.DoSpatialAnalysis();
			if(Document.CheckScrapAborted())
			{
				return;
			}
			busData.SetOwnerNetsForNetItems();
			if(Document.CheckScrapAborted())
			{
				return;
			}
			//must execute after SetOwnerNetsForNetItems
			busData.GraphicalNets.ForEach(MoveNoERCParametersToNet);
			if(Document.CheckScrapAborted())
			{
				return;
			}
			busData.CheckForFloatingObjects();
			if(Document.CheckScrapAborted())
			{
				return;
			}
			//These are unused in second pass, but must be available for resolving net names.
			int busNetCount = 0;
			// These counters are passed by reference to both ResolveNetsWithinSheet calls, so the
			// bus pass and the wire pass share one running count.
			int wireNetCount = 0;
			// Harness expansion runs only for signal harness project kinds. It finds harness nets
			// among the bus nets, expands masters, entries and connector-free harnesses into the
			// wire and bus nets, then removes the harness entries from the nets.
			if(BasicDeclarations.SignalHarnessProjectSet.Contains(project.ObjectKind))
			{
				HarnessNetExpander.FindHarnessNets(busData.GraphicalNets);
				HarnessNetExpander.ExpandSignalHarnesses_Master(spatialHarnessConnectors);
				HarnessNetExpander.ExpandSignalHarnesses_Entry(project, spatialHarnessConnectors, wireData.GraphicalNets, busData.GraphicalNets);
				HarnessNetExpander.ExpandSignalHarnesses_ConnectorFree(project, busData.GraphicalNets, wireData.GraphicalNets, busData.GraphicalNets);
				HarnessNetExpander.RemoveHarnessEntriesFromNets(spatialHarnessConnectors);
			}
			// Owner nets are set again on the bus side so they reflect any nets the harness step
			// above added or changed.
			busData.SetOwnerNetsForNetItems();
			if(Document.CheckScrapAborted())
			{
				return;
			}
			//must execute after SetOwnerNetsForNetItems
			busData.ResolveNetsWithinSheet(ref busNetCount, ref wireNetCount);
			if(Document.CheckScrapAborted())
			{
				return;
			}
			// Wire owner nets must be current before sheet symbols are expanded, since the
			// expansion replicates each sheet entry's owning net.
			wireData.SetOwnerNetsForNetItems();
			if(Document.CheckScrapAborted())
			{
				return;
			}
			// Multi-channel sheet symbols are expanded here, adding replica nets to the analysers'
			// net lists before buses are expanded and wire names are resolved.
			ExpandComplexSheetSymbols();
			if(Document.CheckScrapAborted())
			{
				return;
			}
			// The bus prefix list is filled before ExpandBuses, which expands bus nets into wire
			// nets.
			Document.FillBusPrefixList(busData.GraphicalNets);
			if(Document.CheckScrapAborted())
			{
				return;
			}
			BusNetExpander.ExpandBuses(busData.GraphicalNets, wireData.GraphicalNets);
			if(Document.CheckScrapAborted())
			{
				return;
			}
			// Wire names are resolved only after buses have added their members to the wire nets,
			// so expanded bus signals take part in naming.
			wireData.ResolveNetsWithinSheet(ref busNetCount, ref wireNetCount);
			if(Document.CheckScrapAborted())
			{
				return;
			}
			// Hidden nets are added to both analysers after name resolution, so they are present
			// for the direction and power marking below.
			wireData.AddHiddenNetsToGraphicalNets();
			if(Document.CheckScrapAborted())
			{
				return;
			}
			busData.AddHiddenNetsToGraphicalNets();
			if(Document.CheckScrapAborted())
			{
				return;
			}
			// Harness and generic project kinds infer directions for abstract HDL output, and both
			// wire and bus inference must succeed for HarnessDirectionsInferred to be true. Every
			// other kind uses the plain direction setter on wire nets only.
			switch (project.ObjectKind)
			{
			case TWorkspaceObjectId.eIdProjectHarness:
			case TWorkspaceObjectId.eWorkspaceObject_Project:
				//must be called AFTER WireData.ResolveNamesWithinSheet
				bool wiresAreExpanded = HarnessNetExpander.SetDirectionsOnHarnessNets_AbstractHDL(wireData.GraphicalNets, true);
				bool busesAreExpanded = HarnessNetExpander.SetDirectionsOnHarnessBusNets_AbstractHDL(busData.GraphicalNets);
				Document.HarnessDirectionsInferred = wiresAreExpanded && busesAreExpanded;
				break;

			default:
				HarnessNetExpander.SetDirectionsOnHarnessNets(wireData.GraphicalNets);
				break;
			}
			//We don't want to mark power objects (which are represented by ports nor anything else typically)
			//as hidden, so do this only if the completed project is NOT a signal harness or abstract project,
			//in which case hidden is TRUE and can be set to FALSE afterwards by NetConnectionChecker prior to 
			//HDL writing.
			if(Document.Project != null)
			{
				// The project kind here comes from the document's project file path. For harness
				// and generic projects the method ends before power objects are marked, as the
				// comment above explains.
				var projectObjectKind = BasicUtils.GetProjectIdFromFullPath(((Project)Document.Project).ProjectFullPath());
				if(projectObjectKind == TWorkspaceObjectId.eIdProjectHarness ||
				   projectObjectKind == TWorkspaceObjectId.eWorkspaceObject_Project)
				{
					return;
				}
			}
			// Last step: marks power objects on nets that carry ports, first on the wire side and
			// then on the bus side.
			wireData.MarkPowerObjectsFromNetsWithPorts();
			if(Document.CheckScrapAborted())
			{
				return;
			}
			busData.MarkPowerObjectsFromNetsWithPorts();
			Document.CheckScrapAborted();
		}
		/// <summary>
		/// Moves the reader's collected objects into the document. Components-only runs refill the
		/// annotation part list and stop. Full runs add parts, sheet symbols, harness connectors,
		/// text frames and blankets, process directives and differential pair parameters on the
		/// nets, add the nets, and then set hierarchical owner nets.
		/// </summary>
		private void ConstructSheetFromConnectiveData(bool aComponentsOnly)
		{
			// The annotation list is freed and rebuilt from the parts just read, leaving out
			// inferred parts.
			if(aComponentsOnly)
			{
				Document.Parts_Annotate.FreeAll(); //dispose parts in list
				spatialParts.ForEach((item) => 
				{
					var part = item as Part;
					if(part != null && !part.IsInferredObject)
					{
						Document.Parts_Annotate.Add(part);
					}	
				});
				return;
			}
			//Do these first to simplify searching of sheets for Sheet Items.
			//Adding parts automatically produces structures in implementation
			//and they must exist before adding sheet symbols, which automatically
			//produce parameters and must then search those structures.
			spatialParts.ForEach((item) => 
			{
				var part = item as Part;
				if(part != null)
				{
					Document.Parts.Add(part);
				}
			});
			// Sheet symbols are added after every part, which the comment above requires.
			spatialSheetSymbols.ForEach((item) => 
			{
				var sheetSymbol = item as SheetSymbol;
				if(sheetSymbol != null)
				{
					Document.SheetSymbols.Add(sheetSymbol);
				}
			});
			// Harness connectors are kept apart from ordinary sheet symbols on the document as
			// well as in the reader.
			spatialHarnessConnectors.ForEach((item) =>
			{
				var harnessConnector = item as HarnessConnectorInstance;
				if(harnessConnector != null)
				{
					Document.HarnessConnectors.Add(harnessConnector);
				}
			});
			// Text frames come from a list the base reader fills; only TextFrame items are taken.
			spatialTextFrames.ForEach((item) => 
			{
				var textFrame = item as TextFrame;
				if(textFrame != null)
				{
					Document.TextFrames.Add(textFrame);
				}
			});
			// A net is added only after its calculated fields and open buses are updated. Nets
			// that are both harness and expanded go to HarnessNets, every other Net goes to Nets.
			void AddNetToSheet(object item)
			{
				Net net = item as Net;
				if(net != null)
				{
					net.SetCalculatedFields();
					net.UpdateOpenBuses();
					if(net.IsHarness && net.IsExpanded)
					{
						Document.HarnessNets.Add(net);
					}
					else
					{
						Document.Nets.Add(net);
					}
				}
			}
			// Moves directive parameters onto their net and drops duplicates. Non-Net items are
			// skipped.
			void ProcessNetDirectives(object item)
			{
				Net net = item as Net;
				if(net != null)
				{
					MoveParametersFromDirectivesToNet(net);
					net.RemoveDuplicateParameters();
				}
			}
			spatialBlankets.ForEach((item) => 
			{
				var blanket = item as SpatialBlanket;
				if(blanket != null)
				{
					Document.Blankets.Add(blanket);
				}
			});
			// Directives are processed before the differential pair step, so a DifferentialPair
			// parameter placed on a bus by a directive is in the bus net's parameters when
			// ExpandDiffPairsParametersInSubWires reads them.
			wireData.GraphicalNets.ForEach(ProcessNetDirectives);
			busData.GraphicalNets.ForEach(ProcessNetDirectives);
			ExpandDiffPairsParametersInSubWires(busData.GraphicalNets);
			// Nets are added last, once their parameters are final, because AddNetToSheet
			// recalculates fields from them.
			wireData.GraphicalNets.ForEach(AddNetToSheet);
			busData.GraphicalNets.ForEach(AddNetToSheet);
			Document.SetOwnerNetsForNetItems_Hierarchical();
		}
		/// <summary>
		/// Collapsed blankets are skipped, so they never cover anything. Others get a bounding
		/// polygon that later segments, items and directives are tested against.
		/// </summary>
		private void LoadFromSchematic_SpatialBlanket(ISch_BasicContainer aSchObject)
		{
			var schBlanket = aSchObject as ISch_Blanket;
			if(schBlanket == null)
			{
				return;
			}
			if(schBlanket.GetState_Collapsed())
			{
				return;
			}
			SpatialBlanket blanket = new SpatialBlanket(Document);
			AddSchObject(blanket, schBlanket);
			blanket.WasSelected = schBlanket.GetState_Selection();
			blanket.SetBoundingPolygon(schBlanket);
			blanket.LineWidth = schBlanket.GetState_LineWidth();
			spatialBlankets.Add(blanket);
		}
		/// <summary>
		/// Splits a wire into segments between consecutive vertices, which are 1-based. A wire with
		/// 3 vertices gives at most 2 segments, for vertex pairs 1-2 and 2-3. Zero-length segments
		/// and segments removed by a compile mask are skipped. Each kept segment goes into the wire
		/// analyser and to any blanket covering it.
		/// </summary>
		private void LoadFromSchematic_Wire(ISch_BasicContainer aSchObject)
		{
			var schWire = aSchObject as ISch_Wire;
			if(schWire == null)
			{
				return;
			}
			for(int vertix = 1; vertix < schWire.GetState_VerticesCount(); vertix++)
			{
				//Don't create a zero length empy segment!
				if(schWire.GetState_Vertex(vertix).X != schWire.GetState_Vertex(vertix + 1).X
				|| schWire.GetState_Vertex(vertix).Y != schWire.GetState_Vertex(vertix + 1).Y)
				{
					// The mask check happens per segment, so a mask can remove part of a wire and
					// keep the rest.
					if(!CompilationMaskEliminates_Segment(schWire.GetState_Vertex(vertix), schWire.GetState_Vertex(vertix + 1)))
					{
						//Add to spatial analysis.
						SpatialLine spatialLine = wireData.AddLine(schWire.GetState_Vertex(vertix),
																   schWire.GetState_Vertex(vertix + 1));
						AddSchObject(spatialLine, schWire);
						spatialLine.WasSelected = schWire.GetState_Selection();
						// Blanket coverage is tested against blankets loaded so far.
						CoverWithBlankets_Segment(spatialLine, TNetIdKind.eNetId_Wire);
					}
				}
			}
		}
		/// <summary>
		/// Same segment splitting as for wires, but segments go into the bus analyser and are
		/// covered as bus segments.
		/// </summary>
		private void LoadFromSchematic_Bus(ISch_BasicContainer aSchObject)
		{
			var schBus = aSchObject as ISch_Bus;
			if(schBus == null)
			{
				return;
			}
			for(int vertix = 1; vertix < schBus.GetState_VerticesCount(); vertix++)
			{
				//Don't create a zero length empy segment!
				if(schBus.GetState_Vertex(vertix).X != schBus.GetState_Vertex(vertix + 1).X
				|| schBus.GetState_Vertex(vertix).Y != schBus.GetState_Vertex(vertix + 1).Y)
				{
					if(!CompilationMaskEliminates_Segment(schBus.GetState_Vertex(vertix), schBus.GetState_Vertex(vertix + 1)))
					{
						//Add to spatial analysis.
						SpatialLine spatialBusLine = busData.AddLine(schBus.GetState_Vertex(vertix),
																	 schBus.GetState_Vertex(vertix + 1));
						AddSchObject(spatialBusLine, schBus);
						spatialBusLine.WasSelected = schBus.GetState_Selection();
						CoverWithBlankets_Segment(spatialBusLine, TNetIdKind.eNetId_Bus);
					}
				}
			}
		}
		/// <summary>
		/// Signal harness lines are read through the bus interface and stored in the bus analyser.
		/// Each segment is flagged IsSignalHarness and covered by blankets as a harness segment.
		/// </summary>
		private void LoadFromSchematic_SignalHarness(ISch_BasicContainer aSchObject)
		{
			var schHarnessConnector = aSchObject as ISch_Bus;
			if(schHarnessConnector == null)
			{
				return;
			}
			for(int vertix = 1; vertix < schHarnessConnector.GetState_VerticesCount(); vertix++)
			{
				//Don't create a zero length empy segment!
				if(schHarnessConnector.GetState_Vertex(vertix).X != schHarnessConnector.GetState_Vertex(vertix + 1).X
				|| schHarnessConnector.GetState_Vertex(vertix).Y != schHarnessConnector.GetState_Vertex(vertix + 1).Y)
				{
					if(!CompilationMaskEliminates_Segment(schHarnessConnector.GetState_Vertex(vertix), schHarnessConnector.GetState_Vertex(vertix + 1)))
					{
						//Add to spatial analysis.
						SpatialLine spatialBusLine = busData.AddLine(schHarnessConnector.GetState_Vertex(vertix),
																	 schHarnessConnector.GetState_Vertex(vertix + 1));
						AddSchObject(spatialBusLine, schHarnessConnector);
						spatialBusLine.WasSelected = schHarnessConnector.GetState_Selection();
						spatialBusLine.IsSignalHarness = true;
						CoverWithBlankets_Segment(spatialBusLine, TNetIdKind.eNetId_Harness);
					}
				}
			}
		}
		/// <summary>
		/// Reads wires and buses drawn inside a component, restricted to its current part and
		/// display mode and to its first level. Each one is passed to the sheet-level wire or bus
		/// loader. The iterator is destroyed after the loop.
		/// </summary>
		private void LoadFromComponent_WireAndBus(ISch_BasicContainer aSchObject)
		{
			var schComponent = aSchObject as ISch_Component;
			if(schComponent == null)
			{
				return;
			}
			ISch_Iterator schIterator = schComponent.SchIterator_Create();
			TObjectSet objectSet = new TObjectSet(new TObjectId[]{TObjectId.eWire, TObjectId.eBus});
			schIterator.AddFilter_ObjectSet(ref objectSet);
			schIterator.AddFilter_CurrentPartPrimitives();
			schIterator.AddFilter_CurrentDisplayModePrimitives();
			schIterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
			var schObject = schIterator.FirstSchObject();
			while(schObject != null)
			{
				var schWire = schObject as ISch_Wire;
				if(schWire != null)
				{
					LoadFromSchematic_Wire(schWire);
				} else
				{
					var schBus = schObject as ISch_Bus;
					if(schBus != null)
					{
						LoadFromSchematic_Bus(schBus);
					}
				}
				schObject = schIterator.NextSchObject();
			}
			schComponent.SchIterator_Destroy(ref schIterator);
		}
		/// <summary>
		/// Power part components are skipped here. Other components first have their net labels and
		/// ports loaded, and are then turned into a part, power object or ports by AddSchComponent.
		/// </summary>
		private void LoadFromSchematic_Part(ISch_BasicContainer aSchObject)
		{
			ISch_Component schComponent = aSchObject as ISch_Component;
			if(schComponent == null)
			{
				return;
			}
			//The SCH compile functions code uses specific objects of specific components to determine power and harness
			//connector icons to differentiate between various requirements.  Of course this defeats the purpose of a 
			//general purpose object system so using the library reference is the best (50, 51).  A power object is
			//exactly one hidden power pin (at least - there may be caveats we are unaware of) and a harness connector
			//is any object which possesses at least one sheet entry.
			TComponentKind componentKind = schComponent.GetState_ComponentKind();
			if(componentKind != TComponentKind.ePowerPartComponent)
			{
				LoadFromComponent_NetObjects(schComponent);
				AddSchComponent(schComponent);
			}
		}
		/// <summary>
		/// Builds a HarnessConnectorInstance from a harness connector, with both designators taken
		/// from the connector type text. The "{}" file name makes AddSheetSymbol file it among
		/// harness connectors. A master sheet entry is built at the connector's master entry
		/// location, with the harness type set to the connector type text, and is added to the
		/// analyser.
		/// </summary>
		private void LoadFromSchematic_EmptyHarnessConnector(ISch_GraphicalObject aSchObject)
		{
			var schHarnessConnector = aSchObject as ISch_HarnessConnector;
			if(schHarnessConnector == null)
			{
				return;
			}
			HarnessConnectorInstance instance = new HarnessConnectorInstance(Document);
			var foundEntry = false;
			if(instance != null)
			{
				AddSchObject(instance, schHarnessConnector);
				instance.WasSelected = schHarnessConnector.GetState_Selection();
				instance.LogicalDesignator = schHarnessConnector.GetState_SchHarnessConnectorType().GetState_Text();
				instance.OriginalDesignator = schHarnessConnector.GetState_SchHarnessConnectorType().GetState_Text();
				// "{}" marks the instance as a harness connector (SheetSymbol.IsHarnessConnector);
				// its master entry carries the designator wrapped in braces.
				instance.SheetSymbolFileName = "{}";
				// Called before Location is set; AddSheetSymbol only needs IsHarnessConnector,
				// which the "{}" file name decides.
				AddSheetSymbol(instance);
				instance.Location = schHarnessConnector.GetState_Location();
				SheetEntry sheetEntry = new SheetEntry(Document);
				AddSchObject(sheetEntry, schHarnessConnector);
				sheetEntry.WasSelected = schHarnessConnector.GetState_Selection();
				sheetEntry.SetupFromSchParameters(schHarnessConnector.GetState_MasterEntryLocation().X,
											 	  schHarnessConnector.GetState_MasterEntryLocation().Y,
												  "{" + instance.LogicalDesignator + "}",
												  String.Empty,
												  schHarnessConnector.GetState_SchHarnessConnectorType().GetState_Text(),
												  TPinElectrical.eElectricIO, 
												  foundEntry, 
												  schHarnessConnector,
												  RunningNormalCompile);
				sheetEntry.SheetSymbol = instance;
				instance.SheetEntrys.Add(sheetEntry);
				AddNetItemToAnalyser(sheetEntry);
			}
		}
		/// <summary>
		/// Junctions are stored and also become wire breakpoints, so segments crossing there are
		/// split and joined.
		/// </summary>
		private void LoadFromSchematic_Junction(ISch_BasicContainer aSchObject)
		{
			var schJunction = aSchObject as ISch_Junction;
			if(schJunction == null)
			{
				return;
			}
			//Save the junction to update the netitem at this location.
			manualJunctions.Add(schJunction);
			//Spatial Analysis will assume junctions where breakpoints and lines intersect,  Including them
			//with intersection null pointers will list them as floating.
			AddWireBreakPoint(schJunction.GetState_Location());
		}
		/// <summary>
		/// A direct cast: an object that is not an IOpenBus_Component throws InvalidCastException
		/// here instead of being skipped.
		/// </summary>
		private void LoadFromSchematic_OpenBusComponent(ISch_BasicContainer aSchObject)
		{
			openBusSignalWirer.AddOpenBusComponent((IOpenBus_Component) aSchObject);
		}
		private void LoadFromSchematic_OpenBusLink(ISch_BasicContainer aSchObject)
		{
			openBusSignalWirer.AddOpenBusLink((IOpenBus_Link) aSchObject);
		}
		/// <summary>
		/// Blankets are matched to the sheet symbol only during a normal compile, and only when a
		/// symbol was actually built.
		/// </summary>
		private void LoadFromSchematic_SheetSymbol(ISch_BasicContainer aSchObject)
		{
			var schSheetSymbol = aSchObject as ISch_SheetSymbol;
			if(schSheetSymbol == null)
			{
				return;
			}
			SheetSymbol sheetSymbol = AddSchSheetSymbol(schSheetSymbol);
			if(RunningNormalCompile && sheetSymbol != null)
			{
				CoverWithBlankets_SheetSymbol(schSheetSymbol, sheetSymbol);
			}
		}
		/// <summary>
		/// Labels whose text is empty or only whitespace are dropped. The stored text is not
		/// trimmed, only the test is.
		/// </summary>
		private void LoadFromSchematic_NetLabel(ISch_BasicContainer aSchObject)
		{
			var schNetLabel = aSchObject as ISch_NetLabel;
			if(schNetLabel == null)
			{
				return;
			}
			if(!string.IsNullOrEmpty(schNetLabel.GetState_Text().Trim()))
			{
				NetLabel netLabel = new NetLabel(Document);
				AddSchObject(netLabel, schNetLabel);
				netLabel.SetupFromSchParameters(schNetLabel.GetState_Location().X,
											    schNetLabel.GetState_Location().Y,
											    DocumentFileName,
												schNetLabel.GetState_Text(),
											    String.Empty,
											    TPinElectrical.eElectricPassive,
											    false,
											    schNetLabel,
											    RunningNormalCompile);
				netLabel.WasSelected = schNetLabel.GetState_Selection();
				AddNetItemToAnalyser(netLabel);
			}
		}
		/// <summary>
		/// Builds a Port and the inferred line it lies on. Location2 is the far end of the port, so
		/// a port can join wires or buses at either end.
		/// </summary>
		private void LoadFromSchematic_Port(ISch_BasicContainer aSchObject)
		{
			ISch_Port schPort = aSchObject as ISch_Port;
			if(schPort == null)
			{
				return;
			}
			string harnessType = string.Empty;
			var harnessHolder = schPort as IHarnessTypeHolder;
			if(harnessHolder != null)
			{
				harnessType = harnessHolder.GetState_HarnessType();
			}
			//'Keep in mind that the HotSpot is the point that the user
			//'has to drag the pointing arrow to edit it.  For ports, its
			//'only necessary to generate a wire and a bus for ports, which
			//'aren't manhandled.
			//'
			//'The .Location2 is used for drawing the wire/bus that the port
			//'occurs on.  Note also that a zero length port can mean that
			//'it can be part of TWO busses and TWO wires.  Library purists
			//'hate this, but its perfectly legal.
			rt_basic.TLocation location1 = schPort.GetState_Location();
			rt_basic.TLocation location2 = location1;
			//If its left or right, we want to draw it horizontally.
			//If its vertical, we need to draw it vertically.
			TPortArrowStyle portStyle = schPort.GetState_Style();
			switch (portStyle)
			{
			case TPortArrowStyle.ePortNone:
			case TPortArrowStyle.ePortLeftRight:
			case TPortArrowStyle.ePortLeft:
			case TPortArrowStyle.ePortRight:
				location2.X = location1.X + schPort.GetState_Width();
				break;

			default:
				location2.Y = location1.Y + schPort.GetState_Width();
				break;
			}
			// The port takes its electrical type from the IO type through the
			// ConvertPortIOPinElectrical table, indexed by the enum value.
			Port spatialPort = new Port(Document);
			//'copy over parameters like Name, Location, and so on.
			AddSchObject(spatialPort, schPort);
			spatialPort.SetupFromSchParameters(location1.X,
											   location1.Y,
											   DocumentFileName,
											   schPort.GetState_Name(),
											   harnessType,
											   BasicDeclarations.ConvertPortIOPinElectrical[(int)schPort.GetState_IOType()],
											   false,
											   schPort,
											   RunningNormalCompile);
			spatialPort.WasSelected = schPort.GetState_Selection();
			spatialPort.Location2 = location2;
			// Port parameters are copied only in a normal compile, each linked back to its SCH
			// parameter.
			if(RunningNormalCompile)
			{
				IInterfaceListAdapter intfList_Parameters = EDP.RtSchUtils.GetState_AllParameters((ISch_BasicContainer)schPort);
				for(int parameterIndex = 0, parameterCount = intfList_Parameters.GetCount(); parameterIndex < parameterCount; parameterIndex++)
				{
					ISch_Parameter parameter = intfList_Parameters.Get(parameterIndex) as ISch_Parameter;
					if(parameter != null)
					{
						AddSchObject(spatialPort.AddParameter(parameter), parameter);
					}
				}
				intfList_Parameters = null;
			}
			// The port's kind picks the analyser. Wire ports get a breakpoint at Location2 so that
			// end can stay open. Bus and harness ports only get an inferred bus line. Both lines
			// are inferred so they are not taken as drawn objects.
			var kind = GetNetItemKind(spatialPort);
			if(kind == TNetIdKind.eNetId_Wire)
			{
				//'Port breakpoints are part of the connections that work like MOW
				//'breakpoints.  Add a MOW bust point at the location2 so that it
				//'COULD be an open end if its isn't otherwise connected.
				AddWireBreakPoint(location2);
				SpatialLine spatialLine = wireData.AddLine(location1, location2);
				if(spatialLine != null)
				{
					spatialLine.IsInferredObject = true;
				}
			}
			else if(kind == TNetIdKind.eNetId_Bus || kind == TNetIdKind.eNetId_Harness)
			{
				SpatialLine spatialLine = busData.AddLine(location1, location2);
				if(spatialLine != null)
				{
					spatialLine.IsInferredObject = true;
				}
			}
			AddPortToAnalyser(spatialPort, location2);
		}
		/// <summary>
		/// Builds a power object, or a bus net label for GND and VCC bus power objects.
		/// </summary>
		private void LoadFromSchematic_PowerObject(ISch_BasicContainer aSchObject)
		{
			ISch_PowerObject schPowerObject = aSchObject as ISch_PowerObject;
			// A power object counts as a bus when its text contains both '[' and ']'.
			bool PowerObjectIsBus()
			{
				return schPowerObject.GetState_Text().Contains("[") && schPowerObject.GetState_Text().Contains("]");
			}

			if(schPowerObject == null)
			{
				return;
			}

			/*
			Synopsys Logic Power Objects represent bussed items - for pins and wires this is handled by actual signal expansion.
			But Power Objects in SynLogic are represented as NET SYMBOLS, whereby we must examine them for the GND design item ID
			and force a duplicate NET SYMBOL of same power object for the ".[..] <= " with a random index.
			*/
			PowerObject spatialPowerObject;
			// For bus text containing GNDBUS or VCCBUS, a net label is made instead of a power
			// object. The first GND one on a read becomes "GND1_BUS[..] <= GND", the next
			// "GND2_BUS[..] <= GND"; VCC has its own counter. The match ignores case.
			if (PowerObjectIsBus())
			{
				var busStatement = string.Empty;
				if(schPowerObject.GetState_Text().Contains("GNDBUS", StringComparison.OrdinalIgnoreCase))
				{
					busStatement = "GND" + ++PowerBusCounter_GND + "_BUS[..] <= GND";
				}
				else if(schPowerObject.GetState_Text().Contains("VCCBUS", StringComparison.OrdinalIgnoreCase))
				{
					busStatement = "VCC" + ++powerBusCounter_VCC + "_BUS[..] <= VCC";
				}
					
				// Bracketed text without GNDBUS or VCCBUS leaves busStatement empty and falls
				// through to an ordinary power object.
				if(!string.IsNullOrEmpty(busStatement))
				{
					NetLabel netLabel = new NetLabel(Document);
					AddSchObject(netLabel, schPowerObject);
					netLabel.SetupFromSchParameters(schPowerObject.GetState_Location().X,
													schPowerObject.GetState_Location().Y,
													DocumentFileName,
													busStatement,
													String.Empty,
													TPinElectrical.eElectricPassive,
													false,
													schPowerObject,
													RunningNormalCompile);
					netLabel.WasSelected = schPowerObject.GetState_Selection();
					AddNetItemToAnalyser(netLabel);
					return;
				}
				//if it isn't a <net>_BUS bus, we must actually create the expanded power object for it
			}
			// Ordinary power objects are electrical power items named by their text.
			spatialPowerObject = new PowerObject(Document);
			AddSchObject(spatialPowerObject, schPowerObject);
			spatialPowerObject.SetupFromSchParameters(schPowerObject.GetState_Location().X,
													  schPowerObject.GetState_Location().Y,
													  DocumentFileName,
													  schPowerObject.GetState_Text(),
													  String.Empty,
													  TPinElectrical.eElectricPower,
													  false,
													  schPowerObject,
													  RunningNormalCompile);
			spatialPowerObject.WasSelected = schPowerObject.GetState_Selection();
			AddNetItemToAnalyser(spatialPowerObject);
			// Breakpoints go into both analysers, so the object can join a wire or a bus at its
			// location.
			wireData.AddBreakPoint(spatialPowerObject.Location);
			busData.AddBreakPoint(spatialPowerObject.Location);
		}
		/// <summary>
		/// Cross sheet connectors are passive items named by their text, with breakpoints in both
		/// analysers like power objects.
		/// </summary>
		private void LoadFromSchematic_CrossSheetConnector(ISch_BasicContainer aSchObject)
		{
			ISch_CrossSheetConnector schConnector = aSchObject as ISch_CrossSheetConnector;
			if(schConnector == null)
			{
				return;
			}
			CrossSheet crossSheetConnector = new CrossSheet(Document);
			AddSchObject(crossSheetConnector, schConnector);
			crossSheetConnector.SetupFromSchParameters(schConnector.GetState_Location().X,
													   schConnector.GetState_Location().Y,
													   DocumentFileName,
													   schConnector.GetState_Text(),
													   String.Empty,
													   TPinElectrical.eElectricPassive,
													   false,
													   schConnector,
													   RunningNormalCompile);
			crossSheetConnector.WasSelected = schConnector.GetState_Selection();
			AddNetItemToAnalyser(crossSheetConnector);
			wireData.AddBreakPoint(crossSheetConnector.Location);
			busData.AddBreakPoint(crossSheetConnector.Location);
		}
		/// <summary>
		/// Builds a directive from a parameter set, during normal compiles only. If the set has
		/// both Rule and ClassName parameters, every Rule has its ClassNames field replaced by all
		/// ClassName values joined with ';'. The directive is then placed on a blanket, bus or
		/// wire.
		/// </summary>
		private void LoadFromSchematic_ParameterSet(ISch_BasicContainer aSchObject)
		{
			//Parameters aren't added anywhere except during full compiles or sheet checks.
			if(RunningNormalCompile == false)
			{
				return;
			}
			ISch_ParameterSet schSet = aSchObject as ISch_ParameterSet;
			if(schSet == null)
			{
				return;
			}
			Directive directive = new Directive(Document);
			AddSchObject(directive, schSet);
			directive.SetupFromSchParameters(schSet.GetState_Location().X,
											 schSet.GetState_Location().Y,
											 String.Empty,
											 String.Empty,
											 String.Empty,
											 TPinElectrical.eElectricPassive,
											 false,
											 schSet,
											 RunningNormalCompile);
			directive.WasSelected = schSet.GetState_Selection();
			IInterfaceListAdapter intfList_Parameters = EDP.RtSchUtils.GetState_AllParameters((ISch_BasicContainer)schSet);
			List<Parameter> ruleParameters = new List<Parameter>();
			List<Parameter> classNameParameters = new List<Parameter>();
			for(int parameterIndex = 0, parameterCount = intfList_Parameters.GetCount(); parameterIndex < parameterCount; parameterIndex++)
			{
				ISch_Parameter parameter = intfList_Parameters.Get(parameterIndex) as ISch_Parameter;
				if(parameter != null)
				{
					Parameter parToAdd = directive.AddParameter(parameter);
					AddSchObject(parToAdd, parameter);
					if(StringUtils.SameText(parToAdd.Name, "Rule"))
					{
						ruleParameters.Add(parToAdd);
					}
					else if(StringUtils.SameText(parToAdd.Name, "ClassName"))
					{
						classNameParameters.Add(parToAdd);
					}
				}
			}
			// The override needs at least one of each. A set with only Rule or only ClassName
			// parameters keeps its rules unchanged.
			if(classNameParameters.Count > 0 && ruleParameters.Count > 0)
			{
				var overrideVal = string.Empty;
				TStringList classNames = new TStringList();
				{
					classNames.StrictDelimiter = true;
					classNames.Delimiter = ';';
					for(int i = 0, count = classNameParameters.Count; i < count; i++)
					{
						classNames.Add(classNameParameters[i].Value);
					}
					overrideVal = classNames.DelimitedText;
				}
				for(int i = 0, count = ruleParameters.Count; i < count; i++)
				{
					var ruleParameter = ruleParameters[i];
					//Parameter's RawText is like ?Rule=(Name=xx,Type=ConnectorsConnected,...)
					//and we want to override the ClassName property of Rule, replacing it here.
					DXP.ParameterList parList = new DXP.ParameterList(ParameterUtils.DecodeParameterString(ruleParameter.RawText));
					// Adds ClassNames to the decoded rule, or replaces it if present, then
					// re-encodes the rule into the parameter's raw text.
					parList.AddOrReplaceParameter("ClassNames", overrideVal);
					ruleParameter.RawText = ParameterUtils.EncodeParameterString(parList.ToString());
				}
			}
			// Placement decides whether the directive's parameters later reach a wire net or a bus
			// net.
			CheckAndAddDirective(directive);
		}
		/// <summary>
		/// Builds a directive for a NoERC marker. The IsNoERCActive parameter is always added, and
		/// MoveParametersFromNoERCsToNet uses it to find these directives in nets. The suppression
		/// lists are added only when the marker is active and non-empty.
		/// </summary>
		private void LoadFromSchematic_NoERC(ISch_BasicContainer aSchObject)
		{
			ISch_NoERC schNoERC = aSchObject as ISch_NoERC;
			if(schNoERC == null)
			{
				return;
			}
			Directive directive = new Directive(Document);
			AddSchObject(directive, schNoERC);
			directive.SetupFromSchParameters(schNoERC.GetState_Location().X,
											 schNoERC.GetState_Location().Y,
											 String.Empty,
											 String.Empty,
											 String.Empty,
											 TPinElectrical.eElectricPassive,
											 false,
											 schNoERC,
											 RunningNormalCompile);
			directive.AddParameter("IsNoERCActive", schNoERC.GetIsActive().ToString(), schNoERC.GetIsActive().ToString());
			// Inactive markers still become directives, with IsNoERCActive set to False and no
			// suppression lists.
			if(schNoERC.GetIsActive())
			{
				string errorKindSetToSupress = schNoERC.GetStrErrorKindSetToSuppress();
				if(!string.IsNullOrEmpty(errorKindSetToSupress))
				{
					directive.AddParameter("ErrorKindSetToSuppress", errorKindSetToSupress, errorKindSetToSupress);
				}
				string connectionPairsToSuppress = schNoERC.GetStrConnectionPairsToSuppress();
				if(!string.IsNullOrEmpty(connectionPairsToSuppress))
				{
					directive.AddParameter("ConnectionPairsToSuppress", connectionPairsToSuppress, connectionPairsToSuppress);
				}
			}
			CheckAndAddDirective(directive);
		}
		/// <summary>
		/// Builds a directive from a probe, during normal compiles only, copying all its parameters
		/// and adding Probe=True.
		/// </summary>
		private void LoadFromSchematic_Probe(ISch_BasicContainer aSchObject)
		{
			//Probes aren't added anywhere except during full compiles or sheet checks.
			if(RunningNormalCompile == false)
			{
				return;
			}
			ISch_Probe schProbe = aSchObject as ISch_Probe;
			if(schProbe == null)
			{
				return;
			}
			Directive directive = new Directive(Document);
			AddSchObject(directive, schProbe);
			directive.SetupFromSchParameters(schProbe.GetState_Location().X,
											 schProbe.GetState_Location().Y,
											 String.Empty,
											 String.Empty,
											 String.Empty,
											 TPinElectrical.eElectricPassive,
											 false,
											 schProbe,
											 RunningNormalCompile);
			directive.WasSelected = schProbe.GetState_Selection();
			IInterfaceListAdapter intfList_Parameters = EDP.RtSchUtils.GetState_AllParameters((ISch_BasicContainer)schProbe);
			for(int parameterIndex = 0, parameterCount = intfList_Parameters.GetCount(); parameterIndex < parameterCount; parameterIndex++)
			{
				ISch_Parameter parameter = intfList_Parameters.Get(parameterIndex) as ISch_Parameter;
				if(parameter != null)
				{
					AddSchObject(directive.AddParameter(parameter), parameter);
				}
			}
			directive.AddParameter("Probe", "True", TParameterKind.eParameterKind_String);
			CheckAndAddDirective(directive);
		}
		/// <summary>
		/// Finds the part read from a given component by comparing SCH handles in a linear scan. An
		/// empty handle returns null without scanning.
		/// </summary>
		public Part FindPart(ISch_BasicContainer aSchObject)
		{
			if(string.IsNullOrEmpty(aSchObject.GetState_Handle()))
			{
				return null;
			}
			for(int index = 0, count = spatialParts.Count; index < count; index++)
			{
				Part part = (Part)spatialParts[index];
				if(string.Equals(part.SCHEntity.Handle, aSchObject.GetState_Handle()))
				{
					return part;
				}
			}
			return null;
		}
		/// <summary>
		/// For each project variant, finds the component's variations and adds a varied part for
		/// each one that changes the component. Variations whose footprint matches the part's are
		/// skipped. The work runs inside ThreadSynchronize.Exec, as the comment says.
		/// </summary>
		private void AddPartVariations(Part aPart, ISch_Component aSchComponent)
		{
			//All actual creation happens on the foreground thread.
			ThreadSynchronize.Exec(()=>
			{
				IVariantManager variantManager = ((Project)project).VariantManager;
				for(int variationIndex = 0, variationCount = variantManager.DM_VariantCount(); variationIndex < variationCount; variationIndex++)
				{
					IProjectVariant projectVariant = variantManager.DM_Variant(variationIndex);
					// Looked up once per variant, so parts without a FullComponent, or whose
					// component lacks IComponent, get no variations.
					var fullComponent = FindComponentForPart(aPart);
					if(fullComponent == null)
					{
						continue;
					}
					IComponent component;
					if(!BasicUtils.ObjectSupports<IComponent>(fullComponent, out component))
					{
						continue;
					}
					SafeInterfaceList variations = new SafeInterfaceList();
					if(projectVariant.DM_FindComponentVariations((IPart)component, variations))
					{
						// The original footprint is read once per variant and compared with each
						// variation.
						var origComponentImplFootprint = aPart.Footprint();
						for(int variationIndex2 = 0, variationCount2 = variations.GetCount_ISafeInterfaceList(); variationIndex2 < variationCount2; variationIndex2++)
						{
							IComponentVariation compVariation = variations.Get_ISafeInterfaceList(variationIndex2) as IComponentVariation;
							if(compVariation != null)
							{
								if(WMBasicUtils.IsVariationSameComponent(compVariation, origComponentImplFootprint))
								{
									//The model (ParameterVariations) does not list the footprint as a variation for change, which means the
									//footprint was not different in the model and should not be different in the compilation.
									continue;
								}
								AddPartVariation(compVariation, aSchComponent, fullComponent);
							}
						}
					}
				}
			});
		}
		/// <summary>
		/// Makes a varied copy of a component from the variation's alternate library item. It
		/// copies the original's placement and state onto the copy, applies the parameter
		/// variations, and adds it as a Part tagged with the variation's unique id. If the library
		/// item cannot be found, a violation is raised instead, except in integrated library
		/// projects.
		/// </summary>
		private void AddPartVariation(IComponentVariation aCompVariation, ISch_Component aSchComponent, FullComponent aOriginalComp)
		{
			//Run from ThreadSynchronize.Exec(), but the variations are always com objects, pointers, very thread sensitive.
			ISch_Parameter FindParameterByName(IInterfaceListAdapter list, string parameterName)
			{
				for(int paramNo = 0, paramCount = list.GetCount(); paramNo < paramCount; paramNo++)
				{
					ISch_Parameter schParameter = list.Get(paramNo) as ISch_Parameter;
					if(schParameter != null && StringUtils.SameText(schParameter.GetState_Name(), parameterName))
					{
						return schParameter;
					}
				}
				return null;
			}
			// Copies display, state, designator and placement from the original onto the replica.
			// Mirroring is fixed before the move so it happens around the replica's own location.
			// Then each variable parameter takes its varied value, and "<no parameter>" clears the
			// text.
			void CopyFieldsFromOriginalComponent(ISch_Component aComponentToChange, ISch_Component aRefComponent)
			{
				aComponentToChange.SetState_Color(aRefComponent.GetState_Color());
				aComponentToChange.SetState_AreaColor(aRefComponent.GetState_AreaColor());
				aComponentToChange.SetState_Selection(aRefComponent.GetState_Selection());
				aComponentToChange.SetState_EnableDraw(aRefComponent.GetState_EnableDraw());
				aComponentToChange.SetState_Disabled(aRefComponent.GetState_Disabled());
				aComponentToChange.SetState_Dimmed(aRefComponent.GetState_Dimmed());
				aComponentToChange.SetState_OwnerPartId(aRefComponent.GetState_OwnerPartId());
				aComponentToChange.SetState_OwnerPartDisplayMode(aRefComponent.GetState_OwnerPartDisplayMode());
				aComponentToChange.SetState_LiveHighlightValue(aRefComponent.GetState_LiveHighlightValue());
				aComponentToChange.SetState_ErrorKind(aRefComponent.GetState_ErrorKind());
				aComponentToChange.SetState_ErrorColor(aRefComponent.GetState_ErrorColor());
				aComponentToChange.SetState_DisplayError(aRefComponent.GetState_DisplayError());
				aComponentToChange.SetState_ErrorString(aRefComponent.GetState_ErrorString());
				aComponentToChange.SetState_CompilationMasked(aRefComponent.GetState_CompilationMasked());
				aComponentToChange.SetState_CurrentPartID(aRefComponent.GetState_CurrentPartID());
				aComponentToChange.SetState_DisplayFieldNames(aRefComponent.GetState_DisplayFieldNames());
				aComponentToChange.SetState_DesignatorLocked(aRefComponent.GetState_DesignatorLocked());
				aComponentToChange.SetState_PartIdLocked(aRefComponent.GetState_PartIdLocked());
				aComponentToChange.SetState_PinsMoveable(aRefComponent.GetState_PinsMoveable());
				aComponentToChange.SetState_PinColor(aRefComponent.GetState_PinColor());
				aComponentToChange.SetState_OverideColors(aRefComponent.GetState_OverideColors());
				aComponentToChange.SetState_ShowHiddenFields(aRefComponent.GetState_ShowHiddenFields());
				aComponentToChange.SetState_SheetPartFileName(aRefComponent.GetState_SheetPartFileName());
				aComponentToChange.SetState_TargetFileName(aRefComponent.GetState_TargetFileName());
				aComponentToChange.GetState_SchDesignator().SetState_Text(aRefComponent.GetState_SchDesignator().GetState_Text());
				aComponentToChange.SetState_DisplayMode(aRefComponent.GetState_DisplayMode());
				aComponentToChange.SetState_ShowHiddenPins(aRefComponent.GetState_ShowHiddenPins());
				aComponentToChange.SetState_Orientation(aRefComponent.GetState_Orientation());
				if(aComponentToChange.GetState_IsMirrored() != aRefComponent.GetState_IsMirrored())
				{
					aComponentToChange.Mirror(aComponentToChange.GetState_Location());
				}
				aComponentToChange.MoveToXY(aRefComponent.GetState_Location().X, aRefComponent.GetState_Location().Y);
				IInterfaceListAdapter intfList_Parameters = EDP.RtSchUtils.GetState_AllParameters((ISch_BasicContainer)aComponentToChange);
				// Only parameters that may be varied and exist on the replica are changed; other
				// variations are ignored.
				for(int variationCount = aCompVariation.DM_VariationCount(), variationIndex = 0; variationIndex < variationCount; variationIndex++)
				{
					IParameterVariation paramVariation = aCompVariation.DM_Variations(variationIndex);
					if(WMBasicUtils.CanParameterBeVaried(paramVariation.DM_ParameterName()))
					{
						ISch_Parameter schParameter = FindParameterByName(intfList_Parameters, paramVariation.DM_ParameterName());
						if(schParameter != null)
						{
							if(string.Equals(paramVariation.DM_VariedValue(), "<no parameter>"))
							{
								schParameter.SetState_Text(string.Empty);
							}
							else
							{
								schParameter.SetState_Text(paramVariation.DM_VariedValue());
							}
						}
					}
				}
			}
			// A library counts as available only if its information is found by name, the path is
			// non-empty, and the file exists.
			bool IsSourceLibraryAvailable(string aLibraryName)
			{
				ILibraryInterface libraryInterface = EDP.Utils.GetLibraryInterface();
				if (libraryInterface == null)
				{
					return false;
				}

				string foundPath, foundPackPath;
				return (libraryInterface.FindLibraryInformation(TLibIdentifierKind.eLibIdentifierKind_NameNoType, aLibraryName, String.Empty, out foundPath, out foundPackPath) 
					&& !string.IsNullOrEmpty(foundPath) && VFSAPI.VFS_FileExists(foundPath));
			}

			// Picks the violation text. An empty source library name or a vault link gives the
			// plain not-found message. A reachable library gives "not found in library". Otherwise
			// the library itself is reported as missing.
			string GetItemFailDetails(IComponentLibraryLink aLink)
			{
				if (string.IsNullOrEmpty(aLink.DM_SourceLibraryName()) || aLink.DM_IsLinkedToVault())
				{
					return "Item \"" + aLink.DM_DesignItemID() + "\" not found. Try to select another alternate item from available libraries";
				}
				if (IsSourceLibraryAvailable(aLink.DM_SourceLibraryName()))
				{
					return "Item \"" + aLink.DM_DesignItemID() + "\" not found in library \"" + aLink.DM_SourceLibraryName() + "\"." 
						+ " Try to select another alternate item from available libraries";
				}
				return "Library \"" + aLink.DM_SourceLibraryName() + "\" is not available. "
					+ "Please add missed library to project or try to select another alternate item from available libraries"; 
			}


			// Gets the alternate component from the library through the project adapter; null
			// means the item or its library could not be found.
			ISch_Component schCompFromLibrary = VariantsUtils.GetOrCreateLibraryComponent(((Project)project).ProjectAdapter(), aCompVariation.DM_AlternateLibraryLink());
			if (schCompFromLibrary == null)
			{
				if (project.ObjectKind != TWorkspaceObjectId.eIdDocumentIntegratedLib)
				{
					CreateViolations.CreateViolation_AlternateItemFail(aOriginalComp, aCompVariation.DM_ProjectVariant().DM_Description(), GetItemFailDetails(aCompVariation.DM_AlternateLibraryLink()));
				}
				return;
			}
			// The library component is replicated so changes are made to a copy.
			ISch_Component variedSchComponent = (ISch_Component)schCompFromLibrary.Replicate();
			CopyFieldsFromOriginalComponent(variedSchComponent, aSchComponent);
			//use original part's unique ID with variation updated as suffix
			variedSchComponent.SetState_UniqueId(aSchComponent.GetState_UniqueId() + "@" + aCompVariation.DM_ProjectVariant().DM_Description());
			//AddSchComponent needs valid SCH designator, so update...
			//we do NOT update designator, because it is not existed, yet!
			//and we need to update related part's parameter after this part will be created
			Part variedPart = AddSchComponent(variedSchComponent);
			if (variedPart != null)
			{
				variedPart.VariationUniqueId = aCompVariation.DM_UniqueId();
			}
		}
		/// <summary>
		/// Sets the document's sheet size and zones from the sheet's custom values, or from the
		/// preferences for its sheet style. Portrait sheets have X and Y swapped, so a 1000 by 800
		/// style becomes 800 by 1000.
		/// </summary>
		private void GetSheetExtents(ISch_Sheet aSchSheet)
		{
			ISch_Preferences schPreferences;
			if(aSchSheet.GetState_UseCustomSheet())
			{
				Document.SheetSizeX = aSchSheet.GetState_CustomX();
				Document.SheetSizeY = aSchSheet.GetState_CustomY();
				Document.SheetZonesX = aSchSheet.GetState_CustomXZones();
				Document.SheetZonesY = aSchSheet.GetState_CustomYZones();
			}
			else
			{
				schPreferences = SCH.GlobalVars.SchServerAgile.GetState_SchPreferences();
				Document.SheetSizeX = schPreferences.Get_SheetStyle_XSize(aSchSheet.GetState_SheetStyle());
				Document.SheetSizeY = schPreferences.Get_SheetStyle_YSize(aSchSheet.GetState_SheetStyle());
				Document.SheetZonesX = schPreferences.Get_SheetStyle_XZones(aSchSheet.GetState_SheetStyle());
				Document.SheetZonesY = schPreferences.Get_SheetStyle_YZones(aSchSheet.GetState_SheetStyle());
			}
			// Sheet number and count are always set to 1 here.
			Document.OldSheetNumber = 1;
			Document.OldSheetCount = 1;
			//if the sheet is portrait we need to swop the x and y sheet sizes
			if(aSchSheet.GetState_WorkspaceOrientation() == TSheetOrientation.ePortrait)
			{
				int dummy = Document.SheetSizeX;
				Document.SheetSizeX = Document.SheetSizeY;
				Document.SheetSizeY = dummy;
			}
		}
		/// <summary>
		/// Loads the harness entries of every harness connector. A first pass collects master
		/// entries across all connectors. A second pass iterates each SCH connector's harness
		/// entries and loads them, so an entry without its own harness type can take one from a
		/// master entry at the same location.
		/// </summary>
		private void LoadFromSchematic_HarnessConnectorsEntries()
		{
			SheetEntry aMasterEntry = null;
			ConnectiveList allMasterEntries = new ConnectiveList(Document);
			/*
			** Need to cache the harness connector's MasterEntry's since the counterpart sheet entries can be in different sheets!!
			*/
			for(int index = 0, count = spatialHarnessConnectors.Count; index < count; index++)
			{
				// The inner loop leaves aMasterEntry at the last of the connector's entries. It is
				// cached only when its ID is empty.
				HarnessConnectorInstance harnessConnector = (HarnessConnectorInstance)spatialHarnessConnectors[index];
				for(int indexI = 0, countI = harnessConnector.SheetEntrys.Count; indexI < countI; indexI++)
				{
					aMasterEntry = (SheetEntry)harnessConnector.SheetEntrys[indexI];
				}
				if(String.IsNullOrEmpty(aMasterEntry.ID))
				{
					allMasterEntries.Add(aMasterEntry);
				}
			}
			// Second pass: each instance is mapped back to its SCH harness connector, and that
			// connector's harness entries are read through a filtered iterator that is destroyed
			// afterwards.
			for(int index = 0, count = spatialHarnessConnectors.Count; index < count; index++)
			{
				HarnessConnectorInstance harnessConnector = (HarnessConnectorInstance)spatialHarnessConnectors[index];
				object asObject;
				ISch_HarnessConnector schHarnessConnector;
				if(SupportsSchObject(harnessConnector, out asObject))
				{
					schHarnessConnector = asObject as ISch_HarnessConnector;
					if(schHarnessConnector != null)
					{
						ISch_Iterator schIterator = schHarnessConnector.SchIterator_Create();
						TObjectSet objectSet = new TObjectSet(new TObjectId[]{TObjectId.eHarnessEntry});
						schIterator.AddFilter_ObjectSet(ref objectSet);
						var schHarnessEntry = (ISch_HarnessEntry)schIterator.FirstSchObject();
						while (schHarnessEntry != null)
						{
							LoadSchHarnessEntry(allMasterEntries, harnessConnector, schHarnessEntry);
							schHarnessEntry = (ISch_HarnessEntry)schIterator.NextSchObject();
						}
						schHarnessConnector.SchIterator_Destroy(ref schIterator);
					}
				}
			}
		}
		/// <summary>
		/// For each harness connector, adds a replicated instance to the document's raw harness
		/// connector list. Outside a normal compile it also registers a harness definition listing
		/// the IDs of the connector's entries. An entry that is a harness item gets the form
		/// "{ID:Type}", so ID DATA with type SPI becomes "{DATA:SPI}". Entries with empty IDs are
		/// left out.
		/// </summary>
		private void WriteHarnessDefinitions()
		{
			for(int index = 0, count = spatialHarnessConnectors.Count; index < count; index++)
			{
				HarnessConnectorInstance harness = (HarnessConnectorInstance)spatialHarnessConnectors[index];
				object asObject;
				if(SupportsSchObject(harness, out asObject))
				{
					var schHarnessConnector = asObject as ISch_HarnessConnector;
					if(schHarnessConnector != null)
					{
						//' Create the daughter harness intance that will be put in the
						//'structure adjacent to the Definition that we are about the
						//'create below.
						HarnessConnectorInstance aDaughterInstance = harness.Replicate_HarnessConnector(Document);
						Document.RawHarnessConnectorInstances.Add(aDaughterInstance);
						//' We are not going to create the actual definitions until after
						//'the structure is up and running; only the raw HDL are going to
						//'be resolved to determine the total set.
						if(!RunningNormalCompile)
						{
							string aDefinitionId;
							HarnessDefinition definition = new HarnessDefinition(Document, schHarnessConnector.GetState_SchHarnessConnectorType().GetState_Text());
							AddSchObject(definition, schHarnessConnector);
							//'Write all the harness entries into a harness definition so
							//'that multiple harnesses across the design will all have the same
							//'signal constituency.
							for(int indexI = 0, countI = harness.SheetEntrys.Count; indexI < countI; indexI++)
							{
								SheetEntry sheetEntry = (SheetEntry)harness.SheetEntrys[indexI];
								if(!string.IsNullOrEmpty(sheetEntry.ID))
								{
									if(HarnessNetExpander.IsHarnessNetItem(sheetEntry))
									{
										aDefinitionId = "{" + sheetEntry.ID + ":" + sheetEntry.HarnessType + "}";
									}
									else
									{
										aDefinitionId = sheetEntry.ID;
									}
									definition.AddHarnessEntryToDefinition(aDefinitionId);
								}
							}
							Document.HarnessDefinitions.RegisterDefinition(definition);
						}
					}
				}
			}
		}
		/// <summary>
		/// Groups parts into FullComponent objects and merges their pins, parameters and
		/// implementations. A part whose designator contains '?' always gets a new component, since
		/// unassigned designators must not merge. Scrap aborts here call BasicUtils.Abort instead
		/// of returning.
		/// </summary>
		private void BuildComponentObjects()
		{
			//Build FullComponent objects from all the parts and their subparts.
			for(int index = 0, count = spatialParts.Count; index < count; index++)
			{
				Part part = (Part)spatialParts[index];
				if(Document.CheckScrapAborted())
				{
					BasicUtils.Abort();
				}
				if(part != null)
				{
					FullComponent fullComponent = FindComponentForPart(part);
					//Designator can be 'unassigned', '?' etc. Check the logical designator and use an existing component only if it exists.
					if(part.LogicalDesignator.Contains("?") || fullComponent == null)
					{
						fullComponent = new FullComponent(Document);
						fullComponent.CopyFromPart(part);
						fullComponents.Add(fullComponent);
					}
					fullComponent.SubParts.Add(part);
					// UniqueIdName is overwritten per added part, so the last part added decides
					// it.
					fullComponent.UniqueIdName = part.UniqueIdName;
				}
			}
			for(int fullComponentIndex = 0, fullComponentCount = fullComponents.Count; fullComponentIndex < fullComponentCount; fullComponentIndex++)
			{
				if(Document.CheckScrapAborted())
				{
					BasicUtils.Abort();
				}
				FullComponent fullComponent = (FullComponent)fullComponents[fullComponentIndex];
				fullComponent.MergePinsFromSubParts();
				fullComponent.MergeParametersFromSubParts();
				fullComponent.MergeImplementationsFromSubParts();
				//Set up for FPGA generation, we need to have the channels in sync for buses and for individual channel
				//designation as well.
				if(Document.ObjectKind == TWorkspaceObjectId.eIdProjectFPGA)
				{
					if(fullComponent.SubParts.Count > 0)
					{
						Part subPart = (Part)fullComponent.SubParts[0];
						fullComponent.ChannelOffset = subPart.ChannelOffset;
					}
				}
				else
				{
					for(int subPartIndex = 0, subPartCount = fullComponent.SubParts.Count; subPartIndex < subPartCount; subPartIndex++)
					{
						Part part = (Part)fullComponent.SubParts[subPartIndex];
						part.ChannelOffset = fullComponentIndex;
					}
				}
			}
		}
		/// <summary>
		/// Turns a component into a Part unless it is a power object or a port component, in which
		/// case null is returned. Pins of the current part and display mode go to the analyser;
		/// other pins are kept but marked inferred. Bus connector pins are then converted and the
		/// part is added to spatialParts.
		/// </summary>
		public Part AddSchComponent(ISch_Component aSchComponent)
		{
			ISch_Iterator intfSchIterator_PinParameters = null;
			if(AddSchComponentAsPowerPart(aSchComponent))
			{
				return null;
			}
			if(AddSchComponentAsPorts(aSchComponent))
			{
				return null;
			}
			Part part = new Part(Document);

			// Builds a pin unless a compile mask removes it. Pin parameters are read through one
			// iterator shared by all pins, re-pointed with SetContainer, during normal compiles
			// only. An owner part id of 0 matches whichever part is current.
			void ProcessPin(ISch_Pin aSchPin)
			{
				if(aSchPin.GetState_ObjectId() == TObjectId.ePin && !CompilationMaskEliminates_SchObject(aSchPin))
				{
					Pin pin = CreateSpatialPinFromPin(aSchComponent, aSchPin);
					if(pin != null)
					{
						AddSchObject(pin, aSchPin);
						pin.Part = part;
						pin.PartId = aSchPin.GetState_OwnerPartId();
						pin.DisplayMode = aSchPin.GetState_OwnerPartDisplayMode();
						pin.WasSelected = aSchPin.GetState_Selection();
						pin.IsJumperPin = aSchComponent.GetState_ComponentKind() == TComponentKind.eComponentKind_Jumper;
						part.AllPins.Add(pin);
						if(RunningNormalCompile)
						{
							ISch_Parameter parameter;
							if(intfSchIterator_PinParameters == null)
							{
								intfSchIterator_PinParameters = aSchPin.SchIterator_Create();
								TObjectSet objectSet = new TObjectSet(new TObjectId[]{TObjectId.eParameter});
								intfSchIterator_PinParameters.AddFilter_ObjectSet(ref objectSet);
							}
							else
							{
								intfSchIterator_PinParameters.SetContainer(aSchPin);
							}
							parameter = (ISch_Parameter)intfSchIterator_PinParameters.FirstSchObject();
							while(parameter != null)
							{
								AddSchObject(pin.AddParameter(parameter), parameter);
								parameter = (ISch_Parameter)intfSchIterator_PinParameters.NextSchObject();
							}
						}
						/*
						**By default all pins are added to the analyzer with their
						**SpatialPart's location, but will be removed from analysis if
						**their owner ID is not the same as that of the root part.
						*/
						if(aSchComponent.GetState_CurrentPartID() == aSchPin.GetState_OwnerPartId() || aSchPin.GetState_OwnerPartId() == 0)
						{
							if(aSchComponent.GetState_DisplayMode() == aSchPin.GetState_OwnerPartDisplayMode())
							{
								pin.PartId = aSchComponent.GetState_CurrentPartID();
								AddPinToAnalyser(pin);
								return;
							}
						}
						pin.IsInferredObject = true;
					}
				}
			}
			if(part != null)
			{
				IInterfaceListAdapter intfList_Pins;
				ISch_Pin aSchPin = null;
				AddSchObject(part, aSchComponent);
				part.WasSelected = aSchComponent.GetState_Selection();
				SetFieldsFromSchPart(part, aSchComponent);
				part.DesignatorLocation = aSchComponent.GetState_SchDesignator().GetState_Location();
				// Open bus components search pins at every level, because their pins can sit
				// inside pin groups; other components use their direct pin list.
				if(aSchComponent.GetState_ObjectId() == TObjectId.eOpenBusComponent)
				{
					intfList_Pins = Factory.CreateInterfaceListAdapter();
					EDP.RtSchUtils.FindAllObjectsByIDAndDepth(aSchComponent, TObjectId.ePin, TIterationDepth.eIterateAllLevels, intfList_Pins);
				}
				else
				{
					intfList_Pins = EDP.RtSchUtils.GetState_AllPins(aSchComponent);
				}
				for(int pinIndex = 0, pinCount = intfList_Pins.GetCount(); pinIndex < pinCount; pinIndex++)
				{
					if((aSchPin = intfList_Pins.Get(pinIndex) as ISch_Pin) != null)
					{
						ProcessPin(aSchPin);
					}
				}
				//Avoid releasing previously destroyed schematic handles
				if(aSchPin != null && intfSchIterator_PinParameters != null)
				{
					// Destroyed once through the last pin seen, after every pin has been
					// processed.
					aSchPin.SchIterator_Destroy(ref intfSchIterator_PinParameters);
				}
				intfList_Pins = null;
				// The current pin array is built before ConvertBusConnectorPins, which looks for
				// the A and B pins in PinArray.
				part.SetStateCurrentPinArray();
				ConvertBusConnectorPins(part);
				part.CheckPinIntegrity();
				part.AllPinCount = aSchComponent.GetAllPinCount();
				// AddPart may rename bus connector parts before storing them.
				AddPart(part);
				return part;
			}
			return null;
		}
		/// <summary>
		/// Sends a net item to the wire or bus analyser by its kind, with harness items going to
		/// the bus analyser, and then checks it against the blankets loaded so far. GetNetItemKind
		/// never returns Unknown, so every item lands in one analyser.
		/// </summary>
		public void AddNetItemToAnalyser(NetItem netItem)
		{
			if(netItem == null)
			{
				return;
			}
			switch (GetNetItemKind(netItem))
			{
			case TNetIdKind.eNetId_Wire:
				wireData.AddNetItem(netItem);
				break;

			case TNetIdKind.eNetId_Bus:
				busData.AddNetItem(netItem);
				break;

			case TNetIdKind.eNetId_Harness:
				busData.AddNetItem(netItem);
				break;
			}
			CoverWithBlankets_NetItem(netItem);
		}
		/// <summary>
		/// Same routing as AddNetItemToAnalyser, but blanket coverage checks both ends of the port.
		/// </summary>
		public void AddPortToAnalyser(Port port, rt_basic.TLocation hotSpot2)
		{
			if(port == null)
			{
				return;
			}
			switch (GetNetItemKind(port))
			{
			case TNetIdKind.eNetId_Wire:
				wireData.AddNetItem(port);
				break;

			case TNetIdKind.eNetId_Bus:
				busData.AddNetItem(port);
				break;

			case TNetIdKind.eNetId_Harness:
				busData.AddNetItem(port);
				break;
			}
			CoverWithBlankets_Port(port);
		}
		/// <summary>
		/// Computes where a pin connects. Open bus pins get X 0 and a Y offset looked up by the
		/// pin's handle, or by an empty key when there is no pin. Other pins extend their length
		/// from their location along their orientation: a pin at (100,50) with length 30 connects
		/// at (130,50) unrotated, (70,50) at 180, (100,80) at 90 and (100,20) at 270.
		/// </summary>
		public void GetPinHotSpot(ISch_Pin aSchPin, ref rt_basic.TLocation hotSpot, bool aPinBelongsToOpenBusComponent)
		{
			if(aPinBelongsToOpenBusComponent)
			{
				hotSpot.X = 0;
				if(aSchPin != null)
				{
					hotSpot.Y = PinOffsetMap.GetOffset(aSchPin.GetState_Handle());
				}
				else
				{
					hotSpot.Y = PinOffsetMap.GetOffset(string.Empty);
				}
			}
			else
			{
				switch (aSchPin.GetState_Orientation())
				{
				case TRotationBy90.eRotate180:
					hotSpot.X = aSchPin.GetState_Location().X - aSchPin.GetState_PinLength();
					hotSpot.Y = aSchPin.GetState_Location().Y;
					break;

				case TRotationBy90.eRotate90:
					hotSpot.X = aSchPin.GetState_Location().X;
					hotSpot.Y = aSchPin.GetState_Location().Y + aSchPin.GetState_PinLength();
					break;

				case TRotationBy90.eRotate270:
					hotSpot.X = aSchPin.GetState_Location().X;
					hotSpot.Y = aSchPin.GetState_Location().Y - aSchPin.GetState_PinLength();
					break;

				default:
					hotSpot.X = aSchPin.GetState_Location().X + aSchPin.GetState_PinLength();
					hotSpot.Y = aSchPin.GetState_Location().Y;
					break;
				}
			}
		}
		/// <summary>
		/// Copies a pin's identity and electrical data into a new Pin at its connection hot spot.
		/// An empty designator falls back to the pin name for both number and ID. The pin counts as
		/// hidden only if it is hidden and the component does not show hidden pins.
		/// </summary>
		public Pin CreateSpatialPinFromPin(ISch_Component aSchComponent, ISch_Pin aSchPin)
		{
			if(aSchPin != null)
			{
				Pin pin = new Pin(Document);
				if(pin != null)
				{
					AddSchObject(pin, aSchPin);
					pin.WasSelected = aSchPin.GetState_Selection();
					pin.ID = aSchPin.GetState_Designator();
					pin.PinName = aSchPin.GetState_Name();
					pin.PinNumber = aSchPin.GetState_Designator();
					pin.UniqueIdName = aSchPin.GetState_UniqueId();
					pin.PinPackageLength = aSchPin.GetState_PinPackageLength();
					pin.Electric = aSchPin.GetState_Electrical();
					pin.HiddenNetName = aSchPin.GetState_HiddenNetName();
					pin.PartSwapId = aSchPin.GetState_SwapIdPart();
					pin.PinSwapId = aSchPin.GetState_SwapIdPin();
					pin.PropagationDelay = aSchPin.GetState_PropagationDelay();
					if(string.IsNullOrEmpty(pin.PinNumber))
					{
						pin.PinNumber = pin.PinName;
					}
					if(string.IsNullOrEmpty(pin.ID))
					{
						pin.ID = pin.PinName;
					}
					rt_basic.TLocation hotSpot = pin.Location;
					GetPinHotSpot(aSchPin, ref hotSpot, aSchComponent.GetState_ObjectId() == TObjectId.eOpenBusComponent);
					pin.Location = hotSpot;
					if(!aSchPin.GetState_IsHidden() || aSchComponent.GetState_ShowHiddenPins())
					{
						pin.IsHidden = false;
					}
					else
					{
						pin.IsHidden = true;
					}
				}
				return pin;
			}
			return null;
		}
		/// <summary>
		/// Hidden pins and normal pins are added through different analyser methods, and harness
		/// pins go to the bus analyser. Every pin is checked against the blankets, hidden or not.
		/// </summary>
		public void AddPinToAnalyser(Pin pin)
		{
			if(pin != null)
			{
				if(pin.IsHidden)
				{
					switch (GetNetItemKind(pin))
					{
					case TNetIdKind.eNetId_Wire:
						wireData.AddHiddenPin(pin);
						break;

					case TNetIdKind.eNetId_Bus:
					case TNetIdKind.eNetId_Harness:
						busData.AddHiddenPin(pin);
						break;
					}
				}
				else
				{
					switch (GetNetItemKind(pin))
					{
					case TNetIdKind.eNetId_Wire:
						wireData.AddNormalPin(pin);
						break;

					case TNetIdKind.eNetId_Bus:
					case TNetIdKind.eNetId_Harness:
						busData.AddNormalPin(pin);
						break;
					}
				}
				CoverWithBlankets_NetItem(pin);
			}
		}
		#endregion
		#region "Private Members"
		/// <summary>
		/// Moves NoERC parameters onto the net. Each item carrying IsNoERCActive gives its
		/// parameters to the net and is emptied, and the item is moved to the net's saved
		/// directives. Its slot is nulled during the loop and the list is packed afterwards, so
		/// indices stay valid while iterating.
		/// </summary>
		private void MoveParametersFromNoERCsToNet(Net aNet)
		{
			bool needsPacking = false;
			for(int index = 0, count = aNet.NetItems.Count; index < count; index++)
			{
				NetItem netItem = (NetItem)aNet.NetItems[index];
				if(netItem.GetParameterByName("IsNoERCActive") != null)
				{
					aNet.Parameters.ImportContentsFromAnotherList(netItem.Parameters);
					netItem.Parameters.DeleteAll();
					aNet.NetItems[index] = null;
					aNet.SavedDirectives.Add(netItem);
					needsPacking = true;
				}
			}
			if(needsPacking)
			{
				aNet.NetItems.Pack();
			}
		}
		/// <summary>
		/// Expands each multi-channel sheet symbol into replicas, or adds a structure entry for a
		/// plain symbol. Replicas are gathered in a separate list and appended after the ForEach,
		/// so spatialSheetSymbols is not changed while it is being iterated.
		/// </summary>
		private void ExpandComplexSheetSymbols()
		{
			ConnectiveList newSheetSymbols = new ConnectiveList(Document);
			spatialSheetSymbols.ForEach((item)=> 
			{
				var sheetSymbol = item as SheetSymbol;
				if(sheetSymbol != null)
				{
					string prefix = null; int startIndex = 0; int stopIndex = 0;
					if(sheetSymbol.GetExpansionPrefixAndRange(ref prefix, ref startIndex, ref stopIndex))
					{
						ExpandComplexSheetSymbol(sheetSymbol, prefix, startIndex, stopIndex, newSheetSymbols);
					}
					else
					{
						AddSheetSymbolStructure(sheetSymbol, sheetSymbol.LogicalDesignator);
					}
				}
			});
			//'added all the actual symbols
			spatialSheetSymbols.ImportContentsFromAnotherList(newSheetSymbols);
			newSheetSymbols = null;
		}
		private void MoveParametersFromDirectivesToNet(Net aNet)
		{
			bool needsPacking = false;
			for(int index = 0, count = aNet.NetItems.Count; index < count; index++)
			{
				var netItem = (NetItem)aNet.NetItems[index];
				if(netItem != null)
				{
					if(netItem.ObjectKind == TWorkspaceObjectId.eIdDirective)
					{
						Parameter aSimulationProbeParam = netItem.GetParameterByName("SimulationProbe");
						if(aSimulationProbeParam != null
						&& (StringUtils.SameText(aSimulationProbeParam.Value, "I") || StringUtils.SameText(aSimulationProbeParam.Value, "P")))
						{
							NetItem aPort = null;
							for(int indexI = 0, countI = aNet.NetItems.Count; indexI < countI; indexI++)
							{
								var netItemI = (NetItem)aNet.NetItems[indexI];
								if(netItemI != null)
								{
									if(netItemI.ObjectKind == TWorkspaceObjectId.eIdPin)
									{
										if((netItemI.Location.X == netItem.Location.X) && (netItemI.Location.Y == netItem.Location.Y))
										{
											aPort = netItemI;
											break;
										}
									}
								}
							}
							if(aPort != null)
							{
								aPort.Parameters.CopyContentsFromAnotherList(netItem.Parameters);
							}
							aNet.NetItems[index] = null;
							aNet.SavedDirectives.Add(netItem);
							needsPacking = true;
							continue;
						}
						aNet.Parameters.CopyContentsFromAnotherList(netItem.Parameters);
						aNet.NetItems[index] = null;
						aNet.SavedDirectives.Add(netItem);
						needsPacking = true;
					}
				}
			}
			if(needsPacking)
			{
				aNet.NetItems.Pack();
			}
		}
		/// <summary>
		/// Moves DifferentialPair parameters from each bus net to its sub wires, so the member
		/// wires carry them when nets are built. The one gather list is cleared for each bus.
		/// </summary>
		private void ExpandDiffPairsParametersInSubWires(ConnectiveList aBusNetsList)
		{
			//Wires contained within busses need visibility
			//'to the differential pairs parameters in order to resolve electrically
			//'in the atomic netlist let alone the BADGE process.
			AdvancedList diffPairParameters = new AdvancedList();
			for(int busNetIndex = 0, count = aBusNetsList.Count; busNetIndex < count; busNetIndex++)
			{
				Net busNet = (Net)aBusNetsList[busNetIndex];
				diffPairParameters.Clear();
				GatherBusNetDiffPairParameters(busNet, diffPairParameters);
				AddDiffPairParametersReplicateToSubwires(busNet, diffPairParameters);
				RemoveDiffPairParametersFromBus(busNet, diffPairParameters);
			}
		}
		/// <summary>
		/// Name match ignores case; a bus may carry several DifferentialPair parameters and all are
		/// gathered.
		/// </summary>
		private void GatherBusNetDiffPairParameters(Net aBusNet, AdvancedList aDiffPairParameters)
		{
			for(int paramIndex = 0, paramCount = aBusNet.Parameters.Count; paramIndex < paramCount; paramIndex++)
			{
				Parameter parameter = (Parameter)aBusNet.Parameters[paramIndex];
				if(StringUtils.SameText(parameter.Name, "DifferentialPair"))
				{
					aDiffPairParameters.Add(parameter);
				}
			}
		}
		/// <summary>
		/// Every gathered parameter is added to every sub wire of the bus.
		/// </summary>
		private void AddDiffPairParametersReplicateToSubwires(Net aBusNet, AdvancedList aDiffPairParameters)
		{
			for(int subwireIndex = 0, subwireCount = aBusNet.SubWires.Count; subwireIndex < subwireCount; subwireIndex++)
			{
				Net net = (Net)aBusNet.SubWires[subwireIndex];
				for(int paramIndex = 0, paramCount = aDiffPairParameters.Count; paramIndex < paramCount; paramIndex++)
				{
					Parameter parameter = (Parameter)aDiffPairParameters[paramIndex];
					net.AddParameter(parameter);
				}
			}
		}
		/// <summary>
		/// The gathered parameters are then taken off the bus net itself.
		/// </summary>
		private void RemoveDiffPairParametersFromBus(Net aBusNet, AdvancedList aDiffPairParameters)
		{
			for(int paramIndex = 0, paramCount = aDiffPairParameters.Count; paramIndex < paramCount; paramIndex++)
			{
				Parameter parameter = (Parameter)aDiffPairParameters[paramIndex];
				aBusNet.Parameters.Remove(parameter);
			}
		}
		/// <summary>
		/// True if any compile mask eliminates the segment. The ForEach still visits every mask
		/// after a match.
		/// </summary>
		private bool CompilationMaskEliminates_Segment(rt_basic.TLocation end1, rt_basic.TLocation end2)
		{
			bool result = false;
			spatialCompileMasks.ForEach((item) => 
			{
				SpatialCompileMask compMask = item as SpatialCompileMask;
				if(compMask == null)
				{
					return;
				}
				if(compMask.EliminatesLineSegment(end1, end2))
				{
					result = true;
				}
			});
			return result;
		}
		/// <summary>
		/// Adds the segment to every blanket covering both its ends, in the list that matches its
		/// kind.
		/// </summary>
		private void CoverWithBlankets_Segment(SpatialLine spatialLine, TNetIdKind kind)
		{
			spatialBlankets.ForEach((item) => 
			{
				var blanket = item as SpatialBlanket;
				if(blanket == null)
				{
					return;
				}
				if(blanket.CoversLineSegment(spatialLine.End1, spatialLine.End2))
				{
					switch (kind)
					{
					case TNetIdKind.eNetId_Wire:
						blanket.AddWireSegment(spatialLine);
						break;

					case TNetIdKind.eNetId_Bus:
						blanket.AddBusSegment(spatialLine);
						break;

					case TNetIdKind.eNetId_Harness:
						blanket.AddHarnessSegment(spatialLine);
						break;
					}
				}
			});
		}

		/// <summary>
		/// Loads the net labels and ports drawn inside a component's current part and display mode,
		/// first level only, skipping items removed by a compile mask.
		/// </summary>
		private void LoadFromComponent_NetObjects(ISch_BasicContainer aSchObject)
		{
			ISch_Component schComponent = aSchObject as ISch_Component;
			if(schComponent == null)
			{
				return;
			}
			ISch_Iterator schIterator = schComponent.SchIterator_Create();
			TObjectSet objectSet = new TObjectSet(new TObjectId[] { TObjectId.eNetLabel, TObjectId.ePort });
			schIterator.AddFilter_ObjectSet(ref objectSet);
			schIterator.AddFilter_CurrentPartPrimitives();
			schIterator.AddFilter_CurrentDisplayModePrimitives();
			schIterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
			var schObject = schIterator.FirstSchObject();
			while(schObject != null)
			{
				var schGraphicalObject = schObject as ISch_GraphicalObject;
				if(schGraphicalObject != null
				&& !CompilationMaskEliminates_SchObject(schGraphicalObject))
				{
					var schPort = schObject as ISch_Port;
					if(schPort != null)
					{
						LoadFromSchematic_Port(schPort);
					}
					else
					{
						var schNetLabel = schObject as ISch_NetLabel;
						if(schNetLabel != null)
						{
							LoadFromSchematic_NetLabel(schNetLabel);
						}
					}
				}
				schObject = schIterator.NextSchObject();
			}
			schComponent.SchIterator_Destroy(ref schIterator);
		}
		/// <summary>
		/// Harness connectors and sheet symbols go to separate lists, decided by
		/// SheetSymbol.IsHarnessConnector.
		/// </summary>
		private void AddSheetSymbol(SheetSymbol sheetSymbol)
		{
			if(sheetSymbol.IsHarnessConnector())
			{
				spatialHarnessConnectors.Add(sheetSymbol);
			}
			else
			{
				spatialSheetSymbols.Add(sheetSymbol);
			}
		}
		private void AddWireBreakPoint(rt_basic.TLocation location)
		{
			wireData.AddBreakPoint(location);
		}
		/// <summary>
		/// Builds a SheetSymbol, or a HighLevelCodeSymbol for eSymbol objects, from an SCH sheet
		/// symbol. It resolves the child file name according to the symbol type and picks the child
		/// HDL entity. It then loads the entries of the matching kind into the analyser and, during
		/// normal compiles, copies the parameters. Code symbols also get their routines and
		/// memories.
		/// </summary>
		private SheetSymbol AddSchSheetSymbol(ISch_SheetSymbol aSchSheetSymbol)
		{
			void ProcessCodeMemory(HighLevelCodeMemory aMemory, ISch_HighLevelCodeMemory schMemory)
			{
				aMemory.Name = schMemory.GetState_Name();
				aMemory.AddressWidth = schMemory.GetState_AddressWidth();
				aMemory.DataWidth = schMemory.GetState_DataWidth();
				aMemory.Mau = schMemory.GetState_Mau();
				aMemory.Size = schMemory.GetState_Size();
				aMemory.Offset = schMemory.GetState_Offset();
				aMemory.IsReserved = schMemory.GetState_IsReserved();
				aMemory.MemType = schMemory.GetState_Type();
				aMemory.IFace = schMemory.GetState_Interface();
				aMemory.Scope = schMemory.GetState_Scope();
			}
			if(aSchSheetSymbol == null)
			{
				return null;
			}
			TObjectId targetSchEntryType;
			SheetSymbol sheetSymbol = null;
			bool keepNetIDCase = false;
			TObjectId objectId = aSchSheetSymbol.GetState_ObjectId();
			// Code symbols read harness entries as their pins, while ordinary symbols read sheet
			// entries.
			if (objectId == TObjectId.eSymbol)
			{
				sheetSymbol = new HighLevelCodeSymbol(Document);
				targetSchEntryType = TObjectId.eHarnessEntry;
			}
			else
			{
				sheetSymbol = new SheetSymbol(Document);
				targetSchEntryType = TObjectId.eSheetEntry;
			}
			if(sheetSymbol != null)
			{
				string resolvedFileName = string.Empty;
				AddSchObject(sheetSymbol, aSchSheetSymbol);
				sheetSymbol.WasSelected = aSchSheetSymbol.GetState_Selection();
				sheetSymbol.LogicalDesignator = aSchSheetSymbol.GetState_SchSheetName().GetState_Text();
				sheetSymbol.OriginalDesignator = aSchSheetSymbol.GetState_SchSheetName().GetState_Text();
				sheetSymbol.SymbolType = aSchSheetSymbol.GetState_SymbolType();
				if(aSchSheetSymbol.GetState_SymbolType() == TSheetSymbolType.eSheetSymbolType_Normal)
				{
					sheetSymbol.RawSheetSymbolFileName = aSchSheetSymbol.GetState_SchSheetFileName().GetState_Text();
					// Normal symbols keep only the file name of the path resolved from the raw
					// name.
					sheetSymbol.SheetSymbolFileName = Path.GetFileName(EDP.RtSchUtils.ConvertSheetFileNameToFullPath_DeviceSheet(sheetSymbol.RawSheetSymbolFileName));
				}
				else if(aSchSheetSymbol.GetState_SymbolType() == TSheetSymbolType.eSheetSymbolType_DesignItem)
				{
					sheetSymbol.RawSheetSymbolFileName = aSchSheetSymbol.GetState_SchSheetFileName().GetState_Text();
					sheetSymbol.DesignItemId = aSchSheetSymbol.GetState_DesignItemId();
					sheetSymbol.SourceLibraryName = aSchSheetSymbol.GetState_SourceLibraryName();
					sheetSymbol.RevisionGUID = aSchSheetSymbol.GetState_RevisionGUID();
					sheetSymbol.ItemGUID = aSchSheetSymbol.GetState_ItemGUID();
					sheetSymbol.VaultGUID = aSchSheetSymbol.GetState_VaultGUID();
					// Design item symbols keep their file name only when the resolved path exists;
					// otherwise SheetSymbolFileName stays unset.
					resolvedFileName = EDMS_RevisionCache_EDP.GetFullPathForDesignItemSheetSymbol(aSchSheetSymbol, ((Project)project).ProjectFullPath(), "");
					if(File.Exists(resolvedFileName))
					{
						sheetSymbol.SheetSymbolFileName = Path.GetFileName(resolvedFileName);
					}
				}
				else
				{
					//'NOTE: This resolves procurement names like "1N4001[FSC]" to a physical file that exists in
					//'the project.  It is especially useful for test benching, since the implicit lib references are generally
					//'not the desire for the top level file.  The other choice was to have ProcureComponent have the ability to
					//'resolve the ModelDocs (PCB Footprints and SchSymbols) which are located in the binary files section of
					//'the project, but such support isn't available currently.
					sheetSymbol.RawSheetSymbolFileName = EDP.RtSchUtils.GetResolvedSheetFileName(aSchSheetSymbol.GetState_SchSheetFileName().GetState_Text(), ((Project)Document.Project).ProjectAdapter());
					// For other symbol types the resolved name is used as both raw and display
					// file name.
					sheetSymbol.SheetSymbolFileName = sheetSymbol.RawSheetSymbolFileName;
				}
				// Entries of symbols whose child is Verilog, VHDL, C or FSM keep the case of their
				// net IDs.
				var docKind = DXP.GlobalVars.ClientAPIAgile.GetDocumentKindFromDocumentPath(sheetSymbol.SheetSymbolFileName);
				if(StringUtils.SameText(docKind, "VERILOG") || StringUtils.SameText(docKind, "VHDL") || StringUtils.SameText(docKind, 'C'.ToString()) || StringUtils.SameText(docKind, "FSM"))
				{
					keepNetIDCase = true;
				}
				AddSheetSymbol(sheetSymbol);
				sheetSymbol.Location = aSchSheetSymbol.GetState_Location();
				sheetSymbol.UniqueIdName = aSchSheetSymbol.GetState_UniqueId();
				string parameterValue = null;
				// VHDLENTITY wins over VERILOGMODULE, and both apply only to eSheetSymbol objects.
				// Otherwise the entity is the file name without its extension, so "Counter.vhd"
				// gives "Counter".
				if(SchSheetSymbolHasParameter(aSchSheetSymbol, "VHDLENTITY", ref parameterValue) && objectId == TObjectId.eSheetSymbol)
				{
					sheetSymbol.ChildHDLEntity = parameterValue;
				}
				else if(SchSheetSymbolHasParameter(aSchSheetSymbol, "VERILOGMODULE", ref parameterValue) && objectId == TObjectId.eSheetSymbol)
				{
					sheetSymbol.ChildHDLEntity = parameterValue;
				}
				else
				{
					sheetSymbol.ChildHDLEntity = System.IO.Path.GetFileNameWithoutExtension(sheetSymbol.SheetSymbolFileName);
				}
				if(sheetSymbol is HighLevelCodeSymbol)
				{
					ProcessCodeSymbol((HighLevelCodeSymbol)sheetSymbol);
				}
				// Entries are read through a filtered iterator, and ProcessSheetEntry1 checks the
				// kind again and applies compile masks.
				ISch_Iterator aSchIterator = aSchSheetSymbol.SchIterator_Create();
				TObjectSet objectSet = new TObjectSet(new TObjectId[]{targetSchEntryType});
				aSchIterator.AddFilter_ObjectSet(ref objectSet);
				var schSheetEntry = (ISch_SheetEntry)aSchIterator.FirstSchObject();
				while(schSheetEntry != null)
				{
					ProcessSheetEntry1(schSheetEntry);
					schSheetEntry = (ISch_SheetEntry)aSchIterator.NextSchObject();
				}
				aSchSheetSymbol.SchIterator_Destroy(ref aSchIterator);
				// Symbol parameters are only copied in a normal compile.
				if(RunningNormalCompile)
				{
					//This occurs when the Document file is being built, not the structure level.
					IInterfaceListAdapter intfList_Parameters = EDP.RtSchUtils.GetState_AllParameters((ISch_BasicContainer)aSchSheetSymbol);
					for(int index = 0, count = intfList_Parameters.GetCount(); index < count; index++)
					{
						var schParameter = intfList_Parameters.Get(index) as ISch_Parameter;
						if(schParameter != null)
						{
							AddSchObject(sheetSymbol.AddParameter(schParameter), schParameter);
						}
					}
					intfList_Parameters = null;
				}
			}
			// The local functions below are reached only through the calls above; they share
			// aSchSheetSymbol, sheetSymbol, targetSchEntryType and keepNetIDCase.
			return sheetSymbol;

			// Copies the fields shared by sheet entries and code routine entries. High level code
			// entries also get their type, data identifier, parent routine, role and data type.
			void ProcessSheetEntry(SheetEntry sheetEntry, ISch_SheetEntry aSchSheetEntry)
			{
				if(aSchSheetEntry != null)
				{
					AddSchObject(sheetEntry, aSchSheetEntry);
					sheetEntry.WasSelected = aSchSheetEntry.GetState_Selection();
					sheetEntry.Location = aSchSheetEntry.GetState_Location();
					sheetEntry.IsCodeEntry = aSchSheetEntry.GetState_ObjectId() == TObjectId.eHarnessEntry;
					sheetEntry.Name = aSchSheetEntry.GetState_Name();
					sheetEntry.IOType = aSchSheetEntry.GetState_IOType();
					var schHLEntry = aSchSheetEntry as ISch_HighLevelCodeEntry;
					if(schHLEntry != null)
					{
						sheetEntry.EntryType = schHLEntry.GetState_EntryType();
						sheetEntry.DataIdentifier = schHLEntry.GetState_DataIdentifier();
						sheetEntry.ParentRoutine = schHLEntry.GetState_ParentRoutine();
						sheetEntry.Role = schHLEntry.GetState_Role();
						sheetEntry.DataTypeString = schHLEntry.GetState_DataTypeString();
					}
				}
			}
			// Builds a sheet entry owned by this symbol, takes the harness type if the entry has
			// one, and adds it to the analyser. Entries of the wrong kind, or removed by a compile
			// mask, are skipped.
			void ProcessSheetEntry1(ISch_SheetEntry aSchSheetEntry)
			{
				if(aSchSheetEntry != null && aSchSheetEntry.GetState_ObjectId() == targetSchEntryType && !CompilationMaskEliminates_SchObject(aSchSheetEntry))
				{
					string harnessType = string.Empty;
					var harnessHolder = aSchSheetEntry as IHarnessTypeHolder;
					if(harnessHolder != null)
					{
						harnessType = harnessHolder.GetState_HarnessType();
					}
					SheetEntry sheetEntry = new SheetEntry(Document);
					ProcessSheetEntry(sheetEntry, aSchSheetEntry);
					sheetEntry.SetupFromSchParameters(aSchSheetEntry.GetState_Location().X,
													  aSchSheetEntry.GetState_Location().Y,
													  sheetSymbol.SheetSymbolFileName,
													  aSchSheetEntry.GetState_Name(),
													  harnessType,
													  BasicDeclarations.ConvertPortIOPinElectrical[(int)aSchSheetEntry.GetState_IOType()],
													  keepNetIDCase,
													  aSchSheetEntry,
													  RunningNormalCompile);
					sheetEntry.SheetSymbol = sheetSymbol;
					sheetSymbol.SheetEntrys.Add(sheetEntry);
					AddNetItemToAnalyser(sheetEntry);
				}
			}
			// Copies a routine's settings and builds a SheetEntry for each of its entries. These
			// entries are attached only to the routine, never to the analyser or the symbol's
			// entry list.
			void ProcessCodeRoutine(HighLevelCodeRoutine aRoutine, ISch_HighLevelCodeRoutine schRoutine)
			{
				IInterfaceListAdapter intfList_HarnessEntries;
				aRoutine.InterfaceMode = schRoutine.GetState_InterfaceMode();
				aRoutine.Scope = schRoutine.GetState_Scope();
				aRoutine.RoutineName = schRoutine.GetState_RoutineName();
				aRoutine.NoWait = schRoutine.GetState_NoWait();
				aRoutine.Pipelined = schRoutine.GetState_Pipelined();
				aRoutine.AllowStalls = schRoutine.GetState_AllowStalls();
				aRoutine.PipelineLatency = schRoutine.GetState_PipelineLatency();
				aRoutine.PipelineII = schRoutine.GetState_PipelineII();
				aRoutine.DeclarationString = schRoutine.DeclarationString(true);
				intfList_HarnessEntries = Factory.CreateInterfaceListAdapter(schRoutine.GetEntries());
				for(int harnessEntryIndex = 0, harnessEntryCount = intfList_HarnessEntries.GetCount(); harnessEntryIndex < harnessEntryCount; harnessEntryIndex++)
				{
					SheetEntry sheetEntry = new SheetEntry(Document);
					ProcessSheetEntry(sheetEntry, (ISch_SheetEntry)intfList_HarnessEntries.Get(harnessEntryIndex));
					aRoutine.Entries.Add(sheetEntry);
				}
			}
			// Copies the code symbol's settings. AdditionalFiles is cleared first so it holds only
			// this symbol's files. Routines and memories are appended in index order, and the
			// child HDL entity is then set from the code symbol.
			void ProcessCodeSymbol(HighLevelCodeSymbol aCodeSymbol)
			{
				if(aCodeSymbol == null)
				{
					return;
				}
				ISch_HighLevelCodeSymbol schCodeSymbol = aSchSheetSymbol as ISch_HighLevelCodeSymbol;
				if(schCodeSymbol == null)
				{
					return;
				}
				aCodeSymbol.StartOnRisingEdge = schCodeSymbol.GetState_StartOnRisingEdge();
				aCodeSymbol.RegisterOutputs = schCodeSymbol.GetState_RegisterOutputs();
				aCodeSymbol.InternalMemoryCount = schCodeSymbol.GetState_InternalMemoryCount();
				aCodeSymbol.InternalMemorySize = schCodeSymbol.GetState_InternalMemorySize();
				aCodeSymbol.ReserveAddressZero = schCodeSymbol.GetState_ReserveAddressZero();
				aCodeSymbol.EnableResetLogic = schCodeSymbol.GetState_EnableResetLogic();
				aCodeSymbol.ResetUninitializedVariables = schCodeSymbol.GetState_ResetUninitializedVariables();
				aCodeSymbol.JtagDebugInterface = schCodeSymbol.GetState_JtagDebugInterface();
				aCodeSymbol.JtagLossless = schCodeSymbol.GetState_JtagLossless();
				aCodeSymbol.JtagBufferDepth = schCodeSymbol.GetState_JtagBufferDepth();
				aCodeSymbol.JtagBufferWidth = schCodeSymbol.GetState_JtagBufferWidth();
				aCodeSymbol.ToolchainC_Int16 = schCodeSymbol.GetState_ToolchainC_Int16();
				aCodeSymbol.ToolchainC_Misc = schCodeSymbol.GetState_ToolchainC_Misc();
				aCodeSymbol.ToolchainHdl_Misc = schCodeSymbol.GetState_ToolchainHdl_Misc();
				aCodeSymbol.TopLevel_Name = schCodeSymbol.TopLevel_Name();
				aCodeSymbol.TopLevel_InterfaceMode = schCodeSymbol.TopLevel_InterfaceMode();
				aCodeSymbol.TopLevel_WishboneWidth = schCodeSymbol.TopLevel_WishboneWidth();
				aCodeSymbol.AdditionalFiles.Clear();
				for(int additionalFilesIndex = 0, additionalFilesCount = schCodeSymbol.GetState_AdditionalFileCount(); additionalFilesIndex < additionalFilesCount; additionalFilesIndex++)
				{
					aCodeSymbol.AdditionalFiles.Add(schCodeSymbol.GetState_AdditionalFile(additionalFilesIndex));
				}
				//'Routines.
				for(int routineIndex = 0, routineCount = schCodeSymbol.GetState_RoutineCount(); routineIndex < routineCount; routineIndex++)
				{
					HighLevelCodeRoutine aRoutine = new HighLevelCodeRoutine(Document);
					ProcessCodeRoutine(aRoutine, schCodeSymbol.GetState_SchRoutine(routineIndex));
					aCodeSymbol.Routines.Add(aRoutine);
				}
				//'Memory
				for(int memoryIndex = 0, memoryCount = schCodeSymbol.GetState_MemoryCount(); memoryIndex < memoryCount; memoryIndex++)
				{
					HighLevelCodeMemory aHighLevelCodeMemory = new HighLevelCodeMemory(Document);
					ProcessCodeMemory(aHighLevelCodeMemory, schCodeSymbol.GetState_SchMemory(memoryIndex));
					aCodeSymbol.Memories.Add(aHighLevelCodeMemory);
				}
				aCodeSymbol.SetState_ChildHDLEntity();
			}
		}
		/// <summary>
		/// Adds the sheet symbol to every blanket that covers the SCH object.
		/// </summary>
		private void CoverWithBlankets_SheetSymbol(ISch_SheetSymbol aSchObject, SheetSymbol sheetSymbol)
		{
			spatialBlankets.ForEach((item) => 
			{
				var blanket = item as SpatialBlanket;
				if(blanket == null)
				{
					return;
				}
				if(blanket.CoversObject(aSchObject))
				{
					blanket.AddSheetSymbol(sheetSymbol);
				}
			});
		}
		/// <summary>
		/// Decides which analyser a net item belongs to. An ID containing ".." is a bus; "D[0..7]"
		/// gives Bus. Otherwise the item is a harness if it is a harness net item, touches a bus
		/// line already loaded, is a port whose far end touches one, or sits on a harness connector
		/// master entry. Everything else is a wire. The result depends on what the bus analyser and
		/// connector list hold when it is called.
		/// </summary>
		private TNetIdKind GetNetItemKind(NetItem netItem)
		{
			TNetIdKind netIdKind = GetNetIdKind(netItem.ID);
			if(netIdKind != TNetIdKind.eNetId_Bus)
			{
				if(HarnessNetExpander.IsHarnessNetItem(netItem))
				{
					return TNetIdKind.eNetId_Harness;
				}
				bool foundLine, wasSelected;
				SpatialLine spatialLine;
				//If this NetItem touches on a bus, it is surely a harness; otherwise were not to the net stage of analysis
				//yet to know which bus touches the net with this item, so if it touches anything it is guaranteed to touch
				//one and thus the only one.
				if(busData.IntersectLineAtLocation(netItem.Location, out foundLine, out wasSelected, out spatialLine) && foundLine) 
				{
					return TNetIdKind.eNetId_Harness;
				}
				if(netItem.ObjectKind == TWorkspaceObjectId.eIdPort && busData.IntersectLineAtLocation(((Port)netItem).Location2, out foundLine, out wasSelected, out spatialLine) && foundLine)
				{
					return TNetIdKind.eNetId_Harness;
				}
				if(NetItemTouchesHarnessConnectorPrimary(netItem, spatialHarnessConnectors))
				{
					return TNetIdKind.eNetId_Harness;
				}
			}
			return netIdKind;
		}
		/// <summary>
		/// True when the item, or a port's far end, lies exactly on some connector's master entry
		/// location.
		/// </summary>
		private static bool NetItemTouchesHarnessConnectorPrimary(NetItem aNetItem, ConnectiveList aHarnessConnectors)
		{
			bool result = false;
			for(int i = 0, count = aHarnessConnectors.Count; i < count; i++)
			{
				HarnessConnectorInstance aHarnessConnector = (HarnessConnectorInstance)aHarnessConnectors[i];
				if(SpatialUtils.LocationsEqual(aNetItem.Location, aHarnessConnector.MasterEntry.Location))
				{
					result = true;
					break;
				}
				if(aNetItem.ObjectKind == TWorkspaceObjectId.eIdPort)
				{
					if(SpatialUtils.LocationsEqual(aNetItem.Location2, aHarnessConnector.MasterEntry.Location))
					{
						result = true;
						break;
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Uses the entry's own harness type when it has one. Otherwise it takes the type of the
		/// first cached master entry at the same location, or returns empty.
		/// </summary>
		private static string GetHarnessTypeForHarnessEntry(ISch_HarnessEntry aSchHarnessEntry, ConnectiveList allMasterEntries)
		{
			string harnessType = string.Empty;
			var harnessHolder = aSchHarnessEntry as IHarnessTypeHolder;
			if(harnessHolder != null)
			{
				harnessType = harnessHolder.GetState_HarnessType();
			}
			if(string.IsNullOrEmpty(harnessType))
			{
				for(int index = 0, count = allMasterEntries.Count; index < count; index++)
				{
					SheetEntry masterEntry = (SheetEntry)allMasterEntries[index];
					if(TLocationHelper.LocationEquals(masterEntry.Location, aSchHarnessEntry.GetState_Location()))
					{
						harnessType = masterEntry.HarnessType;
						break;
					}
				}
			}
			return harnessType;
		}
		/// <summary>
		/// Places a directive. Blankets whose perimeter holds its location take it first. Then, if
		/// it lies on a bus line only, it goes to the bus analyser; in every other case, including
		/// on both or on neither, it goes to the wire analyser. Net items and pins are checked only
		/// when no line was found.
		/// </summary>
		private void CheckAndAddDirective(Directive directive)
		{
			spatialBlankets.ForEach((item) =>
			{
				var blanket = item as SpatialBlanket;
				if(blanket == null)
				{
					return;
				}
				if(blanket.LocationIsOnPerimeter(directive.Location))
				{
					blanket.AddDirective(directive, busData, wireData);
				}
			});
			bool foundLine, wasSelected;
			SpatialLine spatialLine;
			bool onBus = busData.IntersectLineAtLocation(directive.Location, out foundLine, out wasSelected, out spatialLine);
			bool onWire = wireData.IntersectLineAtLocation(directive.Location, out foundLine, out wasSelected, out spatialLine);
			if((onBus || onWire) == false)
			{
				onBus = busData.IntersectNetItemOrPinAtLocation(directive.Location);
				onWire = wireData.IntersectNetItemOrPinAtLocation(directive.Location);
			}
			if(onBus && !onWire)
			{
				busData.AddNetItem(directive);
			}
			else
			{
				wireData.AddNetItem(directive);
			}
		}
		/// <summary>
		/// Linear search for the component matching a part; designators and design item ID match
		/// ignoring case, and MaxPartCount must be equal.
		/// </summary>
		private FullComponent FindComponentForPart(Part aPart)
		{
			for(int index = 0, count = fullComponents.Count; index < count; index++)
			{
				FullComponent fullComponent = (FullComponent)fullComponents[index];
				if(StringUtils.SameText(fullComponent.CalculatedDesignator, aPart.CalculatedDesignator)
				&& StringUtils.SameText(fullComponent.LogicalDesignator, aPart.LogicalDesignator)
				&& fullComponent.MaxPartCount == aPart.MaxPartCount
				&& StringUtils.SameText(fullComponent.DesignItemID, aPart.DesignItemID))
				{
					return fullComponent;
				}
			}
			return null;
		}
		/// <summary>
		/// Builds a sheet entry for one harness entry, owned by the connector and filed under the
		/// "{designator}" name. Masked entries and other object kinds are ignored.
		/// </summary>
		private void LoadSchHarnessEntry(ConnectiveList allMasterEntries, HarnessConnectorInstance aHarnessConnector, ISch_HarnessEntry aSchHarnessEntry)
		{
			if(aSchHarnessEntry != null && aSchHarnessEntry.GetState_ObjectId() == TObjectId.eHarnessEntry && !CompilationMaskEliminates_SchObject(aSchHarnessEntry))
			{
				var harnessType = GetHarnessTypeForHarnessEntry(aSchHarnessEntry, allMasterEntries);
				SheetEntry sheetEntry = new SheetEntry(Document);
				AddSchObject(sheetEntry, aSchHarnessEntry);
				sheetEntry.WasSelected = aSchHarnessEntry.GetState_Selection();
				sheetEntry.Name = aSchHarnessEntry.GetState_Name();
				//add them to the compiled structure list
				sheetEntry.SetupFromSchParameters(aSchHarnessEntry.GetState_Location().X,
												  aSchHarnessEntry.GetState_Location().Y,
												  "{" + aHarnessConnector.LogicalDesignator + "}",
												  aSchHarnessEntry.GetState_Name(),
												  harnessType,
												  TPinElectrical.eElectricIO,
												  false,
												  aSchHarnessEntry,
												  RunningNormalCompile);
				sheetEntry.SheetSymbol = aHarnessConnector;
				aHarnessConnector.SheetEntrys.Add(sheetEntry);
				AddNetItemToAnalyser(sheetEntry);
			}

		}
		/// <summary>
		/// Treats a component as a power object when its pins for the current mode are exactly one
		/// hidden power pin and nothing else, with hidden pins not shown. That pin becomes a
		/// PowerObject at the pin's location, named by its designator; a single hidden power pin
		/// "VCC" gives a PowerObject with ID VCC. Returns whether the conversion happened.
		/// </summary>
		private bool AddSchComponentAsPowerPart(ISch_Component aSchComponent)
		{
			bool converted = false;
			int powerPinCount = 0;
			int otherPinCount = 0;

			void CheckPin(object p)
			{
				ISch_Pin aSchPin = p as ISch_Pin;
				if(aSchPin == null)
				{
					return;
				}
				if(aSchPin.GetState_IsHidden() && !aSchComponent.GetState_ShowHiddenPins() && aSchPin.GetState_Electrical() == TPinElectrical.eElectricPower)
				{
					powerPinCount++;
				}
				else
				{
					otherPinCount++;
				}
			}

			void AddPowerPinToSpatial(object p)
			{
				var schPin = p as ISch_Pin;
				if(schPin == null)
				{
					return;
				}
				PowerObject spatialPowerObject;
				spatialPowerObject = AddPowerObject(schPin, schPin.GetState_Location(), schPin.GetState_Designator());
				AddSchObject(spatialPowerObject, schPin);
				spatialPowerObject.WasSelected = schPin.GetState_Selection();
			}

			IInterfaceListAdapter intfList_Pins = EDP.RtSchUtils.GetState_PinsForCurrentMode(aSchComponent);
			for(int pinIndex = 0, pinCount = intfList_Pins.GetCount(); pinIndex < pinCount; pinIndex++)
			{
				CheckPin(intfList_Pins.Get(pinIndex));
			}
			// Two hidden power pins, or one plus any other pin, leave the component as a normal
			// part.
			if(powerPinCount == 1 && otherPinCount == 0)
			{
				converted = true;
				for(int pinIndex = 0, pinCount = intfList_Pins.GetCount(); pinIndex < pinCount; pinIndex++)
				{
					AddPowerPinToSpatial(intfList_Pins.Get(pinIndex));
				}
			}
			intfList_Pins = null;
			return converted;
		}
		/// <summary>
		/// Turns the pins of a component with a PortComponent parameter into Ports and returns
		/// true, so no Part is built. Pins of open bus components, except RTLGen and TLMProxy
		/// kinds, are also turned into Ports, but the method returns false for them so
		/// AddSchComponent still builds a Part.
		/// </summary>
		private bool AddSchComponentAsPorts(ISch_Component aSchComponent)
		{
			bool isPortComponent;
			bool IsOpenBusPinInternalParameter(ISch_Parameter aSchParam)
			{
				if(aSchParam == null)
				{
					return false;
				}
				return aSchComponent.GetState_ObjectId() == TObjectId.eOpenBusComponent
				    && StringUtils.SameText("OPENBUS~HarnessEntry", aSchParam.GetState_Name());
			}
			// Builds one Port from a pin with the given ID and parent ID. Outside open bus
			// components, the port's direction is swapped, with Input becoming Output and Output
			// becoming Input, and a one-unit inferred line is added from the hot spot toward the
			// pin body.
			void ProcessPin(ISch_Pin aSchPin, string aId, string aParentId)
			{
				if(aSchPin.GetState_ObjectId() == TObjectId.ePin)
				{
					Port spatialPort = new Port(Document);
					if(spatialPort != null)
					{
						AddSchObject(spatialPort, aSchPin);
						spatialPort.WasSelected = aSchPin.GetState_Selection();
						spatialPort.ID = aId;
						spatialPort.ParentID = aParentId;
						spatialPort.Electric = aSchPin.GetState_Electrical();
						spatialPort.IsPortComponent = true;
						//This is a little quirky, but when we create an imaginary OpenBus component
						//in order to wire busses together for electrical connectivity etc. the pin type
						//has to be the sense opposite of that for Spice, which is the first instance of
						//swapping logic in our system.
						if(aSchComponent.GetState_ObjectId() != TObjectId.eOpenBusComponent)
						{
							if(spatialPort.Electric == TPinElectrical.eElectricInput)
							{
								spatialPort.Electric = TPinElectrical.eElectricOutput;
							}
							else if(spatialPort.Electric == TPinElectrical.eElectricOutput)
							{
								spatialPort.Electric = TPinElectrical.eElectricInput;
							}
						}
						rt_basic.TLocation hotSpot = spatialPort.Location;
						GetPinHotSpot(aSchPin, ref hotSpot, aSchComponent.GetState_ObjectId() == TObjectId.eOpenBusComponent);
						spatialPort.Location = hotSpot;
						// The line runs one unit back from the hot spot: for an unrotated pin
						// connecting at (130,50) it starts at (129,50); at 180 it moves +1 in X,
						// at 90 it moves -1 in Y and at 270 it moves +1 in Y.
						if(aSchComponent.GetState_ObjectId() != TObjectId.eOpenBusComponent) //Unneeded for Open Buses!
						{
							rt_basic.TLocation hotSpot2 = spatialPort.Location;
							TRotationBy90 rotation = aSchPin.GetState_Orientation();
							switch (rotation)
							{
							case TRotationBy90.eRotate180:
								hotSpot2.X += 1;
								break;

							case TRotationBy90.eRotate90:
								hotSpot2.Y -= 1;
								break;

							case TRotationBy90.eRotate270:
								hotSpot2.Y += 1;
								break;

							default:
								hotSpot2.X -= 1;
								break;
							}
							//Port breakpoints are part of the connections that work like MOW breakpoints.
							//Add a MOW bust point at the location2 so that it could be an open end if its
							//isn't otherwise connected.
							switch (GetNetItemKind(spatialPort))
							{
							case TNetIdKind.eNetId_Wire:
								AddWireBreakPoint(spatialPort.Location);
								SpatialLine wireLine = wireData.AddLine(hotSpot2, spatialPort.Location);
								if(wireLine != null)
								{
									wireLine.IsInferredObject = true;
								}
								break;

							case TNetIdKind.eNetId_Bus:
							case TNetIdKind.eNetId_Harness:
								SpatialLine busLine = busData.AddLine(hotSpot2, spatialPort.Location);
								if(busLine != null)
								{
									busLine.IsInferredObject = true;
								}
								break;
							}
						}
						//'Iterate through all the parameters on the child pins.
						//'Notably the hostile Buffer parameter and the OutputPulseWidth at least.
						if(RunningNormalCompile)
						{
							ISch_Iterator intfSchIterator_PinParameters = aSchPin.SchIterator_Create();
							TObjectSet objectSet = new TObjectSet(new TObjectId[]{TObjectId.eParameter});
							intfSchIterator_PinParameters.AddFilter_ObjectSet(ref objectSet);
							var schParameter = (ISch_Parameter)intfSchIterator_PinParameters.FirstSchObject();
							while(schParameter != null)
							{
								// The OPENBUS~HarnessEntry parameter on open bus pins is internal
								// and is not copied to the port.
								if(IsOpenBusPinInternalParameter(schParameter) == false)
								{
									AddSchObject(spatialPort.AddParameter(schParameter), schParameter);
								}
								schParameter = (ISch_Parameter)intfSchIterator_PinParameters.NextSchObject();
							}
							aSchPin.SchIterator_Destroy(ref intfSchIterator_PinParameters);
						}
						AddPortToAnalyser(spatialPort, spatialPort.Location);
					}
				}
			}
			// Walks a pin group one level at a time and recurses into child groups, chaining the
			// harness prefix with each group's designator. Only pins with a harness entry become
			// ports, named by the chained prefix and entry. An empty prefix stops the walk.
			void ProcessPinGroup(IOpenBus_PinGroup aParentPinGroup, string aHarnessPrefix)
			{
				if(aParentPinGroup == null || String.IsNullOrEmpty(aHarnessPrefix))
				{
					return;
				}
				ISch_Iterator schIterator = aParentPinGroup.SchIterator_Create();
				try
				{
					schIterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
					TObjectSet objectSet = new TObjectSet(new TObjectId[]{TObjectId.ePin, TObjectId.eOpenBusPinGroup});
					schIterator.AddFilter_ObjectSet(ref objectSet);
					var schObject = schIterator.FirstSchObject();
					while(schObject != null)
					{
						var pin = schObject as ISch_Pin;
						if(pin != null)
						{
							var hEntry = EDP.RtSchUtils.GetState_OpenBusPin_HarnessEntry(pin);
							if(String.IsNullOrEmpty(hEntry) == false)
							{
								ProcessPin(pin, WMBasicUtils.ChainHarnessStrings(aHarnessPrefix, hEntry), 
										       WMBasicUtils.ChainHarnessStrings(aHarnessPrefix, hEntry));
							}
						}
						else
						{
							var childPinGroup = schObject as IOpenBus_PinGroup;
							if(childPinGroup != null)
							{
								ProcessPinGroup(childPinGroup, WMBasicUtils.ChainHarnessStrings(aHarnessPrefix, childPinGroup.GetState_Designator()));
							}
						}
						schObject = schIterator.NextSchObject();
					}
				}
				finally
				{
					aParentPinGroup.SchIterator_Destroy(ref schIterator);
				}
			}
			// Makes ports for an open bus component's pins, named by designator plus "_" plus the
			// pin designator and name; designator U1 and pin CLK give "U1_CLK". Master interfaces
			// read first-level pins and pin groups, while other interfaces read pins at all
			// levels.
			void ProcessOpenBusComponent(IOpenBus_Component aOBComp)
			{
				if(aOBComp == null)
				{
					return;
				}
				string prefix = string.Empty;
				if(aOBComp.GetState_Designator() != null)
				{
					prefix = aOBComp.GetState_Designator().GetState_Text() + "_";
				}
				ISch_Iterator schIterator = aOBComp.SchIterator_Create();
				try
				{
					if(aOBComp.GetState_InterfaceType() == TOpenBusComponentInterfaceType.eInterfaceTypeMaster)
					{
						schIterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
						TObjectSet objectSet = new TObjectSet(new TObjectId[]{TObjectId.ePin, TObjectId.eOpenBusPinGroup});
						schIterator.AddFilter_ObjectSet(ref objectSet);
					}
					else
					{
						schIterator.SetState_IterationDepth(TIterationDepth.eIterateAllLevels);
						TObjectSet objectSet = new TObjectSet(new TObjectId[]{TObjectId.ePin});
						schIterator.AddFilter_ObjectSet(ref objectSet);
					}
					var schObject = schIterator.FirstSchObject();
					while(schObject != null)
					{
						var schPin = schObject as ISch_Pin;
						if(schPin != null)
						{
							ProcessPin(schPin, prefix + schPin.GetState_Designator(), prefix + schPin.GetState_Name());
						}
						else
						{
							var schPinGroup = schObject as IOpenBus_PinGroup;
							if(schPinGroup != null)
							{
								ProcessPinGroup(schPinGroup, EDP.RtSchUtils.GetOpenBusPinGroup_PortName(schPinGroup));
							}
						}
						schObject = schIterator.NextSchObject();
					}
				}
				finally
				{
					aOBComp.SchIterator_Destroy(ref schIterator);
				}
			}
		
			// Reads the component's parameters once to decide the return value.
			isPortComponent = SchComponentHasParameter(aSchComponent, "PortComponent");
			if(isPortComponent)
			{
				IInterfaceListAdapter intfList_Pins = EDP.RtSchUtils.GetState_AllPins(aSchComponent);
				for(int iPinIndex = 0, iPinCount = intfList_Pins.GetCount(); iPinIndex < iPinCount; iPinIndex++)
				{
					ISch_Pin aSchPin = intfList_Pins.Get(iPinIndex) as ISch_Pin;
					if(aSchPin != null)
					{
						ProcessPin(aSchPin, aSchPin.GetState_Designator(), aSchPin.GetState_Name());
					}
				}
				intfList_Pins = null;
			}
			else if(aSchComponent.GetState_ObjectId() == TObjectId.eOpenBusComponent)
			{
				//NOTE: The iterator depth starts counting from zero, the starting object.
				//'The iterator will return pins and pin groups at secondary depth only,
				//'suppressing a pin and pin group who are located on the pin group
				//'directly.  Then the OpenBus finding utilities need to be used to walk
				//'deep within the buses for more info.
				IOpenBus_Component aOBComp = aSchComponent as IOpenBus_Component;
				if(aOBComp != null)
				{
					// RTLGen and TLMProxy open bus components get no ports here.
					TOpenBusComponentKind kind = aOBComp.GetState_Kind();
					switch (kind)
					{
					case TOpenBusComponentKind.eComponentKindRTLGen:
					case TOpenBusComponentKind.eComponentKindTLMProxy:
						break;

					default:
						ProcessOpenBusComponent(aOBComp);
						break;
					}
				}
			}
			return isPortComponent;
		}
		/// <summary>
		/// Copies component identity, library links and state onto the part. Location is
		/// overwritten with the centre of the bounding rectangle, so left 0, right 100, top 200,
		/// bottom 100 gives (50,150) by integer division. Implementations are read only in normal
		/// compiles; structure and parameters are read in normal compiles or when the document
		/// forces parameters.
		/// </summary>
		private void SetFieldsFromSchPart(Part part, ISch_Component aSchComponent)
		{
			part.WasSelected = aSchComponent.GetState_Selection();
			part.Location = aSchComponent.GetState_Location();
			// Set real designator location
			TCoordRect boundRect = aSchComponent.BoundingRectangle();
			rt_basic.TLocation designatorLoc;
			designatorLoc.X = (boundRect.Left + boundRect.Right) / 2;
			designatorLoc.Y = (boundRect.Top + boundRect.Bottom) / 2;
			part.Location = designatorLoc; 
			part.UniqueIdName = aSchComponent.GetState_UniqueId();
			part.UseLibraryName = aSchComponent.GetState_UseLibraryName();
			part.UseDBTableName = aSchComponent.GetState_UseDBTableName();
			part.LibIdentifierKind = aSchComponent.GetState_LibIdentifierKind();
			part.LibraryIdentifier = aSchComponent.GetState_LibraryIdentifier();
			part.DesignItemID = aSchComponent.GetState_DesignItemId();
			part.SymbolReference = aSchComponent.GetState_SymbolReference();
			part.DatabaseTableName = aSchComponent.GetState_DatabaseTableName();
			part.ConfiguratorName = aSchComponent.GetState_ConfiguratorName();
			part.ConfigurationParameters = aSchComponent.GetState_ConfigurationParameters();
			part.SourceLibraryName = aSchComponent.GetState_SourceLibraryName();
			part.Description = aSchComponent.GetState_ComponentDescription();
			part.DesignatorLocked = aSchComponent.GetState_DesignatorLocked();
			part.PartIdLocked = aSchComponent.GetState_PartIdLocked();
			part.PartID = aSchComponent.GetState_CurrentPartID();
			part.DisplayMode = aSchComponent.GetState_DisplayMode();
			part.MaxPartCount = aSchComponent.GetState_PartCountNoPart0();
			part.LogicalDesignator = aSchComponent.GetState_SchDesignator().GetState_Text();
			part.PartType = aSchComponent.GetState_SchComment().GetState_SimpleCalculatedString();
			part.ComponentKind = aSchComponent.GetState_ComponentKind();
			part.VaultGUID = aSchComponent.GetState_VaultGUID();
			part.ItemGUID = aSchComponent.GetState_ItemGUID();
			part.RevisionGUID = aSchComponent.GetState_RevisionGUID();
			part.SymbolVaultGUID = aSchComponent.GetState_SymbolVaultGUID();
			part.SymbolItemGUID = aSchComponent.GetState_SymbolItemGUID();
			part.SymbolRevisionGUID = aSchComponent.GetState_SymbolRevisionGUID();
			part.IsGenericComponent = aSchComponent.IsGenericComponent();
			if(RunningNormalCompile)
			{
				IInterfaceListAdapter intfList_Implementations = EDP.RtSchUtils.GetState_AllImplementations(aSchComponent);
				for(int implIndex = 0, implCount = intfList_Implementations.GetCount(); implIndex < implCount; implIndex++)
				{
					var implementation = intfList_Implementations.Get(implIndex) as ISch_Implementation;
					if(implementation != null)
					{
						part.AddImplementationFrom(implementation);
					}
				}
			intfList_Implementations = null;
			}
			//The "adding" and "if" conditions of the original ECA file are crucial!  The structure CANNOT be added during ANY pass
			//of SCH.GlobalVars.Validation.Check - it is only valid (currently) for "real" compilation and checking processes.
			if(RunningNormalCompile || Document.ForceAddParameters)
			{
				// The structure entry is added before the parameters are read.
				AddComponentStructure(part, aSchComponent);
				IInterfaceListAdapter intfList_Parameters = EDP.RtSchUtils.GetState_AllParameters(aSchComponent);
				for(int paramIndex = 0, paramCount = intfList_Parameters.GetCount(); paramIndex < paramCount; paramIndex++)
				{
					ISch_Parameter schParameter = intfList_Parameters.Get(paramIndex) as ISch_Parameter;
					if(schParameter != null)
					{
						Parameter parameter = part.AddParameter(schParameter);
						// The Designator parameter is marked virtual; virtual parameters are also
						// added afterwards by AddVirtualParameters.
						if(StringUtils.SameText(schParameter.GetState_Name(), "Designator"))
						{
							parameter.VirtualParameter = true;
						}
						AddSchObject(parameter, schParameter);
					}
				}
				intfList_Parameters = null;
				part.AddVirtualParameters(false);
			}
		}
		/// <summary>
		/// For bus connector parts with IndexA and IndexB parameters, widens the A[0..0] and
		/// B[0..0] pins to the ranges those parameters give and attaches each parameter to its pin.
		/// Parts that are not bus connectors, or that lack either parameter or either pin, are left
		/// as they are.
		/// </summary>
		private void ConvertBusConnectorPins(Part part)
		{
			if(!InstanceUtils.IsBusConnector(part.DesignItemID))
			{
				return;
			}
			//'  A[0..0]:<signalbus> => A[0..n]:<signalbus>
			//'IndexA=<start0>..<stop0> => IndexA=<start1>..<stop1>
			void UpdatePinFromParameter(Pin pin1, Parameter parameter1)
			{
				//'aParameter.Value is of the form "<startRange>..<stopRange>" in a string.
				//'<aStartRange/aStopRange> are like "\XYZZZ\XYZZZ[0..0]".
				//'   <aStartRange/aStopRange> => aParameter.Value
				string startRange = null; int startRange11 = 0; int startRange12 = 0; TBusKind startBusKind = TBusKind.eBusKindGeneric; string startPrefixString = null; string startSuffixString = null; int aIndex1 = 0; int aIndex2 = 0;
				// Parses the parameter value as a bus range; its prefix and suffix strings give
				// the new range bounds.
				BasicUtils.AnalyseBusString(parameter1.Value, ref startRange, ref startRange11, ref startRange12, ref startBusKind, ref startPrefixString, ref startSuffixString, ref aIndex1, ref aIndex2);
				//Use startRange strings, because it is very likely that the pin is every imprecise with respect to its value,
				//due to its atomic construction in the SCH server's property settings.
				string stopRange = null; int stopRange11 = 0; int stopRange12 = 0; TBusKind stopBusKind = TBusKind.eBusKindGeneric; string stopPrefixString = null; string stopSuffixString = null; int aIndex11 = 0; int aIndex12 = 0;
				BasicUtils.AnalyseBusString(pin1.ID, ref stopRange, ref stopRange11, ref stopRange12, ref stopBusKind, ref stopPrefixString, ref stopSuffixString, ref aIndex11, ref aIndex12);
				// Only pins whose own indices parse as 0 and 0 are rewritten, with ID, name and
				// number all set to the pin's base name plus the parameter's range.
				if(aIndex1 >= 0 && aIndex2 >= 0 && aIndex11 == 0 && aIndex12 == 0)
				{
					//Only expand pins with atomic indices, because complex ports may have a range in this field.
					pin1.ID = stopRange + "[" + startPrefixString + ".." + startSuffixString + "]";
					pin1.PinName = pin1.ID;
					pin1.PinNumber = pin1.ID;
				}
			}
			Parameter indexAParameter = null, indexBParameter = null;
			Pin pinA = null, pinB = null;
			for(int index = 0, count = part.Parameters.Count; index < count; index++)
			{
				Parameter parameter = (Parameter)part.Parameters[index];
				if(StringUtils.SameText(parameter.Name, "IndexA"))
				{
					indexAParameter = parameter;
				}
				else if(StringUtils.SameText(parameter.Name, "IndexB"))
				{
					indexBParameter = parameter;
				}
			}
			if((indexAParameter == null) || (indexBParameter == null))
			{
				return;
			}
			//Find the A[0..0] and B[0..0] pins
			for(int index = 0, count = part.PinArray.Count; index < count; index++)
			{
				Pin pin = (Pin)part.PinArray[index];
				// The pins are matched by their literal IDs, ignoring case.
				if(StringUtils.SameText(pin.ID, "A[0..0]"))
				{
					pinA = pin;
				}
				else if(StringUtils.SameText(pin.ID, "B[0..0]"))
				{
					pinB = pin;
				}
			}
			if(pinA == null || pinB == null)
			{
				return;
			}
			UpdatePinFromParameter(pinA, indexAParameter);
			UpdatePinFromParameter(pinB, indexBParameter);
			pinA.AddParameter(indexAParameter);
			pinB.AddParameter(indexBParameter);
		}
		/// <summary>
		/// Bus connector parts are renamed from the document file name without its extension, so
		/// the first one on "Sheet1.SchDoc" becomes "Sheet1_JB_C1"; every part is then added to
		/// spatialParts.
		/// </summary>
		private void AddPart(Part part)
		{
			if(InstanceUtils.IsBusConnectorPart(part))
			{
				part.LogicalDesignator = Path.ChangeExtension(Document.FileName, null) + "_JB_C" + ++busJoinerIndex;
			}
			spatialParts.Add(part);
		}
		/// <summary>
		/// Adds the item to every blanket covering its location, in the list that matches its kind.
		/// </summary>
		private void CoverWithBlankets_NetItem(NetItem netItem)
		{
			spatialBlankets.ForEach((item) =>
			{
				var blanket = item as SpatialBlanket;
				if(blanket == null)
				{
					return;
				}
				if(blanket.CoversLocation(netItem.Location))
				{
					switch (GetNetItemKind(netItem))
					{
					case TNetIdKind.eNetId_Wire:
						blanket.AddWireNetItem(netItem);
						break;

					case TNetIdKind.eNetId_Bus:
						blanket.AddBusNetItem(netItem);
						break;

					case TNetIdKind.eNetId_Harness:
						blanket.AddHarnessNetItem(netItem);
						break;
					}
				}
			});
		}
		/// <summary>
		/// A port is covered when either end lies inside the blanket.
		/// </summary>
		private void CoverWithBlankets_Port(Port port)
		{
			spatialBlankets.ForEach((item) =>
			{
				var blanket = item as SpatialBlanket;
				if(blanket == null)
				{
					return;
				}
				if(blanket.CoversLocation(port.Location) || blanket.CoversLocation(port.Location2))
				{
					switch (GetNetItemKind(port))
					{
					case TNetIdKind.eNetId_Wire:
						blanket.AddWireNetItem(port);
						break;

					case TNetIdKind.eNetId_Bus:
						blanket.AddBusNetItem(port);
						break;

					case TNetIdKind.eNetId_Harness:
						blanket.AddHarnessNetItem(port);
						break;
					}
				}
			});
		}
		/// <summary>
		/// Expands a sheet symbol with a channel range into one symbol per channel. For the range
		/// 1..4 the original stays at slot 0, and replicas with channel indices 2, 3 and 4 fill
		/// slots 1 to 3. Each replica's unique ID is prefixed with its channel number and the
		/// original's with '1'. Designators become prefix1 to prefix4, and each gets a structure
		/// entry. Entries with an expansion ID get a replica net whose labels carry the channel
		/// number.
		/// </summary>
		private void ExpandComplexSheetSymbol(SheetSymbol sheetSymbol, string prefix, int rangeValue1, int rangeValue2, ConnectiveList newSheetSymbols)
		{
			if(sheetSymbol == null)
			{
				return;
			}
			// The prefix and range are read from the symbol again. A reversed range, such as 4..1,
			// expands nothing.
			if(sheetSymbol.GetExpansionPrefixAndRange(ref prefix, ref rangeValue1, ref rangeValue2) == false)
			{
				return;
			}
			if(rangeValue2 < rangeValue1)
			{
				//can't reverse these!
				return;
			}
			// One slot per channel, so the range 1..4 gives four slots.
			SheetSymbol[] newSymbols = new SheetSymbol[rangeValue2 - rangeValue1 + 1];
			//'create all the sheet symbols for this range but one.
			for(int index = 1, count = rangeValue2 - rangeValue1; index <= count; index++)
			{
				newSymbols[index] = sheetSymbol.Replicate(sheetSymbol.OwnerDocument);
				//'make unique in order of index!
				newSymbols[index].UniqueIdName = index + rangeValue1 + newSymbols[index].UniqueIdName;
				newSymbols[index].ChannelIndex = index + rangeValue1;
				newSymbols[index].ChannelPrefix = prefix;
				//'temporarily added
				newSheetSymbols.Add(newSymbols[index]);
				//'Now that we need some actual thought for growing/resizing, we need some kind of
				//'membership that will only refresh/regenerate/refire passes 1 and 2
				newSymbols[index].IsMultiChannelExpansion = true;
			}
			//'Make the unique ID's for each unique due to sheet symbol name disambiguation below
			//'"flagpole" method, where the first one of every range already exists, so we must
			//'differentiate the properties which dictate otherwise.
			sheetSymbol.UniqueIdName = '1' + sheetSymbol.UniqueIdName;
			//'Now set the uid, the file name and logical designator to the correct values for each one, since
			//'its now guaranteed to the original masters are set up correctly, as we can now add its structure.
			newSymbols[0] = sheetSymbol;
			// Every channel, the original included, gets its designator and a structure entry
			// before any nets are touched.
			for(int index = rangeValue1; index <= rangeValue2; index++)
			{
				//'Record this - tedious, but we want to be able to grow/shrink the sheets for this datasheet.
				newSymbols[index - rangeValue1].LogicalDesignator = prefix + index;
				AddSheetSymbolStructure(newSymbols[index - rangeValue1], sheetSymbol.OriginalDesignator);
			}
			//'Iterate over all the symbols, creating/adding the reentrant nets to the analyzer.
			//'NOTE: there is no need to look at the first one, since we do not alter it in
			//'any way.
			for(int index = rangeValue1 + 1; index <= rangeValue2; index++)
			{
				// The first channel is skipped here and is finished after this loop.
				for(int indexI = 0, countI = newSymbols[index - rangeValue1].SheetEntrys.Count; indexI < countI; indexI++)
				{
					SheetEntry sheetEntry = (SheetEntry)newSymbols[index - rangeValue1].SheetEntrys[indexI];
					string id = null;
					// An entry with an expansion ID gets a copy of its owning net with every net
					// label suffixed by the channel number, so label ADDR becomes ADDR3 for
					// channel 3. The copy replaces harness entries that have the same ID with this
					// entry, and then the entry's ID is set.
					if(sheetEntry.GetExpansionId(ref id))
					{
						/*
						'This labels get a reentrant net, since we are changing the
						'sheet entries identifier, like "SA[2..7]" to each and every
						'one of its constituent channel values.
						'
						'Note that the symbol is already there, though textually quite
						'different.
						*/
						Net aSubWire = GetReplicateNetForSheetEntry(sheetEntry, index);
						// Replica nets go into the analyser that matches the entry's kind, and are
						// flagged as expansions.
						if(aSubWire != null)
						{
							aSubWire.IsMultiChannelExpansion = true;
							switch (GetNetItemKind(sheetEntry))
							{
							case TNetIdKind.eNetId_Wire:
								wireData.GraphicalNets.Add(aSubWire);
								break;

							case TNetIdKind.eNetId_Bus:
							case TNetIdKind.eNetId_Harness:
								busData.GraphicalNets.Add(aSubWire);
								break;
							}
						}
						//'Invariant Net and all its sheet items are there (and suffixed)
						//'now we need to add/swap out the single item that does change.
						//'NOTE: for whatever reason, the order here is critical to ensure
						//'the harness connector region for secondaries is contained within
						//'the correct net.
						if(aSubWire != null)
						{
							// Matching harness entries are nulled in place and the list is packed
							// afterwards, as the comment below explains.
							for(int aNetItemIndex = 0, aNetItemCount = aSubWire.NetItems.Count; aNetItemIndex < aNetItemCount; aNetItemIndex++)
							{
								NetItem netItem = (NetItem)aSubWire.NetItems[aNetItemIndex];
								if(netItem.ObjectKind == TWorkspaceObjectId.eIdHarnessEntry)
								{
									if(StringUtils.SameText(netItem.ID, sheetEntry.ID))
									{
										//'Remove doesn't work due to IsSignal checks for interface lists,
										//'so the item is cleared explicitly and the list packed afterwards.
										aSubWire.NetItems[aNetItemIndex] = null;
									}
								}
							}
							aSubWire.NetItems.Pack();
							aSubWire.AddNetItem(sheetEntry);
						}
						//'The last thing to do is set the sheetEntry's designator for real,
						//'until now the net comparison functions don't work w/ single number
						//'"expanded" titles.
						sheetEntry.ID = id;
					}
					else
					{
						//'Any sheet entry without expansion characters will be in every successive set.
						//'Add it just one time.
						sheetEntry.OwnerNetLogical.AddNetItem(sheetEntry);
					}
				}
			}
			// The original becomes the first channel: it gets designator prefix plus rangeValue1
			// and channel index 1. Its expanding entries take their expansion IDs, and their nets'
			// labels get the rangeValue1 suffix.
			sheetSymbol.LogicalDesignator = prefix + rangeValue1;
			sheetSymbol.ChannelPrefix = prefix;
			sheetSymbol.ChannelIndex = 1;
			for(int indexI = 0, countI = sheetSymbol.SheetEntrys.Count; indexI < countI; indexI++)
			{
				SheetEntry sheetEntry = (SheetEntry)sheetSymbol.SheetEntrys[indexI];
				string id = null;
				if(sheetEntry.GetExpansionId(ref id))
				{
					sheetEntry.ID = id;
					if(sheetEntry.OwnerNetLogical != null)
					{
						AddSuffixToNetLabels(sheetEntry.OwnerNetLogical, rangeValue1.ToString());
					}
				}
			}
		}
		/// <summary>
		/// Adds a SheetSymbol structure entry recording the source document, both designators, file
		/// names, type and item identifiers of the symbol.
		/// </summary>
		private void AddSheetSymbolStructure(SheetSymbol sheetSymbol, string schDesignator)
		{
			StructureItem item = Document.Structure.AddItem("SheetSymbol");
			item.AddParameter("SourceDocument", Document.FileName);
			item.AddParameter("Designator", sheetSymbol.LogicalDesignator);
			item.AddParameter("SchDesignator", schDesignator);
			item.AddParameter("FileName", sheetSymbol.GetFileNamesForStructure());
			item.AddParameter("SymbolType", Rt_Schematic.Consts.cSheetSymbolTypeStrings[sheetSymbol.SymbolType]);
			item.AddParameter("RawFileName", sheetSymbol.RawSheetSymbolFileName);
			item.AddParameter("DesignItemId", sheetSymbol.DesignItemId);
			item.AddParameter("SourceLibraryName", sheetSymbol.SourceLibraryName);
			item.AddParameter("ObjectKind", sheetSymbol.GetState_ObjectKindString());
			item.AddParameter("RevisionGUID", sheetSymbol.RevisionGUID);
			item.AddParameter("ItemGUID", sheetSymbol.ItemGUID);
			item.AddParameter("VaultGUID", sheetSymbol.VaultGUID);
		}
		/// <summary>
		/// Adds a sub-project implementation and structure entry when the component names a sheet
		/// part file. An empty name or "*" adds nothing, as does a part whose document has no
		/// project.
		/// </summary>
		private static void AddComponentStructure(Part part, ISch_Component schComponent)
		{
			var sourceDoc = (SourceDocument)part.OwnerDocument;
			if(sourceDoc == null)
			{
				return;
			}
			if(sourceDoc.Project == null)
			{
				return;
			}
			string sheetPartFileName = schComponent.GetState_SheetPartFileName();
			if(!string.IsNullOrEmpty(sheetPartFileName) && !string.Equals(sheetPartFileName, "*"))
			{
				part.AddImplementation("Sub-Project", sheetPartFileName, "SCH", string.Empty, false).AddParameter("Configuration", schComponent.GetState_TargetFileName());
				sourceDoc.Structure.AddItem("SubProject").AddParameter("ProjectPath", sheetPartFileName);
			}
		}
		/// <summary>
		/// Builds a power object at the given location and adds it to the analyser and the
		/// blankets.
		/// </summary>
		private PowerObject AddPowerObject(ISch_GraphicalObject schObject, rt_basic.TLocation location, string iD)
		{
			PowerObject powerObject = new PowerObject(Document);
			powerObject.SetupFromSchParameters(location.X,
											   location.Y,
											   DocumentFileName,
											   iD,
											   string.Empty,
											   TPinElectrical.eElectricPower,
											   false,
											   schObject,
											   RunningNormalCompile);
			AddSchObject(powerObject, schObject);
			AddNetItemToAnalyser(powerObject);
			return powerObject;
		}
		/// <summary>
		/// Case-insensitive presence check over all the component's parameters.
		/// </summary>
		private static bool SchComponentHasParameter(ISch_Component aSchComponent, string parameterName)
		{
			bool result = false;
			IInterfaceListAdapter intfList_Parameters = EDP.RtSchUtils.GetState_AllParameters(aSchComponent);
			for(int paramIndex = 0, paramCount = intfList_Parameters.GetCount(); paramIndex < paramCount; paramIndex++)
			{
				ISch_Parameter schParameter = intfList_Parameters.Get(paramIndex) as ISch_Parameter;
				if(schParameter != null)
				{
					if(StringUtils.SameText(schParameter.GetState_Name(), parameterName))
					{
						result = true;
					}
				}
			}
			intfList_Parameters = null;
			return result;
		}
		/// <summary>
		/// Replicates the entry's owning net and suffixes its net labels with the channel number.
		/// Returns null when the entry or its net is missing.
		/// </summary>
		private static Net GetReplicateNetForSheetEntry(SheetEntry sheetEntry, int index)
		{
			if(sheetEntry != null && sheetEntry.OwnerNetLogical != null)
			{
				Net net = sheetEntry.OwnerNetLogical;
				Net replicateNet = net.Replicate(net.OwnerDocument, true, false);
				AddSuffixToNetLabels(replicateNet, index.ToString());
				return replicateNet;
			}
			else
			{
				return null;
			}
		}
		/// <summary>
		/// Appends the suffix to every net label ID in the net, in place.
		/// </summary>
		private static void AddSuffixToNetLabels(Net net, string suffix)
		{
			net.NetItems.ForEach((item)=>
			{
				var netItem = item as NetLabel;
				if(netItem != null && netItem.ObjectKind == TWorkspaceObjectId.eIdNetLabel)
				{
					netItem.ID = netItem.ID + suffix;
				}
			});
		}
		/// <summary>
		/// Reports whether the parameter exists; if it appears more than once the last value found
		/// is returned.
		/// </summary>
		private static bool SchSheetSymbolHasParameter(ISch_SheetSymbol aSchSheetSymbol, string parameterName, ref string parameterValue)
		{
			bool result = false;
			IInterfaceListAdapter intfList_Parameters = EDP.RtSchUtils.GetState_AllParameters(aSchSheetSymbol);
			for(int i = 0, count = intfList_Parameters.GetCount(); i < count; i++)
			{
				var schParameter = intfList_Parameters.Get(i) as ISch_Parameter;
				if(schParameter != null)
				{
					if(StringUtils.SameText(schParameter.GetState_Name(), parameterName))
					{
						parameterValue = schParameter.GetState_Text();
						result = true;
					}
				}
			}
			intfList_Parameters = null;
			return result;
		}
		/// <summary>
		/// Any ID containing ".." is a bus, so "A[0..7]" gives Bus and "A7" gives Wire.
		/// </summary>
		private static TNetIdKind GetNetIdKind(string s)
		{
			if(IsBusIdString(s))
			{
				return TNetIdKind.eNetId_Bus;
			}
			else
			{
				return TNetIdKind.eNetId_Wire;
			}
		}
		private static bool IsBusIdString(string s)
		{
			return s.Contains("..");
		}
		/// <summary>
		/// Adds sheet symbol and part sections only when they are non-empty, then the wire and bus
		/// analysers' own trees.
		/// </summary>
		public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode)
		{
			ITreeNode rootNode = base.Export_ToTreeView(treeView, treeNode);
			if(spatialSheetSymbols.Count > 0)
			{
				spatialSheetSymbols.Export_ToTreeView(treeView, rootNode, (int)TWorkspaceObjectId.eIdTextFrame, "Sheet Symbols");
			}
			if(spatialParts.Count > 0)
			{
				spatialParts.Export_ToTreeView(treeView, rootNode, (int)TWorkspaceObjectId.eIdPart, "Parts");
			}
			wireData.Export_ToTreeView(treeView, rootNode);
			busData.Export_ToTreeView(treeView, rootNode);
			return rootNode;
		}
		/// <summary>
		/// Adds part and sheet symbol counts to the base list view.
		/// </summary>
		public override void Export_ToListView(ITree listView)
		{
			base.Export_ToListView(listView);
			BasicUtils.AddListViewParameter(listView, "Part Count", spatialParts.Count.ToString(), string.Empty);
			BasicUtils.AddListViewParameter(listView, "Sheet Symbol Count", spatialSheetSymbols.Count.ToString(), string.Empty);
		}
		/// <summary>
		/// Reads first-level objects of the given kinds and dispatches each to its loader. Masked
		/// objects are skipped only when asked. In wires-and-buses mode, components contribute only
		/// the wires and buses inside them. The iterator is destroyed in the finally block even
		/// when a scrap abort returns early.
		/// </summary>
		private void ReadSheetObjects(ISch_Sheet aSchSheet, TObjectSet aObjectSet, bool aCheckCompilationMaskEliminated, bool aReadWiresAndBusesOnly = false)
		{
			if(Document.CheckScrapAborted())
			{
				return;
			}
			ISch_Iterator schIterator = aSchSheet.SchIterator_Create();
			try
			{
				schIterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
				schIterator.AddFilter_ObjectSet(ref aObjectSet);
				for(var schObject = (ISch_GraphicalObject)schIterator.FirstSchObject(); schObject != null; schObject = (ISch_GraphicalObject)schIterator.NextSchObject())
				{
					if(Document.CheckScrapAborted())
					{
						return;
					}
					if(aCheckCompilationMaskEliminated && CompilationMaskEliminates_SchObject(schObject))
					{
						continue;
					}
					switch (schObject.GetState_ObjectId())
					{
					case TObjectId.eCompileMask:
						LoadFromSchematic_SpatialCompileMask(schObject);
						break;

					case TObjectId.eBlanket:
						LoadFromSchematic_SpatialBlanket(schObject);
						break;

					case TObjectId.eWire:
						LoadFromSchematic_Wire(schObject);
						break;

					case TObjectId.eBus:
						LoadFromSchematic_Bus(schObject);
						break;

					case TObjectId.eSignalHarness:
						LoadFromSchematic_SignalHarness(schObject);
						break;

					case TObjectId.eSchComponent:
						if(aReadWiresAndBusesOnly)
						{
							LoadFromComponent_WireAndBus(schObject);
						}
						else
						{
							LoadFromSchematic_Part(schObject);
						}
						break;

					case TObjectId.eHarnessConnector:
						LoadFromSchematic_EmptyHarnessConnector(schObject);
						break;

					case TObjectId.eJunction:
						LoadFromSchematic_Junction(schObject);
						break;

					case TObjectId.eOpenBusComponent:
						LoadFromSchematic_OpenBusComponent(schObject);
						break;

					case TObjectId.eOpenBusLink:
						LoadFromSchematic_OpenBusLink(schObject);
						break;

					case TObjectId.eSheetSymbol:
					case TObjectId.eSymbol:
						LoadFromSchematic_SheetSymbol(schObject);
						break;

					case TObjectId.eNetLabel:
						LoadFromSchematic_NetLabel(schObject);
						break;

					case TObjectId.ePort:
						LoadFromSchematic_Port(schObject);
						break;

					case TObjectId.ePowerObject:
						LoadFromSchematic_PowerObject(schObject);
						break;

					case TObjectId.eCrossSheetConnector:
						LoadFromSchematic_CrossSheetConnector(schObject);
						break;

					case TObjectId.eParameter:
						LoadFromSchematic_Parameter(schObject);
						break;

					case TObjectId.eTextFrame:
						LoadFromSchematic_TextFrame(schObject);
						break;

					case TObjectId.eParameterSet:
						LoadFromSchematic_ParameterSet(schObject);
						break;

					case TObjectId.eNoERC:
						LoadFromSchematic_NoERC(schObject);
						break;

					case TObjectId.eProbe:
						LoadFromSchematic_Probe(schObject);
						break;
					}
				}
			}
			finally
			{
				aSchSheet.SchIterator_Destroy(ref schIterator);
			}
		}
		/// <summary>
		/// Adds variant parts for every unmasked component already read into a Part. A component's
		/// error fields are reset unless spatial analysis or a components-only run is in progress.
		/// Components without a matching Part are skipped.
		/// </summary>
		private void AddSheetPartVariations(ISch_Sheet aSchSheet, bool aComponentsOnly)
		{
			if(Document.CheckScrapAborted())
			{
				return;
			}
			ISch_Iterator schIterator = aSchSheet.SchIterator_Create();
			try
			{
				schIterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
				TObjectSet objectSet = new TObjectSet(new TObjectId[]{TObjectId.eSchComponent});
				schIterator.AddFilter_ObjectSet(ref objectSet);
				var schComponent = (ISch_Component)schIterator.FirstSchObject();
				while(schComponent != null)
				{
					if(Document.CheckScrapAborted())
					{
						return;
					}
					if(!(runningSpatialAnalysis || aComponentsOnly))
					{
						schComponent.ResetErrorFields();
					}
					if(!CompilationMaskEliminates_SchObject(schComponent))
					{
						Part part = FindPart(schComponent);
						if(part != null)
						{
							AddPartVariations(part, schComponent);
						}
					}
					schComponent = (ISch_Component)schIterator.NextSchObject();
				}
			}
			finally
			{
				aSchSheet.SchIterator_Destroy(ref schIterator);
			}
		}
		#endregion
		#region "Nested Types"
		/// <summary>An index into the node kinds for the various nodes in the net analyzer TreeListAdapter.</summary>
		public enum TNetIdKind : int
		{
			/// <summary>Specifically unknown to the analyser, assume a wire.</summary>
			eNetId_Unknown = 0,
			/// <summary>Its a WIRE.</summary>
			eNetId_Wire = 1,
			/// <summary>Its a BUS.</summary>
			eNetId_Bus = 2,
			/// <summary>Its a NET that was added to a bus according to ports network connections</summary>
			eNetId_Harness = 3
		}
		#endregion
	}
}
