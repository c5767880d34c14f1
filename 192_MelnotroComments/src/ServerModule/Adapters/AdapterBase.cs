/*
 * Wraps a value behind IAdapter, so a caller holding only the interface can cast it and get the
 * wrapped object back through GetAdaptedObject.
 */
namespace Melnotro.Comments.ServerModule.Adapters
{
    internal abstract class AdapterBase<T> : IAdapter
    {
        public AdapterBase(T adaptedObject)
        {
            AdaptedObject = adaptedObject;
        }

        protected T AdaptedObject { get; }

        object IAdapter.AdaptedObject => AdaptedObject;

        protected static object GetAdaptedObject(object intf)
		{
			return ((IAdapter)intf).AdaptedObject;
		}
	}
}
