/*
 * Holds a BOM document's catalog, options and header values and connects them to
 * BomDocumentAsciiFormatter for saving and loading. The constructor is private, so documents are
 * only built through the lazily created DocumentFactory. The factory either makes a fresh catalog,
 * takes a given one, or has the formatter read a file or stream. ExportTo and ImportFrom move only
 * the header values into and out of a parameter list, each stored under its property's name.
 */
using System;
using System.IO;
using Melnotro.ActiveBOM.Catalog;
using Melnotro.ActiveBOM.Options;
using Melnotro.BOM;

namespace Melnotro.ActiveBOM.Document
{
    /// <summary>
    /// A BOM document (.BomDoc): its catalog, its options and its header (version, date, currency,
    /// production quantity, target and actual price per unit, kept in its BOM record), read and
    /// written by <see cref="BomDocumentAsciiFormatter"/>.
    /// </summary>
    public sealed class BomDocument : IBomDocument, IExportableImportable<IParameterList>
    {
        private const uint CurrentVersion = 1;
        /// <summary>
        /// Built on the first access to Factory, after which one factory instance serves every
        /// caller.
        /// </summary>
        private static readonly Lazy<IBomDocumentFactory> factory = new(() => new DocumentFactory());

        private BomDocument(IActiveBomCatalog catalog)
        {
            Catalog = catalog;
        }

        public static IBomDocumentFactory Factory => factory.Value;
        IBomDocumentFactory IBomDocument.Factory => factory.Value;

        public IBomDocumentOptions Options { get; } = new BomDocumentOptions();
        public IActiveBomCatalog Catalog { get; }
        public uint Version { get; set; } = CurrentVersion;
        public DateTime DocumentDate { get; set; } = DateTime.Now;
        public string FileName { get; set; }
        public string Currency { get; set; } = string.Empty;
        public int ProductionQuantity { get; set; } = 1;
        public double PerUnitTargetPrice { get; set; }
        public double PerUnitActualPrice { get; set; }

        /// <summary>
        /// Depends on FileName having been set by CreateDocument(string), LoadDocument(string) or
        /// an earlier Save(string).
        /// </summary>
        public void Save() => Save(FileName);

        public void Save(string fileName)
        {
            new BomDocumentAsciiFormatter().Write(fileName, this);
            // FileName changes only after Write returns, so a write that throws keeps the previous
            // name.
            FileName = fileName;
        }

        /// <summary>
        /// Writing to a stream leaves FileName untouched.
        /// </summary>
        public void Save(Stream stream) => new BomDocumentAsciiFormatter().Write(stream, this);

        public void ExportTo(IParameterList parameters)
        {
            // Version is stored as an int and DocumentDate as an OLE Automation date (a double),
            // so ImportFrom reads them back with the matching types and casts.
            parameters.Set(nameof(Version), (int)Version);
            parameters.Set(nameof(DocumentDate), DocumentDate.ToOADate());
            parameters.Set(nameof(Currency), Currency);
            parameters.Set(nameof(ProductionQuantity), ProductionQuantity);
            parameters.Set(nameof(PerUnitTargetPrice), PerUnitTargetPrice);
            parameters.Set(nameof(PerUnitActualPrice), PerUnitActualPrice);
        }

        public void ImportFrom(IParameterList parameters)
        {
            // Each header value is read with the property's current value passed as the fallback.
            Version = (uint)parameters.Get(nameof(Version), (int)Version);
            // When TryGet fails, DocumentDate becomes default(DateTime) instead of keeping its
            // current value, unlike the other fields.
            DocumentDate = parameters.TryGet(nameof(DocumentDate), out double date) ? DateTime.FromOADate(date) : default;
            Currency = parameters.Get(nameof(Currency), Currency);
            ProductionQuantity = parameters.Get(nameof(ProductionQuantity), ProductionQuantity);
            PerUnitTargetPrice = parameters.Get(nameof(PerUnitTargetPrice), PerUnitTargetPrice);
            PerUnitActualPrice = parameters.Get(nameof(PerUnitActualPrice), PerUnitActualPrice);
        }

        private sealed class DocumentFactory : IBomDocumentFactory
        {
            public IBomDocument CreateDocument() => new BomDocument(ActiveBomCatalog.Factory.CreateCatalog());

            public IBomDocument CreateDocument(string fileName) => new BomDocument(ActiveBomCatalog.Factory.CreateCatalog()) { FileName = fileName };

            public IBomDocument CreateDocument(IActiveBomCatalog catalog) => new BomDocument(catalog);

            public IBomDocument LoadDocument(string fileName)
            {
                // Read returns an object, and casting it to IBomDocument throws
                // InvalidCastException for any other type. The file name is set afterwards, so a
                // later Save() writes back to the same file.
                var document = (IBomDocument)new BomDocumentAsciiFormatter().Read(fileName);
                document.FileName = fileName;
                return document;
            }

            /// <summary>
            /// A document loaded from a stream has no FileName until one is set or Save(string) is
            /// called.
            /// </summary>
            public IBomDocument LoadDocument(Stream stream) => (IBomDocument)new BomDocumentAsciiFormatter().Read(stream);
        }
    }
}
