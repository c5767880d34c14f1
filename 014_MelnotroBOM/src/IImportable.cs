/*
 * Reads an object's content from a source of reference type T.
 */
namespace Melnotro.BOM
{
    public interface IImportable<T> where T : class
    {
        void ImportFrom(T source);
    }
}
