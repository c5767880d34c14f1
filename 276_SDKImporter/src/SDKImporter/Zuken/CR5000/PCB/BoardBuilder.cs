/*
 * Builds a PCB board model from a parsed EDIF-style node tree of a CR5000 design file. It walks
 * the tree top-down and dispatches each child to a builder method by its case-insensitive name.
 * The design root (pcf, or pnf for a panel) leads to two sections. The technology section fills
 * the board's layer pools and layer maps. The board container builds nets, board-level layout
 * primitives, and components with their pins and gates. Later stages look up layers, nets,
 * footprints and layer maps by name among what earlier stages added to the shared Board, so
 * section order matters. Unknown or malformed nodes are mostly logged and skipped rather than
 * aborting the build.
 */
using CRLib;
using CRLib.PCB;

using EDIF;

using SDKImporter.Zuken.CR5000;
using SDKImporter.Zuken.CR5000.PCB;

using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

#pragma warning disable CA1416

namespace SDKImporter.Zuken.CR5000.PCB;

/// <summary>
/// Specialises the shared document builder for board files; all build state lives in the Board
/// being filled and in locals captured by the iteration callbacks.
/// </summary>
class BoardBuilder : PCBDocumentBuilder
{
	const string SkipElementMessage = "Element '{0}' was skipped during analyzing.";

	/// <summary>
	/// Hard cast of the base Document; throws InvalidCastException if the builder was given a
	/// document that is not a PCBBoard.
	/// </summary>
	PCBBoard Board => (PCBBoard)Document;

	public BoardBuilder(PCBDocument document, EDIFNode rootNode) : base(document, rootNode)
	{
	}

	/// <summary>
	/// Finds the design root, builds it and reports success. Only
	/// SDKImporter.Common.ImporterException is caught, logged with the source file name and turned
	/// into a false result; any other exception type propagates out of this method.
	/// </summary>
	public override bool Build()
	{
		try
		{
			// pcf is tried first. Only when it is absent is pnf tried, and IsPanel is set from
			// that second lookup, so a pcf file leaves IsPanel at whatever value it already had.
			EDIFNode designNode = GetNodeChildByNameOrNull(RootNode, "pcf");
			if (designNode == null)
			{
				designNode = GetNodeChildByNameOrNull(RootNode, "pnf");
				Board.IsPanel = designNode != null;
			}

			if (designNode == null)
				throw new ZukenException("None of 'pcf' or 'pnf' node found in document.");

			BuildDesign(designNode);

			return true;
		}
		catch (SDKImporter.Common.ImporterException e)
		{
			LogError(string.Format("Document building critical error\n File : {0}\n {1}", Document.SrcFileName, e.Message));
			return false;
		}
	}

	/// <summary>
	/// Dispatches the design root's children in document order. technologyContainer must come
	/// before boardContainer, because layer and layer-map lookups in the board section only find
	/// entries that the technology section has already added.
	/// </summary>
	void BuildDesign(EDIFNode designNode)
	{
		designNode.CheckName("pcf", "pnf");

		// Duplicate child names only produce a warning; every child is still dispatched, so a
		// repeated section is built again.
		if (!designNode.IsUniqueChildNames())
			LogWarning(string.Format("Children names not unique in '{0}'.", designNode));

		designNode.IterateChilds((node, child) =>
		{
			if (child.NameIs("header", StringComparison.OrdinalIgnoreCase))
			{
				BuildHeader(child);
			}
			else if (child.NameIs("technologyContainer", StringComparison.OrdinalIgnoreCase))
			{
				BuildTechnologyContainer(child);
			}
			else if (child.NameIs("boardContainer", StringComparison.OrdinalIgnoreCase))
			{
				BuildBoardContainer(child);
			}
			else if (!(child.NameIs("parameter", StringComparison.OrdinalIgnoreCase) || child.NameIs("libraryEntities", StringComparison.OrdinalIgnoreCase)))
			{
				LogWarning(string.Format("Unknown child '{0}' of '{1}'.", child, node));
			}
			NodeProcessed(child);
		});
	}

	/// <summary>
	/// Runs the base handling of the container first, then fills the board's technology data from
	/// its technology child. A missing technology node is logged and ends the method, leaving the
	/// layer pools and maps unbuilt.
	/// </summary>
	protected override void BuildTechnologyContainer(EDIFNode technologyContainer)
	{
		base.BuildTechnologyContainer(technologyContainer);

		EDIFNode technologyNode = GetNodeChildByName(technologyContainer, "technology");
		if (technologyNode == null)
		{
			LogError("Cannot find technology node.");
			return;
		}

		// Children are processed in document order, and this matters. A non-conductive layer links
		// to a footprint layer of the same name, and a conductive layer's refer links to a
		// non-conductive layer. Each pool can therefore only see layers added by earlier children.
		technologyNode.IterateChilds((node, child) =>
		{
			if (child.NameIs("numberOfConductorLayer", StringComparison.OrdinalIgnoreCase))
			{
				Board.NumberOfConductorLayer = GetNodeValueAsInt(child);
			}
			else if (child.NameIs("padstackGroup", StringComparison.OrdinalIgnoreCase))
			{
				Board.PadstackGroup = GetNodeValue(child);
			}
			else if (child.NameIs("footprintLayer", StringComparison.OrdinalIgnoreCase))
			{
				BuildFootprintLayerPool(child);
			}
			else if (child.NameIs("nonConductiveLayer", StringComparison.OrdinalIgnoreCase))
			{
				BuildNonConductiveLayerPool(child);
			}
			else if (child.NameIs("conductiveLayer", StringComparison.OrdinalIgnoreCase))
			{
				BuildConductiveLayerPool(child);
			}
			else if (child.NameIs("subLayer", StringComparison.OrdinalIgnoreCase))
			{
				BuildSubLayerPool(child);
			}
			else if (child.NameIs("layerMapping", StringComparison.OrdinalIgnoreCase))
			{
				BuildLayerMapping(child);
			}
			else if (!TryProcessNodeAsObjectProperty(child, Board.Container))
			{
				LogWarning(string.Format("Unknown child '{0}' of '{1}'.", child, node));
			}
			NodeProcessed(child);
		});
	}

	/// <summary>
	/// Handles a net child for a primitive and returns false when the node is not named net, so
	/// callers can try other handlers. The raw name is always stored in NetName, even when the net
	/// is unknown. Net is set only if Board.Nets already holds that name, which relies on BuildNets
	/// having run first.
	/// </summary>
	bool TryProcessNodeAsObjectNet(EDIFNode node, PCBPrimitive obj)
	{
		if (!node.NameIs("net", StringComparison.OrdinalIgnoreCase))
			return false;

		string name = GetNodeValue(node);
		obj.NetName = name;

		PCBNet? net = Board.Nets.FindNetByName(name);
		if (net != null)
			obj.Net = net;
		else
			LogWarning(string.Format("Cannot find net by name: {0}.", name));

		return true;
	}

