/*
 * Base view model for one reuse item shown in the panel. The constructor sorts the item's models
 * into schematic and PCB snippet view models and builds one PCB document option per PCB model. It
 * shows the first schematic model, or else the first PCB model, and sets up the commands and the
 * place menu. Derived classes supply placing, deleting, properties and CanPlace. ShowSchSnippet
 * and ShowPcbSnippet act as a radio pair that swaps CurrentModel. SelectedPCBOption changes the
 * shown PCB model only while the PCB view is active.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.DesignReuse.Contracts.Interfaces;
using Melnotro.DesignReuse.Contracts.Interfaces.DataProviders;
using Melnotro.DesignReuse.Contracts.Interfaces.Models;
using Melnotro.DesignReuse.Contracts.Models;
using Melnotro.DesignReuse.UI.Old.Properties;
using System.Linq;
using DXP;
using RT_ClientServerInterface;

namespace Melnotro.DesignReuse.UI.ViewModels
{
    public abstract class BaseReuseItemViewModel : NotifyPropertyChangedBase
    {
        private List<Control> menuItems;
        private SnippetViewModel currentModel;
        private bool showPCBSnippet;
        /// <summary>
        /// Starts true, so the schematic toggle reads as selected before either toggle is ever set.
        /// </summary>
        private bool showSCHSnippet = true;
        private bool isZoomedViewMode;
        private bool isActiveItem;
        /// <summary>
        /// Filled in the constructor with one option per PCB model, in the order of
        /// ReuseItem.ModelList.
        /// </summary>
        private ObservableCollection<PCBDocumentOption> pcbOptionsCollection = new();
        /// <summary>
        /// Holds the first PCB option found in the constructor, and stays null when the item has no
        /// PCB models.
        /// </summary>
        private PCBDocumentOption selectedPcbOption;
        private bool isShowList;

        public BaseReuseItemViewModel(IReuseItem reuseItem, IReuseItemsProvider dataProvider)
        {
            // All commands are created before ReloadPlaceReuseBlockCommands runs at the end of the
            // constructor, because the menu items take these command instances.
            PlaceAsSnippetCommand = new SimpleCommand(PlaceAsSnippet, CanPlace);
            PlaceAsBlockCommand = new SimpleCommand(PlaceAsBlock, CanPlaceAsBlock);
            DeleteCommand = new SimpleCommand(Delete);
            ToogleViewSizeCommand = new SimpleCommand(() => { IsZoomedViewMode = !IsZoomedViewMode; });
            PropertiesCommand = new SimpleCommand(ShowProperties);
            ToggleShowListCommand = new SimpleCommand(ToggleShowList);

            AddPlaceReuseBlockCommands = new ObservableCollection<MenuItem>();

            ReuseItem = reuseItem;
            DataProvider = dataProvider;

            PcbModelList = new List<SnippetViewModel>();
            SchModelList = new List<SnippetViewModel>();

            // The switch handles only schematic and PCB models, so models of any other kind get no
            // view model and are skipped.
            foreach (ISnippet model in ReuseItem.ModelList)
            {
                switch (model.Kind)
                {
                    case TReuseModelKind.TSchematic:
                        SchModelList.Add(new SnippetViewModel(model, dataProvider));
                        break;

                    case TReuseModelKind.TPCBModel:
                        // Each PCB option gets the same item-level revision id, which is empty
                        // when the item is not an IServerObject.
                        string revisionId = (ReuseItem as IServerObject)?.RevisionId ?? string.Empty;
                        PCBDocumentOption pcbOption = new()
                        {
                            ReuseItemRevisionId = revisionId
                        };
                        SnippetViewModel snippet = new SnippetViewModel(model, dataProvider);
                        pcbOption.ItemModel = snippet;
                        PcbModelList.Add(snippet);
                        pcbOptionsCollection.Add(pcbOption);
                        // Only the first PCB model becomes the initial selection; later ones are
                        // just added to the options.
                        if (selectedPcbOption == null)
                        {
                            selectedPcbOption = pcbOption;
                        }
                        break;
                }
            }

            // Schematic is preferred for the first view; with no models at all, FirstOrDefault
            // leaves CurrentModel null.
            if (SchModelList.Count > 0)
            {
                CurrentModel = SchModelList.FirstOrDefault();
            }
            else
            {
                CurrentModel = PcbModelList.FirstOrDefault();
            }

            IsShowList = false;
            MenuItems = new List<Control>();
            ReloadPlaceReuseBlockCommands();
        }

        protected abstract bool CanPlace();

        protected abstract void PlaceAsSnippet();

        protected abstract void PlaceAsBlock();

        protected abstract void Delete();

        protected abstract void ShowProperties();

        #region Properties

        public IReuseItem ReuseItem { get; }

        public IReuseItemsProvider DataProvider { get; }

        public string Name => ReuseItem?.Name;

        /// <summary>
        /// Fallback order: no item gives empty; an item's own non-empty Description wins; otherwise
        /// text is composed from which model kinds exist. For example, 2 schematic and 1 PCB model
        /// give the PCB and schematic texts joined by " + ", then the design elements text. Only
        /// schematic models give the schematic text plus the design elements text, and an item with
        /// no models gives empty.
        /// </summary>
        public string Description
        {
            get
            {
                if (ReuseItem is null)
                {
                    return string.Empty;
                }

                if (!string.IsNullOrEmpty(ReuseItem.Description))
                {
                    return ReuseItem.Description;
                }

                if (SchModelList.Count > 0 && PcbModelList.Count > 0)
                {
                    return $"{Strings.PCBDescription} + {Strings.SchematicDescription} {Strings.DesignElemetsDescription}";
                }
                else if (SchModelList.Count == 0 || PcbModelList.Count == 0)
                {
                    if (SchModelList.Count > 0)
                    {
                        return Strings.SchematicDescription + " " + Strings.DesignElemetsDescription;
                    }
                    else if (PcbModelList.Count > 0)
                    {
                        return Strings.PCBDescription + " " + Strings.DesignElemetsDescription;
                    }
                }

                return string.Empty;
            }
        }

        public string Revision
        {
            get
            {
                if (ReuseItem is null)
                {
                    return string.Empty;
                }

                // ToShortDateString formats with the current culture, so the date part of Revision
                // varies by locale.
                string date = ReuseItem.ModifiedDate.ToShortDateString();

                // For revision id "A" this yields "Rev. A at " plus the short date; an empty id
                // still produces the "Rev." prefix, which is why IsRevisionVisible checks the id
                // separately.
                return "Rev. " + RevisionId() + " at " + date;
            }
        }

        /// <summary>
        /// Gives the modified date as an OLE Automation number, for example noon on 1 Jan 1900 is
        /// 2.5; 0 when there is no item.
        /// </summary>
        public double LastModifiedDate => ReuseItem?.ModifiedDate.ToOADate() ?? 0;

        public string CreatedByName
        {
            get
            {
                if (string.IsNullOrEmpty(ReuseItem?.CreatedByName))
                {
                    return string.Empty;
                }

                return Strings.CreateBy + " " + ReuseItem.CreatedByName;
            }
        }

        public bool IsRevisionVisible => !string.IsNullOrEmpty(RevisionId());
        public bool IsCreatedByVisible => !string.IsNullOrEmpty(CreatedByName);

        /// <summary>
        /// With both model kinds, or with none, IsSingleModel is false, so an empty item also
        /// reports TDesignBundle. For example, 0 schematic and 0 PCB give bundle, 0 schematic and 1
        /// PCB give TPCBModel.
        /// </summary>
        public TReuseModelKind Kind
        {
            get
            {
                if (!IsSingleModel)
                {
                    return TReuseModelKind.TDesignBundle;
                }

                if (PcbModelList?.Count > 0)
                {
                    return TReuseModelKind.TPCBModel;
                }

                return TReuseModelKind.TSchematic;
            }
        }

        public List<SnippetViewModel> PcbModelList { get; }

        public List<SnippetViewModel> SchModelList { get; }

        /// <summary>
        /// The exclusive-or is true only when exactly one of the two lists has models.
        /// </summary>
        public bool IsSingleModel => (PcbModelList.Count > 0) ^ (SchModelList.Count > 0);

        public bool IsZoomedViewMode
        {
            get
            {
                return isZoomedViewMode;
            }
            set
            {
                Set(ref isZoomedViewMode, value);
            }
        }

        public bool IsActiveItem
        {
            get
            {
                return isActiveItem;
            }
            set
            {
                Set(ref isActiveItem, value);
            }
        }

        public SnippetViewModel CurrentModel
        {
            get
            {
                return currentModel;
            }

            set
            {
                Set(ref currentModel, value);
            }
        }

        public List<Control> MenuItems
        {
            get
            {
                return menuItems;
            }

            set
            {
                Set(ref menuItems, value);
            }
        }

        public bool ShowSchSnippet
        {
            get
            {
                return showSCHSnippet;
            }

            set
            {
                // Setting false is ignored, so the toggle can only be switched off by selecting
                // the other kind, as with radio buttons.
                if (!value)
                {
                    return;
                }

                if (SetCurrentModel(TReuseModelKind.TSchematic))
                {
                    // Both backing fields change together, and the explicit name raises the change
                    // notice for the opposite property as well.
                    Set(ref showSCHSnippet, true);
                    Set(ref showPCBSnippet, false, nameof(ShowPcbSnippet));
                }
            }
        }

        public bool ShowPcbSnippet
        {
            get
            {
                return showPCBSnippet;
            }

            set
            {
                if (!value)
                {
                    return;
                }

                if (SetCurrentModel(TReuseModelKind.TPCBModel))
                {
                    Set(ref showPCBSnippet, true);
                    Set(ref showSCHSnippet, false, nameof(ShowSchSnippet));
                }
            }
        }

        public ObservableCollection<MenuItem> AddPlaceReuseBlockCommands { get; }

        public ICommand PlaceAsSnippetCommand { get; }

        public ICommand PlaceAsBlockCommand { get; }

        public ICommand DeleteCommand { get; }

        public ICommand ToogleViewSizeCommand { get; }

        public ICommand PropertiesCommand { get; }

        public ICommand ToggleShowListCommand { get; }
        #endregion

        #region Helper Methods

        /// <summary>
        /// PCB uses the currently selected option's model rather than the first PCB model, while
        /// schematic always uses the first schematic model. The method reads selectedPcbOption and
        /// SchModelList[0] directly, so the requested kind must have at least one model. Any other
        /// kind returns false and leaves CurrentModel unchanged.
        /// </summary>
        private bool SetCurrentModel(TReuseModelKind reuseModelKind)
        {
            if (reuseModelKind == TReuseModelKind.TPCBModel)
            {
                CurrentModel = selectedPcbOption.ItemModel;
                return true;
            }
            else if (reuseModelKind == TReuseModelKind.TSchematic)
            {
                CurrentModel = SchModelList[0];
                return true;
            }

            return false;
        }
        #endregion

        public ObservableCollection<PCBDocumentOption> PCBOptions => pcbOptionsCollection;

        /// <summary>
        /// The PCB option picker is offered only when the item has both schematic and PCB models.
        /// </summary>
        public bool PCBOptionsSelectable => PcbModelList.Count > 0 && SchModelList.Count > 0;

        public PCBDocumentOption SelectedPCBOption
        {
            get { return selectedPcbOption; }

            // A null value is ignored. The choice is stored even while the schematic view is
            // shown, so a later switch to PCB shows this option's model.
            set
            {
                if (value != null)
                {
                    selectedPcbOption = value;
                    // The view is swapped only when the PCB view is already active, so picking an
                    // option never switches away from the schematic view.
                    if (showPCBSnippet && SetCurrentModel(TReuseModelKind.TPCBModel))
                    {
                        Set(ref showPCBSnippet, true);
                        Set(ref showSCHSnippet, false, nameof(ShowSchSnippet));
                    }

                    // The field is assigned directly rather than through Set, so the change is
                    // raised here by hand.
                    OnPropertyChanged(nameof(SelectedPCBOption));
                }
            }
        }

        public bool IsShowList
        {
            get { return isShowList; }

            set
            {
                Set(ref isShowList, value);
            }
        }

        private void ToggleShowList()
        {
            IsShowList = !IsShowList;
        }

        /// <summary>
        /// Place as block also needs the active document to be a schematic, on top of the derived
        /// class's CanPlace rule.
        /// </summary>
        private bool CanPlaceAsBlock()
        {
            return CanPlace() && IsInSchematicContext;
        }

        private void ReloadPlaceReuseBlockCommands()
        {
            // Clearing first keeps repeated reloads from adding the two menu entries twice.
            AddPlaceReuseBlockCommands.Clear();

            AddPlaceReuseBlockCommands.Add(new MenuItem()
            {
                Header = Resources.PlaceText,
                Command = PlaceAsSnippetCommand,
            });

            AddPlaceReuseBlockCommands.Add(new MenuItem()
            {
                Header = Resources.PlaceAsBlockText,
                Command = PlaceAsBlockCommand,
            });
        }

        /// <summary>
        /// Reads the current view's owner document kind on each call; a missing view or document
        /// makes the chain null, which compares unequal to "SCH" and gives false.
        /// </summary>
        public bool IsInSchematicContext => System.String.Equals(GlobalVars.Client.GetCurrentView()?.GetOwnerDocument()?.GetKind(), "SCH");

        private string RevisionId()
        {
            // Empty when the item is not an IServerObject or has no revision id, which hides the
            // revision line.
            return (ReuseItem as IServerObject)?.RevisionId ?? string.Empty;
        }
    }
}
