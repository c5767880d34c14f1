/*
 * Browse contract: Run returns a flag and hands out the chosen project path.
 */
namespace Melnotro.ProjectDialogs.Interfaces;

public interface IBrowseProvider
{
    bool Run(out string projectPath);
}
