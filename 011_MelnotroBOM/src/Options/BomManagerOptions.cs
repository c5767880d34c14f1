/*
 * Holds every setting of a BOM manager: inclusion flags, sort, group and visible column orders,
 * variant choice, production quantity, currency, date, filter and group parameters. Nested list
 * options are watched, and a change in any of them is re-raised as a change of the owning
 * property. Group parameters are synchronised with the manager's catalog in both directions:
 * reading the property pulls the catalog's list in with echo suppressed, and a change to the local
 * list pushes it back out. Assign copies all settings from another instance, and GetState and
 * RestoreState use it to snapshot into a manager-less instance and to copy the snapshot back.
 */
using System;

namespace Melnotro.BOM.Options
{
    public class BomManagerOptions : NotifyPropertyChanged, IBomManagerOptions,
        ICopyable<IBomManagerOptions>, IPersistState
    {
        /// <summary>
        /// Backing fields for the settings; the initialisers here are the defaults a new instance
        /// starts with, for example document parameters, managed parts, auto group, auto sort and
        /// current variant all on, and production quantity 1.
        /// </summary>
        private IncludeNotFitted includeNotFitted;
        private bool includePcbParameters;
        private bool includeVaultParameters;
        private bool includeDbParameters;
        private bool includeDbParametersInVariations;
        private bool includeCloudParameters;
        private bool includeDocumentParameters = true;
        private bool includeAlternatives;
        private bool includeManaged = true;
        private bool autoGroup = true;
        private bool autoSort = true;
        /// <summary>
        /// The nested order lists are readonly and only ever refilled through their own Assign, so
        /// the handlers attached in the constructor stay attached for the life of the instance.
        /// </summary>
        private readonly SortOrderOption sortOrder = new SortOrderOption();
        private readonly GroupOrderOption groupOrder = new GroupOrderOption();
        private readonly VisibleOrderOption visibleOrder = new VisibleOrderOption();

        private bool useCurrentVariant = true;
        private string variantName = "";
        private int productionQuantity = 1;
        private bool autoSupplierQuantity;
        private bool multiVariant;
        private DateTime documentDate;
        private string currency = "";
        private bool noDuplicateParameterValuesInGroup = true;
        private string filter = "";

        private readonly GroupParametersOption groupParameters = new GroupParametersOption();

        /// <summary>
        /// A null manager is accepted, which the private constructor relies on; catalog
        /// synchronisation is then skipped.
        /// </summary>
        public BomManagerOptions(IBomManager manager)
        {
            Manager = manager;

            // CreateColumnsOptions is virtual and runs inside this constructor, so an override
            // executes before a derived class's constructor body and cannot depend on fields that
            // body sets.
            ColumnsOptions = CreateColumnsOptions();

            // columnsAliases is declared further down, but field initialisers run before the
            // constructor body, so it already exists when the handler is attached here.
            columnsAliases.PropertyChanged += (a, c) => OnPropertyChanged(nameof(ColumnsAliases));
            sortOrder.PropertyChanged += (sender, e) => OnPropertyChanged(nameof(SortOrder));
            groupOrder.PropertyChanged += (sender, e) => OnPropertyChanged(nameof(GroupOrder));
            visibleOrder.PropertyChanged += (sender, e) => OnPropertyChanged(nameof(VisibleOrder));
            // Group parameter changes go through OnGroupParametersChanged rather than a plain
            // re-raise, because they must also be written to the catalog.
            groupParameters.PropertyChanged += (sender, e) => OnGroupParametersChanged();
        }

        /// <summary>
        /// Set only while the GroupParameters getter copies the catalog's list into the local one,
        /// so that this inbound copy is not written straight back to the catalog and reported as a
        /// user change.
        /// </summary>
        private bool disableGroupParametersChanged;

        /// <summary>
        /// Used by GetState to build snapshots that are not attached to any manager.
        /// </summary>
        private BomManagerOptions() : this(null) { }

        private void OnGroupParametersChanged()
        {
            if (disableGroupParametersChanged)
                return;

            // Pushes the local list into the manager's catalog; with no manager, only the property
            // change is raised.
            Manager?.Catalog.GroupParameters.AsCopyable().Assign(groupParameters);
            OnPropertyChanged(nameof(GroupParameters));
        }
        protected IBomManager Manager { get; }

        public bool MultiVariant
        {
            get { return multiVariant; }
            set { SetField(ref multiVariant, value); }
        }


        private readonly ColumnsAliasesOption columnsAliases = new ColumnsAliasesOption();

        public IColumnsAliasesOption ColumnsAliases => columnsAliases;

        public IColumnsOption ColumnsOptions { get; }
        /// <summary>
        /// Receives Manager rather than this instance; the default ColumnsOption resolves aliases
        /// through Manager.Options, so with a null manager its alias lookups return null.
        /// </summary>
        protected virtual IColumnsOption CreateColumnsOptions() => new ColumnsOption(Manager);

        public IncludeNotFitted IncludeNotFitted
        {
            get { return includeNotFitted; }
            set { SetField(ref includeNotFitted, value); }
        }

        public bool IncludePcbParameters
        {
            get { return includePcbParameters; }
            set { SetField(ref includePcbParameters, value); }
        }

        public bool IncludeVaultParameters
        {
            get { return includeVaultParameters; }
            set { SetField(ref includeVaultParameters, value); }
        }

        public bool IncludeDbParameters
        {
            get { return includeDbParameters; }
            set { SetField(ref includeDbParameters, value); }
        }

        public bool IncludeDbParametersInVariations
        {
            get { return includeDbParametersInVariations; }
            set { SetField(ref includeDbParametersInVariations, value); }
        }

        public bool IncludeCloudParameters
        {
            get { return includeCloudParameters; }
            set { SetField(ref includeCloudParameters, value); }
        }

        public bool IncludeDocumentParameters
        {
            get { return includeDocumentParameters; }
            set { SetField(ref includeDocumentParameters, value); }
        }

        public virtual bool IncludeAlternatives
        {
            get { return includeAlternatives; }
            set { SetField(ref includeAlternatives, value); }
        }

        public bool IncludeManaged
        {
            get { return includeManaged; }
            set { SetField(ref includeManaged, value); }
        }

        public bool AutoSort
        {
            get { return autoSort; }
            set { SetField(ref autoSort, value); }
        }
        public IBomSortOrderOption SortOrder => sortOrder;

        public bool AutoGroup
        {
            get { return autoGroup; }
            set { SetField(ref autoGroup, value); }
        }
        public IBomGroupOrderOption GroupOrder => groupOrder;

        public IBomVisibleOrderOption VisibleOrder => visibleOrder;

        public bool UseCurrentVariant
        {
            get { return useCurrentVariant; }
            set { SetField(ref useCurrentVariant, value); }
        }

        public string VariantName
        {
            get { return variantName; }
            set { SetField(ref variantName, value); }
        }

        public int ProductionQuantity
        {
            get { return productionQuantity; }
            // Values below 1 are clamped, so setting 0 or -5 stores 1.
            set { SetField(ref productionQuantity, value < 1 ? 1 : value); }
        }

        public DateTime DocumentDate
        {
            get { return documentDate; }
            set { SetField(ref documentDate, value); }
        }

        public string Currency
        {
            get { return currency; }
            set { SetField(ref currency, value); }
        }

        public virtual bool AutoSupplierQuantity
        {
            get { return autoSupplierQuantity; }
            set { SetField(ref autoSupplierQuantity, value); }
        }

        public bool NoDuplicateParameterValuesInGroup
        {
            get { return noDuplicateParameterValuesInGroup; }
            set { SetField(ref noDuplicateParameterValuesInGroup, value); }
        }

        public string Filter
        {
            get { return filter; }
            set { SetField(ref filter, value); }
        }
        /// <summary>
        /// The getter has a side effect: each read refreshes the local list from the catalog first,
        /// so callers always see the catalog's current grouping.
        /// </summary>
        public IBomGroupParametersOption GroupParameters
        {
            get
            {
                if (Manager != null)
                {
                    // The flag is cleared in finally so that an exception during the copy cannot
                    // leave outbound synchronisation switched off for good.
                    disableGroupParametersChanged = true;
                    try
                    {
                        groupParameters.AsCopyable<IBomGroupParametersOption>().AssignIfNotEqual(Manager.Catalog.GroupParameters);
                    }
                    finally
                    {
                        disableGroupParametersChanged = false;
                    }
                }

                return groupParameters;
            }
        }

        private bool partChoicesAsAlternates;
        public bool PartChoicesAsAlternates
        {
            get { return partChoicesAsAlternates; }
            set { SetField(ref partChoicesAsAlternates, value); }
        }

        /// <summary>
        /// Nested lists are copied into the existing objects instead of being replaced, which keeps
        /// the constructor's change handlers attached; scalar settings go through their setters, so
        /// ProductionQuantity is clamped again here.
        /// </summary>
        public void Assign(IBomManagerOptions other)
        {
            IncludeNotFitted = other.IncludeNotFitted;
            IncludePcbParameters = other.IncludePcbParameters;
            IncludeVaultParameters = other.IncludeVaultParameters;
            IncludeDbParameters = other.IncludeDbParameters;
            IncludeDbParametersInVariations = other.IncludeDbParametersInVariations;
            IncludeCloudParameters = other.IncludeCloudParameters;
            IncludeDocumentParameters = other.IncludeDocumentParameters;
            IncludeAlternatives = other.IncludeAlternatives;
            IncludeManaged = other.IncludeManaged;
            ColumnsAliases.AsCopyable().Assign(other.ColumnsAliases);
            SortOrder.AsCopyable().Assign(other.SortOrder);
            GroupOrder.AsCopyable().Assign(other.GroupOrder);
            VisibleOrder.AsCopyable().Assign(other.VisibleOrder);
            AutoGroup = other.AutoGroup;
            AutoSort = other.AutoSort;
            UseCurrentVariant = other.UseCurrentVariant;
            VariantName = other.VariantName;
            ProductionQuantity = other.ProductionQuantity;
            Currency = other.Currency;
            AutoSupplierQuantity = other.AutoSupplierQuantity;
            NoDuplicateParameterValuesInGroup = other.NoDuplicateParameterValuesInGroup;
            Filter = other.Filter;
            // Writes into the field rather than through this instance's getter, so this side is
            // not first overwritten from its own catalog, while reading other.GroupParameters runs
            // the other instance's getter and so picks up its catalog's current list.
            groupParameters.AsCopyable<IBomGroupParametersOption>().Assign(other.GroupParameters);
            MultiVariant = other.MultiVariant;
            DocumentDate = other.DocumentDate;
            PartChoicesAsAlternates = other.PartChoicesAsAlternates;
        }

        public void CopyFrom(IBomManagerOptions source) => Assign(source);
        public void CopyTo(IBomManagerOptions destination) => destination.AsCopyable().Assign(this);
        /// <summary>
        /// The snapshot is a new manager-less instance with its own nested list objects, so later
        /// edits to this instance do not alter the saved state.
        /// </summary>
        public virtual object GetState()
        {
            var state = new BomManagerOptions();
            state.AsCopyable().Assign(this);
            return state;
        }

        /// <summary>
        /// Expects an object produced by GetState; anything not a BomManagerOptions fails the cast
        /// with InvalidCastException.
        /// </summary>
        public virtual void RestoreState(object state)
        {
            this.AsCopyable().Assign((BomManagerOptions)state);
        }
    }
}
