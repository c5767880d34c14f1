namespace Rt_EDMS
{
    /// <summary>
    /// Where a vault runs: on this machine (local) or on a server.
    /// </summary>
    public enum TEDMS_VaultMode : byte
    {
        EDMS_VAULT_MODE_LOCAL,
        EDMS_VAULT_MODE_REMOTE,
    }
}
