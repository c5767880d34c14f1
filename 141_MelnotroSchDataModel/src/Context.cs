/*
 * Lists two contexts; Application is first, so it is the default value.
 */
namespace Melnotro.Sch.DataModel
{
    public enum Context { Application, Standalone }
}
