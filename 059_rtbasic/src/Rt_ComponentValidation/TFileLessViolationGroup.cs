using System;
using System.Runtime.InteropServices;

namespace Rt_ComponentValidation
{
    /// <summary>
    /// Group of a file-less violation kind (TFileLessViolationKindRec.Group).
    /// </summary>
    public enum TFileLessViolationGroup : byte
    {
        eFileLess_Undefined,
        eFileLess_Components,
        eFileLess_Symbols,
        eFileLess_Footprints
    }
}
