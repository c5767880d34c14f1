using System;
namespace Melnotro.Infrastructure.Adapters
{
    /// <summary>
    /// The object an export adapter hands out, seen without its type arguments (the factory may
    /// use an adapter whose target is derived from the requested one).
    /// </summary>
    internal interface IExportAdapter
    {
        object TargetObject { get; }
    }

    /// <summary>
    /// Base of the export adapters: keeps the adapted object, the factory (to export the objects it
    /// hands out in turn) and the resolution context it was made in.
    /// </summary>
    public abstract class ExportAdapterBase<TSource, TTarget> : IExportAdapter
    {
        protected ExportAdapterBase(TSource sourceObject, IAdapterFactory adapterFactory, object resolutionContext = null)
        {
            SourceObject = sourceObject;
            AdapterFactory = adapterFactory;
            ResolutionContext = resolutionContext;
        }

        protected TSource SourceObject { get; }

        protected IAdapterFactory AdapterFactory { get; }

        protected object ResolutionContext { get; }

        /// <summary>The object given out for the source: a wrapper, or the adapter itself.</summary>
        protected abstract TTarget TargetObjectImpl { get; }

        public TTarget TargetObject => TargetObjectImpl;

        /// <summary>The interface the adapter exports its source as.</summary>
        protected Type TargetType => typeof(TTarget);

        object IExportAdapter.TargetObject => TargetObjectImpl;
    }
}
