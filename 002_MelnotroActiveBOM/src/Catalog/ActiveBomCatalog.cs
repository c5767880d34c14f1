using Melnotro.ActiveBOM.PartExtraData;
using Melnotro.ActiveBOM.Validation;
using Melnotro.BOM;
using Melnotro.BOM.Catalog;
using Melnotro.BOM.Catalog.Updaters;
using Melnotro.BOM.Options;
using Melnotro.BOM.PartExtraData;
using Melnotro.BOM.Repository;
using Melnotro.BOM.Validation;
using Melnotro.ActiveBOM.Catalog.Updaters;
using Melnotro.ActiveBOM.Document;
using System;

namespace Melnotro.ActiveBOM.Catalog
{
    /// <summary>
    /// Represents the Active BOM catalog. The Active BOM catalog contains all BOM catalog
    /// items that are part of an Active BOM document, as well as all relevant 
    /// catalog settings, such as group and manufacturer link parameters.
    /// </summary>
    /// <remarks>
    /// <para>
    /// A BOM catalog is represented by the IBomcatalog interface. This interface 
    /// support the properties <see cref="IBomCatalog.GroupParameters" />, <see 
    /// cref="IBomCatalog.ManufacturerLinkParameters"/> and <see cref="IBomParameterList.UniqueId"/>, 
    /// and the <see cref="IBomCatalogItem"/> methods: <see cref="IBomCatalog.Find" />, 
    /// <see cref="IBomCatalog.Add" /> and <see cref="IBomCatalog.Remove"/> .
    /// The catalog items themselves are contained by the 
    /// <see cref="IBomCatalog.Items" /> collection.
    /// </para>
    /// </remarks>
    public sealed class ActiveBomCatalog : BomCatalog, IActiveBomCatalog
    {
        #region Public Members

        /// <summary>
        /// Returns an <see cref="IActiveBomCatalogFactory"/> instance
        /// to create catalogs and their contained items.
        /// </summary>
        /// <value>The <see cref="IActiveBomCatalogFactory"/> instance.</value>
        public static IActiveBomCatalogFactory Factory => factory.Value;
        IActiveBomCatalogFactory IActiveBomCatalog.Factory => factory.Value;

        #region Implementation of IBomCatalog

        /// <summary>
        /// Get BOM catalog items as is stored in the BOM catalog.
        /// </summary>
        public IActiveBomCatalogItemCollection Items => GetActiveBomCatalogItemCollection();

        #endregion

        #region Implementation of IActiveBomCatalog

        /// <summary>
        /// The extra data provider.
        /// </summary>
        public IActiveBomPartExtraDataProvider PartExtraDataProvider { get; }

        /// <summary>
        /// Additional parameter data.
        /// </summary>
        /// <param name="parameterId">The parameter id.</param>
        public IAdditionalParameterData? GetAdditionalParameterData(string parameterId)
        {
            // The lookup ignores case, so "Price" and "price" resolve to the same definition. An
            // unknown id returns null rather than an empty data object.
            var parameterDefinition = PartExtraDataProvider.ParameterDefinitions.Find(parameterId, true);
            return parameterDefinition is not null
                ? new AdditionalParameterData
                { ProviderName = parameterDefinition.Provider?.Name, IconSourceUri = parameterDefinition.Provider?.PngIcon16x16Url }
                : null;
        }

        /// <summary>
        /// Manages enabling and disabling checks related to BOM validation.
        /// </summary>
        /// <value>A <see cref="IBomChecksProvider"/> instance that controls which BOM validation checks are enabled/disabled.</value>
        public IBomChecksProvider ChecksProvider { get; }

        #endregion

        #region Implementation of IExportable<IParameterList>

        #region Implementation of IImportable<IParameterList>

