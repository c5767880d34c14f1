using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.Sdk.DxpAppServer
{
    public class VaultItemRevisionParameter : VaultObject<ALU_ItemRevisionParameter>
    {
        public VaultItemRevisionParameter(ALU_ItemRevisionParameter data) : base(data)
        {
        }

        public string ParameterValue => Data.ParameterValue;

        /// <summary>The revision the parameter belongs to (its owner; 271 finds a project's revisions by it).</summary>
        public string ItemRevisionGUID => Data.OwnerGUID;

        /// <summary>The value, as the text the string table holds for it when it is one of its keys.</summary>
        public string GetValue(VaultStringTable strings) => strings?.GetString(ParameterValue) ?? ParameterValue;
    }
}
