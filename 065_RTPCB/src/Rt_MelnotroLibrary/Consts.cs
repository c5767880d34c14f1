/*
 * Declares an empty Consts class in this namespace, with no members.
 */
namespace Rt_MelnotroLibrary;

public class Consts
{
}
