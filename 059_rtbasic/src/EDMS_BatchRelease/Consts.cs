/*
 * Declares a public Consts class that holds no members.
 */
namespace EDMS_BatchRelease
{
	public class Consts
	{
	}
}