        /// <summary>
        /// Imports the parameters from the given parameter list.
        /// </summary>
        /// <param name="parameters">The parameter list to import parameters from.</param>
        /// <remarks>
        /// <para>
        /// This methods takes the specified parameter list
        /// and imports the parameters into this instance.
        /// </para>
        /// </remarks>
        public void ImportFrom(IParameterList parameters)
        {
            // A missing DbLinkFilePath entry becomes an empty string, never null, after an import.
            DbLinkFilePath = parameters.Get(nameof(DbLinkFilePath), string.Empty);
        }

        /// <summary>
        /// Exports the parameters to the given parameter list.
        /// </summary>
        /// <param name="parameters">The parameter list to export parameters to.</param>
        /// <remarks>
        /// <para>
        /// This methods takes the parameters of this instance and exports the
        /// parameters to the specified parameter list.
        /// </para>
        /// </remarks>
        public void ExportTo(IParameterList parameters)
        {
            parameters.Set(nameof(DbLinkFilePath), DbLinkFilePath);
        }
        #endregion

        /// <summary>
        /// Assigns the state and settings of the specified catalog to this instance.
        /// This instance will replace its contained items with copies of the
        /// specified catalog's contained items, as well as copy the catalog settings.
        /// </summary>
        /// <param name="other">The other BOM catalog to of which the state and 
        /// settings has to be copied.</param>
        /// <remarks>
        /// <para>
        /// The <see cref="Assign" /> copies the catalog items of the specified 
        /// <see cref="ActiveBomCatalog" /> into this instance. It also
        /// copies the settings (group-by parameters and manufacturer links) to
        /// this instance.
        /// </para>
        /// </remarks>
        public void Assign(IActiveBomCatalog other)
        {
            // Settings are copied before the items, and the item collection is taken through the
            // Items property. When no items have been read yet the collection is created first,
            // so the items are always copied.
            GroupParameters.AsCopyable().Assign(other.GroupParameters);
            ManufacturerLinkParameters.AsCopyable().Assign(other.ManufacturerLinkParameters);
            Items.AsCopyable().Assign(other.Items);
        }

        #region Implementation of ICopyable<IBomCatalog>

        /// <summary>
        /// Copies the parameter values in the specified <see cref="IBomCatalog" /> 
        /// instance to this instance.
        /// </summary>
        /// <param name="source">The BOM catalog instance whose parameters will be copied.</param>
        /// <remarks>
        /// <para>
        /// This method simply calls <see cref="Assign" />.
        /// </para>
        /// </remarks>
        public void CopyFrom(IActiveBomCatalog source)
        {
            Assign(source);
        }

        /// <summary>
        /// Copies the parameter values of this instance to the specified 
        /// <see cref="IBomCatalog" /> instance.
        /// </summary>
        /// <param name="destination">The BOM catalog instance that will receive the parameters of this instance.</param>
        /// <remarks>
        /// <para>
        /// This method simply calls the <see cref="ICopyable{TDirectSource}.Assign" /> method on the method on the
        /// <paramref name="destination" /> parameter and passing a reference to this instance.
        /// </para>
        /// </remarks>
        public void CopyTo(IActiveBomCatalog destination)
        {
            // Copying runs in the reverse direction through the destination's Assign. The
            // destination ends up holding this catalog's settings and copies of its items.
            destination.AsCopyable().Assign(this);
        }

        #endregion

        #endregion

        #endregion

        #region Protected and Private Members

        /// <summary>
        /// Initializes a new instance of the <see cref="ActiveBomCatalog" /> class.
        /// </summary>
        private ActiveBomCatalog()
        {
            // The supplier provider is looked up through a delegate on each use. This way a
            // repository assigned after construction, as the factory does, is still seen. A null
            // repository yields a null provider.
            PartExtraDataProvider = new ActiveBomPartExtraDataProvider(() => Repository?.SupplierDataProvider);
            ChecksProvider = new BomChecksProvider(this);
        }

        private IActiveBomCatalogItemCollection GetActiveBomCatalogItemCollection()
        {
            // The collection is created lazily on first access and then reused. Every later call
            // returns the same instance.
            return items ?? (items = new ActiveBomCatalogItemCollection(this));
        }


