/*
 * Pairs a project's full path with its folder; both are settable.
 */
namespace Melnotro.VersionControl.Contracts.Interfaces.Models
{
    public interface IVcsProjectInfo
    {
        string ProjectFullPath { get; set; }

        string ProjectFolder { get; set; }
    }
}
