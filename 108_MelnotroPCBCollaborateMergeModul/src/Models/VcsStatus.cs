/*
 * Four version-control states with explicit values from zero to three.
 */
namespace Melnotro.PCB.CollaborateMerge.Module.Models;

public enum VcsStatus
{
    UpToDate = 0,
    UpToDateWithLocalChanges = 1,
    UpToDateWithLocalSavedChanges = 2,
    OutOfDate = 3,
}
