/*
 * Generic object parameter keys for name, comment and description.
 */
namespace Melnotro.Sch.Base;

public static class ObjectParametersNames
{
    public const string Name = "Name";
    public const string Comment = "Comment";
    public const string Description = "Description";
}