	/// <summary>
	/// Creates a non-conductive layer from a layer node whose name is read from value index 1
	/// rather than the default. It adds the layer to the document's layers before reading its
	/// children, then links it to the footprint layer with the same name.
	/// </summary>
	void BuildNonConductiveLayer(EDIFNode layerNode)
	{
		layerNode.CheckName("layer");

		string name = GetNodeValue(layerNode, 1);
		if (name == null)
		{
			LogError("Cannot find name of non conductive layer.");
			return;
		}
		PCBNonConductiveLayer layer = new(name);
		Document.Layers.Add(layer);

		layerNode.IterateChilds((node, child) =>
		{
			if (child.NameIs("type", StringComparison.OrdinalIgnoreCase))
			{
				// Only the first effective type child is honoured: once the type is no longer
				// UNKNOWN, later type children are warned about and ignored. A type string that
				// maps to UNKNOWN leaves the slot open for a later child.
				if (layer.LayerType != NonConductiveLayerType.UNKNOWN)
				{
					LogWarning(string.Format("Layer type already initialized: {0}.", layer.Name));
				}
				else
				{
					string? typeStr = GetNodeValue(child);
					layer.LayerType = StrToNonConductiveLayerType(typeStr);
				}
			}
			else if (!TryProcessNodeAsObjectProperty(child, layer))
			{
				LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
			}
		});

		// The footprint link is resolved after the children. It stays null unless a footprint
		// layer with this exact name was added earlier, and the as cast yields null rather than
		// throwing for another layer type.
		layer.FootprintLayer = Board.Layers.GetByName(LayerClass.Footprint, name) as PCBFootprintLayer;
	}

	void BuildNonConductiveLayerPool(EDIFNode nonConductiveLayerSection)
	{
		nonConductiveLayerSection.IterateChilds((node, child) =>
		{
			if (child.NameIs("layer", StringComparison.OrdinalIgnoreCase))
			{
				BuildNonConductiveLayer(child);
			}
			else
			{
				LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
			}
		});
	}

	/// <summary>
	/// Builds one conductive layer, identified by the integer value of its layerNumber node, and
	/// adds it to the document's layers before processing its children. A missing number aborts
	/// this layer only; siblings still build.
	/// </summary>
	void BuildConductiveLayer(EDIFNode layerNode)
	{
		layerNode.CheckName("layerNumber");

		int? layerNumber = GetNodeValueAsInt(layerNode);
		if (layerNumber == null)
		{
			LogError("Cannot build conductive layer because the number of layer is undefined.");
			return;
		}
		PCBConductiveLayer layer = new(layerNumber.Value);
		Document.Layers.Add(layer);

		layerNode.IterateChilds((node, child) =>
		{
			if (child.NameIs("type", StringComparison.OrdinalIgnoreCase))
			{
				string? typeStr = GetNodeValue(child);
				// Every type child overwrites the layer type, unlike the non-conductive builder,
				// so the last one wins.
				layer.LayerType = StrToConductiveLayerType(typeStr);
				if (layer.LayerType == ConductiveLayerType.UNKNOWN)
				{
					LogWarning("Layer type is unknown.");
				}
			}
			else if (child.NameIs("soldering", StringComparison.OrdinalIgnoreCase))
			{
				layer.Soldering = GetNodeValue(child);
			}
			else if (child.NameIs("refer", StringComparison.OrdinalIgnoreCase))
			{
				string? referName = GetNodeValue(child);
				if (referName != null)
				{
					// A refer links this conductive layer to a named non-conductive layer, which
					// must already be in Board.Layers; each successful refer appends one
					// LayerRefer to this layer.
					var nonConductiveLayer = (PCBNonConductiveLayer)Board.Layers.GetByName(LayerClass.NonConductive, referName);
					if (nonConductiveLayer != null)
					{
						LayerRefer refer = new(layer);
						refer.Layer = nonConductiveLayer;
						layer.Refers.Add(refer);

						string? typeStr = GetNodeChildValue(child, "type");
						refer.LayerType = StrToNonConductiveLayerType(typeStr);
						if (refer.LayerType == NonConductiveLayerType.UNKNOWN)
						{
							LogWarning("Layer type is unknown.");
						}

						EDIFNode? userDefTypeNode = GetNodeChildByName(child, "userDefType");
						if (userDefTypeNode != null)
						{
							refer.UserDefType = GetNodeValueAsInt(userDefTypeNode);
						}

						// The non-conductive layer takes its type from the first refer that
						// reaches it while its own type is still UNKNOWN. A later refer with a
						// different type only warns, and the first type stays. For example, if
						// layer 1 refers to it with one type and layer 2 with another, the layer
						// keeps layer 1's type.
						if (nonConductiveLayer.LayerType == NonConductiveLayerType.UNKNOWN)
						{
							nonConductiveLayer.LayerType = refer.LayerType;
						}
						else if (nonConductiveLayer.LayerType != refer.LayerType)
						{
							LogWarning(string.Format("Non conductive layer '{0}' has different type for different conductive layers.", nonConductiveLayer.FullName));
						}
					}
					else
					{
						LogWarning("Cannot find layer by name.");
					}
				}
				else
				{
					LogWarning("Cannot read refer name.");
				}
			}
			else if (!TryProcessNodeAsObjectProperty(child, layer))
			{
				LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
			}
		});
	}

	/// <summary>
	/// Each layerNumber child becomes its own conductive layer; any other child is only warned
	/// about.
	/// </summary>
	void BuildConductiveLayerPool(EDIFNode conductiveLayerSection)
	{
		conductiveLayerSection.IterateChilds((node, child) =>
		{
			if (child.NameIs("layerNumber", StringComparison.OrdinalIgnoreCase))
			{
				BuildConductiveLayer(child);
			}
			else
			{
				LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
			}
		});
	}

	/// <summary>
	/// systemLayer, drawLayerOf and infoLayerOf are recognised so they raise no warning, but
	/// nothing is built from them.
	/// </summary>
	void BuildSubLayerPool(EDIFNode subLayerSection)
	{
		subLayerSection.IterateChilds((node, child) =>
		{
			if (child.NameIs("systemLayer", StringComparison.OrdinalIgnoreCase))
			{
			}
			else if (child.NameIs("drawLayerOf", StringComparison.OrdinalIgnoreCase))
			{
			}
			else if (child.NameIs("infoLayerOf", StringComparison.OrdinalIgnoreCase))
			{
			}
			else
			{
				LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
			}
		});
	}

	/// <summary>
	/// Resolves a layer reference node to an existing board layer. The layer class comes from the
	/// node's own name. The layer name comes from the type child for systemLayer and from the node
	/// value otherwise. Returns null when the class is Undefined or no name is found; otherwise
	/// whatever GetByName returns, cast to PCBBoardLayer, is passed back.
	/// </summary>
	PCBBoardLayer? GetBoardLayer(EDIFNode layerNode)
	{
		layerNode.CheckName("conductive", "nonConductive", "systemLayer");

		PCBBoardLayer? boardLayer = null;

		var layerClass = PCBLayer.LayerClassByClassName(layerNode.Name);

		string? layerName = null;
		if (layerNode.NameIs("systemLayer", StringComparison.OrdinalIgnoreCase))
		{
			layerName = GetNodeChildValue(layerNode, "type");
		}
		else
		{
			layerName = GetNodeValue(layerNode);
		}

		if (layerClass != LayerClass.Undefined && layerName != null)
		{
			boardLayer = (PCBBoardLayer)Board.Layers.GetByName(layerClass, layerName);
		}

		return boardLayer;
	}

	/// <summary>
	/// Returns the layer named by a drawOf node. The first layer child wins, further layer children
	/// only warn, and null comes back when none resolve.
	/// </summary>
	PCBBoardLayer? GetDrawOfBoardLayer(EDIFNode drawOfNode)
	{
		drawOfNode.CheckName("drawOf");

		PCBBoardLayer ?boardLayer = null;
		drawOfNode.IterateChilds((node, child) =>
		{
			if (child.NameIn("conductive", "nonConductive", "systemLayer"))
			{
				if (boardLayer == null)
				{
					boardLayer = GetBoardLayer(child);
				}
				else
				{
					LogWarning("Board layer is already initialized.");
				}
			}
			else
			{
				LogWarning("Unknown subLayer type: " + child?.ToString());
			}
		});
		return boardLayer;
	}

