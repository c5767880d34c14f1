namespace VaultExplorer.Common.Interfaces.Services
{
    /// <summary>
    /// The explorer's composition (MEF) service: the explorer registers its shared components on
    /// it, and plug-ins have their view models' imports filled from it.
    /// </summary>
    public interface IComponentCompositionService
    {
        void SatisfyImportsOnce(object component);

        void RegisterComponent<T>(T instance);

        T TryResolve<T>();

        /// <summary>The single export of T under the contract name, or default.</summary>
        T TryResolve<T>(string contractName);
    }
}
