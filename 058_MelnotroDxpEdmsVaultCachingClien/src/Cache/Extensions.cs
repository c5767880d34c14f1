/*
 * Converts Vault proxy objects into ALU types through CastToALU.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache;

internal static class Extensions
{
    /// <summary>
    /// CastToALU fills the ref argument. The cast to T throws InvalidCastException for a different
    /// ALU type and leaves null unchanged.
    /// </summary>
    public static T ToALU<T>(this VaultObject vaultObject) where T : ALU_Object
    {
        ALU_Object aluObject = null;
        vaultObject.CastToALU(ref aluObject);
        return (T)aluObject;
    }

    public static List<ALU_ItemRevisionLink> ToALU(this VaultItemRevisionLinkList linkList)
    {
        return ((IEnumerable<VaultItemRevisionLink>)linkList)
            .Select(link => ((VaultObject)link).ToALU<ALU_ItemRevisionLink>())
            .ToList();
    }
}
