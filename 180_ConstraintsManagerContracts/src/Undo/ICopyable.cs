/*
 * Typed copy contract whose CopyFrom reports its outcome as a bool.
 */
namespace ConstraintsManager.Contracts.Undo
{
    public interface ICopyable<T>
    {
        bool CopyFrom(T source);
    }
}