	/// <summary>
	/// Builds one footprint-to-board layer correspondence. It returns null, so BuildLayerMap drops
	/// it, in four cases: the footLayer name is missing, no footprint layer has that name, the
	/// boardLayer section is absent, or none of that section's entries resolve.
	/// </summary>
	LayerMapCorrespondence? ConstructLayerMapCorrespondence(EDIFNode correspondenceNode)
	{
		correspondenceNode.CheckName("correspondence");

		LayerMapCorrespondence correspondence = new();

		string? footLayerName = GetNodeChildValue(correspondenceNode, "footLayer");
		if (footLayerName == null)
			return null;

		correspondence.FootLayer = (PCBFootprintLayer)Board.Layers.GetByName(LayerClass.Footprint, footLayerName);
		if (correspondence.FootLayer == null)
			return null;

		EDIFNode? boardLayerSectionNode = GetNodeChildByName(correspondenceNode, "boardLayer");
		if (boardLayerSectionNode == null)
			return null;

		// Unresolvable board layer entries are skipped one by one, and the correspondence survives
		// as long as at least one resolves. For example, three entries with one unknown name give
		// a correspondence with two board layers.
		boardLayerSectionNode.IterateChilds((node, child) =>
		{
			if (child.NameIn("conductive", "nonConductive", "systemLayer"))
			{
				var boardLayer = GetBoardLayer(child);
				if (boardLayer != null)
				{
					correspondence.BoardLayers.Add(boardLayer);
				}
				else
				{
					LogWarning(string.Format("Cannot get board layer from node: {0}.", child));
				}
			}
			else
			{
				LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
			}
		});

		if (!correspondence.BoardLayers.Any())
			return null;

		return correspondence;
	}

	/// <summary>
	/// Adds a new correspondence list to the map before reading its name, so a list whose name
	/// cannot be read is still kept, with a null Name, and filled.
	/// </summary>
	void BuildLayerMap(EDIFNode mapNode, CRLayerMap map)
	{
		mapNode.CheckName("map");

		LayerMapCorrespondenceList list = new();
		map.CorrespondenceLists.Add(list);
		list.Name = GetNodeValue(mapNode);
		if (list.Name == null)
			LogWarning("Cannot read the name of layer map.");

		mapNode.IterateChilds((node, child) =>
		{
			if (child.NameIs("correspondence", StringComparison.OrdinalIgnoreCase))
			{
				LayerMapCorrespondence? corr = ConstructLayerMapCorrespondence(child);
				if (corr != null)
				{
					list.Add(corr);
				}
				else
				{
					LogWarning("Cannot build layer map correspondence.");
				}
			}
			else
			{
				LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
			}
		});
	}

	/// <summary>
	/// Every layerMapping section adds one new CRLayerMap to the board, and each map child under it
	/// becomes one correspondence list in that same map. BuildComponent later looks up a
	/// component's placementSide through Board.LayerMaps.
	/// </summary>
	void BuildLayerMapping(EDIFNode layerMappingSection)
	{
		CRLayerMap map = new();
		Board.LayerMaps.Add(map);

		layerMappingSection.IterateChilds((node, child) =>
		{
			if (child.NameIs("map", StringComparison.OrdinalIgnoreCase))
			{
				BuildLayerMap(child, map);
			}
			else
			{
				LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
			}
		});
	}

	/// <summary>
	/// Builds nets before iterating the other children, so nets exist for every primitive's net
	/// lookup wherever nets appears among the siblings. A missing nets node is an error only for
	/// non-panel boards.
	/// </summary>
	void BuildBoardContainer(EDIFNode boardContainerNode)
	{
		boardContainerNode.CheckName("boardContainer");

		EDIFNode? netsNode = GetNodeChildByName(boardContainerNode, "nets");
		if (netsNode != null)
			BuildNets(netsNode);
		else if (Board.IsPanel == false)
			LogError("Cannot build nets list because nets node not found.");

		boardContainerNode.IterateChilds((node, child) =>
		{
			if (child.NameIs("boardLayout", StringComparison.OrdinalIgnoreCase))
			{
				BuildBoardLayout(child);
			}
			else if (child.NameIs("outComponentValid", StringComparison.OrdinalIgnoreCase))
			{
				Board.OutComponentValid = GetNodeValueAsBool(child);
			}
			else if (child.NameIs("components", StringComparison.OrdinalIgnoreCase))
			{
				BuildComponents(child);
			}
			else if (child.NameIs("subBoards", StringComparison.OrdinalIgnoreCase))
			{
				LogWarning("Element 'subboards' is currently not supported.");
			}
			else if (!child.NameIs("compGroups", StringComparison.OrdinalIgnoreCase) &&
				!child.NameIs("nets", StringComparison.OrdinalIgnoreCase))
			{
				LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
			}
			NodeProcessed(child);
		});
	}

	/// <summary>
	/// Registers a net by name in Board.Nets, then fills its attributes from its children; a
	/// nameless net is logged and skipped. comp children are accepted without processing or
	/// warning.
	/// </summary>
	void BuildNet(EDIFNode netNode)
	{
		netNode.CheckName("net");

		string? netName = GetNodeValue(netNode);
		if (netName == null)
		{
			LogError("Cannot build net because name not found.");
			return;
		}
		PCBNet net = Board.Nets.Add(netName);

		netNode.IterateChilds((node, child) =>
		{
			if (child.NameIs("type", StringComparison.OrdinalIgnoreCase))
			{
				net.Type = StrToNetType(GetNodeValue(child));
			}
			else if (child.NameIs("lockMode", StringComparison.OrdinalIgnoreCase))
			{
				net.LockMode = StrToNetLockMode(GetNodeValue(child));
			}
			else if (child.NameIs("pen", StringComparison.OrdinalIgnoreCase))
			{
				net.Pen = GetNodeValueAsInt(child);
			}
			else if (child.NameIs("drawRatsNest", StringComparison.OrdinalIgnoreCase))
			{
				net.DrawRatsNest = GetNodeValueAsBool(child);
			}
			else if (child.NameIs("rebuildRatsNest", StringComparison.OrdinalIgnoreCase))
			{
				net.RebuildRatsNest = GetNodeValueAsBool(child);
			}
			else if (!child.NameIs("comp", StringComparison.OrdinalIgnoreCase))
			{
				LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
			}
		});
	}

	void BuildNets(EDIFNode netsNode)
	{
		netsNode.CheckName("nets");

		netsNode.IterateChilds((node, child) =>
		{
			if (child.NameIs("net", StringComparison.OrdinalIgnoreCase))
			{
				BuildNet(child);
			}
			else
			{
				LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
			}
		});
	}

	/// <summary>
	/// Board-level layout primitives go into Board.Container through the overload below.
	/// </summary>
	void BuildBoardLayout(EDIFNode boardLayoutNode)
	{
		boardLayoutNode.CheckName("boardLayout");

		boardLayoutNode.IterateChilds((node, child) =>
		{
			if (child.NameIs("layout", StringComparison.OrdinalIgnoreCase))
			{
				BuildBoardLayout(child, Board.Container);
			}
			else
			{
				LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
			}
			NodeProcessed(child);
		});
	}

