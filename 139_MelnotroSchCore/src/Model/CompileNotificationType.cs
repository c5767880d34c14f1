/*
 * Bit flags for compile notifications; 3 means both pre-compile and post-compile.
 */
using System;

namespace Melnotro.Sch.Core.Model;

[Flags]
public enum CompileNotificationType
{
    eNone = 0,
    ePreCompile = 1,
    ePostCompile = 2
}
