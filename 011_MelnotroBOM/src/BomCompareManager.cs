/*
 * Presents the differences between two BOMs as a BOM of its own. It compares the target manager
 * with a source manager and turns each difference into a component tagged with its compare state.
 * The object shares the target's repository and copies the target's options when it is built. A
 * BomComparer is created only when a source manager is given. The base class's lazy catalog/schema
 * machinery then calls the overridden GetComponents, which draws each component from that comparer
 * instead of from the repository.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.BOM.Catalog;
using Melnotro.BOM.Options;
using Melnotro.BOM.Schema;
using Melnotro.BOM.Transforms;
using ListSortDirection = System.ComponentModel.ListSortDirection;

namespace Melnotro.BOM
{
    /// <summary>
    /// TargetBomManager is the manager passed first to the constructor; SourceBomManager is the one
    /// it is compared against.
    /// </summary>
    public class BomCompareManager : BomManager, IBomCompareManagers
    {
        private readonly IBomManager manager;
        private readonly IBomManager bomManagerForCompare;
        private readonly BomComparer bomComparer;

        protected IBomManager BomManager => manager;

        public IBomManager SourceBomManager => bomManagerForCompare;
        public IBomManager TargetBomManager => manager;

        public IBomManager DiffManager => this;

        public IEnumerable<IBomDifference> Differences => bomComparer.GetDifference(CompareSourceWithAllVariants);

        public IEnumerable<string> TargetVisibleParameters { get; }
        public IEnumerable<string> SourceVisibleParameters { get; }
        /// <summary>
        /// Forwarded to every GetDifference call, both in Differences and when the diff schema is
        /// built.
        /// </summary>
        public bool CompareSourceWithAllVariants { get; set; }

        public BomCompareManager(IBomManager manager, IBomManager bomManagerForCompare, IEnumerable<string> compareParameters, IEnumerable<string> targetVisibleParameters, IEnumerable<string> sourceVisibleParameters)
            : base(manager.Repository)
        {
            this.manager = manager;
            this.bomManagerForCompare = bomManagerForCompare;
            TargetVisibleParameters = targetVisibleParameters;
            SourceVisibleParameters = sourceVisibleParameters;

            // Runs after the base constructor has already created Options through the overridden
            // CreateOptions, so here the target's settings are copied into that existing object.
            CopyableHelper.AsCopyable(Options).Assign(manager.Options);

            // Without a source manager no comparer exists, and GetComponents then yields an empty
            // BOM.
            if (bomManagerForCompare != null)
            {
                bomComparer = new BomComparer(manager.AsComparableBom(), bomManagerForCompare.AsComparableBom(), compareParameters);
            }
        }

        /// <summary>
        /// Unlike the base class, the variant list is returned whether or not MultiVariant is on.
        /// </summary>
        public override IEnumerable<string> Variants => GetUnionVariants();

        protected override BomManagerOptions CreateOptions()
        {
            return new BomCompareManagerOptions(this);
        }
        
        /// <summary>
        /// The target is updated first, so its state is refreshed or marked stale before this
        /// manager rebuilds its own catalog and schema from the comparison.
        /// </summary>
        public override void Update(bool deferredUpdate, bool updateSupplierData)
        {
            manager.Update(deferredUpdate, updateSupplierData);
            base.Update(deferredUpdate, updateSupplierData);
        }

        protected override IEnumerable<IBomComponent> GetComponents(IBomSchema schema)
        {
            if (bomComparer == null)
            {
                return Enumerable.Empty<IBomComponent>();
            }

            // In single-variant mode with a current variant set, a source that lacks that variant
            // has nothing to match, so the diff is empty.
            if (!manager.Options.MultiVariant && !string.IsNullOrEmpty(manager.Repository.CurrentVariant))
            {
                if (!bomManagerForCompare.Repository.Variants.Contains(manager.Repository.CurrentVariant))
                {
                    return Enumerable.Empty<IBomComponent>();
                }
            }

            var list = new List<IBomComponent>();

            foreach (var diff in bomComparer.GetDifference(CompareSourceWithAllVariants))
            {
                // Each diff component is rebuilt in this manager's schema, carrying over all
                // parameters of the component it came from.
                var component = CreateComponent(schema, diff.Component.CatalogItem, diff.Component);
                component.Parameters.Set("CompareState", diff.State.ToString(), BomParameterSource.OwnerComponent);

                if (Options.MultiVariant)
                {
                    // Zeroes every variant, then keeps only the quantity of the variant this
                    // difference belongs to.
                    SetVariantsQuantity(component, diff.Component, diff.Variant);
                }

                if (diff.DifferenceList != null)
                {
                    // For each entry the first side's name is used, falling back to the second
                    // side's, then to an empty string.
                    var difference = string.Join(", ", diff.DifferenceList.Select(s => s.Item1?.Name ?? s.Item2?.Name ?? ""));
                    component.Parameters.Add("CompareDetails", difference, BomParameterSource.OwnerComponent);
                }

                list.Add(component);
            }

            return list;
        }

        protected override IEnumerable<IBomSchemaTransform> SchemaTransforms
        {
            get
            {
                if (Options.AutoGroup && !Options.MultiVariant)
                {
                    yield return GroupTransform.CatalogItem;
                }
                else if (!Options.GroupOrder.NullOrNothing())
                {
                    yield return GroupTransform.Parameters(Options.GroupOrder.ParameterNames);
                }

                if (Options.AutoSort)
                {
                    yield return SortTransform.Default(Options.VisibleOrder.AsSortOrder());
                }
                else if (!Options.SortOrder.NullOrNothing())
                {
                    yield return SortTransform.Parameters(Options.SortOrder, Options.VisibleOrder.AsSortOrder());
                }

                yield return SystemParametersTransform.Default;
                // Added after the same transforms the base class applies, so it always runs last.
                yield return CompareParametersDefinitionTransform.Default;
            }
        }
        
        private IBomComponent CreateComponent(IBomSchema schema, IBomCatalogItem catalogItem, IBomComponent otherComponent)
        {
            var component = schema.Factory.CreateComponent(schema, catalogItem);
            foreach (var param in otherComponent.Parameters)
            {
                component.Parameters.Add(param);
            }

            return component;
        }

        /// <summary>
        /// Example: Variants ["", "A", "B"], variant "A" with source quantity 2 gives {"": 0, "A":
        /// 2, "B": 0}.
        /// </summary>
        private void SetVariantsQuantity(IBomComponent component, IBomComponent otherComponent, string variant)
        {
            foreach (var var in Variants)
            {
                component.QuantityForVariant[var] = 0;
            }

            component.QuantityForVariant[variant] = otherComponent.QuantityForVariant[variant];
        }

        private List<string> GetUnionVariants()
        {
            // Union keeps the first occurrence and drops duplicates; target {A, B} and source {B,
            // C} give ["", A, B, C].
            return new List<string> { "" }.Union(TargetBomManager.Variants.Union(SourceBomManager.Variants)).ToList();
        }
    }
}
