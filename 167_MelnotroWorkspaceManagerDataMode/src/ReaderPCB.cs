/*
 * Builds the workspace data model of a PCB document from the live board object. Run opens a read
 * session on the document's data model, loads the board, and then fills private working lists in a
 * fixed order: nets, reuse blocks and components first, then upper-cased lookup lists, then
 * differential pairs, pin pairs, classes, rules, the clearance matrices and constraint manager
 * data. The later importers resolve member names through the earlier lookup lists, so that order
 * has to be kept. ConstructBoardFromConnectiveData then copies the collected parts and nets into
 * the document and links net items to their owner nets. Clearance matrix cells become
 * ClearancesMatrixRule objects, one per layer key that has a sub-rule.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Basic;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using static DXP.Types;
using DXP;
using EDP;
using RT_CommonInterfaces;
using RT_ParameterList;
using RT_PCB;
using Rt_Util;
using RT_Workspace;
using System.Text;
using Rt_Schematic;


namespace Melnotro.WorkspaceManager.DataModel
{
	internal partial class ReaderPCB : AbstractObject
	{
		/// <summary>
		/// The document being filled; every created object is constructed against it and added to
		/// its collections.
		/// </summary>
		private SourceDocument document;
		/// <summary>
		/// Read once in the constructor from the design reuse setting; it gates reuse block import
		/// and the reuse block parameter on each part.
		/// </summary>
		private bool fReuseBlocksEnabled;
		/// <summary>
		/// Nets built from board nets, kept sorted by PCB net handle with duplicates accepted;
		/// copied into document.Nets at the end of Run.
		/// </summary>
		private ConnectiveList wireNets = null;
		/// <summary>
		/// Inferred bus nets, created only for net classes whose name parses as a generic bus;
		/// copied into document.Nets after wireNets.
		/// </summary>
		private ConnectiveList busNets = null;
		/// <summary>
		/// One Part per board footprint, sorted by part name; FindPart scans it by unique ID and
		/// ConstructBoardFromConnectiveData copies it to document.Parts.
		/// </summary>
		private ConnectiveList parts = null;
		/// <summary>
		/// Maps a PCB net handle string to its Net; FindNetFromPCBNetHandle returns null for a
		/// handle that has no entry.
		/// </summary>
		private Dictionary<string, Net> netHandles = null;
		/// <summary>
		/// Upper-cased full net name to Net, filled by FillFastLists; diff pairs, net classes and
		/// xNets upper-case the name they look up so the match ignores case.
		/// </summary>
		private TSortedUniqueStringList fastNetList;
		/// <summary>
		/// Upper-cased physical designator to Part, used to resolve component class members.
		/// </summary>
		private TSortedUniqueStringList fastPartList;
		private TSortedUniqueStringList fastDiffPairList;
		/// <summary>
		/// Upper-cased pin pair name to PinPair, used to resolve xSignal class members.
		/// </summary>
		private TSortedUniqueStringList fastPinPairList;
		/// <summary>
		/// Cleared at the start of each net import.
		/// </summary>
		private TSortedUniqueStringList fastPinList;
		/// <summary>
		/// Upper-cased xNet class ID to xNet, filled by ImportxNet_FromBoard and read by
		/// ImportxNetClass_FromBoard, so xNets must be imported before xNet classes.
		/// </summary>
		private TSortedUniqueStringList fastxNetList;
		/// <summary>
		/// One lookup list per class member kind, indexed by the kind's integer value, so every
		/// kind used as an index must be below 10. Each slot is created lazily, and the class
		/// cluster importer resolves cluster members through it.
		/// </summary>
		private TSortedUniqueStringList[] fastClassesList = new TSortedUniqueStringList[9 + 1];
		/// <summary>
		/// Counts class clusters that were dropped because at least one member could not be
		/// resolved.
		/// </summary>
		private int fNotFoundClassesCount;

		public ReaderPCB(SourceDocument aDocument) : base(aDocument)
		{
			// Read once here, so a change to the setting during a read has no effect on this
			// reader.
			fReuseBlocksEnabled = (EDP.RtEdmsUtils.IsDesignReuse2Enabled);
			ObjectKind = TWorkspaceObjectId.eIdDocumentPCB;
			document = aDocument;
			// The part comparer gives the sort order; dupAccept keeps parts that compare equal
			// instead of rejecting them.
			parts = new ConnectiveList((Connective)document, InstanceUtils.ComparePartNames, TDuplicates.dupAccept);
			// Nets are ordered by their PCB handle; CompareNetsByPCBNetHandle returns 0 for
			// non-Net items, which dupAccept then keeps.
			wireNets = new ConnectiveList((Connective)document, CompareNetsByPCBNetHandle, TDuplicates.dupAccept);

			busNets = new ConnectiveList((Connective)document);

			netHandles = new Dictionary<string,Net>();
			fastPinList = new TSortedUniqueStringList();
			fastPartList = new TSortedUniqueStringList();
			fastNetList = new TSortedUniqueStringList();
			fastDiffPairList = new TSortedUniqueStringList();
			fastPinPairList = new TSortedUniqueStringList();
			fastxNetList = new TSortedUniqueStringList();
		}

		/// <summary>
		/// Starts the PCB server when it is not running and returns silently if it still is not
		/// available or the document has no data model. The whole import runs between BeginRead and
		/// EndRead, and the finally block makes sure EndRead runs on every early return and on
		/// exceptions.
		/// </summary>
		public void Run()
		{
			if (PCB.GlobalVars.PCBServer == null)
			{
				DXP.GlobalVars.Client.StartServer("PCB");
				if (PCB.GlobalVars.PCBServer == null)
				{
					return;
				}
			}
			if (document.DataModel == null)
			{
				return;
			}

			document.DataModel.BeginRead();
			try
			{
				// When SmartLoad fails, the method returns without an error message; only the
				// document interface and board checks below report an error.
				if (!document.SmartLoad())
				{
					return;
				}

				object pcbDocObj;
				if (!document.DataModel.SupportsDocumentInterface(document.DocumentID, out pcbDocObj))
				{
					DXP.Utils.ShowError("Document not loaded:" + document.FileName);
					return;
				}

				IPCB_Board board = pcbDocObj as IPCB_Board;
				if (board == null)
				{
					DXP.Utils.ShowError("Document not loaded:" + document.FileName);
					return;
				}

				// ReadBoard fills the private lists first, and the document collections receive
				// parts and nets only afterwards, so nothing is half-added to the document when
				// ReadBoard throws.
				ReadBoard(board);
				ConstructBoardFromConnectiveData();

				// Runs after all parts and nets are in the document.
				document.RemoveRedundantParameters(true);


				board = null;
			}
			finally
			{
				document.DataModel.EndRead();
			}
		}

		/// <summary>
		/// The order matters: FillFastLists needs the nets and parts, the diff pair and pin pair
		/// imports rely on nets and parts already existing, classes resolve members through all the
		/// fast lists, and UpdateComponentClassesFromRooms needs both the component classes and the
		/// rooms read with the rules.
		/// </summary>
		private void ReadBoard(IPCB_Board board)
		{
			Import_NetsFromBoard(board);
			if (fReuseBlocksEnabled)
			{
				Import_ReuseBlocksFromBoard(board);
			}
			Import_ComponentsFromBoard(board);
			FillFastLists();

			Import_DiffPairsFromBoard(board);
			FillDiffPairsFastList();

			Import_PinPairs(board);
			FillPinPairsFastList();

			Import_ClassesFromBoard(board);
			Import_RulesFromBoard(board);
			Import_ClearanceMatrixFromBoard(board);
			Import_ConstraintManagerDataFromBoard(board);
			UpdateComponentClassesFromRooms();
		}

		/// <summary>
		/// Copies parts, then wire nets, then bus nets into the document, skipping items of the
		/// wrong type. Owner nets are assigned only after every net is present, so net items can
		/// find their owner.
		/// </summary>
		private void ConstructBoardFromConnectiveData()
		{
			parts.ForEach(item =>
			{
				var part = item as Part;
				if (part != null)
				{
					document.Parts.Add(part);
				}
			});

			Action<object> AddNetToSheet = (item) =>
			{
				Net net = item as Net;
				if (net != null)
				{
					document.Nets.Add(net);
				}
			};
			wireNets.ForEach(AddNetToSheet);
			busNets.ForEach(AddNetToSheet);

			document.SetOwnerNetsForNetItems_Hierarchical();
		}


		/// <summary>
		/// Creates one PCBReuseBlock per reuse block on the board, keyed by its source unique ID,
		/// with both the block and PCB vault identifiers, the dissolved flag and the union IDs. It
		/// then logs timing and counts, with dissolved blocks counted apart from the rest.
		/// </summary>
		private void Import_ReuseBlocksFromBoard(IPCB_Board aBoard)
		{
			// Copies the union ID list into an array of the same length; an empty list gives an
			// empty array.
			int[] GetUnionIDs(IPCB_ReuseBlock aPCBReuseBlock)
			{
				IIntegers integers = aPCBReuseBlock.GetUnionIDList();
				int[] result = new int[integers.GetCount()];
				for (int i = 0, count = integers.GetCount(); i < count; i++)
				{
					result[i] = integers.GetItem(i);
				}
				return result;
			}

			PCBReuseBlock AddPCBReuseBlock(IPCB_ReuseBlock aPCBReuseBlock)
			{
				PCBReuseBlock reuseBlock = AddNewReuseBlock(aPCBReuseBlock.GetSourceUniqueID());
				reuseBlock.PcbUniqueID = aPCBReuseBlock.GetState_UniqueId();
				reuseBlock.Designator = aPCBReuseBlock.GetDesignator();
				reuseBlock.Description = aPCBReuseBlock.GetDescription();
				reuseBlock.VaultGUID = aPCBReuseBlock.GetBlockVault().GetVaultGUID();
				reuseBlock.ItemGUID = aPCBReuseBlock.GetBlockVault().GetItemGUID();
				reuseBlock.RevisionGUID = aPCBReuseBlock.GetBlockVault().GetRevisionGUID();
				reuseBlock.PcbVaultGUID = aPCBReuseBlock.GetPCBVault().GetVaultGUID();
				reuseBlock.PcbItemGUID = aPCBReuseBlock.GetPCBVault().GetItemGUID();
				reuseBlock.PcbRevisionGUID = aPCBReuseBlock.GetPCBVault().GetRevisionGUID();
				reuseBlock.IsDissolved = aPCBReuseBlock.GetDissolved();
				// Every block read from a board is marked formal.
				reuseBlock.IsFormal = true;
				reuseBlock.UnionIDs = GetUnionIDs(aPCBReuseBlock);

				reuseBlock.CreatePCBEntity(aPCBReuseBlock);

				return reuseBlock;
			}

			Logger.Trace("Import ReuseBlocks from board started.");

			var stopwatch = new Stopwatch();
			stopwatch.Start();

			int newReuseBlockCount = 0;
			int dissolvedReuseBlockCount = 0;
			int oldReuseBlockCount = 0;

			// A board that does not expose the reuse block list interface simply contributes no
			// blocks.
			IPCB_ReuseBlockList pcbBlockList = aBoard as IPCB_ReuseBlockList;
			if (pcbBlockList != null)
			{
				Logger.Trace("  - PCB ReuseBlock count is {0}", pcbBlockList.Count());

				for (int i = 0, count = pcbBlockList.Count(); i < count; i++)
				{
					var addedBlock = AddPCBReuseBlock(pcbBlockList.GetReuseBlockByIndex(i));
					if (addedBlock != null)
					{
						if (addedBlock.IsDissolved)
						{
							dissolvedReuseBlockCount++;
						}
						else
						{
							newReuseBlockCount++;
						}
					}
				}
			}

			IPCB_BoardUnionManager2 boardUnionManager2 = aBoard as IPCB_BoardUnionManager2;
			if (boardUnionManager2 != null)
			{
				int count = boardUnionManager2.GetState_UnionCount();
				Logger.Trace("  - PCB union count is {0}", count);
				for (int i = 0, iCount = count; i < iCount; i++)
				{
					var pcbUnion = boardUnionManager2.GetState_Unions(i);
					var type = pcbUnion.GetState_Type();
				}
			}

			stopwatch.Stop();            
			Logger.Trace("Import ReuseBlocks from board finished. Duration = {0} ms; TotalBlockCount = {1}; NewBlockCount = {2}; DissolvedBlockCount = {3}; OldBlockCount = {4}",
				stopwatch.ElapsedMilliseconds, document.ReuseBlocks.Items.Count, newReuseBlockCount, dissolvedReuseBlockCount, oldReuseBlockCount);
		}

		/// <summary>
		/// Groups the board's full components for all variants by their footprint, so that the
		/// variants of one footprint become a single Part. For example, three full components
		/// sharing one footprint (the base design plus variants A and B) yield one dictionary entry
		/// with a list of three, and ImportPCBComponent turns that into one Part.
		/// </summary>
		private void Import_ComponentsFromBoard(IPCB_Board board)
		{
			void AddFullCompToDictionary(IPCB_FullComponent aComp,
				Dictionary<IPCB_Component, List<IPCB_FullComponent>> aDict)
			{
				var footPrint = aComp.GetFootprint();
				List<IPCB_FullComponent> footprintList;

				if (!aDict.TryGetValue(footPrint, out footprintList))
				{
					footprintList = new List<IPCB_FullComponent>();
					aDict.Add(footPrint, footprintList);
				}
				footprintList.Add(aComp);
			}

			var fullComponents = ((IPCB_BoardEx)board).GetState_FullComponents().GetComponentsForAllVariants();
			// Capacity is sized to the full component count, which is an upper bound on the number
			// of distinct footprints.
			var pcbComponents = new Dictionary<IPCB_Component, List<IPCB_FullComponent>>(fullComponents.GetCount());
			try
			{
				for (int i = 0, count = fullComponents.GetCount(); i < count; i++)
				{
					AddFullCompToDictionary(fullComponents.GetItem(i), pcbComponents);
				}

				StatusBar_PercentInit("Checking PCB components...", pcbComponents.Count);
				try
				{
					foreach (var comp in pcbComponents)
					{
						StatusBar_PercentUpdate();
						ImportPCBComponent(comp.Key, comp.Value);
					}
				}
				finally
				{
					StatusBar_PercentFinish();
				}
			}
			finally
			{
				pcbComponents = null;
			}
		}

		/// <summary>
		/// Net fields are calculated before the full name is read, since the key comes from
		/// GetState_FullNetName. Keys are upper-cased so that later lookups, which also upper-case,
		/// match regardless of case.
		/// </summary>
		private void FillFastLists()
		{
			wireNets.ForEach(item =>
			{
				var net = item as Net;
				if (net != null)
				{
					net.SetCalculatedFields();
					fastNetList.AddObject(net.GetState_FullNetName().ToUpper(), net);
				}
			});

			parts.ForEach(item =>
			{
				var part = item as Part;
				if (part != null)
				{
					fastPartList.AddObject(part.PhysicalDesignator.ToUpper(), part);
				}
			});
		}

		/// <summary>
		/// A null ClassId is turned into a string by Unnull before upper-casing, so a pair without
		/// a name still gets a key instead of throwing.
		/// </summary>
		private void FillDiffPairsFastList()
		{
			document.DifferentialPairs.ForEach(item =>
			{
				var diffPair = item as DifferentialPair;
				if (diffPair != null)
				{
					fastDiffPairList.AddObject(StringUtils.Unnull(diffPair.ClassId).ToUpper(), diffPair);
				}
			});
		}


		/// <summary>
		/// Creates one PinPair per non-null board pin pair and resolves its primitives to Parts and
		/// Pins. A board without a pin pair manager yields no pin pairs.
		/// </summary>
		private void Import_PinPairs(IPCB_Board board)
		{
			IPCB_PinPairsManager pinPairsManager = board.GetState_PinPairsManager();
			if (pinPairsManager == null)
			{
				return;
			}

			int count = pinPairsManager.GetState_PinPairsCount();
			for (int i = 0; i < count; i++)
			{
				IPCB_PinPair pcbPinPair = pinPairsManager.GetState_PinPairs(i);
				if (pcbPinPair != null)
				{
					var pinPair = new PinPair(document);
					pinPair.PinPairName = pcbPinPair.GetState_Name();
					Import_PinPairFromBoard(pinPair, pcbPinPair);
					document.PinPairs.Add(pinPair);
				}
			}
		}

		/// <summary>
		/// Pin pairs are keyed by upper-cased name for the xSignal class lookup.
		/// </summary>
		private void FillPinPairsFastList()
		{
			document.PinPairs.ForEach(item =>
			{
				var pinPair = item as PinPair;
				if (pinPair != null)
				{
					fastPinPairList.AddObject(pinPair.PinPairName.ToUpper(), pinPair);
				}
			});
		}

		/// <summary>
		/// Runs only when the project uses the constraint manager flow and the board has a
		/// clearance matrix. Signal layers are collected once and shared by both the clearance and
		/// the same-net clearance imports.
		/// </summary>
		private void Import_ClearanceMatrixFromBoard(IPCB_Board board)
		{
			if(!((Project)document.Project).IsConstraintManagerFlowEnabled)
			{
				return;
			}

			var clearanceMatrix = GetClearanceMatrix(board);
			if(clearanceMatrix == null)
			{
				return;
			}
			var signalLayers = Collect_SignalLayers(board);
			try
			{
				Import_ClearanceMatrix(clearanceMatrix, signalLayers);
				Import_SameClearanceMatrix(clearanceMatrix, signalLayers);
			}
			finally
			{
				signalLayers = null;
			}
		}

		/// <summary>
		/// Deserializes each constraint manager data string from the board through the schematic
		/// data model utilities. It returns early when those utilities or the board's constraint
		/// manager interface are missing.
		/// </summary>
		private void Import_ConstraintManagerDataFromBoard(IPCB_Board board)
		{
			var utils = EDP.GlobalVars.EDPWorkspace.DM_GetSchCompilator(true).GetSchDataModelUtils() as ISch_DataModelUtils;
			if(utils == null)
			{
				return;
			}

			var cmBoard = board as IPCB_BoardConstraintManager;
			if(cmBoard == null)
			{
				return;
			}

			RT_Workspace.IDocument docInterface;
			BasicUtils.ObjectSupports(document, out docInterface);

			int count = cmBoard.GetState_ConstraintManagerExtraDataCount();
			StatusBar_PercentInit("Reading PCB Constraint Manager data...", count);
			for (int i = 0, iCount = count; i < iCount; i++)
			{
				string serializedData = cmBoard.GetState_ConstraintManagerExtraData(i);
				// A null result is skipped without taking an ID, so IDs stay contiguous: with an
				// empty list and three strings where the second fails, the results get IDs 0 and
				// 1.
				var cmData = utils.DeserializeConstraintManagerData(docInterface, serializedData);
				if (cmData != null)
				{
					document.ConstraintManagerDatas.Add(cmData);
					// The ID is the item's index in ConstraintManagerDatas right after it is
					// added.
					cmData.SetState_Id(document.ConstraintManagerDatas.Count - 1);
				}


				StatusBar_PercentUpdate();
			}
			StatusBar_PercentFinish();
		}

		/// <summary>
		/// Links component classes and rooms in both directions when the room's scope is exactly
		/// the InComponentClass expression for that class. For example, class PWR matches scope
		/// InComponentClass('PWR'), but any other spelling of the expression, such as one with
		/// extra spaces, does not. When several rooms match, each is linked to the class and the
		/// class keeps the last one.
		/// </summary>
		private void UpdateComponentClassesFromRooms()
		{
			document.ComponentClasses.ForEach(item =>
			{
				var compClass = item as ComponentClass;
				if (compClass == null)
					return;
				for (var i = 0; i < document.Rooms.Count; i++)
				{
					Room room = (Room)document.Rooms[i];
					if (StringUtils.SameText(room.Scope1Expression, "InComponentClass('" + compClass.ClassId + "')"))
					{
						room.ComponentClass = compClass;
						compClass.Room = room;
					}
				}
			});
		}


		/// <summary>
		/// Compares nets by PCB handle text and returns 0 when either argument is not a Net.
		/// </summary>
		private static int CompareNetsByPCBNetHandle(object object1, object object2)
		{
			Net net1 = object1 as Net;
			if (net1 != null)
			{
				Net net2 = object2 as Net;
				if (net2 != null)
				{
					return StringUtils.CompareText(net1.PcbHandle(), net2.PcbHandle());
				}
			}
			return 0;
		}


		private static void StatusBar_PercentInit(string aStatusMessage, int aTotalNumberOfSteps)
		{
		}

		private static void StatusBar_PercentUpdate()
		{
		}

		private static void StatusBar_PercentFinish()
		{
		}

		/// <summary>
		/// Names the net after the board net and attaches an inferred NetLabel carrying the board
		/// net name, with the document file name as its parent. The fast pin list is cleared first,
		/// so it only ever holds data for the net being imported.
		/// </summary>
		private void Import_FromBoard_Net(Net net,
			IPCB_Net pCBNet)
		{
			fastPinList.Clear();
			net.OverrideNetName = pCBNet.GetState_Name();

			net.CreatePCBEntity(pCBNet);

			NetLabel netLabel = new NetLabel((Connective)document);
			net.AddNetItem(netLabel);

			netLabel.ID = pCBNet.GetState_Name();
			netLabel.ParentID = document.FileName;
			netLabel.IsInferredObject = true;
		}

		/// <summary>
		/// Creates a reuse block with the given ID and adds it to the document. If the add throws,
		/// the exception is rethrown and nothing is returned.
		/// </summary>
		private PCBReuseBlock AddNewReuseBlock(string aBlockID)
		{
			PCBReuseBlock reuse = new PCBReuseBlock(document);
			try
			{
				reuse.ID = aBlockID;
				document.ReuseBlocks.Items.Add(reuse);
			}
			catch
			{
				reuse = null;
				throw;
			}

			return reuse;
		}


		/// <summary>
		/// Builds one Part from a footprint and all its full components. The base component
		/// supplies the geometry and parameters, and every other component with a variant name adds
		/// varied values for that variant.
		/// </summary>
		private void ImportPCBComponent(IPCB_Component aFootprint,
			List<IPCB_FullComponent> aComponentList)
		{
			// Prefers the full component whose component ID matches the footprint's source unique
			// ID and otherwise falls back to the first in the list. The count check below ensures
			// that list is not empty.
			IPCB_FullComponent SelectBaseComponent()
			{
				string sourceId = aFootprint.GetState_SourceUniqueId();
				if (!string.IsNullOrEmpty(sourceId))
				{
					foreach (var fullComp in aComponentList)
					{
						if (StringUtils.SameText(fullComp.GetComponentID(), sourceId))
						{
							return fullComp;
						}
					}
				}

				return aComponentList[0];
			}

			if (aComponentList.Count == 0)
			{
				return;
			}

			IPCB_FullComponent baseComponent = SelectBaseComponent();
			Part part = AddNewPart();
			Import_FromBoard_Component(part, aFootprint.GetState_Board(), aFootprint, baseComponent, false);
			ImportPCBParameters(baseComponent.GetParameters(), part);

			foreach (var fullComp in aComponentList)
			{
				if (fullComp == baseComponent)
					continue;
				// Components without a design variant give an empty name and are skipped, so they
				// add no varied values.
				string variantName = LookupVariantName(fullComp);
				if (!string.IsNullOrEmpty(variantName))
				{
					ImportPCBParametersVariedValues(fullComp.GetParameters(), part, variantName);
				}
			}

			if (fReuseBlocksEnabled)
			{
				ImportPCBReuseBlockParameters(baseComponent.GetSystemParameters(), part);
			}
		}


		/// <summary>
		/// Creates a DifferentialPair for a board diff pair primitive and ignores other primitive
		/// kinds. Nets are attached only when both the positive and the negative net exist on the
		/// board. Each side is looked up by upper-cased name in fastNetList, and a side whose net
		/// is not found is simply left out.
		/// </summary>
		private void ImportDiffPair_FromBoard(IPCB_Primitive pcbObject)
		{
			IPCB_DifferentialPair diffPair = pcbObject as IPCB_DifferentialPair;
			if (diffPair == null)
				return;

			DifferentialPair docDiffPair = new DifferentialPair(document);
			if (docDiffPair != null)
			{
				docDiffPair.CreatePCBEntity(diffPair);

				document.DifferentialPairs.Add(docDiffPair);
				docDiffPair.ClassId = diffPair.GetState_Name();
				if (diffPair.GetState_PositiveNet() != null && diffPair.GetState_NegativeNet() != null)
				{
					string netName = diffPair.GetState_PositiveNet().GetState_Name();
					int i = 0;
					if (fastNetList.Find(netName.ToUpper(), ref i))
					{
						docDiffPair.AddMember(netName, (Connective)fastNetList.Objects[i]);
						docDiffPair.Net1Type = TDiffPairNetType.eNTPositiveNet;
						docDiffPair.PositiveNet = (Net)fastNetList.Objects[i];
					}

					netName = diffPair.GetState_NegativeNet().GetState_Name();
					if (fastNetList.Find(netName.ToUpper(), ref i))
					{
						docDiffPair.AddMember(netName, (Connective)fastNetList.Objects[i]);
						docDiffPair.Net2Type = TDiffPairNetType.eNTNegativeNet;
						docDiffPair.NegativeNet = (Net)fastNetList.Objects[i];
					}
				}
			}
		}

		/// <summary>
		/// Resolves each primitive of a board pin pair. A pad adds the matching Pin of the Part
		/// whose unique ID equals the pad's component source ID, matched by exact pad name; a
		/// component adds the whole Part. Null or unmatched primitives are skipped.
		/// </summary>
		private void Import_PinPairFromBoard(PinPair pinPair,
			IPCB_PinPair pcbPinPair)
		{
			for (int i = 0, count = pcbPinPair.GetState_PrimitivesCount(); i < count; i++)
			{
				IPCB_Primitive primitive = pcbPinPair.GetPrimitives(i);
				if (primitive == null) { continue; }

				RT_PCB.TObjectId primitiveTypeId = primitive.GetState_ObjectID();
				if (primitiveTypeId == RT_PCB.TObjectId.ePadObject)
				{
					IPCB_Pad pad = primitive as IPCB_Pad;
					if (pad == null) { continue; }
					IPCB_Component pcbComp = pad.GetState_Component();
					if (pcbComp == null) { continue; }

					string sourceId = pcbComp.GetState_SourceUniqueId();
					Part part;
					if (FindPart(sourceId, out part))
					{
						for (int j = 0, pinCount = part.PinArray.Count; j < pinCount; j++)
						{
							Pin partPin = (Pin)part.PinArray[j];
							if (string.Equals(partPin.ID, pad.GetState_Name()))
							{
								pinPair.PinPairPrimitives.Add(partPin);
								// Only the first primitive added decides IsSource, and only a pad
								// exposing IPCB_Pad3 with the daisy-chain source style makes it
								// true.
								if (pinPair.PinPairPrimitives.Count == 1)
								{
									var pad3 = pad as IPCB_Pad3;

									pinPair.IsSource = pad3 != null && pad3.GetState_DaisyChainStyle() == TDaisyChainStyle.eDaisyChainSource;
								}
								break;
							}
						}
					}
				}
				else if (primitiveTypeId == RT_PCB.TObjectId.eComponentObject)
				{
					IPCB_Component pcbComp = primitive as IPCB_Component;
					if (pcbComp == null) { continue; }

					string sourceId = pcbComp.GetState_SourceUniqueId();
					Part part;
					if (FindPart(sourceId, out part))
					{
						pinPair.PinPairPrimitives.Add(part);
					}
				}
			}
		}

		/// <summary>
		/// Registers a channel class whose members are temporary schematic documents named after
		/// the class plus .SchDoc. Each temporary document is handed to the document for later
		/// destruction. The class is entered in fastClassesList under its kind only if that name is
		/// not there yet.
		/// </summary>
		private void ImportChannelClass_FromBoard(IPCB_ObjectClass2 pcbObjectClass)
		{
			if (pcbObjectClass.GetState_MemberKind() != TClassMemberKind.eClassMemberKind_DesignChannel)
			{
				return;
			}

			TPCBClassMemberKind kind = (TPCBClassMemberKind)pcbObjectClass.GetState_MemberKind();

			ChannelClass chanClass = new ChannelClass((Connective)document);
			chanClass.CreatePCBEntity(pcbObjectClass);

			document.ChannelClasses.Add(chanClass);

			chanClass.ClassId = pcbObjectClass.GetState_Name();
			string sheetName = pcbObjectClass.GetState_Name() + ".SchDoc";
			for (int i = 0, count = pcbObjectClass.GetState_MembersCount(); i < count; i++)
			{
				string memberName = pcbObjectClass.GetState_MemberName(i);
				DocumentSCHTemporary memberDoc = new DocumentSCHTemporary(sheetName, memberName);
				chanClass.AddMember(memberName, (Connective)memberDoc);
				document.AddToObjectsToDestroy(memberDoc);
			}

			if (chanClass != null)
			{
				if (fastClassesList[(int)kind] == null)
				{
					fastClassesList[(int)kind] = new TSortedUniqueStringList();
				}
				int i = 0;
				if (fastClassesList[(int)kind] != null && !fastClassesList[(int)kind].Find(chanClass.ClassId.ToUpper(), ref i))
				{
					fastClassesList[(int)kind].AddObject(chanClass.ClassId.ToUpper(), chanClass);
				}
			}
		}

		/// <summary>
		/// Imports a component class, resolving members through fastPartList by upper-cased
		/// designator. Members with no matching part are dropped silently, and the class is
		/// registered in fastClassesList for class cluster lookup.
		/// </summary>
		private void ImportComponentClass_FromBoard(IPCB_ObjectClass2 pcbObjectClass)
		{
			if (pcbObjectClass.GetState_MemberKind() !=
				TClassMemberKind.eClassMemberKind_Component)
			{
				return;
			}

			TPCBClassMemberKind kind = (TPCBClassMemberKind)pcbObjectClass.GetState_MemberKind();

			ComponentClass compClass = new ComponentClass(document);
			compClass.CreatePCBEntity(pcbObjectClass);

			document.ComponentClasses.Add(compClass);
			compClass.ClassId = pcbObjectClass.GetState_Name();
			for (int i = 0, count = pcbObjectClass.GetState_MembersCount(); i < count; i++)
			{
				string memberName = pcbObjectClass.GetState_MemberName(i);
				int j = 0;
				if (fastPartList.Find(memberName.ToUpper(), ref j))
				{
					compClass.AddMember(memberName, (Connective)fastPartList.Objects[j]);
				}
			}

			if (compClass != null)
			{
				if (fastClassesList[(int)kind] == null)
				{
					fastClassesList[(int)kind] = new TSortedUniqueStringList();
				}
				int i = 0;
				if (fastClassesList[(int)kind] != null && !fastClassesList[(int)kind].Find(compClass.ClassId.ToUpper(), ref i))
				{
					fastClassesList[(int)kind].AddObject(compClass.ClassId.ToUpper(), compClass);
				}
			}
		}

		private void ImportNetClass_FromBoard(IPCB_ObjectClass2 pcbObjectClass)
		{
			if (pcbObjectClass.GetState_MemberKind() != TClassMemberKind.eClassMemberKind_Net)
			{
				return;
			}

			NetClass netClass = new NetClass(document);
			netClass.CreatePCBEntity(pcbObjectClass);
			document.NetClasses.Add(netClass);

			netClass.ClassId = pcbObjectClass.GetState_Name();
			NetLabel netLabel = new NetLabel((Connective)document);
			netLabel.ID = netClass.ClassId;
			netLabel.ParentID = document.FileName;
			netLabel.IsInferredObject = true;

			TBusKind busKind = BasicUtils.GetBusKindFromId(netLabel.ID);
			bool isBus;
			switch (busKind)
			{
				case TBusKind.eBusKindGeneric:
					isBus = true;
					break;
				default:
					isBus = false;
					break;
			}

			if (isBus)
			{
				Net busNet = new Net(document);
				busNet.AddNetItem(netLabel);
				busNet.IsAutoGenerated = true;
				busNet.IsInferredObject = true;
				busNets.Add(busNet);
			}
			else
			{
				netLabel = null;
			}

			for (int i = 0, count = pcbObjectClass.GetState_MembersCount(); i < count; i++)
			{
				string memberName = pcbObjectClass.GetState_MemberName(i);
				int j = 0;
				if (fastNetList.Find(memberName.ToUpper(), ref j))
				{
					netClass.AddMember(memberName, (Connective)fastNetList.Objects[j]);
				}
			}

			var kind = pcbObjectClass.GetState_MemberKind();
			if (fastClassesList[(int)kind] == null)
			{
				fastClassesList[(int)kind] = new TSortedUniqueStringList();
			}
			{
				int i = 0;
				if (fastClassesList[(int)kind] != null && !fastClassesList[(int)kind].Find(netClass.ClassId.ToUpper(), ref i))
				{
					fastClassesList[(int)kind].AddObject(netClass.ClassId.ToUpper(), netClass);
				}
			}
		}

		/// <summary>
		/// Diff pair classes resolve members through fastDiffPairList, which must already be
		/// filled, and are not entered in fastClassesList.
		/// </summary>
		private void ImportDiffPairClass_FromBoard(IPCB_ObjectClass2 pcbObjectClass)
		{
			if (pcbObjectClass.GetState_MemberKind() != TClassMemberKind.eClassMemberKind_DifferentialPair)
			{
				return;
			}

			DifferentialPairClass diffPairClass = new DifferentialPairClass(document);
			diffPairClass.CreatePCBEntity(pcbObjectClass);

			document.DifferentialPairClasses.Add(diffPairClass);
			diffPairClass.ClassId = pcbObjectClass.GetState_Name();

			int count = pcbObjectClass.GetState_MembersCount();
			for (int i = 0, iCount = count; i < iCount; i++)
			{
				string memberName = pcbObjectClass.GetState_MemberName(i);
				int j = 0;
				if (fastDiffPairList.Find(memberName.ToUpper(), ref j))
				{
					DifferentialPair diffPair = (DifferentialPair)fastDiffPairList.Objects[j];
					diffPairClass.AddMember(memberName, diffPair);
				}
			}
		}

		/// <summary>
		/// xSignal classes resolve members through fastPinPairList, which must already be filled.
		/// </summary>
		private void ImportxSignalClass_FromBoard(IPCB_ObjectClass2 pcbObjectClass)
		{
			if (pcbObjectClass.GetState_MemberKind() != TClassMemberKind.eClassMemberKind_XSignal)
			{
				return;
			}

			xSignalClass signalClass = new xSignalClass(document);

			signalClass.CreatePCBEntity(pcbObjectClass);

			document.XSignalClasses.Add(signalClass);
			signalClass.ClassId = pcbObjectClass.GetState_Name();

			int count = pcbObjectClass.GetState_MembersCount();
			for (int i = 0, iCount = count; i < iCount; i++)
			{
				string memberName = pcbObjectClass.GetState_MemberName(i);
				int j = 0;
				if (fastPinPairList.Find(memberName.ToUpper(), ref j))
				{
					PinPair pinPair = (PinPair)fastPinPairList.Objects[j];
					signalClass.AddMember(memberName, pinPair);
				}
			}
		}

		/// <summary>
		/// Imports an xNet and registers it in fastxNetList under its upper-cased class ID, so xNet
		/// classes imported later can find it.
		/// </summary>
		private void ImportxNet_FromBoard(IPCB_ObjectClass2 pcbObjectClass)
		{
			if (pcbObjectClass.GetState_MemberKind() != TClassMemberKind.eClassMemberKind_xNet)
			{
				return;
			}

			xNet xNet1 = new xNet(document);
			xNet1.CreatePCBEntity(pcbObjectClass);

			document.XNets.Add(xNet1);
			xNet1.ClassId = pcbObjectClass.GetState_Name();

			for (int i = 0, count = pcbObjectClass.GetState_MembersCount(); i < count; i++)
			{
				string memberName = pcbObjectClass.GetState_MemberName(i);
				int j = 0;
				if (fastNetList.Find(memberName.ToUpper(), ref j))
				{
					Net net = (Net)fastNetList.Objects[j];
					xNet1.AddMember(memberName, net);
				}
			}
			fastxNetList.AddObject(xNet1.ClassId.ToUpper(), xNet1);
		}

		/// <summary>
		/// Only members of the xNet kind are read, and each is looked up in fastxNetList; names not
		/// found are dropped.
		/// </summary>
		private void ImportxNetClass_FromBoard(IPCB_ObjectClass2 pcbObjectClass)
		{
			if (pcbObjectClass.GetState_MemberKind() != TClassMemberKind.eClassMemberKind_xNetClass)
			{
				return;
			}

			xNetClass xNetClass1 = new xNetClass(document);
			xNetClass1.CreatePCBEntity(pcbObjectClass);

			document.XNetClasses.Add(xNetClass1);
			xNetClass1.ClassId = pcbObjectClass.GetState_Name();

			for (int i = 0, count = pcbObjectClass.GetState_MembersCountByKind(TClassMemberKind.eClassMemberKind_xNet); i < count; i++)
			{
				string memberName = pcbObjectClass.GetState_MemberName_IPCB_ObjectClass2(TClassMemberKind.eClassMemberKind_xNet, i);
				int j = 0;
				if (fastxNetList.Find(memberName.ToUpper(), ref j))
				{
					xNet xNet1 = (xNet)fastxNetList.Objects[j];
					xNetClass1.AddMember(memberName, xNet1);
				}
			}
		}

		/// <summary>
		/// Builds a class cluster only if every member resolves through fastClassesList for its own
		/// kind. The method returns early when a cluster of that name is already registered, so a
		/// name gets one cluster however often this runs.
		/// </summary>
		private void ImportClassCluster_FromBoard(IPCB_ObjectClass2 pcbObjectClass)
		{
			if (pcbObjectClass.GetState_MemberKind() != TClassMemberKind.eClassMemberKind_ObjectClass)
			{
				return;
			}

			TPCBClassMemberKind kind = (TPCBClassMemberKind)pcbObjectClass.GetState_MemberKind();
			int i = 0;
			if ((fastClassesList[(int)kind] != null) && fastClassesList[(int)kind].Find(pcbObjectClass.GetState_Name().ToUpper(), ref i))
			{
				return;
			}

			ClassCluster classCluster = new ClassCluster(document);
			classCluster.CreatePCBEntity(pcbObjectClass);
			classCluster.ClassId = pcbObjectClass.GetState_Name();

			// Despite its name, this flag turns true when any member is not found; the outer loop
			// then stops at the next kind and the cluster is discarded and counted.
			bool isAllElementsAdded = false;
			// Walks member kinds from Net through xNetClass; each kind's integer value is the
			// index into fastClassesList.
			for (var j = TClassMemberKind.eClassMemberKind_Net; j <= TClassMemberKind.eClassMemberKind_xNetClass; j++)
			{
				if (isAllElementsAdded)
				{
					break;
				}
				TPCBClassMemberKind pcbClassMemberKind = (TPCBClassMemberKind)j;
				for (int k = 0, count = pcbObjectClass.GetState_MembersCountByKind(j); k < count; k = k + 1)
				{
					string memberName = pcbObjectClass.GetState_MemberName_IPCB_ObjectClass2(j, k);
					if (fastClassesList[(int)pcbClassMemberKind] != null && fastClassesList[(int)pcbClassMemberKind].Find(memberName.ToUpper(), ref i))
					{
						classCluster.AddMember(memberName, (Connective)fastClassesList[(int)pcbClassMemberKind].Objects[i]);
					}
					else
					{
						isAllElementsAdded = true;
					}
				}
			}

			if (isAllElementsAdded)
			{
				classCluster = null;
				fNotFoundClassesCount++;
			}

			if (classCluster != null)
			{
				document.ClassClusters.Add(classCluster);
				if (fastClassesList[(int)kind] == null)
				{
					fastClassesList[(int)kind] = new TSortedUniqueStringList();
				}
				if (fastClassesList[(int)kind] != null && !fastClassesList[(int)kind].Find(classCluster.ClassId.ToUpper(), ref i))
				{
					fastClassesList[(int)kind].AddObject(classCluster.ClassId.ToUpper(), classCluster);
				}
			}
		}

		/// <summary>
		/// Copies a room's bounding rectangle corners, layer, scope expression and name from a
		/// confinement constraint; any other rule kind leaves the room unchanged.
		/// </summary>
		private void Import_RoomFromBoard(Room room, IPCB_Rule pcbRoom)
		{
			IPCB_ConfinementConstraint confinementConstraint = pcbRoom as IPCB_ConfinementConstraint;
			if (confinementConstraint == null)
				return;

			TCoordRect rect = confinementConstraint.GetState_BoundingRectangle();
			room.LX = rect.x1;
			room.LY = rect.y1;
			room.HX = rect.x2;
			room.HY = rect.y2;
			room.Layer = confinementConstraint.GetState_Layer();
			room.Scope1Expression = confinementConstraint.GetState_Scope1Expression();
			room.RoomName = confinementConstraint.GetState_Name();
		}

		/// <summary>
		/// Exports the rule's parameters either through the primitive serialize interface into a
		/// parameter list or through the older text export. In both paths non-required parameters
		/// are removed before the result is stored, and an empty export leaves AsParamStr as it
		/// was.
		/// </summary>
		private void ImportParameters_FromPCBRule(IPCB_Rule aPCBRule,
			LogicalRule aLogicalRule)
		{
			IPCB_PrimitiveSerialize aPrimitiveSerialize = aPCBRule as IPCB_PrimitiveSerialize;
			if (aPrimitiveSerialize != null)
			{
				RT_ParameterList.IWideParameterList paramsList = new EDP.ParameterList();
				aPrimitiveSerialize.ExportToParameters(paramsList);
				DXP.ParameterList paramsDxpList = (DXP.ParameterList)paramsList;

				if(paramsDxpList.Count > 0)
				{
					ReaderPCBUtils.RemoveNonRequiredParametersForRule(paramsDxpList);
					aLogicalRule.AsParamStr = paramsDxpList.ToString();
				}
			}
			else
			{
				StringBuilder par = new StringBuilder();
				aPCBRule.Export_ToParameters(par);
				string parStr = par.ToString();
				if (!string.IsNullOrEmpty(parStr))
				{
					ReaderPCBUtils.RemoveNonRequiredParametersForRule(ref parStr);
					aLogicalRule.AsParamStr = parStr;
				}
			}
		}

		/// <summary>
		/// Returns the master stack layers whose layer ID is a signal layer, in stack order, or an
		/// empty list when the board has no master stack.
		/// </summary>
		private List<IPCB_LayerObject> Collect_SignalLayers(IPCB_Board board)
		{
			var result = new List<IPCB_LayerObject>();
			IPCB_MasterLayerStack layerStack = board.GetState_MasterStack();
			if (layerStack == null)
				return result;

			IPCB_LayerObjectIterator layerIterator = layerStack.Iterator();
			while (layerIterator.Next())
			{
				if (RtPcbUtils.IsSignalLayer(layerIterator.LayerObject().V7_LayerID()))
				{
					result.Add(layerIterator.LayerObject());
				}
			}
			return result;
		}

		/// <summary>
		/// Visits every ordered pair of scopes, so n scopes give n×n cells; for example, All plus
		/// two net classes gives 9 cells. A cell whose rule is a different object from the matrix
		/// constraint is a non-default cell, and the All-to-All cell is always read.
		/// </summary>
		private void Import_ClearanceMatrix(
			IPCB_ClearanceMatrixConstraint aClearanceMatrixConstraint,
			List<IPCB_LayerObject> aSignalLayers)
		{
			var scopes = Collect_ClearanceMatrixScopes(aClearanceMatrixConstraint);
			try
			{
				int count = scopes.Count;
				for (int i = 0, iCount = count; i < iCount; i++)
				{
					// Each scope is added once per row, so the scope list mirrors the scopes list
					// in order.
					document.ClearancesMatrix.Scopes.Add(new ClearancesMatrixScope(document,
						scopes[i].Item1, (uint)scopes[i].Item2));

					for (int j = 0, jCount = count; j < jCount; j++)
					{
						var rule = aClearanceMatrixConstraint.GetState_ClearanceRulesInfrastructure()
							.GetCellRule(scopes[i].Item1, scopes[i].Item2, scopes[j].Item1, scopes[j].Item2);

						bool isNonDefaultRule = rule.I_ObjectAddress() != aClearanceMatrixConstraint.I_ObjectAddress();
						if (isNonDefaultRule || (string.Equals(scopes[i].Item1, "All") && string.Equals(scopes[j].Item1, "All")))
						{
							IPCB_ClearanceGapByLayerConstraint gapByLayerRule = rule as IPCB_ClearanceGapByLayerConstraint;
							if (gapByLayerRule != null)
							{
								TGapByLayerInfoKey ruleKey = new TGapByLayerInfoKey();
								ruleKey.LayerType = TGapByLayerLayerEnum.eSameNetClearanceGapByLayer_Undefined;
								ruleKey.Layer.ID = 0;

								// The undefined layer key and the specific layer key with ID 0 are
								// each read, and a key with no sub-rule adds nothing.
								var createdRule = CreateLogicalRule_FromSubRule(ruleKey, gapByLayerRule,
									scopes[i].Item1, scopes[j].Item1, scopes[i].Item2, scopes[j].Item2);
								if (createdRule != null)
								{
									document.ClearancesMatrix.Rules.Add(createdRule);
								}

								ruleKey.LayerType = TGapByLayerLayerEnum.eSpecificLayer;
								ruleKey.Layer.ID = 0;

								createdRule = CreateLogicalRule_FromSubRule(ruleKey, gapByLayerRule,
									scopes[i].Item1, scopes[j].Item1, scopes[i].Item2, scopes[j].Item2);

								if (createdRule != null)
								{
									document.ClearancesMatrix.Rules.Add(createdRule);
								}

								// Adds one rule per signal layer that has its own sub-rule.
								CreateLogicalRule_FromSpecificLayer(aSignalLayers, gapByLayerRule,
									scopes[i].Item1, scopes[j].Item1, scopes[i].Item2, scopes[j].Item2,
									document.ClearancesMatrix.Rules);
							}
						}
					}
				}
			}
			finally
			{
				scopes = null;
			}
		}

		/// <summary>
		/// Reads only the diagonal cells of the same-net clearance matrix, from a scope to itself.
		/// Each non-default cell, or the All cell, adds an all-layers rule plus the same
		/// layer-keyed and per-layer rules as the clearance matrix.
		/// </summary>
		private void Import_SameClearanceMatrix(
			IPCB_ClearanceMatrixConstraint aClearanceMatrixConstraint,
			List<IPCB_LayerObject> aSignalLayers)
		{
			var scopes = Collect_SameClearanceMatrixScopes(aClearanceMatrixConstraint);
			try
			{
				for (int i = 0, iCount = scopes.Count; i < iCount; i++)
				{
					document.SameClearancesMatrix.Scopes.Add(new ClearancesMatrixScope(
						document, scopes[i].Item1, (uint)scopes[i].Item2));

					var rule = aClearanceMatrixConstraint.GetState_SameClearanceRulesInfrastructure()
						.GetCellRule(scopes[i].Item1, scopes[i].Item2, scopes[i].Item1, scopes[i].Item2);

					if (rule.I_ObjectAddress() != aClearanceMatrixConstraint.I_ObjectAddress() ||
						string.Equals(scopes[i].Item1, "All"))
					{
						IPCB_ClearanceGapByLayerConstraint gapByLayerRule = rule as IPCB_ClearanceGapByLayerConstraint;
						if (gapByLayerRule != null)
						{

							var createdRule = CreateLogicalRule_FromAllLayers(rule,
								scopes[i].Item1, scopes[i].Item1, scopes[i].Item2, scopes[i].Item2);

							if (createdRule != null)
							{
								document.SameClearancesMatrix.Rules.Add(createdRule);
							}

							TGapByLayerInfoKey ruleKey = new TGapByLayerInfoKey();
							ruleKey.LayerType = TGapByLayerLayerEnum.eSameNetClearanceGapByLayer_Undefined;
							ruleKey.Layer.ID = 0;

							createdRule = CreateLogicalRule_FromSubRule(ruleKey, gapByLayerRule,
								scopes[i].Item1, scopes[i].Item1, scopes[i].Item2, scopes[i].Item2);
							if (createdRule != null)
							{
								document.SameClearancesMatrix.Rules.Add(createdRule);
							}

							ruleKey.LayerType = TGapByLayerLayerEnum.eSpecificLayer;
							ruleKey.Layer.ID = 0;

							createdRule = CreateLogicalRule_FromSubRule(ruleKey, gapByLayerRule,
								scopes[i].Item1, scopes[i].Item1, scopes[i].Item2, scopes[i].Item2);

							if (createdRule != null)
							{
								document.SameClearancesMatrix.Rules.Add(createdRule);
							}

							CreateLogicalRule_FromSpecificLayer(aSignalLayers, gapByLayerRule,
								scopes[i].Item1, scopes[i].Item1, scopes[i].Item2, scopes[i].Item2,
								document.SameClearancesMatrix.Rules);

						}
					}
				}
			}
			finally
			{
				scopes = null;
			}
		}


		/// <summary>
		/// Creates a Part and adds it to the sorted parts list; an exception from the add is
		/// rethrown with no Part returned.
		/// </summary>
		private Part AddNewPart()
		{
			Part part = new Part(document);
			try
			{
				parts.Add(part);
			}
			catch
			{
				part = null;
				throw;
			}
			return part;
		}

		/// <summary>
		/// Splits each board parameter name into name and configuration and adds it to the part as
		/// a string parameter; null names and values become strings through Unnull. The three
		/// simulation parameters are marked virtual.
		/// </summary>
		private void ImportPCBParameters(IPCB_ParameterList aParameters, Part aPart)
		{
			for (int i = 0, count = aParameters.GetCount(); i < count; i++)
			{
				IPCB_Parameter parameter = aParameters.GetByIndex(i);
				string name, config;
				BasicUtils.TrySplitParameterNameAndConfig(StringUtils.Unnull(parameter.GetName()), out name, out config);
				Parameter par = aPart.AddParameter(name, config, StringUtils.Unnull(parameter.GetValue()), string.Empty,
					string.Empty, string.Empty, TParameterKind.eParameterKind_String, true, true, true, false);

				if (StringUtils.SameText(name, "Simulation ModelName") ||
					StringUtils.SameText(name, "Simulation ModelText") ||
					StringUtils.SameText(name, "Simulation PortMap"))
				{
					par.VirtualParameter = true;
				}
			}
		}

		/// <summary>
		/// Returns an empty string for a component with no design variant, which ImportPCBComponent
		/// treats as the base design.
		/// </summary>
		private string LookupVariantName(IPCB_FullComponent aComp)
		{
			var variant = aComp.GetDesignVariant();

			return variant?.GetName() ?? string.Empty;
		}

		/// <summary>
		/// For each part parameter, looks up the same full name in the variant's parameters. A
		/// missing parameter records the marker text for that variant, and a differing value
		/// records the variant value. An equal value records nothing, so only real differences are
		/// stored.
		/// </summary>
		private void ImportPCBParametersVariedValues(IPCB_ParameterList aParameters, Part aPart, string aVariantName)
		{
			aPart.Parameters.ForEach(aItem =>
			{
				Parameter connectParam = (Parameter)aItem;

				string fullName = BasicUtils.BuildParameterFullName(connectParam);
				IPCB_Parameter pcbParam = aParameters.FindByName(fullName);
				if (pcbParam == null)
				{
					connectParam.VariedValues.AddValueAndSort(aVariantName, "<no parameter>");
					return;
				}

				string variantParameterValue = StringUtils.Unnull(pcbParam.GetValue());
				if (!StringUtils.SameText(connectParam.Value, variantParameterValue))
				{
					connectParam.VariedValues.AddValueAndSort(aVariantName, variantParameterValue);
				}
			});
		}

		/// <summary>
		/// Adds the reuse block parameter as a virtual string parameter only when it exists and has
		/// a non-empty value.
		/// </summary>
		private void ImportPCBReuseBlockParameters(IPCB_ParameterList aParameters, Part aPart)
		{
			IPCB_Parameter par = aParameters.FindByName("Component.SnippetUniqueID");
			if (par != null)
			{
				string s = StringUtils.Unnull(par.GetValue());
				if (!string.IsNullOrEmpty(s))
				{
					aPart.AddParameter(StringUtils.Unnull(par.GetName()), s, TParameterKind.eParameterKind_String).VirtualParameter = true;
				}
			}
		}

		/// <summary>
		/// Linear scan of parts comparing the unique ID with exact string equality; returns false
		/// with a null part when nothing matches.
		/// </summary>
		private bool FindPart(string sourceId, out Part resultPart)
		{
			resultPart = null;

			for (int i = 0, count = parts.Count; i < count; i++)
			{
				Part part = (Part)parts[i];
				if (string.Equals(part.UniqueId, sourceId))
				{
					resultPart = part;
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// All comes first and is followed by the matrix items in enumerator order; the indices of
		/// this list are the row and column order used by Import_ClearanceMatrix.
		/// </summary>
		private List<Tuple<string, TMatrixItemType>> Collect_ClearanceMatrixScopes(
			IPCB_ClearanceMatrixConstraint aClearanceMatrixConstraint)
		{
			var result = new List<Tuple<string, TMatrixItemType>>();
			result.Add(new Tuple<string, TMatrixItemType>("All", TMatrixItemType.AllObjects));

			var matrixItemsEnumerator = aClearanceMatrixConstraint.GetState_ClearanceRulesInfrastructure()
				.GetMatrixItemsEnumerator();
			while (matrixItemsEnumerator.Next())
			{
				result.Add(new Tuple<string, TMatrixItemType>(matrixItemsEnumerator.ItemName(),
					matrixItemsEnumerator.ItemType()));
			}
			return result;
		}

		/// <summary>
		/// Returns null when the rule has no sub-rule for the given layer key; otherwise it builds
		/// a rule with both scopes, the key's layer type and layer ID, and override pairs when the
		/// sub-rule exposes IPCB_Rule1.
		/// </summary>
		private ClearancesMatrixRule CreateLogicalRule_FromSubRule(TGapByLayerInfoKey aRuleKey,
			IPCB_ClearanceGapByLayerConstraint aGapByLayerRule,
			string fromObjectName, string toObjectName,
			TMatrixItemType fromItemType, TMatrixItemType toItemType)
		{
			ClearancesMatrixRule clearancesMatrixRule = null;

			var gapByLayerRule = aGapByLayerRule.GetState_RuleOnLayer(aRuleKey);
			if (gapByLayerRule != null)
			{
				clearancesMatrixRule = new ClearancesMatrixRule(document, gapByLayerRule.GetState_RuleKind());
				clearancesMatrixRule.RuleKind = gapByLayerRule.GetState_RuleKind();
				clearancesMatrixRule.Comment = gapByLayerRule.GetState_Comment();

				clearancesMatrixRule.CreatePCBEntity(gapByLayerRule);

				ImportParameters_FromPCBRule(gapByLayerRule, clearancesMatrixRule);
				clearancesMatrixRule.FromScope = new ClearancesMatrixScope(document, fromObjectName, (uint)fromItemType);
				clearancesMatrixRule.ToScope = new ClearancesMatrixScope(document, toObjectName, (uint)toItemType);
				clearancesMatrixRule.LayerType = (int)aRuleKey.LayerType;
				clearancesMatrixRule.LayerId = aRuleKey.Layer.ID;


				// Net scope is read from the parent gap-by-layer rule, not from the sub-rule.
				var netScope = aGapByLayerRule.GetState_NetScope();
				clearancesMatrixRule.SameNet = netScope == RT_PCB.TNetScope.eNetScope_SameNetOnly; // the host has no "same node name nets" scope

				IPCB_Rule1 rule1 = gapByLayerRule as IPCB_Rule1;
				if (rule1 != null)
				{
					clearancesMatrixRule.OverrideClearancePairs = rule1.GetState_Data();
				}
			}

			return clearancesMatrixRule;
		}

		/// <summary>
		/// Reuses one key and changes only its layer for each signal layer. Rules are added
		/// straight to aRules, so a layer without its own sub-rule adds nothing.
		/// </summary>
		private void CreateLogicalRule_FromSpecificLayer(List<IPCB_LayerObject> aSignalLayers,
			IPCB_ClearanceGapByLayerConstraint aGapByLayerRule,
			string aFromObjectName, string aToObjectName,
			TMatrixItemType fromItemType, TMatrixItemType toItemType,
			ConnectiveList aRules)
		{
			TGapByLayerInfoKey ruleKey = new TGapByLayerInfoKey();
			ruleKey.LayerType = TGapByLayerLayerEnum.eSpecificLayer;

			for (int i = 0, iCount = aSignalLayers.Count; i < iCount; i++)
			{
				ruleKey.Layer = aSignalLayers[i].V7_LayerID();

				var gapByLayerRule = aGapByLayerRule.GetState_RuleOnLayer(ruleKey);
				if (gapByLayerRule != null)
				{
					ClearancesMatrixRule clearancesMatrixRule = new ClearancesMatrixRule(document,
						gapByLayerRule.GetState_RuleKind());
					clearancesMatrixRule.RuleKind = gapByLayerRule.GetState_RuleKind();
					clearancesMatrixRule.Comment = gapByLayerRule.GetState_Comment();

					clearancesMatrixRule.CreatePCBEntity(gapByLayerRule);

					ImportParameters_FromPCBRule(gapByLayerRule, clearancesMatrixRule);

					clearancesMatrixRule.FromScope = new ClearancesMatrixScope(document, aFromObjectName, (uint)fromItemType);
					clearancesMatrixRule.ToScope = new ClearancesMatrixScope(document, aToObjectName, (uint)toItemType);
					clearancesMatrixRule.LayerType = (int)ruleKey.LayerType;
					clearancesMatrixRule.LayerId = ruleKey.Layer.ID;

					var netScope = aGapByLayerRule.GetState_NetScope();
					clearancesMatrixRule.SameNet = netScope == RT_PCB.TNetScope.eNetScope_SameNetOnly; // the host has no "same node name nets" scope

					aRules.Add(clearancesMatrixRule);
					IPCB_Rule1 rule1 = gapByLayerRule as IPCB_Rule1;
					if (rule1 != null)
					{
						clearancesMatrixRule.OverrideClearancePairs = rule1.GetState_Data();
					}
				}
			}
		}

		/// <summary>
		/// All is included only when the constraint has a default same-net clearance rule, so this
		/// list can be empty.
		/// </summary>
		private List<Tuple<string, TMatrixItemType>> Collect_SameClearanceMatrixScopes(
			IPCB_ClearanceMatrixConstraint aClearanceMatrixConstraint)
		{
			List<Tuple<string, TMatrixItemType>> result = new List<Tuple<string, TMatrixItemType>>();
			if (aClearanceMatrixConstraint.GetState_DefaultSameClearanceRule() != null)
			{
				result.Add(new Tuple<string, TMatrixItemType>("All", TMatrixItemType.AllObjects));
			}
			IPCB_MatrixItemEnumerator enumerator = aClearanceMatrixConstraint.GetState_SameClearanceRulesInfrastructure()
				.GetMatrixItemsEnumerator();
			while (enumerator.Next())
			{
				result.Add(new Tuple<string, TMatrixItemType>(enumerator.ItemName(),
					enumerator.ItemType()));
			}
			return result;
		}

		/// <summary>
		/// Builds an all-layers rule with layer type 0 and the all-layers ID. It returns null
		/// unless the rule is a clearance constraint.
		/// </summary>
		private ClearancesMatrixRule CreateLogicalRule_FromAllLayers(IPCB_Rule rule, string fromObjectName, string toObjectName,
			TMatrixItemType fromItemType, TMatrixItemType toItemType)
		{
			var clearanceRule = rule as IPCB_ClearanceConstraint;
			if (clearanceRule == null)
				return null;

			ClearancesMatrixRule clearancesMatrixRule = new ClearancesMatrixRule(document, clearanceRule.GetState_RuleKind());
			clearancesMatrixRule.RuleKind = clearanceRule.GetState_RuleKind();

			clearancesMatrixRule.CreatePCBEntity(clearanceRule);

			ImportParameters_FromPCBRule(clearanceRule, clearancesMatrixRule);
			clearancesMatrixRule.FromScope = new ClearancesMatrixScope(document, fromObjectName, (uint)fromItemType);
			clearancesMatrixRule.ToScope = new ClearancesMatrixScope(document, toObjectName, (uint)toItemType);
			clearancesMatrixRule.LayerType = 0;
			clearancesMatrixRule.LayerId = RtPcbUtils.AllLayers().ID;

			var netScope = clearanceRule.GetState_NetScope();
			clearancesMatrixRule.SameNet = netScope == RT_PCB.TNetScope.eNetScope_SameNetOnly; // the host has no "same node name nets" scope

			IPCB_Rule1 rule1 = clearanceRule as IPCB_Rule1;
			if (rule1 != null)
			{
				clearancesMatrixRule.OverrideClearancePairs = rule1.GetState_Data();
			}

			return clearancesMatrixRule;
		}

		/// <summary>
		/// Returns the text after the first @ in the component ID, or an empty string when there is
		/// none. For example, U1@V2 gives V2 and a@b@c gives b@c.
		/// </summary>
		private string ExtractVariantName(string aComponentID)
		{
			string result = string.Empty;
			if (aComponentID.Contains(@"@"))
			{
				int lastIndexOfAt = aComponentID.IndexOf(@"@");
				if (aComponentID.Length > lastIndexOfAt)
				{
					result = aComponentID.Substring(lastIndexOfAt + 1, aComponentID.Length - (lastIndexOfAt + 1));
				}
			}
			return result;
		}

		/// <summary>
		/// Reports Top only for components on the top layer and Bottom for every other layer, and
		/// brings the rotation into the 0 to 360 range.
		/// </summary>
		private static void GetRotation(IPCB_Component pcbComp,
			ref string topOrBottom, ref double rot)
		{
			if (GetComponentLayer(pcbComp) == TV6_Layer.eTopLayer)
			{
				topOrBottom = "Top";
			}
			else
			{
				topOrBottom = "Bottom";
			}
			rot = GetComponentRotation(pcbComp);
			Get_in_0_360(ref rot);
		}

		/// <summary>
		/// A null pad gives coordinate 0, as does GetPadY.
		/// </summary>
		private static int GetPadX(IPCB_Pad pcbPad)
		{
			if (pcbPad == null)
			{
				return 0;
			}
			return pcbPad.GetState_XLocation();
		}

		private static int GetPadY(IPCB_Pad pcbPad)
		{
			if (pcbPad == null)
			{
				return 0;
			}
			return pcbPad.GetState_YLocation();
		}

		private Net FindNetFromPCBNetHandle(string pcbNetId)
		{
			Net result;
			if (!netHandles.TryGetValue(pcbNetId, out result))
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// A null component gives layer value 0 and rotation 0 in the helper below.
		/// </summary>
		private static TV6_Layer GetComponentLayer(IPCB_Component pcbComp)
		{
			if (pcbComp == null)
			{
				return 0;
			}
			return pcbComp.GetState_Layer();
		}

		private static double GetComponentRotation(IPCB_Component pcbComp)
		{
			if (pcbComp == null)
			{
				return 0;
			}
			return pcbComp.GetState_Rotation();
		}

		/// <summary>
		/// Large angles are first reduced by whole turns, then the loops bring the value into 0 to
		/// 360 inclusive. For example, 1000 gives 1000 − 720 = 280, 450 gives 90, −30 gives 330,
		/// and 720 gives 360, because the loop stops once the value is no longer above 360.
		/// </summary>
		internal static void Get_in_0_360(ref double angle)
		{
			if (angle > 720)
			{
				angle -= 360 * (long)Math.Truncate(angle / 360);
			}

			while (angle > 360)
			{
				angle -= 360;
			}
			while (angle < 0)
			{
				angle += 360;
			}
		}
	}
}
