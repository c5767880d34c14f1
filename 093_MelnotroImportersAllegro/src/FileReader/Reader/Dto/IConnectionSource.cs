/*
 * Exposes an object's own id and the id of its connection object.
 */
namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto
{
    interface IConnectionSource
    {
        uint GetObjectId();
        uint GetConnectionObj();
    }
}
