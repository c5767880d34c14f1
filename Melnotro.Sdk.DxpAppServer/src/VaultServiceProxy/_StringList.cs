/*
 * A named List of string that adds no members of its own.
 */
using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    public class _StringList : List<string>
    {
    }
}
