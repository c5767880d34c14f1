/*
 * Wraps one signal or internal plane layer, labels its type, and gives its position in the layer
 * stack and within the configuration model's signal and plane list. The static factory builds one
 * model per such layer, sorted by stack position.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Shared.Viewmodels;
using PCB;
using RT_PCB;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models
{
	public class SignalAndPlaneLayerModel : LayerModel
	{
		private readonly BoardConfigurationModel model;
		private readonly V7_Layer layer;
		private readonly bool isPrintedElectronic;
		private readonly bool isPrintedNonConductive;

		[ExcludeFromCodeCoverage]
		public static List<SignalAndPlaneLayerModel> GetSignalAndPlaneLayers(BoardConfigurationModel model)
		{
			List<SignalAndPlaneLayerModel> enabled = new List<SignalAndPlaneLayerModel>();

			if (!model.IsInitialized)
				return enabled;

			IPCB_LayerObject[] layers = model.Board.GetLayersByCategory(model.Board.GetLayerIterator(), TLayerCategory.eCategorySignalLayers, TLayerCategory.eCategoryInternalPlanes).ToArray();
			foreach (IPCB_LayerObject layerObject in layers)
			{
				enabled.Add(new SignalAndPlaneLayerModel(model, layerObject));
			}

			return enabled.OrderBy(layer => layer.PositionInLayerStack).ToList();
		}

		public SignalAndPlaneLayerModel(BoardConfigurationModel model, IPCB_LayerObject layerObject) : base(model.Board, layerObject)
		{
			this.model = model;
			this.layer = new V7_Layer(layerObject.V7_LayerID());

			isPrintedElectronic = model.Board.IsPrintedElectronic;

			// On printed electronics boards, an additive layer with resistivity above zero counts
			// as non-conductive; the flag stays false for other boards and for layers that are not
			// IPCB_PhysicalLayer2.
			if (isPrintedElectronic && layerObject is IPCB_PhysicalLayer2 physicalLayer)
			{
				isPrintedNonConductive = physicalLayer.GetIsAdditiveLayer() && physicalLayer.GetElectricalResistivity() > 0;
			}
		}

		public string Type
		{
			get
			{
				// Printed electronics layers report Conductive or Non-Conductive instead of Signal
				// or Plane.
				if (isPrintedElectronic)
				{
					if (isPrintedNonConductive)
						return "Non-Conductive";
					else
						return "Conductive";
				}

				if (!layer.IsSignalLayer())
					return "Plane";

				return "Signal";
			}
		}

		public int PositionInLayerStack
		{
			get
			{
				// Counts the stack layers before this one, so the third layer in the stack gives
				// 2; a layer missing from the stack gives the full stack count.
				return Board.GetStackLayers().TakeWhile(layerObj => layerObj.V7_LayerID().ID != this.layer.ID).Count();
			}
		}

		public int PositionInCollection
		{
			get
			{
				// Returns a one-based index in the model's list, matched by Id, or 0 when the
				// layer is not in the list.
				var myLayer = model.SignalAndPlaneLayers.FirstOrDefault(x => x.Id == Id);
				return myLayer == null ? 0 : model.SignalAndPlaneLayers.IndexOf(myLayer) + 1;
			}
		}

		public int CollectionItemsCount => model.SignalAndPlaneLayers.Count;
	}
}
