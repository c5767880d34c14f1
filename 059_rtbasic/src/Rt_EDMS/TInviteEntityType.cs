namespace Rt_EDMS
{
    /// <summary>
    /// What an invitation shares: a project, or a vault folder, item or item revision.
    /// </summary>
    public enum TInviteEntityType
    {
        IETIT_PROJECT,
        IETIT_VAULT_FOLDER,
        IETIT_VAULT_ITEM,
        IETIT_VAULT_ITEM_REVISION
    }
}
