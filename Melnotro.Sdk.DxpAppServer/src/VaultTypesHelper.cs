using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// The vault service's data as the vault client's objects.
    /// </summary>
    public static class VaultTypesHelper
    {
        public static VaultItemRevision ConvertAluRevision(ALU_ItemRevision revision) => new VaultItemRevision(revision);
    }
}
