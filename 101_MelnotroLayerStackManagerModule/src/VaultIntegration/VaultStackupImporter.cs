using Melnotro.LayerStackManager.Module.PcbIntegration;
using Melnotro.LayerStackManager.Services;
using Rt_EDMS;
using RT_ClientServerInterface;
using System.IO.Compression;

namespace Melnotro.LayerStackManager.Module.VaultIntegration
{
    /// <summary>
    /// Reads a stackup document from the vault and reports which item it came from.
    /// </summary>
    internal class VaultStackupImporter : VaultIOBase
    {
        public VaultStackupImporter(LayerStackManagerDxpModule dxpModule, IStackupDocumentDataSerializer serializer) : base(dxpModule)
        {
            Serializer = serializer;
        }

        #region Helper

        private IStackupDocumentDataSerializer Serializer { get; }

        #endregion
    }
}
