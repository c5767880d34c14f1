/*
 * Declares an empty constants class for this namespace, with no members.
 */
namespace Rt_PortalObjectsInterfaces
{
    public class Consts
    {
    }
}
