/*
 * Record holding a file-less violation's kind, error level and group, laid out in declaration
 * order.
 */
using System.Runtime.InteropServices;
using Rt_ComponentValidation;
using RT_ClientServerInterface;

namespace RT_Workspace;

/// <summary>
/// Pack = 1 places the fields with no padding between them.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TFileLessViolationKindRec
{
    public TFileLessViolationKind Kind;
    public TErrorLevel Level;
    public TFileLessViolationGroup Group;
}
