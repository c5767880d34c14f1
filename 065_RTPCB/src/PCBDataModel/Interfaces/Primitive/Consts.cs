/*
 * Declares a public class Consts whose body holds no members at all.
 */
namespace PCBDataModel.Interfaces.Primitive
{
	public class Consts
	{
	}
}
