/*
 * Declares an empty Consts class in this namespace; it defines no members.
 */
namespace RT_PCB3DMovieMakerInterface;

public class Consts
{
}
