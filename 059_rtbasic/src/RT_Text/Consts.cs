/*
 * Declares an empty Consts class in the RT_Text namespace, holding no members.
 */
namespace RT_Text;

public class Consts
{
}
