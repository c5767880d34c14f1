namespace VaultExplorer.Common.Wpf.Interfaces
{
    /// <summary>A view model that lists its content again when asked.</summary>
    public interface IRefreshable
    {
        void Refresh();
    }
}
