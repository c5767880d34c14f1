/*
 * Kinds of project, with eUnknown as the zero default.
 */
namespace Melnotro.Sch.Core.Design;

public enum ProjectType
{
    eUnknown,
    eRegular,
    eFreeDocuments,
    eTemporary
}