        #region Implementation of IBomCatalog

        /// <summary>
        /// Returns the collection of root (i.e. top level) BOM catalog items in the 
        /// BOM catalog.
        /// </summary>
        /// <returns>
        /// The <see cref="IBomCatalogItemCollection" /> interface 
        /// representing the collection of root item.
        /// </returns>
        /// <remarks>
        /// <para>
        /// This must be implemented by derived classes to return the collection of
        /// root (i.e. top level) BOM catalog item.
        /// </para>
        /// </remarks>
        protected override IBomCatalogItemCollection GetBomCatalogItemCollection()
        {
            return (IBomCatalogItemCollection)GetActiveBomCatalogItemCollection();
        }


        #region Overrides of BomCatalog

        /// <summary>
        /// Creates an appropriate supply info updaters instance.
        /// </summary>
        /// <returns>A BOM supply info updaters instance.</returns>
        protected override IBomSupplyInfoUpdaters CreateSupplyInfoUpdaters()
        {
            return new ActiveBomSupplyInfoUpdaters(this);
        }

        #endregion

        #endregion

        /// <summary>
        /// Only this catalog-level setting round-trips through ImportFrom and ExportTo. Items and
        /// group settings are not part of that parameter export.
        /// </summary>
        private string? DbLinkFilePath { get; set; }

        #endregion

        #region Fields and Constants

        private IActiveBomCatalogItemCollection? items;

        /// <summary>The singleton factory instance.</summary>
        private static readonly Lazy<IActiveBomCatalogFactory> factory = new(() => new ActiveBomCatalogFactory());

        #region Nested type: ActiveBomCatalogFactory

        /// <summary>
        /// Single factory for catalogs, items, alternates, instances, part choices, solutions and
        /// manufacturer links. The outer class holds it as a lazily created singleton.
        /// </summary>
        private class ActiveBomCatalogFactory : BomCatalogFactory, IActiveBomCatalogFactory
        {
            #region Implementation of IBomCatalogFactory

            /// <summary>
            /// Creates a new BOM catalog.
            /// </summary>
            /// <returns>The BOM catalog instance.</returns>
            public IActiveBomCatalog CreateCatalog()
            {
                return new ActiveBomCatalog();
            }

            /// <summary>
            /// Creates a new BOM catalog, with an associated BOM reporitory.
            /// </summary>
            /// <param name="repository">The associated BOM repository.</param>
            /// <returns>The BOM catalog instance.</returns>
            public IActiveBomCatalog CreateCatalog(IBomRepository? repository)
            {
                var catalog = CreateCatalog();
                catalog.Repository = repository;
                return catalog;
            }

            /// <summary>
            /// Returns the catalog of the specified BOM document, associated with the specified BOM repository.
            /// </summary>
            /// <param name="repository">The associated BOM repository.</param>
            /// <param name="document">The associated BOM document.</param>
            /// <returns>The BOM catalog instance.</returns>
            public IActiveBomCatalog CreateCatalog(IBomRepository? repository, IBomDocument document)
            {
                // This overload returns the document's existing catalog instead of creating one.
                // Setting the repository here changes that shared catalog.
                var catalog = document.Catalog;
                catalog.Repository = repository;
                return catalog;
            }
            #endregion

            #region Implementation of IActiveBomCatalogFactory

