/*
 * Loads a stackup document from the vault. The user picks a revision, starting at the default
 * vault, and the picker is given the stackup content type GUID. The released file with the default
 * stackup extension is then located in the vault file cache and deserialized with the given
 * serializer. A reference to the chosen revision is set only when the whole load succeeds.
 */
using Melnotro.LayerStackManager.Module.PcbIntegration;
using Melnotro.LayerStackManager.Services;
using Rt_EDMS;
using RT_ClientServerInterface;
using System.IO.Compression;

namespace Melnotro.LayerStackManager.Module.VaultIntegration
{
    internal class VaultStackupImporter : VaultIOBase
    {
        public VaultStackupImporter(LayerStackManagerDxpModule dxpModule, IStackupDocumentDataSerializer serializer) : base(dxpModule)
        {
            Serializer = serializer;
        }

        /// <summary>
        /// Lets the user pick a stackup revision in the vault (the default vault first), reads its
        /// released stackup file from the vault's file cache and returns its data with a reference to
        /// the revision. A cancelled pick returns null and no reference.
        /// </summary>
        public IStackupDocumentData Import(out VaultDocumentReference documentReference)
        {
            // Cleared first so that a cancel, or any exception, leaves the out parameter null.
            documentReference = null;

            string vaultGuid = GetDefaultVault()?.GetVaultGUID() ?? string.Empty;
            string itemGuid = string.Empty;
            string revisionGuid = string.Empty;
            string contentTypeGuid = GetFolderReleaser()?.ContentTypeGUIDByDocKind(StackupDocKind) ?? string.Empty;

            // The three GUIDs go in by ref so the picker can return the user's choice; a false
            // result is treated as a cancel and returns null.
            if (!new Melnotro.Edp.Classes.DataHelpers.VaultHelperService().ChooseRevision(ref vaultGuid, ref itemGuid, ref revisionGuid, contentTypeGuid))
                return null;

            var vault = GetVaultByGuid(vaultGuid) ?? throw new Exception("Vault is not available");
            var revision = vault.ItemRevisionByGUID(revisionGuid) ?? throw new Exception("Item revision is not found in the vault");

            var fileResult = EDP.Utils.GetEDMS_VaultFileCache().FindFirstFilePath(vault, revision,
                TULB_ReleasedFileType.eReleasedFileType_Released, StackupDocumentFormats.Default.DefaultFileExtension);
            // A missing result, a failed lookup and a path that does not exist on disk all raise
            // the same error, which names the revision's HRID.
            if (fileResult == null || !fileResult.GetSuccess() || !File.Exists(fileResult.GetFilePath()))
                throw new Exception("Failed to download the stackup file of " + revision.GetHRID());

            IStackupDocumentData data;
            using (var stream = File.OpenRead(fileResult.GetFilePath()))
                data = Serializer.Deserialize(stream, out _);

            documentReference = new VaultDocumentReference
            {
                VaultGuid = vaultGuid,
                ItemGuid = revision.GetItemGUID(),
                RevisionGuid = revisionGuid,
                DisplayName = revision.GetHRID()
            };
            return data;
        }

        #region Helper

        private IStackupDocumentDataSerializer Serializer { get; }

        #endregion
    }
}
