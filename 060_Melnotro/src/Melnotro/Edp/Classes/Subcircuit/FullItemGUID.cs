using RT_CommonInterfaces;

namespace Melnotro.Edp.Classes.Subcircuit
{
    /// <summary>
    /// A vault item's revision named by its vault, item and revision GUIDs; complete when all three
    /// are given.
    /// </summary>
    public sealed class FullItemGUID : IFullItemGUID
    {
        private readonly string vaultGuid;
        private readonly string itemGuid;
        private readonly string itemRevisionGuid;

        public FullItemGUID(string vaultGuid, string itemGuid, string itemRevisionGuid)
        {
            this.vaultGuid = vaultGuid ?? string.Empty;
            this.itemGuid = itemGuid ?? string.Empty;
            this.itemRevisionGuid = itemRevisionGuid ?? string.Empty;
        }

        public string GetVaultGUID() => vaultGuid;

        public string GetItemGUID() => itemGuid;

        public string GetItemRevisionGUID() => itemRevisionGuid;

        public bool IsComplete() => vaultGuid.Length > 0 && itemGuid.Length > 0 && itemRevisionGuid.Length > 0;
    }
}
