/*
 * Lets the user pick a source library component and choose which of its parameter values to push
 * onto chosen variants. Initialize records the variant component and the names of its non-Part
 * parameters. AddVariants registers variant rows and recomputes difference flags whenever a row is
 * checked or unchecked. Choosing a source fills Items with the matching parameters and flags those
 * whose values differ. The apply command raises ChangesApplied, and handlers then read
 * GetAffectedParameters and GetAffectedVariants.
 */
using Melnotro.Controls.Wpf;
using Melnotro.VariantManager.Contracts.DataModel.Enums;
using Melnotro.VariantManager.Contracts.DataModel.Objects;
using Melnotro.VariantManager.Contracts.DataModel.Primitives.LibraryComponent;
using Melnotro.VariantManager.Contracts.Repositories;
using Melnotro.VariantManager.Contracts.ViewModels;
using Melnotro.VariantManager.UI.Infrastructure.ViewModels;
using Melnotro.VariantManager.UI.ViewModels.Common;
using Melnotro.VariantManager.UI.ViewModels.Parameters.Delegates;
using global::Infrastructure.Messaging.Interfaces;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Melnotro.VariantManager.UI.Properties;
using Resources = Melnotro.VariantManager.UI.Properties.Resources;

namespace Melnotro.VariantManager.UI.ViewModels.Parameters
{
    public sealed class UpdateVariantsParametersViewModel : BaseItemsViewModel<ParameterSelectorViewModel>, IDialogViewModel
    {
        /// <summary>
        /// Raised only by ApplyChangesCommand and carries no data.
        /// </summary>
        public event EventHandler ChangesApplied;

        /// <summary>
        /// Set by Initialize; its variant-to-part mapping and component parameters are the baseline
        /// for the difference flags.
        /// </summary>
        private IVariantComponent currentVariantComponent;
        private readonly IVariantManagerRepository repository;
        /// <summary>
        /// Holds the names of the current component's non-Part parameters and filters which source
        /// parameters are listed; names match ignoring case, so "Tolerance" matches "TOLERANCE".
        /// </summary>
        private readonly HashSet<string> availableParameters = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public ObservableCollectionEx<VariantSelectorItemViewModel> Variants { get; } = new();
        public UpdateVariantsParametersViewModel(IVariantManagerRepository repository, IMessenger messenger) : base(messenger)
        {
            this.repository = repository;
        }

        public override void Initialize(object options = null)
        {
            // Options of any other type give null, which leaves the name set as it was and keeps
            // the source's parameters from being added to it.
            currentVariantComponent = options as IVariantComponent;

            if (currentVariantComponent?.Component?.Parameters != null && currentVariantComponent.Component.Parameters.Count > 0)
            {
                foreach (var parameter in currentVariantComponent.Component.Parameters)
                {
                    if (parameter.Type == VariantParameterType.Part)
                        continue;

                    availableParameters.Add(parameter.Name);
                }
            }

            base.Initialize(options);
        }

        /// <summary>
        /// Built fresh on each read, so GetParamsByComponentInfo raises its change notification
        /// after both source properties are set.
        /// </summary>
        public string ParameterSourceDescription => string.Format(Resources.UpdateParametersView_Parameters_Header,
            SourceComponentDesignator, SourceLibrary);

        public string SourceComponentDesignator { get; private set; }

        public string SourceLibrary { get; private set; }


        private ICommand replaceSourceComponentCommand;
        /// <summary>
        /// Created on first read and reused afterwards.
        /// </summary>
        public ICommand ReplaceSourceComponentCommand => replaceSourceComponentCommand
                                                         ?? (replaceSourceComponentCommand = new SimpleCommand(ReplaceSourceComponent));

        private ICommand applyChangesCommand;
        public ICommand ApplyChangesCommand => applyChangesCommand
                                               ?? (applyChangesCommand = new SimpleCommand(OnApplyChanges));

        private void ReplaceSourceComponent()
        {
            // The search result may be null, which the next call treats as no change.
            var selected = repository.ShowComponentSearch(currentVariantComponent);

            GetParamsByComponentInfo(selected);
        }

