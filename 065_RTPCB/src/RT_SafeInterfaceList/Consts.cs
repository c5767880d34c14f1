/*
 * Declares an empty Consts class in this namespace, with no members.
 */
namespace RT_SafeInterfaceList;

public class Consts
{
}
