/*
 * Read-only summary of one revision; Comment is stored trimmed.
 */
using System;

namespace Melnotro.Vcs.Git.Implementation.LibGit2;

public class RevisionInfo
{
    public RevisionInfo(string revision, string userName, string comment, DateTime dateTime, bool checkedOut)
    {
        Revision = revision;
        UserName = userName;
        Comment = comment?.Trim();
        DateTime = dateTime;
        CheckedOut = checkedOut;
    }

    public string Revision { get; }

    public string UserName { get; }

    public string Comment { get; }

    public DateTime DateTime { get; }

    public bool CheckedOut { get; }

    public override string ToString()
    {
        // Revision needs at least six characters or Substring throws; a null Revision yields just
        // the quoted comment.
        return Revision?.Substring(0, 6) + " \"" + Comment + "\"";
    }
}
