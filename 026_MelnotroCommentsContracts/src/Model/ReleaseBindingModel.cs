/*
 * Release kind of VCS revision binding, identified by its release id.
 */
namespace Melnotro.Comments.Contracts.Model;

public class ReleaseBindingModel: VcsRevisionBindingModel
{
    public override bool IsRelease { get; } = true;
    public string ReleaseId { get; set; }
}
