/*
 * Declares an empty Consts class in the RT_BOMItemTypes namespace.
 */
namespace RT_BOMItemTypes
{
	public class Consts
	{
	}
}
