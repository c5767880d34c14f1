/*
 * Base class for top and bottom layer view models; each subclass supplies only the qualifier word.
 * When the model is an EmptyLayerModel, every setter returns at once, the color shows as
 * transparent and visibility cannot be changed. Writes to the model are bracketed by
 * IgnoreUpdateLayersNotificationMessage, and a visibility change is broadcast as
 * VisibilityChangedMessage. The qualifier properties split a name such as "Top Overlay" into the
 * qualifier and the rest, and build it back.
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
    /// View model for Top / Bottom Layer viewmodel
    /// </summary>
    public abstract class PairLayerViewModel : LayerViewModelBase<LayerModel>, ILayerViewModel
    {
        private readonly IMessenger messenger;

        /// <summary>
        /// The qualifier that denotes a layer is a top or bottom layer
        /// </summary>
        protected abstract string TopOrBottomQualifier { get; }
        
        protected PairLayerViewModel(LayerModel model, IMessenger messenger)
            : base(model)
        {
            this.messenger = messenger;
        }

        /// <summary>
        /// An empty model fills a slot with no real layer; the setters below check this first.
        /// </summary>
        public bool IsEmptyModel => Model is EmptyLayerModel;

        public bool IsEnabled => Model.IsToggleAllowed;

        public bool IsVisible
        {
            get => Model.IsVisible;
            set
            {
                if (IsEmptyModel)
                {
                    return;
                }

                // The helper applies the change; the local raise and the broadcast follow.
                LayerChangeNotificationsHelper.SetVisibility(value, this, messenger);

                RaisePropertyChanged(nameof(IsVisible));
                messenger.Send(new VisibilityChangedMessage(this));
            }
        }

        public bool CanChangeVisibility => !IsEmptyModel;

        public Brush Color
        {
            // Empty slots show as transparent; other layers get a new brush converted from the
            // model color on each read.
            get => (IsEmptyModel) ? Brushes.Transparent : new SolidColorBrush(PcbHelper.PcbToWpfColor(Model.Color));

            set
            {
                if (IsEmptyModel)
                {
                    return;
                }

                messenger.Send(new IgnoreUpdateLayersNotificationMessage(true));
                
                // The value must be a SolidColorBrush; any other brush makes the cast throw.
                Model.Color = PcbHelper.WpfToPcbColor(((SolidColorBrush)value).Color);

                messenger.Send(new IgnoreUpdateLayersNotificationMessage(false));

                RaisePropertyChanged(nameof(Color));
            }
        }

        /// <summary>
        /// ViewShortName, ShortName and LayerNumber come only from mechanical models; other models
        /// give an empty string or 0.
        /// </summary>
        public string ViewShortName => (Model as MechanicalLayerModel)?.ViewShortName ?? string.Empty;

        public string ShortName => (Model as MechanicalLayerModel)?.ShortName ?? string.Empty;

        public int LayerNumber => (Model is MechanicalLayerModel mechanicalLayerModel)
            ? mechanicalLayerModel.IndexInFamily
            : default;
        
        public uint Id => Model.Id;

        public string Name
        {
            get => Model.Name;
            set
            {
                if (IsEmptyModel)
                {
                    return;
                }

                Model.Name = value;
                RaisePropertyChanged(nameof(Name));
            }
        }
        
        public bool IsSingle
        {
            get => Model.IsSingle;
            set
            {
                if (IsEmptyModel)
                {
                    return;
                }

                messenger.Send(new IgnoreUpdateLayersNotificationMessage(true));
                Model.IsSingle = value;
                messenger.Send(new IgnoreUpdateLayersNotificationMessage(false));

                RaisePropertyChanged(nameof(IsSingle));
            }
        }

        /// <summary>
        /// A null model gives false.
        /// </summary>
        public bool IsMechanical => Model?.IsMechanical ?? false;

        /// <summary>
        /// The match is case-sensitive and checks only the whole qualifier word at either end.
        /// </summary>
        private bool StartsWithQualifier => Name.StartsWith(TopOrBottomQualifier);
        
        private bool EndsWithQualifier => Name.EndsWith(TopOrBottomQualifier);

        public bool HasQualifier => StartsWithQualifier || EndsWithQualifier;

        public string NameWithoutQualifier
        {
            // Checks the start first. With qualifier "Top": "Top Overlay" becomes "Overlay",
            // "Overlay Top" becomes "Overlay", and "Overlay" stays unchanged.
            get => StartsWithQualifier
                ? Name.Substring(TopOrBottomQualifier.Length).TrimStart()
                : EndsWithQualifier
                    ? Name.Substring(0, Name.Length - TopOrBottomQualifier.Length).TrimEnd()
                    : Name;

            set
            {
                // Keeps the qualifier at the end only if the current name ends with it; otherwise
                // it goes in front. For example, "Overlay" set to "Paste" becomes "Top Paste". On
                // an empty model the Name setter ignores the value, but the change is still
                // raised.
                Name = EndsWithQualifier
                    ? $"{value} {TopOrBottomQualifier}"
                    : $"{TopOrBottomQualifier} {value}";

                RaisePropertyChanged(nameof(NameWithoutQualifier));
            }
        }

        public bool IsUsed => Model.IsUsed;

        public override string ToString()
        {
            // Non-mechanical layers return an empty string here.
            return ViewShortName;
        }

        public void Update()
        {
            // Color is not re-raised here.
            RaisePropertyChanged(nameof(IsEnabled), nameof(IsSingle), nameof(IsVisible));
        }
    }
}
