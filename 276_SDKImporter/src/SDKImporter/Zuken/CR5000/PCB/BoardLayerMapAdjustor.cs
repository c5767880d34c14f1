using CRLib.PCB;
using System;
using PCB;

namespace SDKImporter.Zuken.CR5000.PCB
{
	/// <summary>
	/// Board layer mapping adjustor implementation.
	/// </summary>
	internal class BoardLayerMapAdjustor : LayerMapAdjustor
	{
		#region Nested definitions
		/// <summary>
		/// Delegate for process mapping implementations.
		/// </summary>
		/// <param name="layerMapping">Reference to the layer mapping record.</param>
		/// <param name="boardLayer">Reference to the Zuken layer to be mapped.</param>
		private delegate void ProcessMappingDelegate(LayerMappingRecord layerMapping, PCBBoardLayer boardLayer);
		#endregion Nested definitions

		#region Properties
		/// <summary>
		/// Gets the Zuken board that is being mapped.
		/// </summary>
		private PCBBoard Board => (PCBBoard)Document;
		#endregion Properties

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="T:BoardLayerMapAdjustor"/> class.
		/// </summary>
		/// <param name="layerMap">Layer mapping data source.</param>
		/// <param name="board">Reference to the Zuken PCB board.</param>
		/// <param name="availableLayers">Set of layers that may be used when mapping.</param>
		/// <param name="usedLayers">Set of layers that are already mapped.</param>
		public BoardLayerMapAdjustor(LayerMappingDataSource layerMap, PCBBoard board, IPCB_LayerSet availableLayers, IPCB_LayerSet usedLayers) : base(layerMap, board, availableLayers, usedLayers)
		{
		}
		#endregion Constructors

		#region Methods
		/// <summary>
		///  Performs adjustment for the layer mapping data source. The mapping will take board specific layers into account.
		/// </summary>
		/// <returns><value>true</value>, if no relevant data was mapped to an empty layer; otherwise, <value>false</value>.</returns>
		public override bool Adjust()
		{
			bool emptyLayerExists = false;

			// 0) Map conductive layers
			ProcessMappings(delegate (LayerMappingRecord layerMapping, PCBBoardLayer zukenLayer)
			{
				global::PCB.V7_Layer atLayer = MelnotroLayerByConductiveLayer((PCBConductiveLayer)zukenLayer);
				// The flag only accumulates: once any pass finds an empty target, it stays true
				// for the rest of Adjust.
				emptyLayerExists = emptyLayerExists || IsEmptyLayer(atLayer);
				SetLayerMapping(layerMapping, atLayer);
			}, typeof(PCBConductiveLayer));

			// 1) Map non-conductive layers
			ProcessMappings(delegate (LayerMappingRecord layerMapping, PCBBoardLayer zukenLayer)
			{
				global::PCB.V7_Layer atLayer = MelnotroLayerByNonConductiveLayer((PCBNonConductiveLayer)zukenLayer);
				emptyLayerExists = emptyLayerExists || IsEmptyLayer(atLayer);
				SetLayerMapping(layerMapping, atLayer);
			}, typeof(PCBNonConductiveLayer));

			// 2) Map system layers
			ProcessMappings(delegate (LayerMappingRecord layerMapping, PCBBoardLayer zukenLayer)
			{
				// System layers do not feed the empty-layer check, so mapping one to an empty
				// layer never makes Adjust return false.
				global::PCB.V7_Layer atLayer = MelnotroLayerBySystemLayer((PCBSystemLayer)zukenLayer);
				SetLayerMapping(layerMapping, atLayer);
			}, typeof(PCBSystemLayer));

			// 3) Map bottom footprint layers
			CRLayerMap layerMap_A = Board.LayerMaps.FindMapByName("A");
			// If the board has no map named "A", this pass is skipped and those layers stay
			// unmapped unless "A_THRU" covers them.
			if (layerMap_A != null)
			{
				ProcessMappings(delegate (LayerMappingRecord layerMapping, PCBBoardLayer zukenLayer)
				{
					// A board layer with no footprint layer in map "A" is left unmapped, so the
					// "A_THRU" pass can still fill it.
					PCBFootprintLayer footprintLayer = layerMap_A.FootLayerByBoardLayer(zukenLayer);
					if(footprintLayer != null)
					{
						global::PCB.V7_Layer atLayer = MelnotroLayerByFootprintLayer(footprintLayer);
						emptyLayerExists = emptyLayerExists || IsEmptyLayer(atLayer);
						SetLayerMapping(layerMapping, atLayer);
					}
				}, null);
			}

			// 4) Map through hole footprint layers
			CRLayerMap layerMap_A_THRU = Board.LayerMaps.FindMapByName("A_THRU");
			if (layerMap_A_THRU != null)
			{
				ProcessMappings(delegate (LayerMappingRecord layerMapping, PCBBoardLayer zukenLayer)
				{
					PCBFootprintLayer footprintLayer = layerMap_A_THRU.FootLayerByBoardLayer(zukenLayer);
					if (footprintLayer != null)
					{
						global::PCB.V7_Layer atLayer = MelnotroLayerByFootprintLayer(footprintLayer);
						emptyLayerExists = emptyLayerExists || IsEmptyLayer(atLayer);
						SetLayerMapping(layerMapping, atLayer);
					}
				}, null);
			}

			// Returns true only when no pass except the system one mapped a layer to an empty
			// target.
			return !emptyLayerExists;
		}

		/// <summary>
		/// Processes all those layer mappings which are not yet defined - adding specifc logic by delegate.
		/// </summary>
		/// <param name="dlg">Reference to the process mapping delegate which will be used to map the data.</param>
		/// <param name="layerClass">Optional parameter - type of the layer class being processed.</param>
		private void ProcessMappings(ProcessMappingDelegate dlg, Type layerClass)
		{
			foreach (LayerMappingRecord layerMapping in LayerMap)
			{
				// Only records still unmapped are visited, so once a pass sets a mapping, later
				// passes never see that record. Pass order therefore decides priority.
				if (!layerMapping.IsMapped && (layerMapping.ZukenLayer != null))
				{
					string layerFullName = layerMapping.ZukenLayer.FullName;
					// The record's layer is resolved again by full name on this board. Names not
					// found on the board are skipped, as are unmapped records with no Zuken layer.
					PCBBoardLayer pcbLayer = (PCBBoardLayer)Document.FindLayerByFullName(layerFullName);
					if (pcbLayer != null)
					{
						// Exact type match, not "is": a subclass of layerClass is skipped here. A
						// null layerClass lets every board layer through, which the footprint
						// passes rely on.
						if ((layerClass == null) || (pcbLayer.GetType().Equals(layerClass)))
						{
							dlg(layerMapping, pcbLayer);
						}
					}
				}
			}
		}
		#endregion Methods
	}
}
