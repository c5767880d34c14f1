using System;

namespace RT_VcsInterfaces
{
    /// <summary>
    /// Flags of an add to version control (IVcsProject.Add); no caller names a member.
    /// </summary>
    public enum TVcsAddFlags : byte
    {
    }
}
