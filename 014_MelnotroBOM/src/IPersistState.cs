/*
 * Saves an object's state as an opaque object and restores it from one.
 */
namespace Melnotro.BOM
{
    public interface IPersistState
    {
        object GetState();
        void RestoreState(object state);
    }
}
