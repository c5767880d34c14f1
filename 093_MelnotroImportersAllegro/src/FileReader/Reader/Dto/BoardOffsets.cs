/*
 * Fixed byte positions of header fields in the board file. They are virtual properties so that
 * version-specific subclasses can move them. Create chooses the subclass from the version, and
 * every version other than V231 and V241 uses these base values. Board treats each value as an
 * absolute position from the start of the stream.
 */
namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto;

internal class BoardOffsets
{
    public static BoardOffsets Create(AlgVersion version)
    {
        return version switch
        {
            AlgVersion.V231 => new BoardOffsets231(), 
            AlgVersion.V241 => new BoardOffsets241(), 
            _ => new BoardOffsets(), 
        };
    }

    public virtual int DefaultNetObject => 60;

    public virtual int DefaultDrawOrigin => 76;

    public virtual int DefaultManufactoring => 84;

    public virtual int DefaultPadStackObject => 108;

    public virtual int DefaultFootprintObject => 132;

    public virtual int DefaultGroupsObject => 180;

    public virtual int DefaultDesignDataObject => 212;

    public virtual int BoardData => 364;

    public virtual int AttachmentsOffset => 396;

    public virtual int StringsCount => 404;

    public virtual int SubClasses => 1072;

    public virtual int Strings => 4608;
}