            /// <summary>
            /// Creates a new BOM catalog item, for instance with type <see
            /// cref="BomItemType.AutoVault" />.
            /// </summary>
            /// <param name="catalog">The BOM catalog.</param>
            /// <param name="itemType">The type of catalog item to create.</param>
            /// <returns>The BOM catalog item.</returns>
            /// <remarks>
            /// <para>
            /// The default implementation supports all valid <see cref="BomItemType"/>
            /// types, except <see cref="IBomCatalogItem.ItemType" /> <c>= </c>
            /// <see cref="BomItemType.Unknown" />.
            /// </para>
            /// </remarks>
            public IActiveBomCatalogItem? CreateItem(IActiveBomCatalog catalog, BomItemType itemType)
            {
                // Unknown maps to null rather than an error, so every overload that builds on this
                // can return null. Any value not listed here throws a BomException.
                ActiveBomCatalogItem? item = itemType switch
                {
                    BomItemType.AutoVault => new AutomaticVaultCatalogItem(catalog),
                    BomItemType.AutoNonVault => new AutomaticNonVaultCatalogItem(catalog),
                    BomItemType.ManualVault => new ManualVaultCatalogItem(catalog),
                    BomItemType.Reserved => new ReservedCatalogItem(catalog),
                    BomItemType.NoSpec => new PlaceHolderCatalogItem(catalog),
                    BomItemType.Process => new ProcessCatalogItem(catalog),
                    BomItemType.Custom => new CustomCatalogItem(catalog),
                    BomItemType.Unknown => null,
                    _ => throw new BomException($"BOM catalog item type not supported: {itemType}.")
                };
                // Initialize runs before any import or copy, so callers always receive an
                // initialized item or null.
                item?.Initialize();
                return item;
            }

            /// <summary>
            /// Creates a new BOM catalog item, for instance with type <see cref="BomItemType.AutoVault"/>
            /// and with values from the specified BOM repository component.
            /// </summary>
            /// <param name="catalog">The BOM catalog.</param>
            /// <param name="itemType">The type of catalog item to create.</param>
            /// <param name="component">The BOM repository component.</param>
            /// <returns>The BOM catalog item.</returns>
            /// <remarks>
            /// <para>
            /// The default implementation supports all valid <see cref="BomItemType"/> 
            /// types, except <see cref="IBomCatalogItem.ItemType" /> <c>= </c>
            /// <see cref="BomItemType.Unknown" />.
            /// </para>
            /// </remarks>
            public IActiveBomCatalogItem? CreateItem(IActiveBomCatalog catalog, BomItemType itemType, IBomRepositoryComponent component)
            {
                var item = CreateItem(catalog, itemType);
                // The repository import is skipped when the type resolves to Unknown, and the
                // method then returns null.
                item?.AsImportable<IBomRepositoryComponent>().ImportFrom(component);
                return item;
            }

            /// <summary>
            /// Creates a new BOM catalog item with values from the given BOM repository component.
            /// </summary>
            /// <param name="catalog">The BOM catalog.</param>
            /// <param name="component">The BOM repository component.</param>
            /// <returns>The BOM catalog item.</returns>
            /// <remarks>
            /// <para>
            /// The default implementation supports all valid <see cref="BomItemType"/> 
            /// types, except <see cref="IBomCatalogItem.ItemType" /> <c>= </c>
            /// <see cref="BomItemType.Unknown" />.
            /// The type of catalog item to create is resolved by evaluating the specified
            /// <paramref name="component"/>.
            /// </para>
            /// </remarks>
            public IActiveBomCatalogItem? CreateItem(IActiveBomCatalog catalog, IBomRepositoryComponent component)
            {
                return CreateItem(catalog, component.GetItemType(), component);
            }

            /// <summary>
            /// Creates a new BOM catalog item with values from the given BOM catalog item.
            /// </summary>
            /// <param name="catalog">The BOM catalog.</param>
            /// <param name="other">The other BOM catalog item.</param>
            /// <returns>The BOM catalog item.</returns>
            /// <remarks>
            /// <para>
            /// The default implementation supports all valid <see cref="BomItemType"/> 
            /// types, except <see cref="IBomCatalogItem.ItemType" /> <c>= </c>
            /// <see cref="BomItemType.Unknown" />.
            /// The type of catalog item to create is resolved from the specified <paramref name="other"/> 
            /// catalog item.
            /// </para>
            /// </remarks>
            /// <exception cref="ArgumentNullException"><paramref name="other" /> is <see langword="null" />.</exception>
            public IActiveBomCatalogItem? CreateItem(IActiveBomCatalog catalog, IActiveBomCatalogItem other)
            {
                // The null check matters because other.ItemType is read before any copy is made.
                if (other == null)
                {
                    throw new ArgumentNullException(nameof(other));
                }

                var item = CreateItem(catalog, other.ItemType);
                item?.AsCopyable().Assign(other);
                return item;
            }

