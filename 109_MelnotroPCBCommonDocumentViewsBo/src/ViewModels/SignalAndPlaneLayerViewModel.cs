/*
 * Wraps a signal or plane layer model for the layer tree. Visibility goes through
 * LayerChangeNotificationsHelper and is broadcast as VisibilityChangedMessage, and writes to Color
 * and IsSingle are bracketed by IgnoreUpdateLayersNotificationMessage. The position fields feed a
 * label of the form "[n] Name (tag)", which is also used as search text.
 */
using System.Windows.Media;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Helpers;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels.Messages;
using DevExpress.Mvvm;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels
{
    /// <summary>
    /// SignalAndPlaneLayerViewModel is the viewmodel for a single signal or plane Layer. It includes
    /// booleans indicating if the Layer is enabled and visible.  It also
    /// includes the model's string name and color as well as a property to convert
    /// the color to a Wpf Brush.
    /// </summary>
    public class SignalAndPlaneLayerViewModel : LayerViewModelBase<SignalAndPlaneLayerModel>, ILayerTreeItem
    {
        private readonly IMessenger messenger;

        public SignalAndPlaneLayerViewModel(SignalAndPlaneLayerModel model, IMessenger messenger)
            : base(model)
        {
            this.messenger = messenger;
        }

        public bool IsEnabled => Model.IsToggleAllowed;

        public bool IsVisible
        {
            get => Model.IsVisible;
            set
            {
                // The helper applies the change; the local raise and the broadcast follow.
                LayerChangeNotificationsHelper.SetVisibility(value, this, messenger);

                RaisePropertyChanged(nameof(IsVisible));
                messenger.Send(new VisibilityChangedMessage(this));
            }
        }

        public Brush Color
        {
            get => new SolidColorBrush(PcbHelper.PcbToWpfColor(Model.Color));

            set
            {
                messenger.Send(new IgnoreUpdateLayersNotificationMessage(true));

                // The value must be a SolidColorBrush; any other brush makes the cast throw.
                Model.Color = PcbHelper.WpfToPcbColor(((SolidColorBrush)value).Color);
                messenger.Send(new IgnoreUpdateLayersNotificationMessage(false));

                RaisePropertyChanged(nameof(Color));
            }
        }

        public string Name => Model.Name;

        public string Type => Model.Type;

        public bool IsUsed => Model.IsUsed;

        public int PositionInLayerStack => Model.PositionInLayerStack;

        public int PositionInCollection => Model.PositionInCollection;

        public int CollectionItemsCount => Model.CollectionItemsCount;
        
        public string PositionAndName
        {
            get
            {
                // The later checks override the earlier ones. With 12 items: position 1 gives "[1]
                // Name (T)", 5 gives "[5] Name (5)", 10 gives "[10] Name" and 12 gives "[12] Name
                // (B)". In a one-item collection, position 1 equals the count, so "(B)" wins.
                var suffix = PositionInCollection > 9 ? string.Empty : $" ({PositionInCollection})";
                if (PositionInCollection == 1) suffix = " (T)";
                if (PositionInCollection == CollectionItemsCount) suffix = " (B)";
                return $"[{PositionInCollection}] {Name}{suffix}";
            }
        }

        public override string ToString()
        {
            return Name;
        }

        public void Update()
        {
            // Color is not re-raised here.
            RaisePropertyChanged(nameof(IsEnabled), nameof(IsSingle), nameof(IsVisible));
        }
        /// <summary>
        /// Joins the label and the layer type with a NUL character as the separator.
        /// </summary>
        public string DisplayableTextForSearch => PositionAndName + "\0" + Type;

        public bool IsSingle
        {
            get => Model.IsSingle;
            set
            {
                messenger.Send(new IgnoreUpdateLayersNotificationMessage(true));
                Model.IsSingle = value;
                messenger.Send(new IgnoreUpdateLayersNotificationMessage(false));

                RaisePropertyChanged(nameof(IsSingle));
            }
        }
    }
}
