using System;
using System.Runtime.InteropServices;

namespace Rt_ComponentValidation
{
    /// <summary>
    /// Element type of TFileLessViolationKinds; no caller names a member.
    /// </summary>
    public enum TFileLessViolationKind : byte
    {
    }
}
