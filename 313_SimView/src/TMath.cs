/*
 * Declares delegate types for functions exchanged with native code, with explicit double and int
 * marshalling. Also declares enums naming instruction kinds and math-parse outcomes.
 */
using System.Runtime.InteropServices;

namespace SimView;

internal delegate double TUnaryFunction([MarshalAs(UnmanagedType.R8)] double val);

internal delegate double TBinaryFunction([MarshalAs(UnmanagedType.R8)] double val1, [MarshalAs(UnmanagedType.R8)] double val2);

internal delegate TComplex TComplexUnaryFunction(TComplex val);

internal delegate TComplex TComplexBinaryFunction(TComplex val1, TComplex val2);

internal delegate TComplex TAverageFunction(TComplex sum, [MarshalAs(UnmanagedType.I4)] int count);

/// <summary>
/// Values are implicit from zero in declaration order, so inserting or reordering a member changes
/// the number of every member after it.
/// </summary>
public enum TInstructionType
{
    eWave,
    eBinaryFunction,
    eUnaryFunction,
    eComplexBinaryFunction,
    eComplexUnaryFunction,
    eIntegrationFunction,
    eAverageFunction,
    eRmsFunction,
    eDerivativeFunction,
    eRealNumber
}

public enum TMathParseStatus
{
    eNoStatus,
    eSuccess,
    eMismatchedParentheses,
    eEmptyString,
    eCancel
}
