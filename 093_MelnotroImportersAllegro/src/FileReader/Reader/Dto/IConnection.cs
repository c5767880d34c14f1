/*
 * Exposes the source-side and destination-side next references as raw uint ids.
 */
namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto
{
    interface IConnection
    {
        uint SrcNext { get; }
        uint DstNext { get; }
    }
}
