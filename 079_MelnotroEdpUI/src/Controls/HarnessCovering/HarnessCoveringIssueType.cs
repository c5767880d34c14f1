using System;

namespace Melnotro.Edp.UI.Controls.HarnessCovering
{
    /// <summary>
    /// Flag set of covering issues: None is zero, and values combine bitwise.
    /// </summary>
    [Flags]
    public enum HarnessCoveringIssueType
    {
        None = 0,
        LengthNotSet = 1
    }
}
