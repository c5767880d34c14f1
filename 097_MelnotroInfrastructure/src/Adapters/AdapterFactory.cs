using System;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace Melnotro.Infrastructure.Adapters
{
    /// <summary>
    /// Makes export adapters: the resolver picks the adapter class for the object's runtime type,
    /// the adapter is made with (source, this factory, resolution context), and its target object
    /// is returned. Each call makes a new adapter.
    /// </summary>
    public class AdapterFactory : IAdapterFactory
    {
        private readonly DefaultAdapterResolver resolver;

        public AdapterFactory(DefaultAdapterResolver resolver)
        {
            this.resolver = resolver ?? throw new ArgumentNullException(nameof(resolver));
        }

        public TTarget ExportObject<TSource, TTarget>(TSource sourceObject, object resolutionContext = null)
        {
            if (sourceObject == null)
                return default;

            var adapterType = resolver.ResolveAdapterType(sourceObject.GetType(), typeof(TTarget), AdapterKind.Export)
                ?? throw new InvalidOperationException(
                    $"No export adapter from {sourceObject.GetType().FullName} to {typeof(TTarget).FullName} is registered.");

            object adapter;
            try
            {
                adapter = Activator.CreateInstance(adapterType,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                    new object[] { sourceObject, this, resolutionContext }, null);
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }

            var target = adapter is IExportAdapter exportAdapter ? exportAdapter.TargetObject : adapter;
            return (TTarget)target;
        }
    }
}
