/*
 * Builds a typed sequence from an IInterfaces list, using its count and GetItem, and casts each
 * item through object to T.
 */
using System.Collections.Generic;
using Melnotro.Dxp.Classes;
using RT_CommonInterfaces;

namespace Melnotro.Edp.Search.Common.X2
{
    public static class Extensions
    {
        public static IEnumerable<T> AsEnumerable<T>(this IInterfaces interfaceList) =>
            interfaceList.GetCount().GetEnumerable(i => (T)(object)interfaceList.GetItem(i));
    }
}
