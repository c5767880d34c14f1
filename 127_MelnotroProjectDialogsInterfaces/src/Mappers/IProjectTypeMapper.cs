/*
 * Converts project kinds both ways between strings and the ProjectType enum.
 */
namespace Melnotro.ProjectDialogs.Interfaces.Mappers;

public interface IProjectTypeMapper
{
    Enums.ProjectType ToEnum(string kind);
    string ToString(Enums.ProjectType type);
}
