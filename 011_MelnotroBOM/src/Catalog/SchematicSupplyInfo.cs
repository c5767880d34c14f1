/*
 * Builds a catalog item's supply data from a repository component's parameters. Supplier links
 * come from numbered supplier name and part-number parameters, and manufacturer links come from
 * the name and part-number parameter pairs configured on the catalog. ImportFrom replaces the
 * supplier links and swaps the non-persistent manufacturer links for freshly read ones, keeping
 * the persistent ones. Both link sets are produced by iterator methods. The supplier sequence is
 * stored unevaluated, while the manufacturer sequence is consumed at once by AddRange.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.BOM.Options;
using Melnotro.BOM.Repository;
using Melnotro.BOM.Schema;

namespace Melnotro.BOM.Catalog
{
    public sealed class SchematicSupplyInfo : BomSupplyInfo, IBomSchematicSupplyInfo
    {
        /// <summary>
        /// Starts as an empty sequence so SupplierLinks is never null before the first import.
        /// </summary>
        public IEnumerable<IBomSupplierLink> SupplierLinks { get; private set; } = Enumerable.Empty<IBomSupplierLink>();
        public SchematicSupplyInfo(IBomCatalogItem catalogItem)
            : base(catalogItem)
        {
        }

        public SchematicSupplyInfo(IBomCatalogItem catalogItem, IBomPartChoiceCollection partChoices)
            : base(catalogItem, partChoices)
        {
        }

        public override void ImportFrom(IBomRepositoryComponent component)
        {
            // Stores the lazy iterator itself, so the component's parameters are read again and
            // the supplier names normalized again on every enumeration of SupplierLinks.
            SupplierLinks = GetSupplierLinks(component);
            // Removes only non-persistent links before adding the new ones, so a repeated import
            // does not duplicate earlier imported links, and persistent links survive.
            ManufacturerLinks.RemoveAll(link => link.Persistent == false);
            ManufacturerLinks.AddRange(GetManufacturerLinks(component));
        }

        private bool SupplierLinksExists(IBomRepositoryComponent component)
        {
            string supplierName = component.Parameters.GetParameterValue(ParameterName.Supplier.Name(0), "");
            return !string.IsNullOrWhiteSpace(supplierName);
        }

        private IEnumerable<IBomSupplierLink> GetSupplierLinks(IBomRepositoryComponent component)
        {
            // With a blank supplier name at index 0 the sequence is empty, whatever later indices
            // hold.
            if (!SupplierLinksExists(component))
            {
                yield break;
            }

            // Walks indices 0, 1, 2 and so on, up to the first blank supplier name. For example,
            // names at 0 and 1 and a blank at 2 give at most two links, and a name at 3 is never
            // read.
            var supplierIndex = 0;
            bool supplierExists;
            do
            {
                var supplierName = component.Parameters.GetParameterValue(ParameterName.Supplier.Name(supplierIndex), "");
                supplierExists = !string.IsNullOrWhiteSpace(supplierName);
                if (supplierExists)
                {
                    supplierName = component.Repository.SupplierDataProvider.NormalizeSupplierName(supplierName);

                    var supplierPartNumber = component.Parameters.GetParameterValue(ParameterName.Supplier.PartNumber(supplierIndex), "");
                    // A supplier with a blank part number yields no link, but the walk still moves
                    // to the next index.
                    if (!string.IsNullOrWhiteSpace(supplierPartNumber))
                    {
                        // Passes the parameter index rather than a running count, so yielded
                        // indices can have gaps where part numbers were blank.
                        yield return CatalogItem.Catalog.Factory.CreateSupplierLink(supplierIndex, supplierName.Intern(), supplierPartNumber.Intern());
                    }

                    supplierIndex++;
                }
            } while (supplierExists);
        }

        private IManufacturerLinkParametersOption ManufacturerLinkParameters => CatalogItem.Catalog.ManufacturerLinkParameters;

        /// <summary>
        /// Stops at the first configured pair whose name and part number are both non-blank. It
        /// returns false when no pair qualifies or none is configured.
        /// </summary>
        private bool ManufacturerLinksExists(IBomRepositoryComponent component)
        {
            var mlinkExists = false;
            foreach (var mlinkParametrs in ManufacturerLinkParameters)
            {
                string manufName;
                string manufLink;
                mlinkExists = TryGetManufacturerLink(component.Parameters, mlinkParametrs, out manufName, out manufLink);
                if (mlinkExists)
                {
                    break;
                }
            }

            return mlinkExists;
        }

        private bool TryGetManufacturerLink(IEnumerable<IBomRepositoryParameter> parameters, Tuple<string, string> mlinkParameters, out string manufacturerName, out string manufacturerPartNo)
        {
            manufacturerName = parameters.GetParameterValue(mlinkParameters.Item1, "");
            manufacturerPartNo = parameters.GetParameterValue(mlinkParameters.Item2, "");

            // Both values must be non-blank. A name without a part number, or the reverse, does
            // not count as a link.
            return !string.IsNullOrWhiteSpace(manufacturerName)
                   && !string.IsNullOrWhiteSpace(manufacturerPartNo);
        }

        private IEnumerable<IBomManufacturerLink> GetManufacturerLinks(IBomRepositoryComponent component)
        {
            // Pre-check with the same test as the loop below; when it fails, the loop would yield
            // nothing anyway.
            if (!ManufacturerLinksExists(component))
            {
                yield break;
            }

            foreach (var mfrLinkParameters in ManufacturerLinkParameters)
            {
                string manufacturerName;
                string manufacturerPartNo;

                if (!TryGetManufacturerLink(component.Parameters, mfrLinkParameters, out manufacturerName, out manufacturerPartNo))
                {
                    continue;
                }

                // Every configured pair with both values yields a link, created with false as its
                // last argument.
                yield return CatalogItem.Catalog.Factory.CreateManufacturerLink(manufacturerName.Intern(), manufacturerPartNo.Intern(), false);
            }
        }

        public override BomParameterSource ParameterSource => BomParameterSource.MelnotroLibrary;
    }
}
