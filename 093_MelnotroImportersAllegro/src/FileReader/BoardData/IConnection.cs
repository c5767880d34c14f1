/*
 * Links a source object to a destination object; SourceNext and DestinationNext let connections
 * form separate chains from each end.
 */
using Melnotro.Importers.Allegro.FileReader.Reader.Dto;

namespace Melnotro.Importers.Allegro.FileReader.BoardData
{
    public interface IConnection
    {
        object Source { get; }
        object Destination { get; }

        IConnection SourceNext { get; set; }
        IConnection DestinationNext { get; set; }

        uint ObjectId { get; set; }
        uint TagData { get; }
    }
}
