/*
 * Collects download address results, each pairing a revision GUID with its URL.
 */
using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    public class ALU_URLResultList : List<ALU_URLResult>
    {
    }
}
