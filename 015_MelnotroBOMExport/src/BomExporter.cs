/*
 * Wraps one kind of exporter behind IBomExporter: it stores the name, description, extensions and
 * system flag, and builds a fresh implementation object from the factory for every operation.
 * Export calls initialize that object with the manager, configuration and progress callback, run
 * it and dispose it. Availability and template checks use an uninitialized instance, which is also
 * disposed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.BOM.Export.Contracts;

namespace Melnotro.BOM.Export
{
    internal class BomExporter<TImplementation> : IBomExporter
        where TImplementation : BomExporterImpl
    {
        private readonly Func<TImplementation> implementationFactory;
        /// <summary>
        /// Filled from the constructor argument, so later changes to the caller's sequence do not
        /// show here; the first entry is the default extension.
        /// </summary>
        private readonly List<string> outputFileExtensions = new();

        public BomExporter(string name, string description, IEnumerable<string> outputFileExtensions, bool isSystem, Func<TImplementation> implementationFactory)
        {
            Name = name;
            Description = description;
            this.outputFileExtensions.AddRange(outputFileExtensions);
            IsSystem = isSystem;
            this.implementationFactory = implementationFactory;
        }

        public string Name { get; }
        public string Description { get; }
        public IEnumerable<string> OutputFileExtensions => outputFileExtensions;
        public bool IsSystem { get; }

        /// <summary>
        /// Example: OutputFile "out\bom.txt" with extension ".csv" gives "out\bom.csv"; with no
        /// extensions registered, the null extension makes Path.ChangeExtension drop the extension,
        /// giving "out\bom".
        /// </summary>
        public virtual IEnumerable<string> GetOutputFileNames(IBomExportConfiguration configuration)
        {
            return new[] { Path.ChangeExtension(configuration.OutputFile, GetOutputFileExtension(configuration)) };
        }

        public virtual string GetOutputFileExtension(IBomExportConfiguration configuration)
        {
            return OutputFileExtensions.FirstOrDefault();
        }

        public string[] Export(IBomManager manager, IBomExportConfiguration configuration, IProgressCallback progress)
        {
            using var implementation = GetImplementation(manager, configuration, progress);

            return implementation.Export();
        }

        public async Task<string[]> ExportAsync(IBomManager manager, IBomExportConfiguration configuration,
            IProgressCallback progress)
        {
            using var implementation = GetImplementation(manager, configuration, progress);

            // The await must stay inside the using scope; returning the task directly would
            // dispose the implementation before the export finished.
            return await implementation.ExportAsync().ConfigureAwait(false);
        }

        public void Export(Stream stream, IBomManager manager, IBomExportConfiguration configuration, IProgressCallback progress = null)
        {
            using var implementation = GetImplementation(manager, configuration, progress);

            implementation.Export(stream);
        }

        /// <summary>
        /// Builds a throwaway implementation just to ask it; Initialize is not called, so it gets
        /// no manager or configuration.
        /// </summary>
        public virtual bool IsAvailable(out string unavailabilityReason)
        {
            using var implementation = GetImplementation();

            return implementation.IsExportAvailable(out unavailabilityReason);
        }

        public bool SupportsTemplate
        {
            get
            {
                using var implementation = GetImplementation();

                return implementation.SupportsTemplate;
            }
        }

        protected TImplementation GetImplementation() => implementationFactory();

        /// <summary>
        /// Initialize has to run before Export, ExportAsync or Export(stream); the caller owns the
        /// result and disposes it.
        /// </summary>
        protected TImplementation GetImplementation(IBomManager manager, IBomExportConfiguration configuration, IProgressCallback progress)
        {
            var implementation = GetImplementation();

            implementation.Initialize(manager, configuration, progress);

            return implementation;
        }
    }
}
