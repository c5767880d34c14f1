/*
 * Exposes the id of the next object in a secondary chain.
 */
using Melnotro.Importers.Allegro.FileReader.BoardData;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto
{
    interface ISecondaryLink
    {
        uint GetNextObj();
    }
}
