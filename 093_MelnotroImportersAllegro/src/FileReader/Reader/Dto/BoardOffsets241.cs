/*
 * The V241 layout matches V231 except that the board data block moves.
 */
namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto;

internal class BoardOffsets241 : BoardOffsets231
{
    public override int BoardData => 408;
}
