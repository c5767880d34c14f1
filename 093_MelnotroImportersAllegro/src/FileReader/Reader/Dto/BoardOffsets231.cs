/*
 * Layout for V231 files: most header fields move, while DefaultNetObject, SubClasses and Strings
 * keep their base positions. StringsCount and AttachmentsOffset move below the default-object
 * block.
 */
namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto;

internal class BoardOffsets231 : BoardOffsets
{
    public override int AttachmentsOffset => 40;

    public override int StringsCount => 52;

    public override int DefaultDrawOrigin => 112;

    public override int DefaultManufactoring => 120;

    public override int DefaultPadStackObject => 144;

    public override int DefaultFootprintObject => 168;

    public override int DefaultGroupsObject => 216;

    public override int DefaultDesignDataObject => 248;

    public override int BoardData => 376;
}
