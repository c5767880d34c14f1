using System;

namespace RT_VcsInterfaces
{
    /// <summary>
    /// Flags of an add to version control (IVcsProject.Add), the host's set: ADD_FORCE adds files
    /// even when they are ignored (the SVN provider, 323).
    /// </summary>
    [Flags]
    public enum TVcsAddFlags : byte
    {
        ADD_FORCE = 1
    }
}
