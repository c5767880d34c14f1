/*
 * Base for the typed read results. When the worker's output arrives, CreateResult keeps only its
 * non-null objects and reports success. Subclasses then read Objects directly or turn it into the
 * host's interface list through ToInterfaceList.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Dxp.Edms.VaultClient.Objects;
using Rt_EDMS;

namespace Melnotro.Dxp.Edms.VaultClient.Async
{
    /// <summary>
    /// The result of a read: the vault objects the worker found, in the host's list form on request.
    /// </summary>
    internal abstract class UlbResult<T> : EdmAsyncResult<IEnumerable<T>>
    {
        protected UlbResult(IEDM_AsyncCallback callback, IEDM_AsyncContext context, string vaultGuid) : base(callback, context, vaultGuid)
        {
        }

        /// <summary>
        /// Starts empty, so the getters return nothing found before any output arrives.
        /// CreateResult replaces the list rather than adding to it.
        /// </summary>
        protected List<T> Objects { get; private set; } = new List<T>();

        protected override EdmResult CreateResult(IEnumerable<T> output)
        {
            Objects = output.Where(o => o != null).ToList();
            var result = new EdmResult();
            result.SetSuccess(true);
            return result;
        }

        protected rt_basic.IInterfaceList ToInterfaceList()
        {
            RT_InterfaceListAdapter.IInterfaceListAdapter list = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();
            Objects.ForEach(o => list.Add(o));
            return list.AsInterfaceList();
        }
    }
}
