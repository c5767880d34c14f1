using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using VaultExplorer.Common.Interfaces.Services;

namespace VaultExplorer.Common.Wpf
{
    /// <summary>
    /// The explorer's composition service over the container it builds from its catalogs (the
    /// container exports itself, so this service is composed from it). The last one composed is
    /// the Instance the plug-ins' aspect factories use; none while the explorer has not started.
    /// </summary>
    [Export(typeof(IComponentCompositionService))]
    public sealed class ComponentCompositionService : IComponentCompositionService
    {
        private readonly CompositionContainer compositionContainer;

        [ImportingConstructor]
        public ComponentCompositionService(CompositionContainer compositionContainer)
        {
            this.compositionContainer = compositionContainer;
            Instance = this;
        }

        public static IComponentCompositionService Instance { get; private set; }

        /// <summary>Fills the component's imports; a composition target then has its parts' filled.</summary>
        public void SatisfyImportsOnce(object component)
        {
            compositionContainer.SatisfyImportsOnce(component);
            (component as IComponentCompositionTarget)?.OnSatisfyImports();
        }

        public void RegisterComponent<T>(T instance)
        {
            lock (compositionContainer)
            {
                compositionContainer.ComposeExportedValue(instance);
            }
        }

        /// <summary>
        /// The single export of T, or default when there is none (or more than one).
        /// </summary>
        public T TryResolve<T>()
        {
            var exports = compositionContainer.GetExportedValues<T>().Take(2).ToList();
            return exports.Count == 1 ? exports[0] : default(T);
        }

        public T TryResolve<T>(string contractName)
        {
            var exports = compositionContainer.GetExportedValues<T>(contractName).Take(2).ToList();
            return exports.Count == 1 ? exports[0] : default(T);
        }
    }
}
