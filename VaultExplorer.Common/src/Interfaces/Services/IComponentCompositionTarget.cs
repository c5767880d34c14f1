namespace VaultExplorer.Common.Interfaces.Services
{
    /// <summary>A component whose parts get their imports too, once its own are filled (the composition service calls it).</summary>
    public interface IComponentCompositionTarget
    {
        void OnSatisfyImports();
    }
}
