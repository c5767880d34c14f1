using System;
using System.IO;
using System.Threading.Tasks;


namespace Melnotro.BOM.Export
{
    /// <summary>
    /// Base class for all exporters.
    /// Contains default implementation of a number of utility methods.\n
    /// To implement your own exporter:\n
    /// 0. Derive your exporter class from this.\n
    /// 1. In constructor, specify output file types and display name.\n
    /// 2. Implement Export method.
    /// </summary>
    public abstract class BomExporterImpl : Disposable
    {
        /// <summary>
        /// Defaults to always available with no reason; override when export depends on something
        /// outside this process.
        /// </summary>
        public virtual bool IsExportAvailable(out string unavailabilityReason)
        {
            unavailabilityReason = null;
            return true;
        }

        public abstract string[] Export();

        /// <summary>
        /// Stream export is optional; exporters that do not override it throw
        /// NotImplementedException.
        /// </summary>
        public virtual void Export(Stream stream)
        {
            throw new NotImplementedException();
        }

        public abstract Task<string[]> ExportAsync();

        /// <summary>
        /// Must be called before Export so Manager, Configuration and Progress are set; a null
        /// progress is replaced so derived code never needs a null check.
        /// </summary>
        public void Initialize(IBomManager manager, IBomExportConfiguration configuration, IProgressCallback progress)
        {
            Manager = manager;
            Configuration = configuration;
            Progress = progress ?? new DummyProgress();
        }

        protected IBomManager Manager { get; private set; }
        protected IBomExportConfiguration Configuration { get; private set; }
        protected IProgressCallback Progress { get; private set; }

        public abstract bool SupportsTemplate { get; }

        /// <summary>
        /// No-op progress sink used when the caller passes none.
        /// </summary>
        private class DummyProgress : IProgressCallback
        {
            public void Init(string initialString, int totalCount)
            {
            }

            public void Update(int amountToIncrement)
            {
            }

            public void Finish()
            {
            }
        }
    }
}
