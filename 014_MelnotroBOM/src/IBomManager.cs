/*
 * The entry point for a BOM document. It exposes the repository, catalog, schema and options,
 * along with the variants, currencies and allowed suppliers. Update and UpdateSchema can be
 * deferred, and both Update and UpdateSupplierData refresh supplier data on request. Issues are
 * read through IssuesAvailable and GetIssues. Export writes through a named exporter to a file or
 * a stream, and SchemaChanged notifies listeners.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.BOM.Catalog;
using Melnotro.BOM.Options;
using Melnotro.BOM.Repository;
using Melnotro.BOM.Schema;
using Melnotro.BOM.Validation;

namespace Melnotro.BOM
{
    public interface IBomManager
    {
        IBomRepository Repository { get; }
        IBomCatalog Catalog { get; }
        IBomSchema Schema { get; }
        IBomManagerOptions Options { get; }
        IEnumerable<string> Variants { get; }
        IEnumerable<string> AvailableCurrencies { get; }
        /// <summary>
        /// AllowedSuppliers offers only counting, enumeration and Contains, so callers get no way
        /// to change it through this property.
        /// </summary>
        IContainsCollection<string> AllowedSuppliers { get; }
        string DocumentFileName { get; set; }
        string PcbDocumentFileName { get; }
        bool UpdateRequired { get; }

        void Update(bool deferredUpdate = false, bool updateSupplierData = true);
        void UpdateSchema(bool deferredUpdate = false);
        bool IssuesAvailable();
        IBomIssueSet GetIssues();
        IEnumerable<IBomCheckIssueLevel> GetBomCheckIssueLevels();
        IAggregateResult UpdateSupplierData(bool fullUpdate = true);
        Task<IAggregateUpdateResult> UpdateSupplierDataAsync(bool fullUpdate = true);
        Task<IAggregateUpdateResult> UpdateSupplierDataAsync(CancellationToken cancellationToken, bool fullUpdate = true);
        event EventHandler SchemaChanged;
        void Export(string exporterName, string fileName, Encoding encoding = null);
        void Export(string exporterName, Stream stream, Encoding encoding = null);
    }
}
