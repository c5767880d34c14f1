using System.Collections.Generic;

namespace Melnotro.Vcs.SVN.Unicode
{
    /// <summary>How an SVN operation runs: the SvnRunFlag values set for it.</summary>
    public class SvnRunFlags : HashSet<SvnRunFlag>
    {
    }
}