            /// <summary>
            /// Creates a new BOM catalog item with values from the given parameter list.
            /// </summary>
            /// <param name="catalog">The BOM catalog.</param>
            /// <param name="parameters">The parameter list.</param>
            /// <returns>The BOM catalog item.</returns>
            /// <remarks>
            /// <para>
            /// The default implementation supports all valid <see cref="BomItemType"/> 
            /// types, except <see cref="IBomCatalogItem.ItemType" /> <c>= </c>
            /// <see cref="BomItemType.Unknown" />.
            /// The type of catalog item to create is resolved from the parameter <c>ItemType</c>.
            /// </para>
            /// </remarks>
            public IActiveBomCatalogItem? CreateItem(IActiveBomCatalog catalog, IParameterList parameters)
            {
                // A parameter list without an ItemType entry falls back to Unknown, and the result
                // is then null.
                var itemType = parameters.Get("ItemType", BomItemType.Unknown);
                var item = CreateItem(catalog, itemType);
                item?.AsImportable<IParameterList>().ImportFrom(parameters);
                return item;
            }

            /// <summary>
            /// Creates a new alternate catalog item of the specified type.
            /// </summary>
            /// <param name="parentItem">The parent catalog item. May not be <see langword="null" />.</param>
            /// <param name="itemType">The type of catalog item to create.</param>
            /// <returns>The BOM catalog item.</returns>
            /// <remarks>
            /// <para>
            /// A <see cref="BomItemType.Custom" /> type creates a custom alternate item;
            /// every other type creates a manual vault alternate item.
            /// </para>
            /// </remarks>
            private IActiveBomCatalogItem CreateAlternateItem(IActiveBomCatalogItem parentItem, BomItemType itemType)
            {
                ActiveBomCatalogItem item;
                // Only Custom gets a dedicated alternate class. Every other type, Unknown
                // included, becomes a manual vault alternate.
                if (itemType == BomItemType.Custom)
                {
                    item = new CustomAlternativeCatalogItem(parentItem);
                }
                else
                {
                    item = new ActiveBomAlternativeCatalogItem(parentItem);
                }
                // Alternates are initialized here, unlike CreateItem, so the public overloads
                // never return null for a non-null parent.
                item.Initialize();
                return item;
            }

            /// <summary>
            /// Creates a new alternate catalog item, as a manual vault alternate item.
            /// </summary>
            /// <param name="parentItem">The parent catalog item. May not be <see langword="null" />.</param>
            /// <returns>The BOM catalog item.</returns>
            public IActiveBomCatalogItem CreateAlternateItem(IActiveBomCatalogItem parentItem)
            {
                // Unknown is passed only to pick the non-custom branch, which gives a manual vault
                // alternate.
                return CreateAlternateItem(parentItem, BomItemType.Unknown);
            }

            /// <summary>
            /// Creates a new alternate catalog item with values from the given BOM catalog item.
            /// </summary>
            /// <param name="parentItem">The parent catalog item. May not be <see langword="null" />.</param>
            /// <param name="other">The other BOM catalog item.</param>
            /// <returns>The BOM catalog item.</returns>
            /// <remarks>
            /// <para>
            /// The created item is a manual vault alternate item whose values
            /// are copied from the specified <paramref name="other"/> catalog item.
            /// </para>
            /// </remarks>
            public IActiveBomCatalogItem? CreateAlternateItem(IActiveBomCatalogItem parentItem, IActiveBomCatalogItem other)
            {
                var item = CreateAlternateItem(parentItem);
                // Values are copied only after the alternate is bound to its parent. The parent is
                // not changed by the copy from other.
                item.AsCopyable().Assign(other);
                return item;
            }

