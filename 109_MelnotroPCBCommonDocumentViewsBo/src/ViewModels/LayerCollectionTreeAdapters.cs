/*
 * Adapts each layer collection of the board configuration to a layer tree node. The component
 * layer adapter groups its pairs by SourceIdentity, creates one group adapter per group, and
 * rebuilds every group each time the source collection changes. Each group adapter computes
 * aggregated visibility over those pairs whose visibility can be changed. Its setters apply a
 * visibility change inside a board visibility batch scope, which is told when to store and when to
 * restore per-layer state. RaiseAggregatedPropertiesChanged on the source adapter is forwarded to
 * every group.
 */
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels
{
    public class SignalLayerCollectionTreeAdapter : LayerCollectionTreeAdapter
    {
        public SignalLayerCollectionTreeAdapter(RangeObservableCollection<SignalAndPlaneLayerViewModel> signalLayers)
        {
            Layers = signalLayers;
            CollectionType = CollectionType.SignalLayer;
        }
    }

    public class ComponentLayerSourceCollectionTreeAdapter : LayerCollectionTreeAdapter, IGroupLayerSourceCollection
    {
        private readonly BoardConfigurationViewModel board;
        private readonly Dictionary<LayerGroupInfo, ComponentLayerStackGroupTreeAdapter> layerGroups = new Dictionary<LayerGroupInfo, ComponentLayerStackGroupTreeAdapter>(); 

        public ComponentLayerSourceCollectionTreeAdapter(BoardConfigurationViewModel board, RangeObservableCollection<ComponentLayerViewModel> componentLayers)
        {
            Layers = componentLayers;
            this.board = board;
            // Every change to the source collection triggers a complete regrouping, not an
            // incremental update.
            componentLayers.CollectionChanged += OnCollectionChanged;
            CollectionType = CollectionType.ComponentLayer;

            FillItemGroups(componentLayers);
        }

        private void OnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // A sender that is not an IList of component layer view models arrives as null and
            // yields no groups.
            FillItemGroups(sender as IList<ComponentLayerViewModel>);
        }

        private void FillItemGroups(IList<ComponentLayerViewModel> layerSource)
        {
            if (layerSource == null)
            {
                layerSource = Array.Empty<ComponentLayerViewModel>();
            }

            // Group adapters from the previous pass are discarded, not updated.
            layerGroups.Clear();

            var groups = new HashSet<LayerGroupInfo>();
            foreach (var componentLayer in layerSource)
            {
                // The key compares both Identity and Name. One identity seen under two names
                // therefore gives two groups, and each holds every layer of that identity, because
                // the filter below matches on Identity alone.
                var groupInfo = new LayerGroupInfo(componentLayer.SourceIdentity, componentLayer.SourceName); 
                groups.Add(groupInfo);
            }
            
            foreach (var groupInfo in groups)
            {
                var layers = layerSource.Where(x => x.SourceIdentity == groupInfo.Identity).ToList();
                layerGroups.Add(groupInfo, new ComponentLayerStackGroupTreeAdapter(board, layers, groupInfo));
            }

        }

        public override void RaiseAggregatedPropertiesChanged()
        {
            foreach (var groupAdapter in layerGroups)
            {
                groupAdapter.Value.RaiseAggregatedPropertiesChanged();
            }
        }

        public LayerGroupInfo[] GetGroups()
        {
            return layerGroups.Keys.ToArray();
        }

        public ILayerCollectionTreeItem GetLayersForGroup(LayerGroupInfo groupInfo)
        {
            if (!layerGroups.TryGetValue(groupInfo, out var layer))
            {
                // An unknown group gets a fresh empty adapter that is not stored, so no change
                // notification ever reaches it.
                return new ComponentLayerStackGroupTreeAdapter(board, Array.Empty<ComponentLayerViewModel>(), groupInfo);
            }

            return layer;
        }

        public bool AreGroupsHidden
        {
            get
            {
                // Groups are shown only when the board both enables and displays separate
                // component layers.
                return !board.DisplaySeparateComponentLayers || !board.EnableSeparateComponentLayers;
            }
        }
    }

    /// <summary>
    /// An immutable group key; default struct equality compares both strings by value.
    /// </summary>
    public readonly struct LayerGroupInfo
    {
        public LayerGroupInfo(string identity, string name)
        { 
            Identity = identity;
            Name = name;
        }

        public string Identity { get; }
        public string Name { get; }
    }

    public class ComponentLayerStackGroupTreeAdapter : LayerCollectionTreeAdapter, IGroupLayerCollection, ILayerTreeWithHeader
    {
        private readonly BoardConfigurationViewModel board;

        public ComponentLayerStackGroupTreeAdapter(BoardConfigurationViewModel board, IReadOnlyList<ComponentLayerViewModel> componentLayers, LayerGroupInfo groupInfo)
        {
            Layers = componentLayers;
            CollectionType = CollectionType.ComponentLayer;
            Header = groupInfo.Name;
            Identity = groupInfo.Identity;
            this.board = board;
        }

        public override void RaiseAggregatedPropertiesChanged()
        {
            // Raises the combined properties first, then the top side's, then the bottom side's,
            // so a bound tree refreshes every aggregated visibility flag.
            RaisePropertyChanged(
                nameof(AreAnyGroupComponentLayersVisible),
                nameof(AreGroupComponentLayersVisibilityDefined));

            RaisePropertyChanged(
                nameof(AreAnyGroupComponentTopLayersVisible),
                nameof(AreGroupComponentTopLayersVisibilityDefined),
                nameof(AreGroupComponentTopLayerSameState));

            RaisePropertyChanged(
                nameof(AreAnyGroupComponentBottomLayersVisible),
                nameof(AreGroupComponentBottomLayersVisibilityDefined),
                nameof(AreGroupComponentBottomLayerSameState));
        }

        /// <summary>
        /// Skips any item in Layers that is not a component layer view model.
        /// </summary>
        protected IEnumerable<ComponentLayerViewModel> ComponentLayers => Layers.OfType<ComponentLayerViewModel>();

        public string Header { get; }
        public string Identity { get; }


        public bool AreAnyGroupComponentLayersVisible
        {
            get
            {
                return AreAnyGroupComponentTopLayersVisible || AreAnyGroupComponentBottomLayersVisible;
            }

            set
            {
                // The pre-change state is captured before any layer is touched, because the
                // restore condition below depends on it.
                var anyGroupComponentLayersVisible = AreAnyGroupComponentLayersVisible;

                // Collects enabled and changeable top and bottom layers; Union removes duplicates.
                var currentLayers = ComponentLayers.Where(x => x.Top.IsEnabled && x.CanChangeVisibility)
                    .Select(x => x.Top)
                    .OfType<ILayerViewModel>()
                    .Union(ComponentLayers.Where(x => x.Bottom.IsEnabled && x.CanChangeVisibility).Select(x => x.Bottom))
                    .ToArray();

                // True when both sides are uniform and all collected layers are either shown or
                // hidden.
                var storedState = AreGroupComponentBottomLayerSameState && AreGroupComponentTopLayerSameState && (currentLayers.All(x => x.IsVisible) || currentLayers.All(x => !x.IsVisible));

                using (var scope = board.BeginLayerVisibilityBatchChange(nameof(ComponentLayers), currentLayers))
                {
                    scope.StoreCurrentStateIf(!storedState);

                    // Unless every enabled layer is already visible, value is ignored and all are
                    // shown. This gives a cycle: all visible with false hides everything; mixed
                    // stores a snapshot and shows all; all hidden shows all and then asks the
                    // scope to restore.
                    SetGroupComponentLayersVisible(!AreGroupComponentLayersVisibilityDefined || value);

                    scope.RestoreCurrentStateIf(!anyGroupComponentLayersVisible && storedState);
                }

                RaisePropertyChanged(nameof(AreAnyGroupComponentLayersVisible));
                RaisePropertyChanged(nameof(AreGroupComponentLayersVisibilityDefined));
            }
        }

        /// <summary>
        /// Only enabled sides whose pair can change visibility count; disabled ones are ignored.
        /// </summary>
        public bool AreAnyGroupComponentTopLayersVisible
        {
            get
            {
                return ComponentLayers.Any(
                    componentLayer =>
                    componentLayer.Top.IsVisible && componentLayer.Top.IsEnabled && componentLayer.CanChangeVisibility);
            }

            set
            {
                bool anyGroupComponentTopLayersVisible = AreAnyGroupComponentTopLayersVisible;
                var storedState = AreGroupComponentTopLayerSameState;

                // Unlike the combined setter, this snapshot includes disabled top layers too.
                var currentLayers = ComponentLayers.Where(x => x.CanChangeVisibility).Select(x => x.Top).ToArray();

                // Forced to true unless every enabled top layer is already visible, so a partly
                // visible group is first shown in full.
                bool containedValue = !AreGroupComponentTopLayersVisibilityDefined || value;

                using (var scope = board.BeginLayerVisibilityBatchChange("ComponentLayersTop", currentLayers))
                {
                    scope.StoreCurrentStateIf(!storedState);

                    foreach (var componentLayer in ComponentLayers.Where(x => x.CanChangeVisibility))
                    {
                        // Showing also makes disabled top layers visible, while hiding leaves them
                        // as they are.
                        if (containedValue || componentLayer.Top.IsEnabled)
                        {
                            componentLayer.Top.IsVisible = containedValue;
                        }
                    }

                    // Restore is requested only when nothing was visible before and the side was
                    // uniform, which is the case where no snapshot was stored in this call.
                    scope.RestoreCurrentStateIf(!anyGroupComponentTopLayersVisible && storedState);
                }

                RaisePropertyChanged(nameof(AreAnyGroupComponentTopLayersVisible));
                RaisePropertyChanged(nameof(AreGroupComponentTopLayersVisibilityDefined));
                RaisePropertyChanged(nameof(AreGroupComponentTopLayerSameState));
            }
        }

        public bool AreAnyGroupComponentBottomLayersVisible
        {
            get
            {
                return ComponentLayers.Any(
                    componentLayer =>
                    componentLayer.Bottom.IsVisible && componentLayer.Bottom.IsEnabled && componentLayer.CanChangeVisibility);
            }

            set
            {
                bool anyGroupComponentBottomLayersVisible = AreAnyGroupComponentBottomLayersVisible;
                var storedState = AreGroupComponentBottomLayerSameState;

                var currentLayers = ComponentLayers.Where(x => x.CanChangeVisibility).Select(x => x.Bottom).ToArray();

                // Same rule as the top setter: true unless every enabled bottom layer is already
                // visible.
                bool containedValue = !AreGroupComponentBottomLayersVisibilityDefined || value;

                using (var scope = board.BeginLayerVisibilityBatchChange("ComponentLayersBottom", currentLayers))
                {
                    scope.StoreCurrentStateIf(!storedState);

                    foreach (var componentLayer in ComponentLayers.Where(x => x.CanChangeVisibility))
                    {
                        // As with the top side, showing includes disabled layers and hiding skips
                        // them.
                        if (containedValue || componentLayer.Bottom.IsEnabled)
                        {
                            componentLayer.Bottom.IsVisible = containedValue;
                        }
                    }

                    // Mirrors the top case: restore only when the side was uniform and entirely
                    // hidden beforehand.
                    scope.RestoreCurrentStateIf(!anyGroupComponentBottomLayersVisible && storedState);
                }

                RaisePropertyChanged(nameof(AreAnyGroupComponentBottomLayersVisible));
                RaisePropertyChanged(nameof(AreGroupComponentBottomLayersVisibilityDefined));
                RaisePropertyChanged(nameof(AreGroupComponentBottomLayerSameState));
            }
        }

        /// <summary>
        /// All enabled, changeable layers visible on both sides; a group with none of them counts
        /// as defined.
        /// </summary>
        public bool AreGroupComponentLayersVisibilityDefined => AreGroupComponentTopLayersVisibilityDefined && AreGroupComponentBottomLayersVisibilityDefined;

        /// <summary>
        /// True for an empty selection, since All over no items is true.
        /// </summary>
        public bool AreGroupComponentTopLayersVisibilityDefined => ComponentLayers.Where(x => x.Top.IsEnabled && x.CanChangeVisibility).All(component => component.Top.IsVisible);
        public bool AreGroupComponentTopLayerSameState
        {
            get
            {
                // True when the enabled, changeable top layers are all shown or all hidden; an
                // empty set is true.
                var layers = ComponentLayers.Where(x => x.Top.IsEnabled && x.CanChangeVisibility).ToArray();
                var visible = layers.All(componentLayer => componentLayer.Top.IsVisible);
                var notVisible = layers.All(componentLayer => !componentLayer.Top.IsVisible);
                return visible || notVisible;
            }
        }
        public bool AreGroupComponentBottomLayersVisibilityDefined => ComponentLayers.Where(x => x.Bottom.IsEnabled && x.CanChangeVisibility).All(component => component.Bottom.IsVisible);

        public bool AreGroupComponentBottomLayerSameState { get
            {
                // True when the enabled, changeable bottom layers are all shown or all hidden; an
                // empty set is true.
                var layers = ComponentLayers.Where(x => x.Bottom.IsEnabled && x.CanChangeVisibility).ToArray(); 
                var visible = layers.All(componentLayer => componentLayer.Bottom.IsVisible);
                var notVisible = layers.All(componentLayer => !componentLayer.Bottom.IsVisible);
                return visible || notVisible;
            }
        }

        /// <summary>
        /// Sets every enabled side of the pairs in the group whose visibility can be changed.
        /// </summary>
        private void SetGroupComponentLayersVisible(bool value)
        {
            // Unlike the per-side setters, disabled sides are never changed here, even when
            // showing.
            foreach (var componentLayer in ComponentLayers.Where(x => x.CanChangeVisibility))
            {
                if (componentLayer.Top.IsEnabled)
                {
                    componentLayer.Top.IsVisible = value;
                }

                if (componentLayer.Bottom.IsEnabled)
                {
                    componentLayer.Bottom.IsVisible = value;
                }
            }
        }
    }

    public class MechanicalLayerCollectionTreeAdapter : LayerCollectionTreeAdapter, IFilterableLayerCollection
    {
        public MechanicalLayerCollectionTreeAdapter(RangeObservableCollection<MechanicalLayerViewModel> mechanicalLayers)
        {
            Layers = mechanicalLayers;
            CollectionType = CollectionType.MechanicalLayer;
        }
    }

    public class OtherLayerCollectionTreeAdapter : LayerCollectionTreeAdapter
    {
        public OtherLayerCollectionTreeAdapter(RangeObservableCollection<OtherLayerViewModel> otherLayers)
        {
            Layers = otherLayers;
            CollectionType = CollectionType.OtherLayer;
        }
    }
}