	void BuildBoardLayout(EDIFNode layoutNode, PCBContainer container)
	{
		layoutNode.CheckName("layout");

		layoutNode.IterateChilds((node, child) =>
		{
			if (child.NameIs("layer", StringComparison.OrdinalIgnoreCase))
			{
				BuildBoardLayoutLayer(child, container);
			}
			else
			{
				LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
			}
			NodeProcessed(child);
		});
	}

	/// <summary>
	/// Pin layouts accept only the layer children handled by BuildPinLayoutLayer, and the
	/// primitives they build go into the pin.
	/// </summary>
	void BuildPinLayout(EDIFNode layoutNode, PCBBoardPin container)
	{
		layoutNode.CheckName("layout");

		layoutNode.IterateChilds((node, child) =>
		{
			if (child.NameIs("layer", StringComparison.OrdinalIgnoreCase))
			{
				BuildPinLayoutLayer(child, container);
			}
			else
			{
				LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
			}
		});
	}

	/// <summary>
	/// Builds the primitives of one layout layer into the given container. boardLayer is state
	/// shared across the children: it stays null until a conductive, nonConductive, systemLayer or
	/// drawOf child sets it. Each primitive child uses the value current at that point, so
	/// primitives listed before the layer reference receive a null layer.
	/// </summary>
	void BuildBoardLayoutLayer(EDIFNode layerNode, PCBContainer container)
	{
		layerNode.CheckName("layer");

		PCBBoardLayer? boardLayer = null;
		layerNode.IterateChilds((EDIFNode node, EDIFNode child, ref bool cancel) =>
		{
			if (child.NameIn("conductive", "nonConductive", "systemLayer"))
			{
				if (boardLayer == null)
				{
					boardLayer = GetBoardLayer(child);
				}
				else
				{
					LogWarning("boardLayer is already initialized.");
				}
			}
			else if (child.NameIs("line", StringComparison.OrdinalIgnoreCase))
			{
				BuildLine(child, container, boardLayer);
			}
			else if (child.NameIs("shieldLine", StringComparison.OrdinalIgnoreCase))
			{
				BuildShieldLine(child, container, boardLayer);
			}
			else if (child.NameIs("text", StringComparison.OrdinalIgnoreCase))
			{
				BuildText(child, container, boardLayer);
			}
			else if (child.NameIs("surface", StringComparison.OrdinalIgnoreCase))
			{
				BuildSurface(child, container, boardLayer);
			}
			else if (child.NameIs("area", StringComparison.OrdinalIgnoreCase))
			{
				BuildArea(child, container, boardLayer);
			}
			else if (child.NameIs("shieldSurface", StringComparison.OrdinalIgnoreCase))
			{
				BuildShieldSurface(child, container, boardLayer);
			}
			else if (child.NameIs("hole", StringComparison.OrdinalIgnoreCase))
			{
				// hole and ovalHole share one builder, which accepts both names. The hole,
				// padstack and dimLeader builders log an error and return null while the layer is
				// still null.
				BuildHole(child, container, boardLayer);
			}
			else if (child.NameIs("ovalHole", StringComparison.OrdinalIgnoreCase))
			{
				BuildHole(child, container, boardLayer);
			}
			else if (child.NameIs("padstack", StringComparison.OrdinalIgnoreCase))
			{
				BuildPadstack(child, container, boardLayer);
			}
			else if (child.NameIs("pad", StringComparison.OrdinalIgnoreCase))
			{
				BuildPad(child, container, boardLayer);
			}
			else if (child.NameIs("dimension", StringComparison.OrdinalIgnoreCase))
			{
				BuildDimension(child, container, boardLayer);
			}
			else if (child.NameIs("dimLeader", StringComparison.OrdinalIgnoreCase))
			{
				BuildDimLeader(child, container, boardLayer);
			}
			else if (child.NameIs("drawOf", StringComparison.OrdinalIgnoreCase))
			{
				// drawOf replaces any layer already set; the error is logged, but the assignment
				// still happens.
				if (boardLayer != null)
				{
					LogError("boardLayer != null");
				}
				boardLayer = GetDrawOfBoardLayer(child);
			}
			else if (child.NameIs("boardAssembly", StringComparison.OrdinalIgnoreCase))
			{
				LogWarning("Board Assembly is currently not supported.");
			}
			else if (child.NameIs("infoOf", StringComparison.OrdinalIgnoreCase))
			{
				// infoOf and info build nothing; they only set the ref cancel flag that
				// IterateChilds passes in.
				cancel = true;
			}
			else if (child.NameIs("info", StringComparison.OrdinalIgnoreCase))
			{
				cancel = true;
			}
			else
			{
				LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
			}
		});
	}

	/// <summary>
	/// Follows the same layer-state rule as the board layout: each primitive sees the layer set by
	/// earlier children. refer children carry net-bound primitives that are placed relative to the
	/// pin's component.
	/// </summary>
	void BuildPinLayoutLayer(EDIFNode layerNode, PCBBoardPin container)
	{
		layerNode.CheckName("layer");

		PCBBoardLayer? boardLayer = null;
		layerNode.IterateChilds((EDIFNode node, EDIFNode child, ref bool canceled) =>
		{
			if (child.NameIn("conductive", "nonConductive", "systemLayer"))
			{
				if (boardLayer == null)
				{
					boardLayer = GetBoardLayer(child);
				}
				else
				{
					LogWarning("Board layer is already initialized.");
				}
			}
			else if (child.NameIs("line", StringComparison.OrdinalIgnoreCase))
			{
				BuildLine(child, container, boardLayer);
			}
			else if (child.NameIs("surface", StringComparison.OrdinalIgnoreCase))
			{
				BuildSurface(child, container, boardLayer);
			}
			else if (child.NameIs("padstack", StringComparison.OrdinalIgnoreCase))
			{
				BuildPadstack(child, container, boardLayer);
			}
			else if (child.NameIs("pad", StringComparison.OrdinalIgnoreCase))
			{
				BuildPad(child, container, boardLayer);
			}
			else if (child.NameIs("refer", StringComparison.OrdinalIgnoreCase))
			{
				BuildPinLayoutRefer(child, container, boardLayer);
			}
			else
			{
				LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
			}
		});
	}

	/// <summary>
	/// Builds the line and surface primitives under a pin's refer node into the pin. Each one is
	/// then shifted by its component's location and rotated about that location by the component
	/// angle. The net name is captured state: a primitive gets the net only if the net child
	/// appears before it, because the net is applied in the same callback that built the primitive.
	/// </summary>
	void BuildPinLayoutRefer(EDIFNode referNode, PCBBoardPin pin, PCBLayer layer)
	{
		referNode.CheckName("refer");

		string? netName = null;
		referNode.IterateChilds((node, child) =>
		{
			PCBPrimitive? prim = null;
			if (child.NameIs("net", StringComparison.OrdinalIgnoreCase))
			{
				if (netName == null)
				{
					netName = GetNodeValue(child);
				}
				else
				{
					LogWarning("Net is already initialized.");
				}
			}
			else if (child.NameIs("line", StringComparison.OrdinalIgnoreCase))
			{
				prim = BuildLine(child, pin, layer);
				PCBLine line = (PCBLine)prim;
				// Moves before rotating, so the rotation pivots on the component location. For
				// example, a point at (10, 0) on a component at (100, 50) first becomes (110, 50)
				// and is then turned about (100, 50).
				line.Line.MoveBy(pin.Component.Pt.X, pin.Component.Pt.Y);

				// Rotation is skipped when the angle is null or zero.
				if (pin.Component.Angle != null && pin.Component.Angle != 0)
					line.Line.RotateAboutPoint(pin.Component.Pt, pin.Component.Angle.Value);
			}
			else if (child.NameIs("surface", StringComparison.OrdinalIgnoreCase))
			{
				prim = BuildSurface(child, pin, layer);
				PCBSurface surface = (PCBSurface)prim;
				surface.Surface.MoveBy(pin.Component.Pt.X, pin.Component.Pt.Y);

				if (pin.Component.Angle != null && pin.Component.Angle != 0)
					surface.Surface.RotateAboutPoint(pin.Component.Pt, pin.Component.Angle.Value);
			}
			else
			{
				LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
			}

			if (netName != null && prim != null)
			{
				prim.NetName = netName;
				PCBNet? net = Board.Nets.FindNetByName(netName);
				if (net != null)
					prim.Net = net;
				else
					LogWarning(string.Format("Cannot find net by name: {0}.", netName));
			}
		});
	}