            /// <summary>
            /// Creates a new alternate catalog item with values from the given parameter list.
            /// </summary>
            /// <param name="parentItem">The parent catalog item. May not be <see langword="null" />.</param>
            /// <param name="parameters">The parameter list.</param>
            /// <returns>The BOM catalog item.</returns>
            /// <remarks>
            /// <para>
            /// The type of catalog item to create
            /// is resolved from the parameter <c>ItemType</c>.
            /// </para>
            /// </remarks>
            public IActiveBomCatalogItem? CreateAlternateItem(IActiveBomCatalogItem parentItem, IParameterList parameters)
            {
                var itemType = parameters.Get("ItemType", BomItemType.Unknown);
                // Here ItemType only selects the alternate class. A missing entry still produces a
                // manual vault alternate rather than null.
                var item = CreateAlternateItem(parentItem, itemType);
                item.AsImportable<IParameterList>().ImportFrom(parameters);
                return item;
            }

            /// <summary>
            /// Creates a new BOM catalog item instance based upon the specified item.
            /// </summary>
            /// <param name="item">The catalog item. May not be <see langword="null" />.</param>
            /// <returns>The BOM catalog item instance.</returns>
            public IActiveBomCatalogItemInstance CreateItemInstance(IActiveBomCatalogItem item)
            {
                return new ActiveBomCatalogItemInstance(item);
            }

            /// <summary>
            /// Creates a new BOM catalog item instance with values from the given BOM catalog item instance.
            /// </summary>
            /// <param name="item">The BOM catalog item.</param>
            /// <param name="other">The other BOM catalog item.</param>
            /// <returns>The BOM catalog item instance.</returns>
            public IActiveBomCatalogItemInstance CreateItemInstance(IActiveBomCatalogItem item, IActiveBomCatalogItemInstance other)
            {
                var itemInstance = CreateItemInstance(item);
                itemInstance.AsCopyable().Assign(other);
                return itemInstance;
            }

            /// <summary>
            /// Creates a new BOM catalog item instance with values from the given BOM catalog item instance.
            /// </summary>
            /// <param name="catalog">The BOM catalog.</param>
            /// <param name="other">The other BOM catalog item.</param>
            /// <returns>The BOM catalog item instance.</returns>
            public IActiveBomCatalogItemInstance? CreateItemInstance(IActiveBomCatalog catalog, IActiveBomCatalogItemInstance other)
            {
                // The catalog item is resolved in the target catalog first, so the new instance
                // points at that catalog's own item and not at the source's.
                return CreateItemInstance(catalog.Items.Find(other.CatalogItem), other);
            }

            /// <summary>
            /// Creates a new BOM catalog item instance with values from the given parameter list.
            /// </summary>
            /// <param name="catalog">The BOM catalog.</param>
            /// <param name="parameters">The parameter list.</param>
            /// <returns>The BOM catalog item instance, or <see langword="null" /> if no matching catalog item exists.</returns>
            public IActiveBomCatalogItemInstance? CreateItemInstance(IActiveBomCatalog catalog, IParameterList parameters)
            {
                var itemType = parameters.Get("ItemType", BomItemType.Unknown);
                var uniqueId = parameters.Get("UniqueId", string.Empty);
                // The item is found by both id and type. A missing UniqueId becomes an empty
                // string, and a failed lookup returns null before any import takes place.
                var item = catalog.Items.Find(uniqueId, itemType);
                if (item is null)
                {
                    return null;
                }

                var itemInstance = CreateItemInstance(item);
                itemInstance.AsImportable<IParameterList>().ImportFrom(parameters);
                return itemInstance;
            }

