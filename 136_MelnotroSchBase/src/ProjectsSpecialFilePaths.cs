/*
 * Special project file path value, the literal "<undefined>".
 */
namespace Melnotro.Sch.Base;

public static class ProjectsSpecialFilePaths
{
    public const string Undefined = "<undefined>";
}
