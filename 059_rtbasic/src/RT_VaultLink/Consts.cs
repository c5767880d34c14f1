/*
 * Declares an empty Consts class in the RT_VaultLink namespace, with no members.
 */
using System.Linq;
using System.Runtime.CompilerServices;

namespace RT_VaultLink // from Basic_Types.pas
{
    public class Consts
    {
    }
}
