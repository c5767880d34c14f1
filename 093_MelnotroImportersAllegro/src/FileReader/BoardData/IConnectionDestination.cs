/*
 * Receives an IConnection, which may head a chain of next links.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData
{
    public interface IConnectionDestination
    {
        void SetConnections(IConnection connections);
    }
}
