/*
 * Carries the member view model that was added as a mention.
 */
namespace Melnotro.Comments.UI.ViewModels;

using Melnotro.Comments.UI.Models;

public class UserMentionAddedEventArgs(MentionMemberViewModel mentionedMember) : EventArgs
{
    public MentionMemberViewModel MentionedMember { get; } = mentionedMember;
}
