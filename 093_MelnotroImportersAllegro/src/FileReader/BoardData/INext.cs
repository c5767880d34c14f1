/*
 * Generic link in a singly linked chain, where Next may be null.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData
{
    public interface INext<T> where T : class
    {
        T Next { get; set; }
    }
}