	/// <summary>
	/// Creates a pad on the given layer, links it to the library pad named by its value and adds it
	/// to the container. Unlike the refer builders, the net is applied after all children are read,
	/// so the net child may appear anywhere. A repeated net child only warns, and the first one is
	/// kept.
	/// </summary>
	PCBBoardPad ?BuildPad(EDIFNode padNode, PCBContainer container, PCBLayer layer)
	{
		padNode.CheckName("pad");

		PCBBoardPad pad = new(layer, padNode.Tag);

		string? padName = GetNodeValue(padNode);
		if (padName != null)
		{
			pad.FootprintPad = Board.FindFootprintPad(padName);
		}

		string? netName = null;
		padNode.IterateChilds((node, child) =>
		{
			if (child.NameIs("pt", StringComparison.OrdinalIgnoreCase))
			{
				pad.Pt = ConstructPtFromNode(child);
			}
			else if (child.NameIs("angle", StringComparison.OrdinalIgnoreCase))
			{
				pad.Angle = GetNodeValueAsCoord(child);
			}
			else if (child.NameIs("net", StringComparison.OrdinalIgnoreCase))
			{
				if (netName == null)
				{
					netName = GetNodeValue(child);
				}
				else
				{
					LogWarning("Net is already initialized.");
				}
			}
			else if (!child.NameIs("msgTag", StringComparison.OrdinalIgnoreCase))
			{
				if (!TryProcessNodeAsObjectProperty(child, pad))
				{
					LogWarning(string.Format("Unknown child '{0}' of '{1}'.", child, node));
				}
			}
		});

		if (netName != null)
		{
			pad.NetName = netName;
			PCBNet? net = Board.Nets.FindNetByName(netName);
			if (net != null)
				pad.Net = net;
			else
				LogWarning(string.Format("Cannot find net by name: {0}.", netName));
		}

		// The point is mandatory: without it the pad is logged and not added. A missing library
		// pad, or one with no first geometry, only warns, and the pad is still added.
		if (pad.Pt == null)
		{
			LogError("Cannot import pad because point undefined.");
			return null;
		}

		if (pad.FootprintPad == null)
		{
			LogWarning(string.Format("Reference not found in library for {0}.", pad));
		}
		else if (pad.FootprintPad.GeometryList == null || pad.FootprintPad.GeometryList.FirstOrDefault() == null)
		{
			LogWarning(string.Format("Pad '{0}' has an invalid geometry.", pad));
		}

		container.AddPrimitive(pad);
		return pad;
	}

	/// <summary>
	/// Requires a layer, and a leader text built from the geometry child's single child. If either
	/// is missing, the error is logged and null is returned without adding anything to the
	/// container.
	/// </summary>
	PCBDimLeader? BuildDimLeader(EDIFNode dimLeaderNode, PCBContainer container, PCBLayer boardLayer)
	{
		dimLeaderNode.CheckName("dimLeader");

		if (boardLayer == null)
		{
			LogError("Cannot build dimeLeader because layer is undefined.");
			return null;
		}

		PCBDimLeader dimLeader = new(boardLayer, dimLeaderNode.Tag);


		dimLeaderNode.IterateChilds((node, child) =>
		{
			if (child.NameIs("font", StringComparison.OrdinalIgnoreCase))
			{
				dimLeader.Font = GetNodeValueAsInt(child);
			}
			else if (child.NameIs("geometry", StringComparison.OrdinalIgnoreCase))
			{
				EDIFNode? geometryNode = GetNodeSingleChild(child);
				if (geometryNode != null)
				{
					dimLeader.LeaderText = ConstructLeaderTextFromNode(geometryNode);
				}
			}
			else
			{
				LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
			}
		});

		if (dimLeader.LeaderText == null)
		{
			LogError("Cannot import dimLeader because leaderText is undefined.");
			return null;
		}

		container.AddPrimitive(dimLeader);

		return dimLeader;
	}

