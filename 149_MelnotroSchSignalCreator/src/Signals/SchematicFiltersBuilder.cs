/*
 * Hands out reusable filters that test Layer2Id values by set membership, equality, inequality or
 * a fixed true/false answer. The builder owns one instance of each filter kind, and every Get call
 * reconfigures and returns that same instance. A filter obtained earlier therefore changes when
 * the next call of its kind is made. The any-of set can be filled in one step through GetAnyOf, or
 * step by step through AnyOfClear, then AnyOfAdd, then GetPreparedAnyOf.
 */
using System.Collections.Generic;
using Rt_Schematic;
using Melnotro.Sch.Core.Collectors;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Base.Utils;

// Disable XML Documentation warnings.
#pragma warning disable 1591

namespace Melnotro.Sch.SignalCreator.Signals
{
    [MultiThreadingUnsafe]
    public class SchematicFiltersBuilder
    {
        /// <summary>
        /// Empties the shared set; without this, ids added during earlier use would still be
        /// accepted.
        /// </summary>
        public void AnyOfClear()
        {
            anyOfFilter.Clear();
        }

        public void AnyOfAdd(Layer2Id schematicId)
        {
            anyOfFilter.Add(schematicId);
        }

        /// <summary>
        /// Returns the set exactly as AnyOfClear and AnyOfAdd left it, without resetting anything.
        /// </summary>
        public ISchematicFilter GetPreparedAnyOf()
        {
            return anyOfFilter;
        }

        /// <summary>
        /// Replaces the previous contents, and duplicates collapse: for the list [a, b, a] the
        /// filter accepts a and b.
        /// </summary>
        public ISchematicFilter GetAnyOf(List<Layer2Id> schematicsIds)
        {
            anyOfFilter.Set(schematicsIds);
            return anyOfFilter;
        }

        /// <summary>
        /// Overwrites the id on the single shared instance, so a previously returned filter of this
        /// kind now compares against the new id.
        /// </summary>
        public ISchematicFilter GetDifferentThan(Layer2Id schematicId)
        {
            differentThanFilter.CheckedSchematicId = schematicId;
            return differentThanFilter;
        }

        public ISchematicFilter GetEqualTo(Layer2Id schematicId)
        {
            equalToFilter.CheckedSchematicId = schematicId;
            return equalToFilter;
        }

        public ISchematicFilter GetFalse()
        {
            return falseFilter;
        }

        public ISchematicFilter GetTrue()
        {
            return trueFilter;
        }

        private class AnyOfFilter : ISchematicFilter
        {
            public void Set(List<Layer2Id> schematicsIds)
            {
                anyOfSchematicIds.Clear();
                // HashSet.UnionWith throws if the list is null, after the set has already been
                // cleared.
                anyOfSchematicIds.UnionWith(schematicsIds);
            }

            public void Clear()
            {
                anyOfSchematicIds.Clear();
            }

            public void Add(Layer2Id schematicId)
            {
                anyOfSchematicIds.Add(schematicId);
            }

            public bool Accepts(Layer2Id schematicId)
            {
                return anyOfSchematicIds.Contains(schematicId);
            }

            /// <summary>
            /// False after Clear or after Set with an empty list, so callers can skip evaluation
            /// when nothing can match.
            /// </summary>
            public bool CanAcceptSomething => anyOfSchematicIds.Count > 0;

            /// <summary>
            /// The argument is only the initial capacity; the set grows beyond it as needed.
            /// </summary>
            private readonly HashSet<Layer2Id> anyOfSchematicIds = new HashSet<Layer2Id>(17);
        }

        private class DifferentThanFilter : ISchematicFilter
        {
            public Layer2Id CheckedSchematicId { get; set; }

            public bool Accepts(Layer2Id schematicId)
            {
                return schematicId != CheckedSchematicId;
            }

            public bool CanAcceptSomething => true;
        }

        private class EqualToFilter : ISchematicFilter
        {
            public Layer2Id CheckedSchematicId { get; set; }

            public bool Accepts(Layer2Id schematicId)
            {
                return schematicId == CheckedSchematicId;
            }

            public bool CanAcceptSomething => true;
        }

        /// <summary>
        /// Backs both GetTrue and GetFalse; the one constant decides Accepts and CanAcceptSomething
        /// alike.
        /// </summary>
        private class ConstantFilter : ISchematicFilter
        {
            private readonly bool returnValue;

            public ConstantFilter(bool constant)
            {
                returnValue = constant;
            }

            public bool Accepts(Layer2Id schematicId)
            {
                return returnValue;
            }

            public bool CanAcceptSomething => returnValue;
        }

        private readonly SchematicFiltersBuilder.AnyOfFilter anyOfFilter = new SchematicFiltersBuilder.AnyOfFilter();

        private readonly SchematicFiltersBuilder.DifferentThanFilter differentThanFilter = new SchematicFiltersBuilder.DifferentThanFilter();

        private readonly SchematicFiltersBuilder.EqualToFilter equalToFilter = new SchematicFiltersBuilder.EqualToFilter();

        private readonly ISchematicFilter falseFilter = new SchematicFiltersBuilder.ConstantFilter(false);

        private readonly ISchematicFilter trueFilter = new SchematicFiltersBuilder.ConstantFilter(true);
    }
}
