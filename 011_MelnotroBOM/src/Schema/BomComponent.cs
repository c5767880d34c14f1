/*
 * Represents one bill-of-materials entry as a bag of named parameters, tied to an optional catalog
 * item and given a numeric id unique within the process. The constructor seeds the quantity for
 * the base entry and for each variant the schema's manager lists, then lets the catalog item
 * export its own parameters into the same dictionary. ImportFrom later copies a repository
 * component into that dictionary: user parameters first, then fixed built-in names, PCB geometry
 * only when the source has it, and a fitted flag only when the not-fitted option is on. Quantity
 * and QuantityForVariant are typed views over entries in that dictionary, not separate fields.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Collections.Concurrent;
using System.Globalization;
using Melnotro.Dxp.Classes;
using EDP;
using BOM = Melnotro.BOM;
using BomCatalog = Melnotro.BOM.Catalog;


using HarnessObjectType = RT_Workspace.THarnessObjectType;

namespace Melnotro.BOM.Schema
{
    /// <summary>
    /// BomGroup derives from this class and overrides Schema and CatalogItem, so members here that
    /// read those virtual properties see the group's versions.
    /// </summary>
    internal class BomComponent : IBomComponent, IImportable<Repository.IBomRepositoryComponent>
    {
        private readonly BomCatalog.IBomCatalogItem     catalogItem;
        private readonly IBomParameterDictionary        parameters = new BomParameterDictionary();
        /// <summary>
        /// Wraps GetQuantityForVariant and SetQuantityForVariant so callers can index quantity by
        /// variant name; it holds no values of its own.
        /// </summary>
        private readonly IIndexableProperty<string, int> quantityForVariant;

        /// <summary>
        /// Shared by all instances and only changed through Interlocked, so components built on
        /// several threads still get distinct ids.
        /// </summary>
        private static long objectIdCounter;
        private readonly long objectId;

        private IBomSchema schema;
        private IBomComponent parentComponent;
        private IBomComponent baseComponent;

        public HarnessObjectType? HarnessObjectType { get; private set; }

        public BomComponent(IBomSchema schema, BomCatalog.IBomCatalogItem catalogItem, int quantity, IBomComponent baseComponent = null)
        {
            this.schema   = schema;
            this.catalogItem = catalogItem;
            this.baseComponent = baseComponent;

            // The first component created in a process gets 1, because Interlocked.Increment
            // returns the incremented value.
            objectId = GetNextObjectId();

            quantityForVariant = new IndexableProperty<string, int>(GetQuantityForVariant, SetQuantityForVariant);

            // Initialize parameters.
            Parameters.Set("Quantity", quantity, BomParameterSource.ForVariant);
            // Writes one per-variant quantity entry for each variant the manager knows at this
            // moment, all starting at the same quantity; a variant added later gets no entry here.
            Parameters.SetForVariants(schema.Manager.Variants, "Quantity", quantity, BomParameterSource.ForVariant);
            // A null catalog item is allowed, as BomGroup passes one; such a component starts with
            // only the quantity entries.
            if (catalogItem != null)
            {
                catalogItem.AsExportable<IBomParameterDictionary>().ExportTo(Parameters);
            }
        }

        public virtual IBomSchema Schema
        {
            get => schema;
            set => schema = value;
        }

        public virtual BomCatalog.IBomCatalogItem CatalogItem => catalogItem;

        public IBomComponent Parent
        {
            get => parentComponent;
            protected set => parentComponent = value;
        }

        public IBomComponent BaseComponent => baseComponent;

        public long Id => objectId;

        /// <summary>
        /// Reads the virtual CatalogItem, so for a group it reports the first member's catalog id.
        /// </summary>
        public long CatalogId => CatalogItem.Id;

        public int Quantity
        {
            get => Parameters.IntValue["Quantity"];

            set
            {
                // Zero is accepted; only negative values throw.
                if (value < 0)
                {
                    throw new BOM.BomException("Quantity cannot be negative.");
                }

                Parameters.IntValue["Quantity"] = value;
            }
        }

        public IIndexableProperty<string, int> QuantityForVariant => quantityForVariant;

        public IBomParameterDictionary Parameters => parameters;

        /// <summary>
        /// Built-in names are written after the user loop, so when a user parameter shares a name
        /// with a built-in, the built-in write comes last.
        /// </summary>
        public virtual void ImportFrom(Repository.IBomRepositoryComponent component)
        {
            // User parameters must be set before build-in parameters, otherwise problems with 'Name' overriding 'UniqueId' can cause issues.
            foreach (var parameter in component.Parameters)
            {
                Parameters.SetParameter(parameter.Name, parameter.Value, parameter.Source);
            }

            // Both designator entries are given the Natural string comparer rather than the
            // default one.
            Parameters.SetParameter("LogicalDesignator",         component.LogicalDesignator, comparer: BomParameterStrValueComparer.Natural);
            Parameters.SetParameter("Designator",                component.PhysicalDesignator, comparer: BomParameterStrValueComparer.Natural);
            Parameters.SetParameter("PartType",                  component.PartType);
            Parameters.SetParameter("LibRef",                    component.LibraryReference);
            Parameters.SetParameter("DesignItemId",              component.LibraryReference);     // Not a mistake - BOM labels actually use "LibRef" (consumed above) and "DesignItemId".
            Parameters.SetParameter("SourceLibraryName",         component.SourceLibraryName);
            Parameters.SetParameter("Description",               component.Description);
            Parameters.SetParameter("PhysicalPath",              component.PhysicalPath);
            Parameters.SetParameter("UniqueId",                  component.UniqueId);
            Parameters.SetParameter("UniqueIdName",              component.UniqueIdName);
            Parameters.SetParameter("UniqueIdPath",              component.UniqueIdPath);
            Parameters.SetParameter("Comment",                   component.Comment);
            Parameters.SetParameter("Document",                  component.OwnerDocumentPath);
            Parameters.SetParameter("Project",                   component.OwnerProjectPath);
            // Variant and Index are tagged ForVariant, like the quantity entries, while most other
            // built-ins here are written without an explicit source.
            Parameters.SetParameter("Variant", component.Repository.CurrentVariant, BomParameterSource.ForVariant);
            Parameters.SetParameter("Footprint",                 component.Footprint);
            Parameters.SetParameter("VaultGUID",                 component.VaultGuid);
            Parameters.SetParameter("ItemGUID",                  component.ItemGuid);
            Parameters.SetParameter("RevisionGUID",              component.RevisionGuid);
            // Formatting with the invariant culture keeps the stored text the same whatever the
            // machine's locale.
            Parameters.SetParameter("Index",                     component.Index.ToString(CultureInfo.InvariantCulture), BomParameterSource.ForVariant);
            Parameters.SetParameter("Sub-Parts",                 component.SubPartCount);
            Parameters.SetParameter("SubPartsUniqueNames",       component.SubPartsUniqueIdNames);
            Parameters.SetParameter("Pins",                      component.PinCount);
            Parameters.SetParameter("Models",                    component.ModelCount);
            Parameters.SetParameter("ComponentKind",             component.ComponentKind);
            Parameters.SetParameter("ObjectKind",                component.ObjectKind);
            Parameters.SetParameter("Object Kind",               component.ObjectKindString);

            // PCB specific parameters
            if (component.HasPcbParameters)
            {
                var height = component.Height;
                // Each measurement is stored twice, in mils and in millimetres, as
                // invariant-culture text, so the same digits and decimal point appear on every
                // locale.
                SetPcbParameter("Height(Mil)", height.AsImperial().ToStringNetFx(CultureInfo.InvariantCulture));
                SetPcbParameter("Height(mm)", height.AsMetric().ToStringNetFx(CultureInfo.InvariantCulture));

                var refLoc = component.ReferenceLocation;
                SetPcbParameter("Ref-X(Mil)", refLoc.X.AsImperial().ToStringNetFx(CultureInfo.InvariantCulture));
                SetPcbParameter("Ref-Y(Mil)", refLoc.Y.AsImperial().ToStringNetFx(CultureInfo.InvariantCulture));
                SetPcbParameter("Ref-X(mm)",  refLoc.X.AsMetric() .ToStringNetFx(CultureInfo.InvariantCulture));
                SetPcbParameter("Ref-Y(mm)",  refLoc.Y.AsMetric() .ToStringNetFx(CultureInfo.InvariantCulture));

                var centerLoc = component.CenterLocation;
                SetPcbParameter("Center-X(Mil)", centerLoc.X.AsImperial().ToStringNetFx(CultureInfo.InvariantCulture));
                SetPcbParameter("Center-Y(Mil)", centerLoc.Y.AsImperial().ToStringNetFx(CultureInfo.InvariantCulture));
                SetPcbParameter("Center-X(mm)",  centerLoc.X.AsMetric() .ToStringNetFx(CultureInfo.InvariantCulture));
                SetPcbParameter("Center-Y(mm)",  centerLoc.Y.AsMetric() .ToStringNetFx(CultureInfo.InvariantCulture));

                var firstPinLoc = component.FirstPinLocation;
                SetPcbParameter("Pad-X(Mil)", firstPinLoc.X.AsImperial().ToStringNetFx(CultureInfo.InvariantCulture));
                SetPcbParameter("Pad-Y(Mil)", firstPinLoc.Y.AsImperial().ToStringNetFx(CultureInfo.InvariantCulture));
                SetPcbParameter("Pad-X(mm)",  firstPinLoc.X.AsMetric() .ToStringNetFx(CultureInfo.InvariantCulture));
                SetPcbParameter("Pad-Y(mm)",  firstPinLoc.Y.AsMetric() .ToStringNetFx(CultureInfo.InvariantCulture));

                SetPcbParameter("Rotation", component.Rotation.ToStringNetFx(CultureInfo.InvariantCulture));
                SetPcbParameter("Layer",    component.Layer);
            }

            // With the option set to None the Fitted entry is not written at all, rather than
            // written as fitted.
            if (Schema.Manager.Options.IncludeNotFitted != Options.IncludeNotFitted.None)
            {
                Parameters.SetParameter("Fitted", component.IsFitted ? "Fitted" : "Not Fitted", BomParameterSource.ForVariant);
            }

            // Copied last; it is the only imported value kept outside the parameter dictionary.
            HarnessObjectType = component.HarnessObjectType;
        }

        /// <summary>
        /// Atomic increment, so concurrent constructors do not receive the same id.
        /// </summary>
        private static long GetNextObjectId() => Interlocked.Increment(ref objectIdCounter);
        /// <summary>
        /// Reads and writes go to the entry named by ParameterName.QuantityForVariant, the same
        /// name BomGroup recognises as a quantity when it sums members.
        /// </summary>
        private int GetQuantityForVariant(string variantName) => Parameters.IntValue[ParameterName.QuantityForVariant(variantName)];

        private void SetQuantityForVariant(string variantName, int value)
        {
            Parameters.IntValue[ParameterName.QuantityForVariant(variantName)] = value;
        }

        /// <summary>
        /// Both overloads tag the entry with the PcbParameter source; the second forwards a factory
        /// instead of a ready value.
        /// </summary>
        private void SetPcbParameter<T>(string name, T value)
        {
            Parameters.SetParameter(name, value, BomParameterSource.PcbParameter);
        }
        private void SetPcbParameter<T>(string name, Func<T> valueFactory)
        {
            Parameters.SetParameter(name, valueFactory, BomParameterSource.PcbParameter);
        }

    }
}
