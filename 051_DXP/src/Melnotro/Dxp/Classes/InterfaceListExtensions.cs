using System.Collections.Generic;
using Basic;
using rt_basic;

namespace Melnotro.Dxp.Classes
{
    public static class InterfaceListExtensions
    {
        /// <summary>
        /// The host's interface list as a sequence of T, read through an adapter the host's .NET
        /// helper factory makes for it. The count is read again on each step; an item that is not
        /// a T throws InvalidCastException.
        /// </summary>
        public static IEnumerable<T> GetEnumerable<T>(this IInterfaceList list)
        {
            var adapter = DotNetHelpers.Factory.CreateInterfaceListAdapter(list);
            for (int i = 0; i < adapter.GetCount(); i++)
            {
                yield return (T)adapter.Get(i);
            }
        }

        /// <summary>
        /// The same over a list the host already hands out as an adapter (the annotation manager's
        /// matched records).
        /// </summary>
        public static IEnumerable<T> GetEnumerable<T>(this RT_InterfaceListAdapter.IInterfaceListAdapter list)
        {
            for (int i = 0; i < list.GetCount(); i++)
            {
                yield return (T)list.Get(i);
            }
        }

        /// <summary>
        /// The host's interface list as a sequence of T, each item taken as that interface (an
        /// item that is not a T throws InvalidCastException).
        /// </summary>
        public static IEnumerable<T> GetEnumerableHardInterface<T>(this IInterfaceList list) => list.GetEnumerable<T>();

        /// <summary>
        /// The host's interfaces collection as a sequence of T, by index; an item that is not a T
        /// throws InvalidCastException.
        /// </summary>
        public static IEnumerable<T> GetEnumerable<T>(this RT_CommonInterfaces.IInterfaces list)
        {
            for (int i = 0; i < list.GetCount(); i++)
            {
                yield return (T)list.GetItem(i);
            }
        }
    }
}
