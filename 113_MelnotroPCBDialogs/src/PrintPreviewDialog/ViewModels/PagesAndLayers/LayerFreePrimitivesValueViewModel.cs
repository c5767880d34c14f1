/*
 * Exposes the seven free-primitive display states (arcs, fills, pads, regions, strings, tracks,
 * vias) of one print-preview page layer as bindable properties. Each getter reads straight from
 * the PageLayer model. Each setter passes SetAndRun a selector for the model field, the new value,
 * and a callback. That callback writes the state to the repository for the current page and layer,
 * then asks the layer manager to invalidate the preview. TrackedProperties, GetValues and
 * SetCommonValueToEveryProperty give the base class the same seven properties and must be kept in
 * step.
 */
using System.Collections.Generic;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Infrastructure;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Models;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Models.PagesAndLayers;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.ViewModels.PagesAndLayers {
	public class LayerFreePrimitivesValueViewModel : ValuesWithCommonValueViewModelBase<PageLayerPrimitiveState, PageLayer> {
		private readonly ILayerManager layerManager;
		private readonly IPCBPrintPreviewRepository repository;

		/// <summary>
		/// Both indexes are evaluated each time a callback runs, so they follow the layer manager's
		/// current page and the model's current layer position rather than values captured at
		/// construction.
		/// </summary>
		int PageIndex => layerManager.PageIndex;

		int LayerIndex => layerManager.GetLayerIndex(Model);

		/// <summary>
		/// nameof keeps these names in step with the properties when they are renamed. The order
		/// here matches GetValues.
		/// </summary>
		private readonly string[] trackedProperties = {
			nameof(FreePrimitivesArcs),
			nameof(FreePrimitivesFills),
			nameof(FreePrimitivesPads),
			nameof(FreePrimitivesRegions),
			nameof(FreePrimitivesStrings),
			nameof(FreePrimitivesTracks),
			nameof(FreePrimitivesVias)
		};

		public LayerFreePrimitivesValueViewModel(PageLayer model, ILayerManager layerManager, IPCBPrintPreviewRepository repository) : base(model) {
			this.layerManager = layerManager;
			this.repository = repository;
		}

		protected override string[] TrackedProperties => trackedProperties;
		/// <summary>
		/// Undefined is the fallback state supplied to the base class.
		/// </summary>
		protected override PageLayerPrimitiveState DefaultValue => PageLayerPrimitiveState.Undefined;

		public PageLayerPrimitiveState FreePrimitivesArcs {
			get => Model.FreePrimitivesArcs;
			set {
				SetAndRun(
					model => model.FreePrimitivesArcs,
					value,
					state => {
						repository.SetPageLayerFreeArcMode(PageIndex, LayerIndex, state);
						layerManager.SendPreviewInvalidateMessage();
					});
			}
		}

		/// <summary>
		/// The same state-to-label dictionary from PageLayerViewModel is shared by every layer
		/// instance.
		/// </summary>
		public Dictionary<PageLayerPrimitiveState, string> CommonStates => PageLayerViewModel.CommonLayerStates;

		public PageLayerPrimitiveState FreePrimitivesFills {
			get => Model.FreePrimitivesFills;
			set {
				SetAndRun(
					model => model.FreePrimitivesFills,
					value,
					state => {
						repository.SetPageLayerFreeFillMode(PageIndex, LayerIndex, state);
						layerManager.SendPreviewInvalidateMessage();
					});
			}
		}

		/// <summary>
		/// Strings are written through the repository's text-mode setter.
		/// </summary>
		public PageLayerPrimitiveState FreePrimitivesStrings {
			get => Model.FreePrimitivesStrings;
			set {
				SetAndRun(
					model => model.FreePrimitivesStrings,
					value, state => {
						repository.SetPageLayerFreeTextMode(PageIndex, LayerIndex, state);
						layerManager.SendPreviewInvalidateMessage();
					});
			}
		}

		public PageLayerPrimitiveState FreePrimitivesPads {
			get => Model.FreePrimitivesPads;
			set {
				SetAndRun(
					model => model.FreePrimitivesPads,
					value,
					state => {
						repository.SetPageLayerFreePadMode(PageIndex, LayerIndex, state);
						layerManager.SendPreviewInvalidateMessage();
					});
			}
		}

		public PageLayerPrimitiveState FreePrimitivesRegions {
			get => Model.FreePrimitivesRegions;
			set {
				SetAndRun(
					model => model.FreePrimitivesRegions,
					value,
					state => {
						repository.SetPageLayerFreeRegionMode(PageIndex, LayerIndex, state);
						layerManager.SendPreviewInvalidateMessage();
					});
			}
		}

		public PageLayerPrimitiveState FreePrimitivesVias {
			get => Model.FreePrimitivesVias;
			set {
				SetAndRun(
					model => model.FreePrimitivesVias,
					value,
					state => {
						repository.SetPageLayerFreeViaMode(PageIndex, LayerIndex, state);
						layerManager.SendPreviewInvalidateMessage();
					});
			}
		}

		public PageLayerPrimitiveState FreePrimitivesTracks {
			get => Model.FreePrimitivesTracks;
			set {
				SetAndRun(
					model => model.FreePrimitivesTracks,
					value,
					state => {
						repository.SetPageLayerFreeTrackMode(PageIndex, LayerIndex, state);
						layerManager.SendPreviewInvalidateMessage();
					});
			}
		}

		/// <summary>
		/// Returns one value per tracked property, in the same order as trackedProperties.
		/// </summary>
		protected override PageLayerPrimitiveState[] GetValues() {
			return new[] {
				FreePrimitivesArcs,
				FreePrimitivesFills,
				FreePrimitivesPads,
				FreePrimitivesRegions,
				FreePrimitivesStrings,
				FreePrimitivesTracks,
				FreePrimitivesVias
			};
		}

		/// <summary>
		/// Each assignment goes through its property setter, so whatever SetAndRun does happens
		/// once per primitive kind, seven times in all.
		/// </summary>
		protected override void SetCommonValueToEveryProperty(PageLayerPrimitiveState value) {
			FreePrimitivesArcs = value;
			FreePrimitivesFills = value;
			FreePrimitivesPads = value;
			FreePrimitivesRegions = value;
			FreePrimitivesStrings = value;
			FreePrimitivesTracks = value;
			FreePrimitivesVias = value;
		}
	}
}
