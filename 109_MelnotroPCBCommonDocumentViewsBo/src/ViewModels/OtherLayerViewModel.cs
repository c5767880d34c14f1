/*
 * Wraps a LayerModel as a layer tree item whose getters read straight from the model. A visibility
 * change goes through LayerChangeNotificationsHelper, is raised locally and is then broadcast as
 * VisibilityChangedMessage. Writes to Color and IsSingle are bracketed by
 * IgnoreUpdateLayersNotificationMessage(true) and (false). Update re-raises the model-backed
 * properties after the model changes elsewhere.
 */
using System.Windows.Media;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Helpers;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels.Messages;
using DevExpress.Mvvm;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels
{
    public class OtherLayerViewModel : LayerViewModelBase<LayerModel>, ILayerTreeItem
    {
        private readonly IMessenger messenger;

        public OtherLayerViewModel(LayerModel model, IMessenger messenger)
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
                // The helper applies the change; the local raise and the broadcast follow, so
                // listeners see the new model value.
                LayerChangeNotificationsHelper.SetVisibility(value, this, messenger);

                RaisePropertyChanged(nameof(IsVisible));
                messenger.Send(new VisibilityChangedMessage(this));
            }
        }

        public Brush Color
        {
            // Builds a new brush from the model color on every read.
            get => new SolidColorBrush(PcbHelper.PcbToWpfColor(Model.Color));

            set
            {
                messenger.Send(new IgnoreUpdateLayersNotificationMessage(true));

                // The value must be a SolidColorBrush; any other brush makes the cast throw, after
                // the ignore message (true) has already been sent.
                Model.Color = PcbHelper.WpfToPcbColor(((SolidColorBrush)value).Color);
                messenger.Send(new IgnoreUpdateLayersNotificationMessage(false));

                RaisePropertyChanged(nameof(Color));
            }
        }

        public virtual string Name => Model.Name;

        public bool IsUsed => Model.IsUsed;

        public override string ToString()
        {
            return Name;
        }

        public void Update()
        {
            // Color is raised in a separate call after the three flag properties.
            RaisePropertyChanged(nameof(IsEnabled), nameof(IsSingle), nameof(IsVisible));
            RaisePropertyChanged(nameof(Color));
        }

        public string DisplayableTextForSearch => Name;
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
