/*
 * Drives the primitive defaults options page. Init must run first: it stores the page actions,
 * parameters and provider, captures the initial page state, and builds one tree item per
 * primitive. Items are sorted by caption and shown through a grouped collection view, filtered by
 * unit system when needed. The page-level IsPermanent flag is tracked as a pair of snapshots,
 * initial and current, and their difference plus any item change make up IsModified. Save, load,
 * reset, commit and state-reset operations call into IOptionPageActions and then rebuild or notify
 * the items. Around each view rebuild, SelectedPrimitiveState restores the previous selection by
 * caption.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Designer.InteractiveProperties.Contracts;
using Melnotro.OptionsPages.Service.Extensions;
using Melnotro.OptionsPages.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Forms;
using System.Windows.Input;
using RT_ClientServerInterface;
using View = System.Windows.FrameworkElement;

namespace Melnotro.OptionsPages.Service.ViewModels.PrimitiveDefaults
{
	public class PrimitivesDefaultsViewModel : ViewModelBase, IOptionsViewModel
	{
		private const string DefaultDialogFilter = "Default Settings Files (*.dft)|*.dft";

		private readonly IContentManagementService contentManagementService;
        private readonly IViewManagementService viewManagementService;
		private readonly IViewModelService viewModelService;
		private readonly IPrimitiveDefaultsTreeItemViewModelFactory treeItemFactory;

		private DefaultsPageState initialState;
		private DefaultsPageState currentPageState;

		/// <summary>
		/// Set by Init from the page actions; every method that enumerates or persists primitives
		/// depends on it.
		/// </summary>
		private IDefaultPrimitivesOptionsPageParams primitivesOptionsPageParams;

		private IOptionPageActions optionPageActions;

		private object selectedGroup;
        private IPrimitiveDefaultsTreeItemViewModel selectedPrimitive;
		
		private MeasurementSystem unitSystem;

		/// <summary>
		/// The collection instance is never replaced; InitViewModels clears and refills it.
		/// </summary>
		public ObservableCollection<IPrimitiveDefaultsTreeItemViewModel> Items { get; } = new ObservableCollection<IPrimitiveDefaultsTreeItemViewModel>();

        /// <summary>
        /// Replaced by each InitViewModels call, which is why it has a private setter.
        /// </summary>
        public ICollectionView ItemsView { get; private set; }

        public PrimitivesDefaultsViewModel(IContentManagementService contentManagementService, IViewManagementService viewManagementService,
			IViewModelService viewModelService, IPrimitiveDefaultsTreeItemViewModelFactory treeItemFactory)
		{
            this.contentManagementService = contentManagementService;
            this.viewManagementService = viewManagementService;
			this.viewModelService = viewModelService;
			this.treeItemFactory = treeItemFactory;

			SaveAsCommand = new SimpleCommand(SaveAsExecute, CanSaveAsExecute);
			LoadCommand = new SimpleCommand(LoadExecute, CanLoadExecute);
			ResetAllCommand = new SimpleCommand(ResetAllExecute, CanResetAllExecute);
		}

        public bool IsToolsPanelVisible
        {
            // Reads Provider, so it is only valid after Init.
            get => Provider.IsToolsPanelVisible;
		}

		public object SelectedGroup
		{
			get => selectedGroup;
			set
			{
				selectedGroup = value;
				OnPropertyChanged(nameof(SelectedGroup));
			}
		}

        /// <summary>
        /// Setting this also raises notifications for PropertiesContent and PropertiesName, because
        /// both are derived from the selection.
        /// </summary>
        public IPrimitiveDefaultsTreeItemViewModel SelectedPrimitive
        {
            get => selectedPrimitive;
            set
            {
                selectedPrimitive = value;
                OnPropertyChanged(nameof(PropertiesContent));
                OnPropertyChanged(nameof(PropertiesName));
                OnPropertyChanged(nameof(SelectedPrimitive));
            }
        }

        public View PropertiesContent
        {
            get => selectedPrimitive?.PropertiesContent;
        }

        public string PropertiesName
        {
            // Strips spaces from the caption, so "Arc Tool" becomes "ArcTool"; it is null when
            // nothing is selected.
            get => selectedPrimitive?.PrimitiveCaption?.Replace(" ", string.Empty);
        }

		/// <summary>
		/// True if any item reports a change or the page-level IsPermanent flag differs from its
		/// initial snapshot.
		/// </summary>
		public bool IsModified => Items.Any(i => i.IsModified) || initialState.IsModified(currentPageState);

        /// <summary>
        /// Filtering is needed only when the items span more than one unit system: a mix of Metric
        /// and Imperial gives 2 distinct values, which is more than 1.
        /// </summary>
        public bool NeedSelectUnitSystem => AllowUnitSystemSelection && (Items.Select(u => u.UnitSystem).Distinct().Count() > 1);

        private bool AllowUnitSystemSelection => !(Provider is Proivider.PrimitiveDefaults.PrimitiveDefaultsOptionsHarnessProvider);

		public MeasurementSystem UnitSystem
        {
			get => unitSystem;
			// Notifies and refreshes on every set, even when the value is unchanged, so assigning
			// the same value still rebuilds the view and reselects.
			set
            {
				if (unitSystem != value)
                {
					unitSystem = value;
                }

                OnPropertyChanged(nameof(UnitSystem));
                RefreshView();
            }
		}
		
		private bool FilterByUnitSystem(object o)
		{
			// Objects that are not tree items are rejected, so the view shows only primitives of
			// the current unit system.
			if (!(o is IPrimitiveDefaultsTreeItemViewModel viewModel))
            {
				return false;
            }

			return viewModel.UnitSystem == UnitSystem;
		}

        /// <summary>
        /// Maps 0 to Metric and 1 to Imperial; any other code throws an ArgumentException.
        /// </summary>
        private MeasurementSystem Convert(int measureUnit) => measureUnit switch
        {
            0 => MeasurementSystem.Metric,
            1 => MeasurementSystem.Imperial,
            _ => throw new ArgumentException($"Unknown unit system {measureUnit}")
        };
		
		private MeasurementSystem GetMeasureSystem(IPrimitiveDefaultsItem item)
		{
			// Items that do not report a measure unit count as Imperial.
			MeasurementSystem unitsystem = MeasurementSystem.Imperial;
			if (item is IPrimitiveDefaultItemSupportMeasureUnits supportMeasureUnits)
			{
				unitsystem = Convert(supportMeasureUnits.GetMeasureUnit());
			}

			return unitsystem;
		}
		
		/// <summary>
		/// The sequence is lazy; each call creates new view models through the factory and passes
		/// this page in as the owner.
		/// </summary>
		private IEnumerable<IPrimitiveDefaultsTreeItemViewModel> EnumeratePrimitivesViewModels()
		{
			int count = primitivesOptionsPageParams.GetCount();
			for (int i = 0; i < count; i++)
			{
				IPrimitiveDefaultsItem item = primitivesOptionsPageParams.GetItem(i);
				IPrimitiveDefaultsTreeItemViewModel viewModel = treeItemFactory.Create(item, GetMeasureSystem(item), Provider.ServerName, this);
				yield return viewModel;
			}
		}
		
		private void InitViewModels()
		{
			// Clearing removes the old items from the list, but their PropertyChanged
			// subscriptions are not removed here.
			Items.Clear();
            
			foreach (IPrimitiveDefaultsTreeItemViewModel item in EnumeratePrimitivesViewModels().OrderBy(i => i.PrimitiveCaption))
            {
				item.PropertyChanged += ViewModel_PropertyChanged;
				Items.Add(item);
			}

			// All items are placed in a single custom group named "All", and grouping by
			// PrimitiveGroup is added on top of it.
			ItemsView = new CustomGroupsListCollectionView(Items, new[] { new CustomCollectionViewGroup("All", Items) });
            
            // The filter is applied for a mixed unit system or for the harness provider, which
            // never offers a selection and so is limited to the current system.
            if (NeedSelectUnitSystem || !AllowUnitSystemSelection)
			{
				ItemsView.Filter = FilterByUnitSystem;
			}

			ItemsView.GroupDescriptions.Add(new PropertyGroupDescription(nameof(IPrimitiveDefaultsTreeItemViewModel.PrimitiveGroup)));
			
			RefreshView();
		}
		
		private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only item IsModified changes are forwarded, both to the page parameters and to this
			// page's own IsModified binding.
			if (e.PropertyName == nameof(IsModified))
            {
				primitivesOptionsPageParams.SetIsModified(IsModified);
				OnPropertyChanged(nameof(IsModified));
			}
		}
		
		private void RefreshView()
		{
			// Keeps the selected primitive, by caption, across the refresh, which may regroup or
			// filter the items out from under it.
			using (new SelectedPrimitiveState(this))
			{
				ItemsView.Refresh();
				// Points the group selection at the first group of the rebuilt view, or null if
				// there are none.
				SelectedGroup = ItemsView.Groups.FirstOrDefault();
			}
		}


		public bool IsPermanent
		{
			get => currentPageState.IsPermanent;
			set
			{
				if (currentPageState.IsPermanent != value)
				{
					currentPageState.IsPermanent = value;

					OnPropertyChanged(nameof(IsPermanent));
					OnPropertyChanged(nameof(IsModified));
				}
			}
		}

        /// <summary>
        /// Snapshot of page-level settings; IsModified compares two snapshots field by field.
        /// </summary>
        public class DefaultsPageState
		{
			public bool IsPermanent { get; set; }

			/// <summary>
			/// A single shared instance, so callers clone it before mutating; the IsPermanent
			/// setter changes currentPageState in place.
			/// </summary>
			public static DefaultsPageState Default { get; } = new DefaultsPageState
			{
				IsPermanent = false
			};
			
			public DefaultsPageState Clone() => new DefaultsPageState
			{
				IsPermanent = IsPermanent
			};
			
			public bool IsModified(DefaultsPageState pageState) => pageState.IsPermanent != IsPermanent;
		}
        
        /// <summary>
        /// Captures the selected caption on construction and reselects on Dispose.
        /// </summary>
        public class SelectedPrimitiveState : IDisposable
        {
            private readonly string actualCaption;
            private readonly PrimitivesDefaultsViewModel viewModel;
            public SelectedPrimitiveState(PrimitivesDefaultsViewModel viewModel)
            {
                this.viewModel = viewModel;
                actualCaption = viewModel.SelectedPrimitive?.PrimitiveCaption;
            }

            public void Dispose()
            {
                // Picks the first item with the saved caption, or any item if nothing was
                // selected, restricted to the current unit system when filtering applies. Example:
                // with "Arc" in Metric and Imperial and Metric current, it selects the Metric
                // "Arc"; with no match, it selects null.
                viewModel.SelectedPrimitive = viewModel.Items.FirstOrDefault(i => ((actualCaption == null || i.PrimitiveCaption == actualCaption) && ((i.UnitSystem == viewModel.UnitSystem) || !viewModel.NeedSelectUnitSystem)));
            }
        }

		public ICommand SaveAsCommand { get; }
		public ICommand LoadCommand { get; }
		public ICommand ResetAllCommand { get; }

		private void SaveAsExecute()
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = DefaultDialogFilter;
			// Writes only when the user confirms the dialog.
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				optionPageActions.Save(saveFileDialog.FileName);
			}
		}
		
		private bool CanSaveAsExecute() => true;
		
		private void LoadExecute()
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = DefaultDialogFilter;
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				optionPageActions.Load(openFileDialog.FileName);
				// The view models are rebuilt so they reflect the loaded values, and their
				// modified flags are then cleared so the loaded values count as the new baseline.
				InitViewModels();
				ClearItemsModified();
			}
		}
		
		private bool CanLoadExecute() => true;
		
		private void ResetPrimitivesState()
		{
			// The stored values are reset first, then the view models are rebuilt to show them.
			optionPageActions.ResetToDefault();
			InitViewModels();
		}
		
		private void ResetAllExecute()
		{
			// The selection is restored by caption after the item instances are replaced.
			using (new SelectedPrimitiveState(this))
			{
				ResetPrimitivesState();
				InitViewModels();
				OnPropertyChanged(nameof(IsModified));
			}
		}
		
		private bool CanResetAllExecute() => true;

		public IOptionsPageProvider Provider { get; private set; }
		
		/// <summary>
		/// Must be called before any other member that touches Provider, parameters or Items.
		/// </summary>
		public void Init(IOptionPageActions optionPageActions, IOptionsPageProvider provider)
		{
			this.optionPageActions = optionPageActions;
			primitivesOptionsPageParams = (IDefaultPrimitivesOptionsPageParams)optionPageActions.GetOptionPageParams();
            Provider = provider;
            // The backing field is set directly, so no notification or view refresh runs before
            // ItemsView exists.
            unitSystem = provider.DefaultMeasurementSystem;

			optionPageActions.SetInitialState();
			SetInitialPageState();
			InitViewModels();
		}
		
		public void ClearItemsModified()
        {
			foreach (IPrimitiveDefaultsTreeItemViewModel item in Items)
            {
				item.ClearModified();
			}

            OnPropertyChanged(nameof(IsModified));
		}

		public void ResetContentCache()
		{
			// Clearing the selection inside the block makes Dispose set it again, which raises
			// PropertiesContent twice so the view reloads the reset content.
			using (new SelectedPrimitiveState(this))
			{
				foreach (IPrimitiveDefaultsTreeItemViewModel item in Items)
                {
					item.ResetContent();
				}

                SelectedPrimitive = null;
            }
		}

		public void SetDefaultState()
        {
			ResetPrimitivesState();
			ClearItemsModified();
            // Writes the current IsPermanent value to the parameters before the page snapshot is
            // reset to the default of false.
            primitivesOptionsPageParams.SetIsPermanent(currentPageState.IsPermanent);
			// initialState is left unchanged, so if it was permanent, IsModified becomes true
			// after the reset.
			currentPageState = DefaultsPageState.Default.Clone();
			
			OnPropertyChanged(nameof(IsPermanent));
			OnPropertyChanged(nameof(IsModified));
		}

		public void CommitChanges()
        {
			// The current state becomes the new baseline, so IsModified turns false for the page
			// flag.
			initialState = currentPageState.Clone();

            primitivesOptionsPageParams.SetIsPermanent(currentPageState.IsPermanent);

            foreach (IPrimitiveDefaultsTreeItemViewModel item in Items)
			{
				item.ApplyChanges();
			}

			OnPropertyChanged(nameof(IsPermanent));
			OnPropertyChanged(nameof(IsModified));
		}

		public void Invaildate()
		{
			OnPropertyChanged(nameof(IsPermanent));
			OnPropertyChanged(nameof(IsModified));
			SelectedPrimitive?.Invalidate();
		}

		/// <summary>
		/// Makes the current values the baseline for the page actions, every item and the page
		/// flag, then refreshes the bindings.
		/// </summary>
		public void SetStateControls()
		{
			optionPageActions.SetInitialState();

			foreach (IPrimitiveDefaultsTreeItemViewModel item in Items)
            {
				item.SetInitialState();
			}
			SetInitialPageState();

			Invaildate();
		}

		public void SetInitialPageState()
		{
			initialState = GetPageState();
			currentPageState = initialState.Clone();
		}

        /// <summary>
        /// Builds a new snapshot from the stored parameters each time it is called.
        /// </summary>
        public DefaultsPageState GetPageState() => new DefaultsPageState
		{
			IsPermanent = primitivesOptionsPageParams.GetIsPermanent(),
		};
	}
}
