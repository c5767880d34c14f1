/*
 * Exposes a MechanicalLayerModel to the board configuration tree and editors, reading most values
 * straight from the model and writing edits back to it. Most setters send
 * IgnoreUpdateLayersNotificationMessage(true) before they change the model and (false) after, then
 * raise their own PropertyChanged. The kind setter keeps the board's route tool path and the
 * model's sheet link in step with the chosen kind. It then asks the owning
 * BoardConfigurationViewModel to refresh the available kinds.
 */
using System.Linq;
using System.Windows.Media;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Helpers;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;
using Melnotro.Pcb.Common.Helpers;
using RT_PCB;
using DevExpress.Mvvm;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels.Messages;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels
{
    public class MechanicalLayerViewModel : LayerViewModelBase<MechanicalLayerModel>, ILayerTreeItem, ILayerTreeItemEditor, IFilterableLayer, ILayerViewModel
    {
        private readonly BoardConfigurationViewModel configViewModel;
        private readonly IMessenger messenger;

        public MechanicalLayerViewModel(BoardConfigurationViewModel configViewModel, MechanicalLayerModel model, IMessenger messenger)
            : base(model)
        {
            this.configViewModel = configViewModel;
            this.messenger = messenger;
        }

        public bool IsEnabled
        {
            get { return Model.IsToggleAllowed; }
        }

        public bool IsVisible
        {
            get => Model.IsVisible;
            set
            {
                // After the helper applies the visibility, a VisibilityChangedMessage carrying
                // this layer is sent to other listeners.
                LayerChangeNotificationsHelper.SetVisibility(value, this, messenger);
                RaisePropertyChanged("IsVisible");
                messenger.Send(new VisibilityChangedMessage(this));
            }
        }

        public Brush Color
        {
            get { return new SolidColorBrush(PcbHelper.PcbToWpfColor(Model.Color)); }
            set
            {
                messenger.Send(new IgnoreUpdateLayersNotificationMessage(true));
                // The value must be a SolidColorBrush; its colour is converted to the PCB colour
                // format before it is stored.
                Model.Color = PcbHelper.WpfToPcbColor((value as SolidColorBrush).Color);
                messenger.Send(new IgnoreUpdateLayersNotificationMessage(false));
                RaisePropertyChanged("Color");
            }
        }

        public string ViewName
        {
            get
            {
                // An undefined kind shows the plain name, and a name equal to the kind description
                // shows once. Otherwise the description follows in parentheses, as in "Mech 5
                // (description)".
                if (MechLayerKind == TMechanicalLayerKind.mlUndefined)
                {
                    return Model.Name;
                }
                else if (Name == LayerKindHelper.GetMechanicalLayerKindDescription(MechLayerKind))
                {
                    return Name;
                }

                return Model.Name + " (" + LayerKindHelper.GetMechanicalLayerKindDescription(Model.MechLayerKind) + ")";
            }
        }

        public string Name
        {
            get { return Model.Name; }
            set
            {
                messenger.Send(new IgnoreUpdateLayersNotificationMessage(true));
                Model.Name = value;
                messenger.Send(new IgnoreUpdateLayersNotificationMessage(false));
                RaisePropertyChanged("Name");
            }
        }

        public bool IsDefaultName
        {
            get { return Name == LayerNameGeneratorHelper.GetLayerDefaultName(ShortName); }
        }

        public TMechanicalLayerKind MechLayerKind
        {
            get
            {
                // The route tool path flag takes precedence over the sheet link, and both override
                // the kind stored in the model.
                if (IsRouteToolPath)
                {
                    return TMechanicalLayerKind.mlRouteToolPath;
                }

                if (IsLinkedToSheet)
                {
                    return TMechanicalLayerKind.mlSheet;
                }

                return Model.MechLayerKind;
            }
            set
            {
                messenger.Send(new IgnoreUpdateLayersNotificationMessage(true));

                // Renames only when the name is the default for the short name or equals the
                // current kind's description, so custom names survive; mlUndefined never renames.
                if (IsDefaultName || Name == LayerKindHelper.GetMechanicalLayerKindDescription(Model.MechLayerKind))
                {
                    if (value != TMechanicalLayerKind.mlUndefined)
                    {
                        Model.Name = LayerKindHelper.GetMechanicalLayerKindDescription(value);
                    }
                }

                // These checks read the flags before the new kind is stored. Leaving the route
                // tool path kind re-enables the model and clears the board's tool path, and
                // leaving the sheet kind re-enables it and removes the sheet link.
                if (IsRouteToolPath && value != TMechanicalLayerKind.mlRouteToolPath)
                {
                    var boardModel = configViewModel.GetConfigurationModel();
                    Model.IsEnabled = true;
                    boardModel.ClearLayerToolPath();
                }

                if (IsLinkedToSheet && value != TMechanicalLayerKind.mlSheet)
                {
                    Model.IsEnabled = true;
                    Model.IsLinkedToSheet = false;
                }

                Model.MechLayerKind = value;

                // Entering either kind sets the matching link again, so the flags read by the
                // getter agree with the stored kind.
                if (Model.MechLayerKind == TMechanicalLayerKind.mlRouteToolPath)
                {
                    configViewModel.GetConfigurationModel().SetLayerToolPath(Model);
                }

                if (Model.MechLayerKind == TMechanicalLayerKind.mlSheet)
                {
                    Model.IsLinkedToSheet = true;
                }

                messenger.Send(new IgnoreUpdateLayersNotificationMessage(false));
                configViewModel.UpdateAvailableMechLayerKinds(null);
                RaisePropertyChanged("MechLayerKind");
                RaisePropertyChanged("ShortName");
            }
        }

        public bool IsSingle
        {
            get { return Model.IsSingle; }
            set
            {
                messenger.Send(new IgnoreUpdateLayersNotificationMessage(true));
                Model.IsSingle = value;
                messenger.Send(new IgnoreUpdateLayersNotificationMessage(false));
                RaisePropertyChanged("IsSingle");
            }
        }

        public string ShortName
        {
            get { return Model.ShortName; }
            // This setter writes the model without messages or change notification.
            set { Model.ShortName = value; }
        }

        public int LayerNumber
        {
            get { return Model.IndexInFamily; }
        }

        public string ViewShortName
        {
            get { return Model.ViewShortName; }
        }

        public string MechLayerKindName
        {
            get
            {
                // Null when no entry in AllMechLayerKinds matches the effective kind.
                var mechLayerKindLookupItem = configViewModel.AllMechLayerKinds.FirstOrDefault(x => x.LayerKind == MechLayerKind);
                return mechLayerKindLookupItem?.LayerKindName;
            }
        }

        public uint Id { get { return Model.Id; } }

        public bool IsInPair { get { return Model.IsInPair; } }

        public bool IsRouteToolPath { get { return Model.IsRouteToolPath; } }

        public bool IsLinkedToSheet { get { return Model.IsLinkedToSheet; } }

        /// <summary>
        /// Layers that are in a pair are left out of the mechanical list and reported as hidden.
        /// </summary>
        public bool IsInMechanicalList { get { return !IsInPair; } }

        public bool IsUsed { get { return Model.IsUsed; } }

        public bool CanDisable { get { return !IsUsed; }}

        /// <summary>
        /// The NUL separator keeps a search term from matching across the end of the name and the
        /// start of the short name.
        /// </summary>
        public string DisplayableTextForSearch { get { return Name + "\0" + ShortName; } }

        public override string ToString()
        {
            return Name;
        }

        public void Update()
        {
            // Raises change notifications for every property, so bindings read the model again
            // after it changes outside these setters.
            RaiseAllPropertiesChanged();
        }

        #region Editing

        private bool inEditMode;

        public bool InEditMode
        {
            get
            {
                return inEditMode;
            }
            set
            {
                inEditMode = value;
                RaisePropertyChanged("InEditMode");
            }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool IsHidden { get { return IsInPair; } }
        #endregion
    }
}
