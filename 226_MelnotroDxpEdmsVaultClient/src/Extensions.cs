/*
 * Small helpers that turn an interface-list adapter into a typed sequence and read two vault flags
 * as booleans.
 */
using RT_InterfaceListAdapter;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Dxp.Edms.VaultClient
{
    internal static class Extensions
    {
        /// <summary>
        /// Lazy: Get and the cast run per index only while enumerating, so a wrong item type throws
        /// InvalidCastException at that point, and a count of 0 gives an empty sequence.
        /// </summary>
        public static IEnumerable<T> AsEnumerable<T>(this IInterfaceListAdapter adapter) => Enumerable.Range(0, adapter.GetCount()).Select(adapter.Get).Cast<T>();

        public static bool UpdateCache(this Rt_EDMS.TEDMS_VaultFlags flags) => flags.ContainsValue(Rt_EDMS.TEDMS_VaultFlag.EDM_VAULT_UPDATE_CACHE);

        public static bool RunSynchronously(this Rt_EDMS.TEDMS_VaultFlags flags) => flags.ContainsValue(Rt_EDMS.TEDMS_VaultFlag.EDM_VAULT_RUN_SYNCHRONOUSLY);
    }
}