        public void GetParamsByComponentInfo(ILibraryComponentInfo selectedComponentInfo)
        {
            if (selectedComponentInfo == null)
                return;

            // Old source rows are dropped before the new source's parameters are listed.
            Items.Clear();

            if (selectedComponentInfo != null)
            {
                // Managed components are named by vault ID and footprint; unmanaged ones by the
                // library file name and design item ID.
                if (selectedComponentInfo.IsManaged)
                {
                    SourceLibrary = selectedComponentInfo.ManagedComponent.VaultHRID;
                    SourceComponentDesignator = selectedComponentInfo.ManagedComponent.FootprintName;
                }
                else
                {
                    SourceLibrary = System.IO.Path.GetFileName(selectedComponentInfo.UnmanagedComponent.LibraryIdentifier);
                    SourceComponentDesignator = selectedComponentInfo.UnmanagedComponent.DesignItemID;
                }
            }

            // Only names present on the current component are listed, so a source parameter the
            // component lacks never appears.
            foreach (var parameter in repository.GetParametersFromComponentInfo(selectedComponentInfo))
            {
                if (availableParameters.Contains(parameter.Key))
                    Items.Add(new ParameterSelectorViewModel(parameter.Key, parameter.Value));
            }
            // New rows start without difference flags, so they are computed before the header
            // refresh.
            CheckNewPropertiesWithOrigin();

            OnPropertyChanged(nameof(ParameterSourceDescription));
        }

        private void OnCheckedVariantChanged(object sender, bool e)
        {
            CheckNewPropertiesWithOrigin();
        }

        /// <summary>
        /// Sets each row's flag from the variants. For a mapped variant, the part's value, or else
        /// the component's, is compared ignoring case; a mismatch sets the flag. Example: row "10k"
        /// against a part holding "10K" matches and is skipped. A null part or missing parameter is
        /// skipped too.
        /// </summary>
        public void CheckNewPropertiesWithOrigin()
        {
            foreach (var parameter in Items)
            {
                parameter.IsDifferentFromOrigin = false;

                foreach (var variant in Variants)
                {
                    var itemVariant = variant.DataModel;

                    if (currentVariantComponent.VariantToPartMapping.ContainsKey(itemVariant))
                    {
                        var variantValue = currentVariantComponent.VariantToPartMapping[itemVariant];

                        if (variantValue is null)
                            continue;

                        var param = variantValue.GetParameterByName(parameter.Name) 
                            ?? currentVariantComponent.Component.GetParameterByName(parameter.Name);
                        if (param == null || string.Equals(param.Value, parameter.Value, StringComparison.OrdinalIgnoreCase))
                            continue;

                        parameter.IsDifferentFromOrigin = true;
                        break;
                    }

                    // Reached only for variants with no part mapping, since every mapped path
                    // continues or breaks; checking such a variant flags the row.
                    if (variant.IsChecked)
                    {
                        parameter.IsDifferentFromOrigin = true;
                        break;
                    }
                }
            }
        }

        public Dictionary<string, string> GetAffectedParameters()
        {
            // Only rows that are both checked and flagged are returned, keyed by parameter name.
            return Items.Where((ParameterSelectorViewModel param) => param.IsChecked && param.IsDifferentFromOrigin).ToDictionary((ParameterSelectorViewModel model) => model.Name, (ParameterSelectorViewModel model) => model.Value);
        }

        private void OnApplyChanges()
        {
            ChangesApplied?.Invoke(this, EventArgs.Empty);
        }

        public void AddVariants(VariantSelectorItemViewModel variant)
        {
            Variants.Add(variant);
            // Checking or unchecking a variant recomputes every row's flag.
            variant.IsCheckedChanged += OnCheckedVariantChanged;
        }


        private ICollectionView variantsView;
        /// <summary>
        /// The default view for a collection is shared, so sorting or filtering it elsewhere shows
        /// here too.
        /// </summary>
        public ICollectionView VariantsView => variantsView ?? (variantsView = GetDefaultVariantsView());

        private ICollectionView GetDefaultVariantsView()
        {
            return CollectionViewSource.GetDefaultView(Variants);
        }

        public IReadOnlyCollection<IVariant> GetAffectedVariants()
        {
            // Copied to an array, so later checkbox changes do not alter the returned list.
            var var = Variants.Where((VariantSelectorItemViewModel variant) => variant.IsChecked)
                .Select((VariantSelectorItemViewModel variant) => variant.DataModel)
                .ToArray();

            return var;
        }
    }
}
