/*
 * Bit flags over document kinds; All combines Sch, Pcb and Prj.
 */
using System;

namespace TeldeZa.Contracts
{
    [Flags]
    public enum DocumentKind
    {
        None = 0,
        Sch = 0x1,
        Pcb = 0x2,
        Prj = 0x4,
        All = Sch | Pcb | Prj,
    }
}
