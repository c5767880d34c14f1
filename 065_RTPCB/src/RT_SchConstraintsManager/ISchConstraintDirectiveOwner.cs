/*
 * COM interface based only on IUnknown that exposes counted, indexed directive names and ids,
 * defining-parameter ids, and a flag for read-only documents.
 */
using System.Runtime.InteropServices;

namespace RT_SchConstraintsManager;

[ComVisible(true)]
[Guid("8A4005F9-950A-4FDB-9D27-EEEFB261139A")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ISchConstraintDirectiveOwner
{
    int GetDirectivesCount();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDirectiveName(int argIndex);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDirectiveUniqueId(int argIndex);
    /// <summary>
    /// MarshalAs I1 sends the bool as a single byte, so native callers must read one byte rather
    /// than a wider boolean type.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsPlacedOnReadOnlyDocument();
    int GetDefiningParametersUniqueIdsCount();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDefiningParameterUniqueId(int argIndex);
}
