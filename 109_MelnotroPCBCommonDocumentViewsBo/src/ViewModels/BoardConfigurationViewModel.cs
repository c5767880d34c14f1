using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Mvvm;
using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Classes.Wpf;
using Melnotro.Pcb.Common.Helpers;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels.Messages;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels.ServiceInterfaces;
using ViewNotifications = PCBViewNotificationsInterface.Consts;
using RT_ClientServerInterface;
using RT_PCB;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels
{
    /// <summary>
    /// The board configuration panel's view model over one PCB document: the board's layers as
    /// signal, component pair, mechanical and other layer rows, the layer kinds a layer or pair may
    /// take, the active tab, and batches of visibility changes whose mixed state can be stored and
    /// brought back. The host's view notifications about layers reload the rows, except while the
    /// panel itself changes layers (IgnoreUpdateLayersNotificationMessage).
    /// </summary>
    public class BoardConfigurationViewModel : NotifyPropertyBase, IServerViewNotificationHandler, IDisposable
    {
        private static readonly int[] RegisteredViewNotificationCodes =
        {
            ViewNotifications.cViewNotification_LayerStackChanged,
            ViewNotifications.cViewNotification_LayerVisibilityChanged,
            ViewNotifications.cViewNotification_ViewConfigurationChanged,
            ViewNotifications.cViewNotification_LayerSetsChanged,
            ViewNotifications.cViewNotification_BoardFlipped,
            ViewNotifications.cViewNotification_UpdateLayerTabs
        };

        private readonly IMessenger messenger = new Messenger(false);
        private readonly Dictionary<string, Dictionary<uint, bool>> storedVisibility = new Dictionary<string, Dictionary<uint, bool>>();
        private BoardConfigurationModel model;
        private DXP.ServerDocumentReference documentReference;
        private bool ignoreUpdateLayers;
        private bool displaySeparateComponentLayers = true;
        private string activeTab;

        public BoardConfigurationViewModel(DXP.ServerDocumentReference documentReference)
        {
            this.documentReference = documentReference;
            model = new BoardConfigurationModel(documentReference);

            AllLayerPairKinds = Enum.GetValues(typeof(TMechanicalLayerPairKind)).Cast<TMechanicalLayerPairKind>()
                .Select(kind => new LayerPairKindLookupItem(kind, LayerKindHelper.GetLayerPairKindDescription(kind, true)))
                .ToList();
            AllMechLayerKinds = Enum.GetValues(typeof(TMechanicalLayerKind)).Cast<TMechanicalLayerKind>().Distinct()
                .Select(kind => new MechanicalLayerKindLookupItem(kind, LayerKindHelper.GetMechanicalLayerKindDescription(kind)))
                .ToList();

            SignalLayers = new RangeObservableCollection<SignalAndPlaneLayerViewModel>();
            ComponentLayers = new RangeObservableCollection<ComponentLayerViewModel>();
            MechanicalLayers = new RangeObservableCollection<MechanicalLayerViewModel>();
            OtherLayers = new RangeObservableCollection<OtherLayerViewModel>();
            LayerCollections = new LayerCollectionTreeAdapter[]
            {
                new SignalLayerCollectionTreeAdapter(SignalLayers),
                new ComponentLayerSourceCollectionTreeAdapter(this, ComponentLayers),
                new MechanicalLayerCollectionTreeAdapter(MechanicalLayers),
                new OtherLayerCollectionTreeAdapter(OtherLayers)
            };

            messenger.Register<IgnoreUpdateLayersNotificationMessage>(this, message => ignoreUpdateLayers = message.State);
            messenger.Register<PostponeBoardRefreshAndModifyMessage>(this, OnPostponeBoardRefreshAndModify);
            messenger.Register<VisibilityChangedMessage>(this, _ => RaiseAggregatedPropertiesChanged());

            if (documentReference != null)
            {
                documentReference.OnDocumentClosing += OnDocumentClosing;
                if (documentReference.Document != null)
                {
                    model.OnInit(documentReference.Document);
                }
            }

            LoadLayers();
        }

        internal IMessenger Messenger => messenger;

        public IReadOnlyList<LayerPairKindLookupItem> AllLayerPairKinds { get; }

        public IReadOnlyList<MechanicalLayerKindLookupItem> AllMechLayerKinds { get; }

        /// <summary>The pair kinds the pair being edited may take: its own and those no other pair has.</summary>
        public ObservableCollectionEx<LayerPairKindLookupItem> AvailableLayerPairKinds { get; } = new ObservableCollectionEx<LayerPairKindLookupItem>();

        /// <summary>The kinds the mechanical layer being edited may take: its own and those no other layer has.</summary>
        public ObservableCollectionEx<MechanicalLayerKindLookupItem> AvailableMechLayerKinds { get; } = new ObservableCollectionEx<MechanicalLayerKindLookupItem>();

        public RangeObservableCollection<SignalAndPlaneLayerViewModel> SignalLayers { get; }

        public RangeObservableCollection<ComponentLayerViewModel> ComponentLayers { get; }

        public RangeObservableCollection<MechanicalLayerViewModel> MechanicalLayers { get; }

        public RangeObservableCollection<OtherLayerViewModel> OtherLayers { get; }

        public IReadOnlyList<LayerCollectionTreeAdapter> LayerCollections { get; }

        /// <summary>The board keeps component layers per layer stack.</summary>
        public bool EnableSeparateComponentLayers => model != null && model.IsInitialized && model.EnableSeparateComponentLayers;

        /// <summary>The panel shows component layers in groups by layer stack.</summary>
        public bool DisplaySeparateComponentLayers
        {
            get => displaySeparateComponentLayers;
            set
            {
                displaySeparateComponentLayers = value;
                RaisePropertyChanged();
                RaiseAggregatedPropertiesChanged();
            }
        }

        public string ActiveTab
        {
            get => activeTab;
            private set
            {
                activeTab = value;
                RaisePropertyChanged();
            }
        }

        internal ILayerListService LayerListService { get; set; }

        public BoardConfigurationModel GetConfigurationModel() => model;

        public int[] GetRegisteredViewNotificationCodes() => RegisteredViewNotificationCodes.ToArray();

        /// <summary>Brings the tab of the activity name (as the host names it) to the front.</summary>
        public void ActivateTab(string activityName)
        {
            ActiveTab = activityName;
        }

        public void SetFocusToMainListInCurrentTab()
        {
            LayerListService?.BringIntoFocus();
        }

        public void ReceiveNotification(INotification notification)
        {
            if (notification == null || ignoreUpdateLayers || !RegisteredViewNotificationCodes.Contains(notification.GetCode()))
            {
                return;
            }

            LoadLayers();
        }

        /// <summary>
        /// Reloads the rows from the board. Rows of layers still on the board keep their view
        /// model and take the layer's new model.
        /// </summary>
        public void LoadLayers()
        {
            if (model == null || !model.IsInitialized)
            {
                SignalLayers.Clear();
                ComponentLayers.Clear();
                MechanicalLayers.Clear();
                OtherLayers.Clear();
                return;
            }

            model.UpdateLayersetsAndStackLayers(null);
            SignalLayers.ClearAndAddRange(model.SignalAndPlaneLayers.Select(layer => new SignalAndPlaneLayerViewModel(layer, messenger)));
            ComponentLayers.ClearAndAddRange(model.ComponentLayers.Select(pair => new ComponentLayerViewModel(this, pair, messenger)));
            MechanicalLayers.ClearAndAddRange(model.MechanicalLayers.Select(layer => new MechanicalLayerViewModel(this, layer, messenger)));
            OtherLayers.ClearAndAddRange(model.OtherLayers.Select(layer => new OtherLayerViewModel(layer, messenger)));

            UpdateAvailableLayerPairKinds(null);
            UpdateAvailableMechLayerKinds(null);
            RaisePropertyChanged(nameof(EnableSeparateComponentLayers));
            RaiseAggregatedPropertiesChanged();
        }

        /// <summary>
        /// Rebuilds the pair kinds available to the pair being edited (none: to any new pair).
        /// Mechanical and undefined kinds may repeat; every other kind is held by one pair.
        /// </summary>
        public void UpdateAvailableLayerPairKinds(ComponentLayerViewModel editedPair)
        {
            var taken = new HashSet<TMechanicalLayerPairKind>(ComponentLayers.Where(pair => pair != editedPair).Select(pair => pair.PairKind));
            AvailableLayerPairKinds.ReplaceAll(AllLayerPairKinds.Where(item =>
                item.PairKind == TMechanicalLayerPairKind.mlpUndefined
                || item.PairKind == TMechanicalLayerPairKind.eComponentLayersPairKindMechanical
                || !taken.Contains(item.PairKind)));
        }

        /// <summary>
        /// Rebuilds the kinds available to the mechanical layer being edited (none: to any new
        /// layer). The undefined kind may repeat; every other kind is held by one layer.
        /// </summary>
        public void UpdateAvailableMechLayerKinds(MechanicalLayerViewModel editedLayer)
        {
            var taken = new HashSet<TMechanicalLayerKind>(MechanicalLayers.Where(layer => layer != editedLayer).Select(layer => layer.MechLayerKind));
            AvailableMechLayerKinds.ReplaceAll(AllMechLayerKinds.Where(item =>
                item.LayerKind == TMechanicalLayerKind.mlUndefined || !taken.Contains(item.LayerKind)));
        }

        /// <summary>
        /// Starts a batch of visibility changes on the given layers under a name: the board is
        /// redrawn once, when the batch ends. The visibility of the layers can be stored under the
        /// name and brought back by a later batch of the same name.
        /// </summary>
        public LayerVisibilityBatchChange BeginLayerVisibilityBatchChange(string name, IEnumerable<ILayerViewModel> layers)
        {
            return new LayerVisibilityBatchChange(this, name, layers.ToArray());
        }

        public void Dispose()
        {
            if (documentReference != null)
            {
                documentReference.OnDocumentClosing -= OnDocumentClosing;
                documentReference = null;
            }

            model?.Dispose();
            model = null;
        }

        private void OnDocumentClosing(object sender, DXP.ServerDocumentReferenceEventArgs e)
        {
            model?.OnClosing(e.Document);
            LoadLayers();
        }

        private void OnPostponeBoardRefreshAndModify(PostponeBoardRefreshAndModifyMessage message)
        {
            var board = model?.Board;
            if (board == null)
            {
                return;
            }

            if (message.State)
            {
                board.PostponeRefreshAndModify();
            }
            else
            {
                board.CommitRefreshAndModify();
            }
        }

        private void RaiseAggregatedPropertiesChanged()
        {
            foreach (var collection in LayerCollections)
            {
                collection.RaiseAggregatedPropertiesChanged();
            }
        }

        /// <summary>
        /// One batch of visibility changes (see BeginLayerVisibilityBatchChange); disposing it ends
        /// the batch.
        /// </summary>
        public sealed class LayerVisibilityBatchChange : IDisposable
        {
            private readonly BoardConfigurationViewModel owner;
            private readonly string name;
            private readonly ILayerViewModel[] layers;
            private bool ended;

            internal LayerVisibilityBatchChange(BoardConfigurationViewModel owner, string name, ILayerViewModel[] layers)
            {
                this.owner = owner;
                this.name = name;
                this.layers = layers;
                owner.messenger.Send(new PostponeBoardRefreshAndModifyMessage(true));
            }

            /// <summary>Stores the layers' visibility under the batch's name when the condition holds.</summary>
            public void StoreCurrentStateIf(bool condition)
            {
                if (condition)
                {
                    owner.storedVisibility[name] = layers.GroupBy(layer => layer.ModelId).ToDictionary(group => group.Key, group => group.First().IsVisible);
                }
            }

            /// <summary>
            /// When the condition holds, gives the layers the visibility stored under the batch's
            /// name (layers stored under it only).
            /// </summary>
            public void RestoreCurrentStateIf(bool condition)
            {
                if (!condition || !owner.storedVisibility.TryGetValue(name, out var stored))
                {
                    return;
                }

                foreach (var layer in layers)
                {
                    if (stored.TryGetValue(layer.ModelId, out var isVisible))
                    {
                        layer.IsVisible = isVisible;
                    }
                }
            }

            public void Dispose()
            {
                if (ended)
                {
                    return;
                }

                ended = true;
                owner.messenger.Send(new PostponeBoardRefreshAndModifyMessage(false));
            }
        }
    }
}
