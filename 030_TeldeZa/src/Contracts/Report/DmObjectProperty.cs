/*
 * Lists the object properties a report can refer to; the members keep the default numbering,
 * counting from zero in declaration order.
 */
namespace TeldeZa.Contracts.Report
{
    public enum DmObjectProperty
    {
        Designator,

        Comment,

        Description,

        NetName,

        DesignItemId,

        LibraryLink,

        Footprint,

        VaultGUID,

        ItemGUID,

        RevisionGUID,

        Value,

        Name,

        LibrarySource,
    }
}