	/// <summary>
	/// Extends line child handling. The base handler gets the first chance, then the thermal and
	/// lock flags and the net are handled here. ignoreRebuildNet is accepted but ignored. Returns
	/// false only for a name none of these recognise.
	/// </summary>
	protected override bool ProcessLineChildNode(EDIFNode lineChildNode, PCBLine line)
	{
		if (base.ProcessLineChildNode(lineChildNode, line))
			return true;

		if (lineChildNode.NameIs("thermalData", StringComparison.OrdinalIgnoreCase))
		{
			line.ThermalData = GetNodeValueAsBool(lineChildNode);
		}
		else if (lineChildNode.NameIs("deleteLock", StringComparison.OrdinalIgnoreCase))
		{
			line.DeleteLock = GetNodeValueAsBool(lineChildNode);
		}
		else if (lineChildNode.NameIs("moveLock", StringComparison.OrdinalIgnoreCase))
		{
			line.MoveLock = GetNodeValueAsBool(lineChildNode);
		}
		else if (lineChildNode.NameIs("ignoreRebuildNet", StringComparison.OrdinalIgnoreCase))
		{
		}
		else if (TryProcessNodeAsObjectNet(lineChildNode, line))
		{
		}
		else
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Adds net handling to the base surface handling; returns false for any other unrecognised
	/// child.
	/// </summary>
	protected override bool ProcessSurfaceChildNode(EDIFNode surfaceChildNode, PCBSurface surface)
	{
		if (base.ProcessSurfaceChildNode(surfaceChildNode, surface))
			return true;

		if (TryProcessNodeAsObjectNet(surfaceChildNode, surface))
		{
		}
		else
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Builds a hole or oval hole into the container. Any other node name throws EDIFException,
	/// while a null layer only logs and returns null.
	/// </summary>
	PCBHole? BuildHole(EDIFNode holeNode, PCBContainer container, PCBLayer layer)
	{
		if (!holeNode.NameIn("hole", "ovalHole"))
			throw new EDIFException(string.Format("Incorrect node name: {0}", holeNode.Name));

		if (layer == null)
		{
			LogError("Cannot build hole because layer is undefined.");
			return null;
		}

		PCBHole hole = new(layer, holeNode.Tag);

		holeNode.IterateChilds((node, child) =>
		{
			if (child.NameIs("deleteLock", StringComparison.OrdinalIgnoreCase))
			{
				hole.DeleteLock = GetNodeValueAsBool(child);
			}
			else if (child.NameIs("moveLock", StringComparison.OrdinalIgnoreCase))
			{
				hole.MoveLock = GetNodeValueAsBool(child);
			}
			else if (child.NameIs("drillType", StringComparison.OrdinalIgnoreCase))
			{
				hole.DrillType = StrToDrillType(GetNodeValue(child));
			}
			else if (child.NameIs("geometry", StringComparison.OrdinalIgnoreCase))
			{
				// Single throws InvalidOperationException when the geometry node has zero or more
				// than one child.
				EDIFNode geomNode = child.Childs.Single();
				hole.Geometry = ConstructGeometryFromNode(geomNode);
			}
			else if (child.NameIs("fromTo", StringComparison.OrdinalIgnoreCase))
			{
				hole.FromTo = ConstructFromToFromNode(child);
			}
			else
			{
				LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
			}
		});

		container.AddPrimitive(hole);

		return hole;
	}

	/// <summary>
	/// Fills a padstack's per-layer connect status and geometry from its conductive child. Each
	/// layerNumber entry is looked up among conductive layers by its number's decimal string; for
	/// example, 3 becomes "3". An unresolved layer stays null and is still stored in the entries.
	/// </summary>
	void BuildPadstackConductiveLayerList(EDIFNode layerListNode, PCBBoardPadstack padstack)
	{
		layerListNode.CheckName("conductive");

		layerListNode.IterateChilds((node, child) =>
		{
			if (child.NameIs("layerNumber", StringComparison.OrdinalIgnoreCase))
			{
				int? layerNumber = GetNodeValueAsInt(child);
				if (layerNumber == null)
				{
					LogWarning("Cannot add layer to conductive layer list, because the number of layer is undefined.");
					// return leaves only this child's callback; later layerNumber entries are
					// still processed.
					return;
				}

				PCBConductiveLayer? layer = (PCBConductiveLayer)Board.Layers.GetByName(LayerClass.Conductive, layerNumber.ToString());

				var statusNode = GetNodeChildByName(child, "status");
				if (statusNode != null)
				{
					string? connectStatusStr = GetNodeValue(statusNode);
					var connectStatus = StrToPadstackLayerConnectStatus(connectStatusStr);
					if (connectStatus == PadstackLayerConnectStatus.UNKNOWN)
					{
						LogWarning("Status of layer is unknown.");
					}
					// Status and geometry are independent: an entry without a status still
					// contributes its geometry, and an entry with a status but no geometry still
					// adds its status.
					padstack.ConductiveLayers.Add(new BoardPadstackConductiveLayerStatus(layer, connectStatus));
				}
				else
				{
					LogWarning("Cannot find status node of layer.");
				}

				var geomNode = GetNodeChildByName(child, "geometry");
				if (geomNode != null)
				{
					Geometry geom;
					// Only the first child of the geometry node is used.
					geom = ConstructGeometryFromNode(geomNode.Childs.First());
					padstack.Geometries.Add(new GeometryPair(layer, geom));
				}
			}
			else
			{
				LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
			}
		});
	}

	/// <summary>
	/// Builds a padstack on the given layer. It links the padstack by its value to a library
	/// padstack and, when the container is a pin, to that pin. A null layer or a missing point
	/// means nothing is added; a missing library entry only warns.
	/// </summary>
	PCBBoardPadstack ?BuildPadstack(EDIFNode padstackNode, PCBContainer container, PCBLayer layer)
	{
		padstackNode.CheckName("padstack");

		if (layer == null)
		{
			LogError("Cannot build padstack because layer is undefined.");
			return null;
		}

		PCBBoardPadstack padstack = new(layer, padstackNode.Tag);

		padstack.FootprintPadstackName = GetNodeValue(padstackNode);
		padstack.FootprintPadstack = Board.FindFootprintPadstack(padstack.FootprintPadstackName);

		// as yields null for any container that is not a PCBPin, so only padstacks built into a
		// pin get a Pin.
		padstack.Pin = container as PCBPin;

		padstackNode.IterateChilds((node, child) =>
		{
			if (child.NameIs("pt", StringComparison.OrdinalIgnoreCase))
			{
				padstack.Pt = ConstructPtFromNode(child);
			}
			else if (child.NameIs("angle", StringComparison.OrdinalIgnoreCase))
			{
				padstack.Angle = GetNodeValueAsCoord(child);
				if (padstack.Angle == null)
				{
					LogWarning("Cannot read padstack angle.");
				}
			}
			else if (child.NameIs("conductive", StringComparison.OrdinalIgnoreCase))
			{
				BuildPadstackConductiveLayerList(child, padstack);
			}
			else if (child.NameIs("nonConductive", StringComparison.OrdinalIgnoreCase))
			{
			}
			else if (child.NameIs("holeType", StringComparison.OrdinalIgnoreCase))
			{
				padstack.HoleType = GetNodeValueAsInt(child);
			}
			else if (child.NameIs("hole", StringComparison.OrdinalIgnoreCase))
			{
				// BuildHole also adds the hole to the same container, so the hole exists both as
				// padstack.Hole and as a separate primitive of that container.
				padstack.Hole = BuildHole(child, container, layer);
			}
			else if (child.NameIs("msgTag", StringComparison.OrdinalIgnoreCase))
			{
				padstack.MsgTag = GetNodeValueAsInt(child);
			}
			else if (child.NameIs("isBuildupVia", StringComparison.OrdinalIgnoreCase))
			{
			}
			else if (TryProcessNodeAsObjectNet(child, padstack))
			{
			}
			else if (child.NameIs("fromTo", StringComparison.OrdinalIgnoreCase))
			{
				padstack.FromTo = ConstructFromToFromNode(child);
			}
			else if (!TryProcessNodeAsObjectProperty(child, padstack))
			{
				{
					LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
				}
			}
		});

		if (padstack.Pt == null)
		{
			LogError(string.Format("Cannot import {0} because point undefined.", padstack));
			return null;
		}

		if (padstack.FootprintPadstack == null)
		{
			LogWarning(string.Format("Reference not found in library for {0}.", padstack));
		}

		container.AddPrimitive(padstack);

		return padstack;
	}

	/// <summary>
	/// Each component child is built and added to the board container on its own; other children
	/// only warn.
	/// </summary>
	void BuildComponents(EDIFNode componentsNode)
	{
		componentsNode.CheckName("components");

		componentsNode.IterateChilds((node, child) =>
		{
			if (child.NameIs("component", StringComparison.OrdinalIgnoreCase))
			{
				BuildComponent(child);
			}
			else
			{
				LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
			}
			NodeProcessed(child);
		});
	}

	/// <summary>
	/// Builds one component and adds it to the board container. Pins and layout primitives are
	/// built into the component while its children are read, so they exist even when the component
	/// itself is later dropped for lacking a location.
	/// </summary>
	void BuildComponent(EDIFNode componentNode)
	{
		componentNode.CheckName("component");

		PCBComponent component = new(componentNode.Tag);

		componentNode.IterateChilds((node, child) =>
		{
			if (child.NameIs("reference", StringComparison.OrdinalIgnoreCase))
			{
				component.Reference = GetNodeValue(child);
			}
			else if (child.NameIs("gateCount", StringComparison.OrdinalIgnoreCase))
			{
				component.GateCount = GetNodeValueAsInt(child);
			}
			else if (child.NameIs("pinCount", StringComparison.OrdinalIgnoreCase))
			{
				component.PinCount = GetNodeValueAsInt(child);
			}
			else if (child.NameIs("part", StringComparison.OrdinalIgnoreCase))
			{
				component.Part = GetNodeValue(child);
			}
			else if (child.NameIs("stockId", StringComparison.OrdinalIgnoreCase))
			{
				component.StockId = GetNodeValue(child);
			}
			else if (child.NameIs("package", StringComparison.OrdinalIgnoreCase))
			{
				component.Package = GetNodeValue(child);
			}
			else if (child.NameIs("footprintSpec", StringComparison.OrdinalIgnoreCase))
			{
				component.FootprintSpec = GetNodeValue(child);
				if (component.FootprintSpec == null)
				{
					LogWarning("FootprintSpec of component is undefined.");
				}
			}
			else if (child.NameIs("footprint", StringComparison.OrdinalIgnoreCase))
			{
				component.Footprint = GetNodeValue(child);
				if (component.Footprint != null)
				{
					// The footprint is looked up by name in the board's library; a miss only warns
					// and leaves the reference null. The reverse footprint below follows the same
					// rule.
					component.FootprintReference = Board.FindFootprint(component.Footprint);
					if (component.FootprintReference == null)
					{
						LogWarning(string.Format("Footprint reference '{0}' not found in footprint's library.", component.Footprint));
					}
				}
				else
				{
					LogWarning("Footprint of component is undefined.");
				}
			}
			else if (child.NameIs("reverseFootprint", StringComparison.OrdinalIgnoreCase))
			{
				component.ReverseFootprint = GetNodeValue(child);
				if (component.ReverseFootprint != null)
				{
					component.RevreseFootprintReference = Board.FindFootprint(component.ReverseFootprint);
					if (component.RevreseFootprintReference == null)
					{
						LogWarning(string.Format("Footprint reference '{0}' not found in footprint's library.", component.ReverseFootprint));
					}
				}
				else
				{
					LogWarning("Footprint of component is undefined.");
				}
			}
			else if (child.NameIs("originalReference", StringComparison.OrdinalIgnoreCase))
			{
				component.OriginalReference = GetNodeValue(child);
				if (component.OriginalReference == null)
				{
					LogWarning("Original reference of component is undefined.");
				}
			}
			else if (child.NameIs("placed", StringComparison.OrdinalIgnoreCase))
			{
				component.Placed = GetNodeValueAsBool(child);
			}
			else if (child.NameIs("placementSide", StringComparison.OrdinalIgnoreCase))
			{
				component.PlacementSide = GetNodeValue(child);
				// placementSide selects a layer map by name, so the layerMapping section must
				// already have been built; a miss warns and leaves LayerMap null.
				component.LayerMap = Board.LayerMaps.FindMapByName(component.PlacementSide);
				if (component.LayerMap == null)
				{
					LogWarning("Layer map of component is undefined.");
				}
			}
			else if (child.NameIs("locationLock", StringComparison.OrdinalIgnoreCase))
			{
				component.LocationLock = GetNodeValueAsBool(child);
			}
			else if (child.NameIs("angleLock", StringComparison.OrdinalIgnoreCase))
			{
				component.AngleLock = GetNodeValueAsBool(child);
			}
			else if (child.NameIs("placementSideLock", StringComparison.OrdinalIgnoreCase))
			{
				component.PlacementSideLock = GetNodeValueAsBool(child);
			}
			else if (child.NameIs("isGenerated", StringComparison.OrdinalIgnoreCase))
			{
				component.IsGenerated = GetNodeValueAsBool(child);
			}
			else if (child.NameIs("packageSymbol", StringComparison.OrdinalIgnoreCase))
			{
				component.PackageSymbol = GetNodeValueAsBool(child);
			}
			else if (child.NameIs("outOfBoard", StringComparison.OrdinalIgnoreCase))
			{
				component.OutOfBoard = GetNodeValueAsBool(child);
			}
			else if (child.NameIs("outOfBoardLocation", StringComparison.OrdinalIgnoreCase))
			{
				// The point is read from a nested pt child; minRect likewise reads a nested box
				// child.
				component.OutOfBoardLocation = ConstructPtFromNode(GetNodeChildByName(child, "pt"));
			}
			else if (child.NameIs("location", StringComparison.OrdinalIgnoreCase))
			{
				component.Pt = ConstructPtFromNode(GetNodeChildByName(child, "pt"));
			}
			else if (child.NameIs("minRect", StringComparison.OrdinalIgnoreCase))
			{
				component.MinRect = ConstructBoxFromNode(GetNodeChildByName(child, "box"));
			}
			else if (child.NameIs("angle", StringComparison.OrdinalIgnoreCase))
			{
				component.Angle = GetNodeValueAsCoord(child);
				if (component.Angle == null)
				{
					LogWarning("Angle of component is undefined.");
				}
			}
			else if (child.NameIs("drawRefDes", StringComparison.OrdinalIgnoreCase))
			{
				component.DrawRefDes = GetNodeValueAsBool(child);
			}
			else if (child.NameIs("layout", StringComparison.OrdinalIgnoreCase))
			{
				// layout, gate and pin children are processed in document order. Pin refer
				// geometry reads the component's location and angle as set so far, so location and
				// angle must come before pin children to be applied.
				BuildComponentLayout(child, component);
			}
			else if (child.NameIs("gate", StringComparison.OrdinalIgnoreCase))
			{
				BuildComponentGate(child, component);
			}
			else if (child.NameIs("pin", StringComparison.OrdinalIgnoreCase))
			{
				BuildComponentPin(child, component);
			}
			else if (!TryProcessNodeAsObjectProperty(child, component))
			{
				LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
			}
		});

		// A component without a location is logged and not added to the board.
		if (component.Pt == null)
		{
			LogError(string.Format("Cannot import {0}.", component));
			return;
		}

		Board.Container.AddPrimitive(component);
	}

	void BuildComponentLayout(EDIFNode layoutNode, PCBComponent component)
	{
		layoutNode.CheckName("layout");

		layoutNode.IterateChilds((node, child) =>
		{
			if (child.NameIs("layer", StringComparison.OrdinalIgnoreCase))
			{
				BuildComponentLayoutLayer(child, component);
			}
			else
			{
				LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
			}
		});
	}

	/// <summary>
	/// Follows the same layer-state rule as the board layout. Direct primitives go into the
	/// component's AbsoluteCoordinateContainer, while refer children build into the component
	/// itself. delete and ruleArea are accepted and ignored.
	/// </summary>
	void BuildComponentLayoutLayer(EDIFNode layerNode, PCBComponent component)
	{
		layerNode.CheckName("layer");

		PCBBoardLayer? boardLayer = null;
		layerNode.IterateChilds((EDIFNode node, EDIFNode child, ref bool canceled) =>
		{
			if (child.NameIn("conductive", "nonConductive", "systemLayer"))
			{
				if (boardLayer == null)
				{
					boardLayer = GetBoardLayer(child);
				}
				else
				{
					LogWarning("boardLayer is already initialized.");
				}
			}
			else if (child.NameIs("refer", StringComparison.OrdinalIgnoreCase))
			{
				BuildComponentLayoutRefer(child, component, boardLayer);
			}
			else if (child.NameIs("padstack", StringComparison.OrdinalIgnoreCase))
			{
				BuildPadstack(child, component.AbsoluteCoordinateContainer, boardLayer);
			}
			else if (child.NameIs("pad", StringComparison.OrdinalIgnoreCase))
			{
				BuildPad(child, component.AbsoluteCoordinateContainer, boardLayer);
			}
			else if (child.NameIs("hole", StringComparison.OrdinalIgnoreCase))
			{
				BuildHole(child, component.AbsoluteCoordinateContainer, boardLayer);
			}
			else if (child.NameIs("text", StringComparison.OrdinalIgnoreCase))
			{
				BuildText(child, component.AbsoluteCoordinateContainer, boardLayer);
			}
			else if (child.NameIs("symbolText", StringComparison.OrdinalIgnoreCase))
			{
				BuildSymbolText(child, component.AbsoluteCoordinateContainer, boardLayer);
			}
			else if (child.NameIs("line", StringComparison.OrdinalIgnoreCase))
			{
				BuildLine(child, component.AbsoluteCoordinateContainer, boardLayer);
			}
			else if (child.NameIs("surface", StringComparison.OrdinalIgnoreCase))
			{
				BuildSurface(child, component.AbsoluteCoordinateContainer, boardLayer);
			}
			else if (child.NameIs("dimension", StringComparison.OrdinalIgnoreCase))
			{
				BuildDimension(child, component.AbsoluteCoordinateContainer, boardLayer);
			}
			else if (child.NameIs("delete", StringComparison.OrdinalIgnoreCase))
			{
			}
			else if (child.NameIs("drawOf", StringComparison.OrdinalIgnoreCase))
			{
				if (boardLayer != null)
				{
					LogError("boardLayer != null");
				}
				boardLayer = GetDrawOfBoardLayer(child);
			}
			else if (child.NameIs("ruleArea", StringComparison.OrdinalIgnoreCase))
			{

			}
			else
			{
				LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
			}
		});
	}

	/// <summary>
	/// Builds net-bound primitives into the component. Unlike the pin refer, no shift or rotation
	/// is applied here. As there, a primitive receives the net only if the net child came earlier.
	/// </summary>
	void BuildComponentLayoutRefer(EDIFNode referNode, PCBComponent component, PCBLayer layer)
	{
		referNode.CheckName("refer");

		string? netName = null;
		referNode.IterateChilds((node, child) =>
		{
			PCBPrimitive? prim = null;
			if (child.NameIs("net", StringComparison.OrdinalIgnoreCase))
			{
				if (netName == null)
				{
					netName = GetNodeValue(child);
				}
				else
				{
					LogWarning("Net is already initialized.");
				}
			}
			else if (child.NameIs("line", StringComparison.OrdinalIgnoreCase))
			{
				prim = BuildLine(child, component, layer);
			}
			else if (child.NameIs("text", StringComparison.OrdinalIgnoreCase))
			{
				prim = BuildText(child, component, layer);
			}
			else if (child.NameIs("surface", StringComparison.OrdinalIgnoreCase))
			{
				prim = BuildSurface(child, component, layer);
			}
			else if (child.NameIs("area", StringComparison.OrdinalIgnoreCase))
			{
				prim = BuildArea(child, component, layer);
			}
			else if (child.NameIs("dimension", StringComparison.OrdinalIgnoreCase))
			{
				prim = BuildDimension(child, component, layer);
			}
			else if (child.NameIs("hole", StringComparison.OrdinalIgnoreCase))
			{
				prim = BuildHole(child, component, layer);
			}
			else if (child.NameIs("ovalHole", StringComparison.OrdinalIgnoreCase))
			{
				prim = BuildHole(child, component, layer);
			}
			else if (child.NameIs("msgTag", StringComparison.OrdinalIgnoreCase))
			{
			}
			else if (child.NameIs("dimLeader", StringComparison.OrdinalIgnoreCase))
			{
				prim = BuildDimLeader(child, component, layer);
			}
			else
			{
				LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
			}

			if (netName != null && prim != null)
			{
				prim.NetName = netName;
				PCBNet? net = Board.Nets.FindNetByName(netName);
				if (net != null)
					prim.Net = net;
				else
					LogWarning(string.Format("Cannot find net by name: {0}.", netName));
			}
		});
	}

	/// <summary>
	/// Builds a numbered gate and appends it to the component after its children are read; a
	/// missing number skips the gate.
	/// </summary>
	void BuildComponentGate(EDIFNode gateNode, PCBComponent component)
	{
		gateNode.CheckName("gate");

		int? gateNumber = GetNodeValueAsInt(gateNode);
		if (gateNumber == null)
		{
			LogError("Cannot build component gate, because the number of gate is undefined.");
			return;
		}

		PCBGate gate = new PCBGate()
		{
			Number = gateNumber.Value
		};

		gateNode.IterateChilds((node, child) =>
		{
			if (child.NameIs("id", StringComparison.OrdinalIgnoreCase))
			{
				gate.Id = GetNodeValue(child);
			}
			else if (child.NameIs("lockMode", StringComparison.OrdinalIgnoreCase))
			{
				gate.LockMode = StrToPinLockMode(GetNodeValue(child));
			}
			else if (child.NameIs("pin", StringComparison.OrdinalIgnoreCase))
			{
				// A gate pin is expected to have exactly one child; any other shape warns, but the
				// pin is still read.
				if (child.ChildCount != 1)
				{
					LogWarning(string.Format("Unknown gate pin node format: {0}", child));
				}

				string? pinName = GetNodeValue(child);

				EDIFNode? lockmodeNode = GetNodeChildByName(child, "lockMode");
				// A pin's lock mode is recorded, keyed by pin name, only when both the pin name
				// and a lockMode value are present.
				if (lockmodeNode != null && pinName != null)
				{
					string? lockModeStr = GetNodeValue(lockmodeNode);
					if (lockModeStr != null)
					{
						PinLockMode lockMode = StrToPinLockMode(lockModeStr);
						gate.PinsLockMode.Add(pinName, lockMode);
					}
				}
			}
			else
			{
				LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
			}
		});

		component.Gates.Add(gate);
	}

	/// <summary>
	/// Builds a pin owned by the component from its pt, gate and layout children. The pin is added
	/// to the component's absolute coordinate container only if its layout produced at least one
	/// primitive.
	/// </summary>
	void BuildComponentPin(EDIFNode pinNode, PCBComponent component)
	{
		pinNode.CheckName("pin");

		PCBBoardPin pin = new(component, pinNode.Tag)
		{
			Name = GetNodeValue(pinNode)
		};

		pinNode.IterateChilds((node, child) =>
		{
			if (child.NameIs("pt", StringComparison.OrdinalIgnoreCase))
			{
				pin.Pt = ConstructPtFromNode(child);
			}
			else if (child.NameIs("gate", StringComparison.OrdinalIgnoreCase))
			{
				// The gate number is the node value; an optional name child gives the pin's name
				// within the gate.
				pin.GateNumber = GetNodeValueAsInt(child);
				if (child.ChildCount != 1)
				{
					LogWarning(String.Format("Unknown pin gate node format : {0}", node));
				}
				var nameInGateNode = GetNodeChildByName(child, "name");
				if (nameInGateNode != null)
				{
					pin.NameInGate = GetNodeValue(nameInGateNode);
				}
			}
			else if (child.NameIs("layout", StringComparison.OrdinalIgnoreCase))
			{
				BuildPinLayout(child, pin);
			}
			else
			{
				LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
			}
		});

		if (!pin.Primitives.Any())
		{
			LogError(string.Format("Cannot import {0} at {1} because it is not contains any elements.", pin, pin.Tag));
			return;
		}

		component.AbsoluteCoordinateContainer.AddPrimitive(pin);
	}
}
