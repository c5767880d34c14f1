using Melnotro.LayerStackManager.Implementation;
using Melnotro.LayerStackManager.Services;
using Rt_EDMS;
using RT_ClientServerInterface;

namespace Melnotro.LayerStackManager.Module.VaultIntegration
{
    /// <summary>
    /// Writes a serialized stackup document to the vault under a given file name.
    /// </summary>
    internal class VaultStackupExporter : VaultIOBase
    {
        public VaultStackupExporter(LayerStackManagerDxpModule dxpModule, IStackupDocumentDataSerializer serializer) : base(dxpModule)
        {
            Serializer = serializer;
        }

        #region Helper

        private IStackupDocumentDataSerializer Serializer { get; }

        #endregion
    }
}
