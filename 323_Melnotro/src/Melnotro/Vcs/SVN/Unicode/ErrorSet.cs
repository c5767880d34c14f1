using System.Collections.Generic;

namespace Melnotro.Vcs.SVN.Unicode
{
    /// <summary>A set of SVN errors (the ones a check is to pass over).</summary>
    public class ErrorSet : HashSet<SVNError>
    {
    }
}
