namespace Melnotro.Infrastructure.Adapters
{
    public interface IAdapterFactory
    {
        /// <summary>
        /// The <typeparamref name="TTarget"/> object that stands for <paramref name="sourceObject"/>,
        /// made by the adapter registered for the object's runtime type; null for a null source.
        /// </summary>
        TTarget ExportObject<TSource, TTarget>(TSource sourceObject, object resolutionContext = null);
    }
}
