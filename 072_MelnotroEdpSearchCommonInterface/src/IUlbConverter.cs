using Rt_EDMS;

namespace Melnotro.Edp.Search.Common.Interfaces;

/// <summary>
/// Turns the server's objects (item revisions, their links, folders), as the search got them, into
/// the library forms the design host places; anything else gives null.
/// </summary>
public interface IUlbConverter
{
    IULB_ItemRevision AluRevisionToUlb(object aluItemRevision);

    IULB_ItemRevisionLink AluRevisionLinkToUlb(object aluItemRevisionLink);

    IULB_Folder AluFolderToUlb(object aluFolder);
}
