/*
 * Wraps an active BOM manager for the RT_BOM2 interface and passes update, export and load calls
 * straight through to it. Options and catalog are returned as new proxy wrappers on each call.
 */
using System.Diagnostics.CodeAnalysis;
using Melnotro.BOM.Proxy;

namespace Melnotro.ActiveBOM.Proxy
{
    public class ProxyActiveBomManager : ProxyBomManager, RT_BOM2.IActiveBomManager, RT_ClientServerInterface.ISupportService
    {
        private readonly IActiveBomManager manager;

        public ProxyActiveBomManager(IActiveBomManager manager)
            : base(manager)
        {
            this.manager = manager;
        }

        public IActiveBomManager Manager
        {
            get { return manager; }
        }

        public RT_BOM2.IActiveBomManagerOptions GetOptions()
        {
            return new ProxyActiveBomManagerOptions(manager.Options);
        }

        public RT_BOM2.IActiveBomCatalog GetCatalog()
        {
            return new ProxyActiveBomCatalog(manager.Catalog);
        }

        /// <summary>
        /// Only the exact, case-sensitive name "ActiveBomManager" is supported.
        /// </summary>
        public bool SupportsService(string argServiceName)
        {
            return argServiceName == "ActiveBomManager";
        }

        public void Update(bool argDeferredUpdate, bool argUpdateSupplierData)
        {
            manager.Update(argDeferredUpdate, argUpdateSupplierData);
        }

        public void ExportSchema(string argExporterName, string argFileName)
        {
            // The manager's export is called with null as its third argument.
            manager.Export(argExporterName, argFileName, null);
        }

        public void LoadDocument(string argBomFilePath)
        {
            manager.LoadDocument(argBomFilePath);
        }
    }
}
