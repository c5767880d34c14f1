/*
 * Declares a Consts class whose only member is an empty public parameterless constructor.
 */
namespace Rt_IDMObjectList;

public class Consts
{
    public Consts()
    {
    }
}
