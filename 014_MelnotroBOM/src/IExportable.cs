/*
 * Writes an object's content into a destination of reference type T.
 */
namespace Melnotro.BOM
{
    public interface IExportable<T> where T : class
    {
        void ExportTo(T destination);
    }
}
