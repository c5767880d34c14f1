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

        /// <summary>
        /// Writes the data to a stackup file of the given name in a temporary folder and releases it
        /// to the vault as a new item revision through the folder releaser (the user picks the target
        /// in the releaser's dialog). The temporary folder is removed afterwards.
        /// </summary>
        public void Export(string fileName, IStackupDocumentData documentData)
        {
            var folderReleaser = GetFolderReleaser() ?? throw new Exception("Folder releaser is not available");

            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string path = Path.Combine(folder, string.IsNullOrEmpty(fileName)
                    ? DefaultStackupFileName + StackupDocumentFormats.Default.DefaultFileExtension
                    : fileName);
                Serializer.Serialize(path, documentData, StackupDocumentFormats.Default);

                string parameters = ParamNameVaultGUID + "=" + (GetDefaultVault()?.GetVaultGUID() ?? string.Empty) + "|" + ParamNameSimpleMode + "=True";
                folderReleaser.ReleaseSingleItem(parameters, path);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        #region Helper

        private IStackupDocumentDataSerializer Serializer { get; }

        #endregion
    }
}