            /// <summary>
            /// Creates a new <see cref="IBomPartChoice"/> instance. The part choice itself
            /// will be empty, and it's type will be <see cref="BomPartChoiceType.Invalid"/>.
            /// </summary>
            /// <returns>The <see cref="IBomPartChoice"/> instance.</returns>
            public IActiveBomPartChoice CreatePartChoice()
            {
                // A part choice starts as Invalid until an import or copy gives it a type.
                return new ActiveBomPartChoice(BomPartChoiceType.Invalid);
            }

            /// <summary>
            /// Creates a new <see cref="IBomPartChoice"/> instance with the given part choice type.
            /// </summary>
            /// <param name="partChoiceType">The <see cref="IBomPartChoice.PartChoiceType"/> that the created part choice will have.</param>
            /// <returns>The <see cref="IBomPartChoice"/> instance.</returns>
            public IActiveBomPartChoice CreatePartChoice(BomPartChoiceType partChoiceType)
            {
                return new ActiveBomPartChoice(partChoiceType);
            }

            /// <summary>
            /// Creates a new <see cref="IBomPartChoice"/> instance with values from the given parameter list.
            /// </summary>
            /// <param name="parameters">The parameter list.</param>
            /// <returns>The <see cref="IBomPartChoice"/> instance.</returns>
            public IActiveBomPartChoice? CreatePartChoice(IParameterList parameters)
            {
                // The part choice starts as Invalid and keeps that type unless the imported
                // parameters set one.
                IActiveBomPartChoice partChoice = CreatePartChoice();
                partChoice.AsImportable<IParameterList>().ImportFrom(parameters);
                return partChoice;
            }

            /// <summary>
            /// Creates a new <see cref="IBomPartChoice"/> instance based upon the specified other part choice.
            /// </summary>
            /// <param name="other">The other <see cref="IBomPartChoice"/> instance.</param>
            /// <returns>The <see cref="IBomPartChoice"/> instance.</returns>
            public IActiveBomPartChoice CreatePartChoice(IActiveBomPartChoice other)
            {
                IActiveBomPartChoice partChoice = CreatePartChoice();
                partChoice.AsCopyable().Assign(other);
                return partChoice;
            }


            /// <summary>
            /// Creates an instance of <see cref="IActiveBomSolution" />.
            /// </summary>
            public IActiveBomSolution CreateSolution(IActiveBomCatalogItem item, string? manufacturer, string? manufacturerPartNo)
            {
                return new ActiveBomSolution(item, manufacturer, manufacturerPartNo);
            }

            /// <summary>
            /// Creates an instance of <see cref="IActiveBomSolution" />.
            /// </summary>
            public IActiveBomSolution CreateSolution(IActiveBomCatalogItem item, IParameterList parameters)
            {
                var solution = new ActiveBomSolution(item);
                solution.AsImportable<IParameterList>().ImportFrom(parameters);
                return solution;
            }

            /// <summary>
            /// Creates an instance of <see cref="IBomManufacturerLink" />.
            /// </summary>
            public IBomManufacturerLink CreateManufacturerLink(string manufacturerName, string? manufacturerPartNumber, bool persistent)
            {
                return new ActiveBomManufacturerLink(manufacturerName, manufacturerPartNumber, persistent);
            }

            /// <summary>
            /// Creates an instance of <see cref="IBomManufacturerLink" />.
            /// </summary>
            public IBomManufacturerLink CreateManufacturerLink(IBomManufacturerLink other)
            {
                // All three fields are copied into a new link, so the new link shares no instance
                // with other.
                return CreateManufacturerLink(other.ManufacturerName, other.ManufacturerPartNumber, other.Persistent);
            }

            /// <summary>
            /// Creates an instance of <see cref="IBomManufacturerLink" />.
            /// </summary>
            public IBomManufacturerLink CreateManufacturerLink(IParameterList parameters)
            {
                // A link is created empty and its values come only from the parameter list.
                var manufacturerLink = new ActiveBomManufacturerLink();
                manufacturerLink.AsImportable<IParameterList>().ImportFrom(parameters);
                return manufacturerLink;
            }
            #endregion
        }
        #endregion

        #endregion
    }
}
