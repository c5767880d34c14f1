/*
 * Empty abstract base over Dispatch, shared by the option and primitive classes.
 */
namespace SimView;

public abstract class TAbstractObjectWithRefCounting : Dispatch
{
    protected TAbstractObjectWithRefCounting()
    {
    }
}
