/*
 * Declares an empty Consts class that exists only to be addressed through this namespace.
 */
namespace Melnotro.Pcb.Datamodel.Interfaces.Common
{
    public class Consts
    {
    }
}
