/*
 * Non-release VCS revision binding, naming the project and the commit hash.
 */
namespace Melnotro.Comments.Contracts.Model;

public class RevisionBindingModel: VcsRevisionBindingModel
{
    public override bool IsRelease { get; } = false;
    public EntityID ProjectGuid { get; set; }
    public string CommitHash { get; set; }
}
