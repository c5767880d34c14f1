/*
 * Decides whether two BOM components count as the same by checking the exact catalog item
 * instance, a list of parameter names, or both, with a hash built from the same inputs. The
 * parameterless form and CatalogItem check only the catalog item instance;
 * CatalogItemWithParameters adds parameters, and Parameters checks parameters alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.BOM.Schema
{
    public sealed class BomComponentEqualityComparer : IEqualityComparer<IBomComponent>
    {
        private readonly IEnumerable<string> compareParameters = Enumerable.Empty<string>();
        private readonly bool compareCatalogItem;

        private static readonly Lazy<IEqualityComparer<IBomComponent>> catalogItemComparer = new Lazy<IEqualityComparer<IBomComponent>>(() => new BomComponentEqualityComparer());
        public static IEqualityComparer<IBomComponent> CatalogItem => catalogItemComparer.Value;

        public BomComponentEqualityComparer()
        {
            compareCatalogItem = true;
        }

        public BomComponentEqualityComparer(IEnumerable<string> compareParameters, bool compareCatalogItem)
        {
            this.compareCatalogItem = compareCatalogItem;
            this.compareParameters = compareParameters;
        }
        public static IEqualityComparer<IBomComponent> CatalogItemWithParameters(IEnumerable<string> compareParameters) => new BomComponentEqualityComparer(compareParameters, true);

        public static IEqualityComparer<IBomComponent> Parameters(IEnumerable<string> compareParameters) => new BomComponentEqualityComparer(compareParameters, false);

        bool IEqualityComparer<IBomComponent>.Equals(IBomComponent x, IBomComponent y)
        {
            // Identical references, two nulls included, are equal; a null against a component is
            // not.
            if (ReferenceEquals(x, y)) return true;
            if (x is null || y is null) return false;

            if (compareCatalogItem)
            {
                if (!ReferenceEquals(x.CatalogItem, y.CatalogItem)) return false;
            }

            foreach (string parameter in compareParameters)
            {
                // Presence must match first: a parameter held by only one side makes the
                // components unequal.
                if (x.Parameters.TryGet(parameter, out var p1) != y.Parameters.TryGet(parameter, out var p2)) return false;
                // When both have it, the same instance or parameter Equals must hold.
                if (!ReferenceEquals(p1, p2) && !p1.Equals(p2)) return false;
            }

            return true;
        }

        int IEqualityComparer<IBomComponent>.GetHashCode(IBomComponent obj)
        {
            if (obj is null) return 0;

            // When catalog items are compared, a null CatalogItem contributes 0; otherwise its
            // UniqueIdFull is hashed. The same instance always gives the same hash, which agrees
            // with Equals.
            int hash = compareCatalogItem ? (obj.CatalogItem?.UniqueIdFull.GetHashCode() ?? 0) : 0;

            // XOR makes the hash independent of parameter order; a parameter missing on the
            // component adds nothing.
            foreach (string param in compareParameters)
            {
                hash ^= obj.Parameters.TryGet(param, out var p) ? p.GetHashCode() : 0;
            }

            return hash;
        }
    }
}
