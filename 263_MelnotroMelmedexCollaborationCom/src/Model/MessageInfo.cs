/*
 * Plain data holder for a project type, a revision and a comment.
 */
namespace Melnotro.Melmedex.Collaboration.Common.Model;

public class MessageInfo
{
    public string ProjectType { get; set; }
    public string Revision { get; set; }
    public string Comment { get; set; }
}
