namespace VaultExplorer.Common.Classes
{
    /// <summary>
    /// An item the vault explorer lists (a component, a revision ...).
    /// </summary>
    public interface IItemBase
    {
    }
}
