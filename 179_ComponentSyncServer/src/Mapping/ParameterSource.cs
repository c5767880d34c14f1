/*
 * Kinds of parameter source, with System as the zero default.
 */
namespace ComponentSync.Server.Mapping;

public enum ParameterSource
{
    System,
    Template,
    DataTable,
    User
}
