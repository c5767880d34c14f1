/*
 * Names four project states: created, loading, completed and disposed.
 */
namespace Melnotro.Sch.Core.ProjectUtils;
public enum ProjectState
{
    eCreated,
    eLoading,
    eCompleted,
    eDisposed
}
