/*
 * Bridges the viewer to the native SimDataEngine library and adds a managed expression tokenizer
 * plus numeric helpers. Engine expressions follow a handle life cycle: CreateSortedList builds the
 * name, index and type arrays, ParseWithEngine returns a handle, the Evaluate methods run it on
 * value arrays, and DestroyEngineExpression frees it. Measurements follow the same create, query
 * and destroy pattern, with type metadata cached once in static fields by LoadMeasurementInfo.
 * Parse works on its own: it masks wave names as @n@ tokens, repeatedly reduces the innermost
 * parenthesised group and highest-precedence operator into numbered %n entries, then walks those
 * entries into a postfix instruction list. The Op methods are scalar and complex arithmetic that
 * map several out-of-domain inputs to fixed values such as 0 or 1.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Numerics;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace SimView;

public static class WaveMathFunctions
{
    /// <summary>
    /// Measurement type metadata indexed by TypeId, filled by LoadMeasurementInfo.
    /// </summary>
    private static TMeasurementInfo[] gMeasInfoArray;

    /// <summary>
    /// Returned for any type id or name that is not found; it has TypeId -1 and TypeName Unknown.
    /// </summary>
    private static TMeasurementInfo gUnknownMeasInfo;

    /// <summary>
    /// True once LoadMeasurementInfo has started; it is set before the engine is queried, so later
    /// calls return at once.
    /// </summary>
    private static bool gMeasInfoLoaded;

    /// <summary>
    /// A non-zero argErrorPtr carries error text, which the wrapper reads as an ANSI string.
    /// </summary>
    [DllImport("System\\SimDataEngine.dll", CharSet = CharSet.Unicode, EntryPoint = "ParseConstDoubleEx")]
    private static extern double ParseConstDoubleEx([MarshalAs(UnmanagedType.LPWStr)] string argExpression, out IntPtr argErrorPtr);

    /// <summary>
    /// The expression goes as UTF-16 but the variable names go as ANSI strings, with argVarNum and
    /// the sorted index and type arrays parallel to argVariables; a zero return means failure, and
    /// argErrorPtr then holds the message.
    /// </summary>
    [DllImport("System\\SimDataEngine.dll", CharSet = CharSet.Unicode, EntryPoint = "ParseExprDouble")]
    private static extern IntPtr ParseExprDouble([MarshalAs(UnmanagedType.LPWStr)] string argExpression, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStr)] string[] argVariables, int argVarNum, int argIndepVar, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.I4)] int[] argSortedVarNumbers, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.I4)] int[] argVariableTypes, out IntPtr argErrorPtr);

    /// <summary>
    /// Same signature as ParseExprDouble; ParseWithEngine picks one of the two by argIsComplex.
    /// </summary>
    [DllImport("System\\SimDataEngine.dll", CharSet = CharSet.Unicode, EntryPoint = "ParseExprComplex")]
    private static extern IntPtr ParseExprComplex([MarshalAs(UnmanagedType.LPWStr)] string argExpression, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStr)] string[] argVariables, int argVarNum, int argIndepVar, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.I4)] int[] argSortedVarNumbers, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.I4)] int[] argVariableTypes, out IntPtr argErrorPtr);

    [DllImport("System\\SimDataEngine.dll", EntryPoint = "FreeExpr")]
    private static extern void FreeExpr(IntPtr argExpression);

    [DllImport("System\\SimDataEngine.dll", EntryPoint = "EvaluateExprDouble")]
    private static extern double EvaluateExprDouble(IntPtr argExpression, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.R8)] double[] argValues);

    /// <summary>
    /// The result lands in a System.Numerics.Complex, whose layout is two doubles: the real part,
    /// then the imaginary part.
    /// </summary>
    [DllImport("System\\SimDataEngine.dll", EntryPoint = "EvaluateExprComplex")]
    private static extern void EvaluateExprComplex(IntPtr argExpression, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.R8)] double[] argValues, out Complex argResult);

    /// <summary>
    /// Returns how many variable numbers there are and a pointer to that many 32-bit integers.
    /// </summary>
    [DllImport("System\\SimDataEngine.dll", EntryPoint = "GetListOfVariables")]
    private static extern int GetListOfVariables(IntPtr argExpression, out IntPtr argVariablesPtr);

    /// <summary>
    /// Reports the number of measurement types and a pointer to that many ANSI name strings; a
    /// name's position becomes its TypeId.
    /// </summary>
    [DllImport("System\\SimDataEngine.dll", EntryPoint = "GetMeasurementNames")]
    private static extern void GetMeasurementNames(out int argTypesNumber, out IntPtr argTypeNamesPtr);

    [DllImport("System\\SimDataEngine.dll", EntryPoint = "GetMeasurementParameters")]
    private static extern void GetMeasurementParameters(int argTypeId, out int argParametersNumber, out IntPtr argParameterNamesPtr, out IntPtr argDefaultValuesPtr);

    [DllImport("System\\SimDataEngine.dll", CharSet = CharSet.Ansi, EntryPoint = "GetMeasurementParameterValuesList")]
    private static extern void GetMeasurementParameterValuesList(int argTypeId, [MarshalAs(UnmanagedType.LPStr)] string argParameterName, out int argValuesNumber, out IntPtr argValuesPtr);

    [DllImport("System\\SimDataEngine.dll", EntryPoint = "CreateMeasurement")]
    private static extern IntPtr CreateMeasurement(int argTypeId, int argParametersNumber, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.R8)] double[] argParameters);

    [DllImport("System\\SimDataEngine.dll", EntryPoint = "FreeMeasurement")]
    private static extern void FreeMeasurement(IntPtr argMeasurement);

    [DllImport("System\\SimDataEngine.dll", EntryPoint = "Measurement_Reset")]
    private static extern void Measurement_Reset(IntPtr argMeasurement);

    /// <summary>
    /// The bool results on these imports use the default P/Invoke marshalling of a 4-byte Win32
    /// BOOL.
    /// </summary>
    [DllImport("System\\SimDataEngine.dll", EntryPoint = "Measurement_Calculate")]
    private static extern bool Measurement_Calculate(IntPtr argMeasurement, double argX, double argY);

    [DllImport("System\\SimDataEngine.dll", EntryPoint = "Measurement_IsCalculated")]
    private static extern bool Measurement_IsCalculated(IntPtr argMeasurement);

    [DllImport("System\\SimDataEngine.dll", EntryPoint = "Measurement_IsFinished")]
    private static extern bool Measurement_IsFinished(IntPtr argMeasurement);

    [DllImport("System\\SimDataEngine.dll", EntryPoint = "Measurement_PassesNumber")]
    private static extern int Measurement_PassesNumber(IntPtr argMeasurement);

    [DllImport("System\\SimDataEngine.dll", EntryPoint = "Measurement_StartNextPass")]
    private static extern void Measurement_StartNextPass(IntPtr argMeasurement);

    [DllImport("System\\SimDataEngine.dll", EntryPoint = "Measurement_GetResult")]
    private static extern double Measurement_GetResult(IntPtr argMeasurement);

    /// <summary>
    /// Returns the value range and a pointer to argBinsNum doubles, which the managed overload of
    /// the same name copies.
    /// </summary>
    [DllImport("System\\SimDataEngine.dll", EntryPoint = "CalcHistogram")]
    private static extern void CalcHistogram(int argPointsNum, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.R8)] double[] argPointsArray, int argBinsNum, out double argMin, out double argMax, out IntPtr argPercentagePtr);

    /// <summary>
    /// Every pointer output is read back as argDeviationsNum doubles.
    /// </summary>
    [DllImport("System\\SimDataEngine.dll", EntryPoint = "CalcSensitivities")]
    private static extern void CalcSensitivities(double argOrigMeasVal, int argDeviationsNum, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.R8)] double[] argOrigParamVals, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.R8)] double[] argDeviatedParamVals, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.R8)] double[] argDeviatedMeasVals, out IntPtr argAbsSensPtr, out IntPtr argRelSensPtr, out int argRelativeDeviationPresent, out IntPtr argRelativeDeviationsPtr, out IntPtr argNormalizedRelativeDeviationsPtr);

    [DllImport("System\\SimDataEngine.dll", EntryPoint = "CheckIfIsDigital")]
    private static extern int CheckIfIsDigital(IntPtr argExpression);

    /// <summary>
    /// Fills four parallel arrays sized to the chart's source wave count: display names with the
    /// suffix removed by UndecorateWaveExpression, the same strings again in argPointers, type
    /// codes, and wave indices sorted by name. A wave whose suffix differs from a non-empty
    /// argSuffix keeps its slot but gets the name #0, so indices stay aligned with the chart.
    /// Example: names V(b), v(a), I(c) give argNumbers 2, 1, 0.
    /// </summary>
    public static void CreateSortedList(SDFInterfaces.IChart argChart, string argSuffix, ref string[] argAsciiStrings, ref string[] argPointers, ref int[] argNumbers, ref int argIndependentVarIndex, ref int[] argVariableTypes)
    {
        int waveCount = argChart.GetProperty_SourceWaveCount();
        Utils.SetLength(ref argAsciiStrings, waveCount);
        Utils.SetLength(ref argPointers, waveCount);
        Utils.SetLength(ref argNumbers, waveCount);
        Utils.SetLength(ref argVariableTypes, waveCount);
        // Stays -1 when no matching wave is independent; with several independent waves, the last
        // one wins.
        argIndependentVarIndex = -1;
        // A null or empty suffix matches every wave.
        int suffixLength = ((argSuffix != null) ? argSuffix.Length : 0);
        for (int i = 0; i < waveCount; i++)
        {
            SDFInterfaces.ISourceWave sourceWave = argChart.GetProperty_SourceWave(i);
            if (suffixLength == 0 || sourceWave.GetProperty_Suffix() == argSuffix)
            {
                if (sourceWave.GetProperty_Independent())
                {
                    argIndependentVarIndex = i;
                }
                argAsciiStrings[i] = WaveFunctions.UndecorateWaveExpression(sourceWave.GetProperty_Name(), argSuffix);
            }
            else
            {
                argAsciiStrings[i] = "#0";
            }
            argPointers[i] = argAsciiStrings[i];
            argNumbers[i] = i;
            // The type is recorded for every wave, including those masked as #0.
            argVariableTypes[i] = (int)sourceWave.GetProperty_VariableType();
        }
        // The comparator reads argAsciiStrings by index, so argNumbers is reordered while the
        // names stay in chart order.
        TWaveIndexComparator comparator = new TWaveIndexComparator(argAsciiStrings);
        Array.Sort(argNumbers, comparator);
    }

    /// <summary>
    /// argError is left unchanged when the engine reports no error, so a stale value survives
    /// unless the caller clears it first; the numeric result is returned either way.
    /// </summary>
    public static double ParseConstWithEngine(string argExpression, ref string argError)
    {
        double result = ParseConstDoubleEx(argExpression, out var ptr);
        if (ptr != IntPtr.Zero)
        {
            argError = Marshal.PtrToStringAnsi(ptr);
        }
        return result;
    }

    /// <summary>
    /// Returns a native expression handle that DestroyEngineExpression releases; IntPtr.Zero means
    /// the parse failed, and argError then holds the engine's ANSI message. argVariables,
    /// argNumbers and argVarTypes are the parallel arrays CreateSortedList produces, and the count
    /// passed is argVariables.Length.
    /// </summary>
    public static IntPtr ParseWithEngine(string argExpression, string[] argVariables, int[] argNumbers, int argIndepVar, int[] argVarTypes, bool argIsComplex, ref string argError)
    {
        IntPtr result = IntPtr.Zero;
        IntPtr ppErr;
        if (!argIsComplex)
        {
            result = ParseExprDouble(argExpression, argVariables, argVariables.Length, argIndepVar, argNumbers, argVarTypes, out ppErr);
        }
        else
        {
            result = ParseExprComplex(argExpression, argVariables, argVariables.Length, argIndepVar, argNumbers, argVarTypes, out ppErr);
        }
        if (result == IntPtr.Zero)
        {
            argError = Marshal.PtrToStringAnsi(ppErr);
        }
        return result;
    }

    /// <summary>
    /// Replaces argNumbers with a fresh array copied from the engine's list for this handle; the
    /// length comes from the engine.
    /// </summary>
    public static void GetVariableNumbers(IntPtr argExpression, ref int[] argNumbers)
    {
        int count = GetListOfVariables(argExpression, out var variablesPtr);
        argNumbers = Utils.GetIntegersFromPointer(variablesPtr, count).ToArray();
    }

    public static void DestroyEngineExpression(IntPtr argExpression)
    {
        FreeExpr(argExpression);
    }

    /// <summary>
    /// A NaN result is reported as 0.0, while infinities pass through unchanged.
    /// </summary>
    public static double EvaluateDoubleExpression(IntPtr argExpression, double[] argValues)
    {
        double value = EvaluateExprDouble(argExpression, argValues);
        if (double.IsNaN(value))
        {
            value = 0.0;
        }
        return value;
    }

    /// <summary>
    /// If either part is NaN, the whole result becomes zero; for example, (NaN, 2) turns into (0,
    /// 0).
    /// </summary>
    public static void EvaluateComplexExpression(IntPtr argExpression, double[] argValues, out Complex argResult)
    {
        EvaluateExprComplex(argExpression, argValues, out argResult);
        if (double.IsNaN(argResult.Real) || double.IsNaN(argResult.Imaginary))
        {
            argResult = Complex.Zero;
        }
    }

    /// <summary>
    /// Any non-zero integer from the engine counts as true.
    /// </summary>
    public static bool CheckIfEngineExpressionIsDigital(IntPtr argExpression)
    {
        return CheckIfIsDigital(argExpression) != 0;
    }

    /// <summary>
    /// Loads the metadata on first use; an id outside 0..count-1, such as -1, yields the Unknown
    /// entry.
    /// </summary>
    public static TMeasurementInfo GetMeasurementTypeInfoByTypeId(int argTypeId)
    {
        LoadMeasurementInfo();
        if (0 <= argTypeId && argTypeId < gMeasInfoArray.Length)
        {
            return gMeasInfoArray[argTypeId];
        }
        return gUnknownMeasInfo;
    }

    /// <summary>
    /// Linear search using StringsEqual; the first matching entry wins, and a miss yields the
    /// Unknown entry.
    /// </summary>
    public static TMeasurementInfo GetMeasurementTypeInfoByTypeName(string argTypeName)
    {
        LoadMeasurementInfo();
        int count = gMeasInfoArray.Length;
        for (int i = 0; i < count; i++)
        {
            if (gMeasInfoArray[i].TypeName.StringsEqual(argTypeName))
            {
                return gMeasInfoArray[i];
            }
        }
        return gUnknownMeasInfo;
    }

    /// <summary>
    /// The parameter count sent is argParameters.Length; the returned handle is released with
    /// DestroyEngineMeasurement.
    /// </summary>
    public static IntPtr CreateEngineMeasurement(int argTypeId, double[] argParameters)
    {
        return CreateMeasurement(argTypeId, argParameters.Length, argParameters);
    }

    public static void DestroyEngineMeasurement(IntPtr argMeasurement)
    {
        FreeMeasurement(argMeasurement);
    }

    /// <summary>
    /// Passes one (x, y) sample to the engine measurement and returns the engine's boolean answer.
    /// </summary>
    public static bool CalculateEngineMeasurement(IntPtr argMeasurement, double argX, double argY)
    {
        return Measurement_Calculate(argMeasurement, argX, argY);
    }

    public static bool IsEngineMeasurementCalculated(IntPtr argMeasurement)
    {
        return Measurement_IsCalculated(argMeasurement);
    }

    public static bool IsEngineMeasurementFinished(IntPtr argMeasurement)
    {
        return Measurement_IsFinished(argMeasurement);
    }

    public static int GetEngineMeasurementPassesNumber(IntPtr argMeasurement)
    {
        return Measurement_PassesNumber(argMeasurement);
    }

    public static void StartNextEngineMeasurementPass(IntPtr argMeasurement)
    {
        Measurement_StartNextPass(argMeasurement);
    }

    public static double GetEngineMeasurementResult(IntPtr argMeasurement)
    {
        return Measurement_GetResult(argMeasurement);
    }

    public static void ResetEngineMeasurement(IntPtr argMeasurement)
    {
        Measurement_Reset(argMeasurement);
    }

    public static TMathParseStatus Parse(string argStr, List<string> argInstructionList, List<string> argWaveList)
    {
        List<string> parenList = new List<string>();
        string stripped = "";
        PreProcess(ref argStr, argWaveList);
        // String positions here are 1-based, as DIndex and Copy take them.
        for (int i = 1; i <= argStr.Length; i++)
        {
            if (argStr.DIndex(i) != ' ')
            {
                stripped += argStr.DIndex(i);
            }
        }
        argStr = stripped;
        if (string.IsNullOrEmpty(argStr))
        {
            return TMathParseStatus.eEmptyString;
        }
        if (VerifyParenPairs(argStr))
        {
            // Each pass replaces one innermost group with a %n reference; the call that finds no
            // closing parenthesis reduces the rest and returns false, which ends the loop.
            while (GetNextParen(ref argStr, parenList))
            {
            }
            // The final reduced string, usually a single %n, is appended as the root entry that
            // GetOperand starts from.
            parenList.Add(argStr);
            GetOperand(parenList[parenList.Count - 1], parenList, argInstructionList);
            for (int j = 0; j < argInstructionList.Count; j++)
            {
                // Restores masked wave names, so @n@ becomes argWaveList[n]; an @ that is not
                // followed by digits and a closing @ is left as it is.
                int atPos = StringUtils.Pos("@", argInstructionList[j], 1);
                while (atPos > 0)
                {
                    int endPos = atPos + 1;
                    // endPos stops on the first non-digit, or on the last character.
                    while (endPos < argInstructionList[j].Length && char.IsDigit(argInstructionList[j].DIndex(endPos)))
                    {
                        endPos++;
                    }
                    if (argInstructionList[j].DIndex(endPos) == '@')
                    {
                        argStr = argInstructionList[j].Copy(1, atPos - 1);
                        argStr += argWaveList[StringUtils.StrToInt(argInstructionList[j].Copy(atPos + 1, endPos - atPos - 1))];
                        argStr += argInstructionList[j].Copy(endPos + 1, argInstructionList[j].Length);
                        argInstructionList[j] = argStr;
                    }
                    atPos = StringUtils.Pos("@", argInstructionList[j], endPos + 1);
                }
            }
            return TMathParseStatus.eSuccess;
        }
        return TMathParseStatus.eMismatchedParentheses;
    }

    /// <summary>
    /// Signed area between the segment from (x1, y1) to (x2, y2) and the x axis, positive above it
    /// and negative below it. If any coordinate equals the exact constant tested below, the result
    /// is 0.
    /// </summary>
    public static double IntegrationSegmentArea(double x1, double y1, double x2, double y2)
    {
        double result = 0.0;
        if (x1 == 0.12345678987654321 || y1 == 0.12345678987654321 || x2 == 0.12345678987654321 || y2 == 0.12345678987654321)
        {
            return result;
        }
        // A zero y counts as positive, so a segment touching the axis is handled as a single
        // trapezoid.
        bool bothPositive = y1 >= 0.0 && y2 >= 0.0;
        bool bothNegative = y1 < 0.0 && y2 < 0.0;
        if (bothPositive || bothNegative)
        {
            // A trapezoid split into a rectangle of the smaller height plus a triangle; for (0, 1)
            // to (2, 3) this gives 2 * (1 + 0.5 * 2) = 4.
            result = MiscUtils.AbsDouble(x2 - x1) * (Math.Min(MiscUtils.AbsDouble(y1), MiscUtils.AbsDouble(y2)) + 0.5 * MiscUtils.AbsDouble(y2 - y1));
            if (bothNegative)
            {
                result = 0.0 - result;
            }
        }
        else
        {
            // Guards the division that finds the crossing point.
            if (x1 == x2 || y2 == y1)
            {
                return result;
            }
            // Linear interpolation of where the segment crosses y = 0.
            double crossX = x1 + (0.0 - y1) * (x2 - x1) / (y2 - y1);
            // The triangle above minus the triangle below, since y1 and y2 keep their signs: (0,
            // 3) to (1, -1) crosses at 0.75 and gives 0.5 * (0.75 * 3 - 0.25 * 1) = 1.
            result = 0.5 * (MiscUtils.AbsDouble(crossX - x1) * y1 + MiscUtils.AbsDouble(x2 - crossX) * y2);
        }
        return result;
    }

    /// <summary>
    /// Copies argBinsNum percentages out of the engine's buffer; argPointsNum is passed as given,
    /// not taken from the array length.
    /// </summary>
    public static void CalcHistogram(int argPointsNum, double[] argPointsArray, int argBinsNum, ref double argMin, ref double argMax, ref double[] argPercentage)
    {
        IntPtr percentagePtr;
        CalcHistogram(argPointsNum, argPointsArray, argBinsNum, out argMin, out argMax, out percentagePtr);
        argPercentage = Utils.GetDoublesFromPointer(percentagePtr, argBinsNum);
    }

    /// <summary>
    /// The deviation count is argDeviatedParams.Length, and the other input arrays are passed with
    /// that count. Each of the four result arrays is copied back at that length, and the engine's
    /// integer flag becomes argRelativeDeviationPercent.
    /// </summary>
    public static void CalcMeasSensitivities(double argOriginalMeas, double[] argDeviatedMeas, double[] argOriginalParams, double[] argDeviatedParams, ref double[] argAbsSens, ref double[] argRelSens, ref bool argRelativeDeviationPercent, ref double[] argRelativeDeviations, ref double[] argNormalizedRelativeDeviations)
    {
        int count = argDeviatedParams.Length;
        CalcSensitivities(argOriginalMeas, count, argOriginalParams, argDeviatedParams, argDeviatedMeas, out var absSensPtr, out var relSensPtr, out var relativeDeviationPresent, out var relativeDeviationsPtr, out var normalizedRelativeDeviationsPtr);
        argAbsSens = Utils.GetDoublesFromPointer(absSensPtr, count);
        argRelSens = Utils.GetDoublesFromPointer(relSensPtr, count);
        argRelativeDeviations = Utils.GetDoublesFromPointer(relativeDeviationsPtr, count);
        argNormalizedRelativeDeviations = Utils.GetDoublesFromPointer(normalizedRelativeDeviationsPtr, count);
        argRelativeDeviationPercent = relativeDeviationPresent != 0;
    }

    /// <summary>
    /// First character of the current culture's group separator, such as ',' under en-US; the
    /// parser treats it as the lowest-precedence operator.
    /// </summary>
    public static char GetThousandSeparator()
    {
        return NumberFormatInfo.CurrentInfo.NumberGroupSeparator[0];
    }

    /// <summary>
    /// First character of the current culture's decimal separator, which TestForSciNotation accepts
    /// inside mantissas such as 1.5.
    /// </summary>
    public static char GetDecimalSeparator()
    {
        return NumberFormatInfo.CurrentInfo.NumberDecimalSeparator[0];
    }

    public static TComplex OpMultiply(TComplex y, TComplex x)
    {
        return new TComplex
        {
            Real = y.Real * x.Real - y.Imag * x.Imag,
            Imag = y.Real * x.Imag + y.Imag * x.Real
        };
    }

    /// <summary>
    /// Multiplies y by the conjugate of x and divides by the squared magnitude of x; a zero divisor
    /// yields 0. Example: (1 + 2i) / (1 + i) has denominator 2 and gives 1.5 + 0.5i.
    /// </summary>
    public static TComplex OpDivide(TComplex y, TComplex x)
    {
        TComplex result = new TComplex();
        double denominator = x.Real * x.Real + x.Imag * x.Imag;
        if (denominator != 0.0)
        {
            result.Real = (y.Real * x.Real + y.Imag * x.Imag) / denominator;
            result.Imag = (y.Imag * x.Real - y.Real * x.Imag) / denominator;
        }
        else
        {
            result.Real = 0.0;
            result.Imag = 0.0;
        }
        return result;
    }

    public static TComplex OpAdd(TComplex y, TComplex x)
    {
        return new TComplex
        {
            Real = y.Real + x.Real,
            Imag = y.Imag + x.Imag
        };
    }

    public static TComplex OpSubtract(TComplex y, TComplex x)
    {
        return new TComplex
        {
            Real = y.Real - x.Real,
            Imag = y.Imag - x.Imag
        };
    }

    public static double OpIntegral(double sum, double area)
    {
        return sum + area;
    }

    /// <summary>
    /// Divides by count as a real number; a count of 0 yields zero through OpDivide.
    /// </summary>
    public static TComplex OpAverage(TComplex sum, int count)
    {
        return OpDivide(sum, new TComplex
        {
            Real = count,
            Imag = 0.0
        });
    }

    public static double OpAbs(double x)
    {
        return Math.Abs(x);
    }

    /// <summary>
    /// Math.Pow is used when the base is non-negative, the exponent is 0, or the exponent's
    /// magnitude is at least 1. A negative base with an exponent of magnitude below 1, such as
    /// (-8)^0.5, returns 0.
    /// </summary>
    public static double OpPower(double y, double x)
    {
        if (y >= 0.0 || Math.Abs(x) >= 1.0 || x == 0.0)
        {
            return Math.Pow(y, x);
        }
        return 0.0;
    }

    /// <summary>
    /// Negative input yields 0.
    /// </summary>
    public static double OpSquareRoot(double x)
    {
        if (x >= 0.0)
        {
            return Math.Sqrt(x);
        }
        return 0.0;
    }

    /// <summary>
    /// Inputs outside [-1, 1] yield 0.
    /// </summary>
    public static double OpAcos(double x)
    {
        if (Math.Abs(x) <= 1.0)
        {
            return Math.Acos(x);
        }
        return 0.0;
    }

    /// <summary>
    /// Inverse hyperbolic cosine from the logarithm identity; x below 1 yields 0, and x = 1 gives
    /// Log(1) = 0.
    /// </summary>
    public static double OpAcosh(double x)
    {
        if (x >= 1.0)
        {
            return Math.Log(x + Math.Sqrt(x + 1.0) * Math.Sqrt(x - 1.0));
        }
        return 0.0;
    }

    /// <summary>
    /// Same domain rule as OpAcos.
    /// </summary>
    public static double OpAsin(double x)
    {
        if (Math.Abs(x) <= 1.0)
        {
            return Math.Asin(x);
        }
        return 0.0;
    }

    /// <summary>
    /// Inverse hyperbolic sine from the logarithm identity, which needs no domain check.
    /// </summary>
    public static double OpAsinh(double x)
    {
        return Math.Log(x + Math.Sqrt(1.0 + x * x));
    }

    public static double OpAtan(double x)
    {
        return Math.Atan(x);
    }

    /// <summary>
    /// Inverse hyperbolic tangent as half the difference of two logarithms; a magnitude above 1
    /// yields 0.
    /// </summary>
    public static double OpAtanh(double x)
    {
        if (Math.Abs(x) <= 1.0)
        {
            return (Math.Log(1.0 + x) - Math.Log(1.0 - x)) / 2.0;
        }
        return 0.0;
    }

    public static double OpCos(double x)
    {
        return Math.Cos(x);
    }

    public static double OpCosh(double x)
    {
        return Math.Cosh(x);
    }

    public static double OpSin(double x)
    {
        return Math.Sin(x);
    }

    public static double OpSinh(double x)
    {
        return Math.Sinh(x);
    }

    public static double OpTan(double x)
    {
        return Math.Tan(x);
    }

    public static double OpTanh(double x)
    {
        return Math.Tanh(x);
    }

    public static double OpExp(double x)
    {
        return Math.Exp(x);
    }

    /// <summary>
    /// Non-positive and NaN inputs both fail the x &gt; 0 test and yield 1.0.
    /// </summary>
    public static double OpLn(double x)
    {
        if (!(x > 0.0))
        {
            return 1.0;
        }
        return Math.Log(x);
    }

    /// <summary>
    /// Same fallback as OpLn.
    /// </summary>
    public static double OpLog10(double x)
    {
        if (!(x > 0.0))
        {
            return 1.0;
        }
        return Math.Log10(x);
    }

    /// <summary>
    /// Same fallback as OpLn.
    /// </summary>
    public static double OpLog2(double x)
    {
        if (!(x > 0.0))
        {
            return 1.0;
        }
        return Math.Log(x, 2.0);
    }

    /// <summary>
    /// Thresholds y: 1.0 at or above the threshold, otherwise 0.0.
    /// </summary>
    public static double OpBool(double y, double threshold)
    {
        if (y >= threshold)
        {
            return 1.0;
        }
        return 0.0;
    }

    public static TComplex OpUnary(TComplex x)
    {
        return new TComplex
        {
            Real = 0.0 - x.Real,
            Imag = 0.0 - x.Imag
        };
    }

    /// <summary>
    /// Unit step that gives 1 only for x strictly above 0; zero and NaN give 0.
    /// </summary>
    public static double OpUstep(double x)
    {
        if (!(x > 0.0))
        {
            return 0.0;
        }
        return 1.0;
    }

    /// <summary>
    /// Ramp that passes positive input through and gives 0 otherwise, NaN included.
    /// </summary>
    public static double OpUramp(double x)
    {
        if (!(x > 0.0))
        {
            return 0.0;
        }
        return x;
    }

    /// <summary>
    /// Ranks operator characters for the parser: 0 means not an operator, and a higher rank binds
    /// tighter. The group separator ranks 1, below + and -, so it splits operands last.
    /// </summary>
    public static int OpPrecedence(char @operator)
    {
        switch (@operator)
        {
            case '+':
            case '-':
                return 2;
            case '*':
            case '/':
                return 3;
            case '^':
                return 4;
            default:
                if (@operator == GetThousandSeparator())
                {
                    return 1;
                }
                return 0;
        }
    }

    /// <summary>
    /// Clears the precedence of a + or - that is the sign of an exponent, so the number is not
    /// split there. The character before the operator must be E in either case, and scanning left,
    /// every character must be a digit or the decimal separator until an operator or the string
    /// start. Example: in 2*1.5E-3 the - at position 7 follows E and 1.5, reaches *, and gets
    /// precedence 0.
    /// </summary>
    public static void TestForSciNotation(string str, int opPosition, ref int precedence)
    {
        str = str.ToUpper();
        if (str.DIndex(opPosition - 1) != 'E')
        {
            return;
        }
        for (int i = opPosition - 2; i >= 1; i--)
        {
            int precedenceAt = OpPrecedence(str.DIndex(i));
            // An operator directly before the E is not taken as a boundary; it fails the digit
            // test below instead.
            if (i != opPosition - 2 && precedenceAt != 0)
            {
                break;
            }
            if (!char.IsDigit(str.DIndex(i)) && str.DIndex(i) != GetDecimalSeparator())
            {
                return;
            }
        }
        // Reached on hitting the string start, or an operator after only digits.
        precedence = 0;
    }

    /// <summary>
    /// Reduces the innermost parenthesised group of argStr. The first ')' is paired with the
    /// nearest '(' before it, the text between them is split into opList entries by GetNextOp, and
    /// the group with its parentheses is replaced by %n, n being the index of the last entry added.
    /// With no ')', the whole string is reduced the same way and false is returned, which ends
    /// Parse's loop.
    /// </summary>
    public static bool GetNextParen(ref string argStr, List<string> opList)
    {
        bool noCloseParen = false;
        string inner = "";
        int openPos = 1;
        int closePos = StringUtils.Pos(")", argStr, 1);
        if (closePos == 0)
        {
            noCloseParen = true;
            closePos = argStr.Length;
        }
        else
        {
            for (int i = closePos; i >= 1; i--)
            {
                if (argStr.DIndex(i) == '(')
                {
                    openPos = i;
                    break;
                }
            }
        }
        if (noCloseParen)
        {
            inner = argStr.Copy(openPos, closePos - openPos + 1);
        }
        else
        {
            inner = argStr.Copy(openPos + 1, closePos - openPos - 1);
        }
        // An empty group such as () becomes the literal text Missing Operand, which then flows on
        // as an operand.
        if (string.IsNullOrEmpty(inner))
        {
            inner = "Missing Operand";
        }
        else if (MiscUtils.EngToVal(inner, out var value))
        {
            inner = value.ToString();
        }
        string opStr = "";
        while (GetNextOp(ref inner, ref opStr, opList))
        {
            opList.Add(opStr);
            // More than 500 entries stops the reduction with a beep and a false result, and argStr
            // is left unchanged.
            if (opList.Count > 500)
            {
                Console.Beep();
                return false;
            }
        }
        string rebuilt = "";
        for (int i = 1; i < openPos; i++)
        {
            rebuilt += argStr.DIndex(i);
        }
        // Count - 1 is the index of the last entry GetNextOp produced, which stands for the whole
        // group.
        rebuilt = rebuilt + "%" + (opList.Count - 1);
        for (int i = closePos + 1; i <= argStr.Length; i++)
        {
            rebuilt += argStr.DIndex(i);
        }
        argStr = rebuilt;
        if (noCloseParen)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Extracts one operation from parenStr into opStr and replaces it with %n, where n is
    /// opList.Count, the index the caller gives opStr when it adds it. It picks the leftmost
    /// operator of the highest precedence, so equal precedence groups left to right, and takes the
    /// operand text on both sides. Returns false once the string is empty or reduced to a lone %n
    /// reference.
    /// </summary>
    public static bool GetNextOp(ref string parenStr, ref string opStr, List<string> opList)
    {
        bool pendingEnd = false;
        int maxPrecedence = 0;
        int opPos = 0;
        opStr = "";
        int operandStart = 1;
        int start = operandStart;
        int length = parenStr.Length;
        int end = length;
        // Scanning starts at position 2, so a sign in the first position is never an operator.
        for (int i = 2; i <= length; i++)
        {
            int precedence = OpPrecedence(parenStr.DIndex(i));
            if (precedence == 2)
            {
                TestForSciNotation(parenStr, i, ref precedence);
            }
            // A + or - directly after another operator is a sign, as in a*-b, not a binary
            // operator.
            if (precedence == 2 && OpPrecedence(parenStr.DIndex(i - 1)) != 0)
            {
                precedence = 0;
            }
            // end marks the last character of the chosen operator's right operand: the character
            // before the next operator, or the string end.
            if (i == length && pendingEnd)
            {
                end = i;
                pendingEnd = false;
            }
            if (precedence > 0 && pendingEnd)
            {
                end = i - 1;
                pendingEnd = false;
            }
            // Strictly greater, so among equals the leftmost operator is kept.
            if (precedence > 0 && precedence > maxPrecedence)
            {
                maxPrecedence = precedence;
                opPos = i;
                start = operandStart;
                pendingEnd = true;
            }
            // operandStart tracks where the operand after each operator begins; it becomes start
            // when a later operator is chosen.
            if (precedence > 0)
            {
                operandStart = i + 1;
            }
        }
        if (opPos > 0)
        {
            // If the left operand starts with '-', or has a % reference after its first character,
            // only the left operand is taken this round.
            for (int j = start; j <= opPos; j++)
            {
                if ((j == start && parenStr.DIndex(j) == '-') || (j > start && parenStr.DIndex(j) == '%'))
                {
                    end = opPos - 1;
                    break;
                }
            }
            // A % reference from the second character of the right operand onward narrows the span
            // to the right operand alone.
            for (int k = opPos + 2; k <= end; k++)
            {
                if (parenStr.DIndex(k) == '%')
                {
                    start = opPos + 1;
                    break;
                }
            }
        }
        // Nothing is left to reduce: the string is empty or is already a lone reference.
        if (parenStr.Length == 0 || (maxPrecedence == 0 && parenStr.DIndex(1) == '%'))
        {
            return false;
        }
        // A negated operand with no binary operator, such as -%2, becomes a unary entry; the
        // operand after the sign is first reduced through GetNextParen.
        if (maxPrecedence == 0 && parenStr.Length > 2 && parenStr.DIndex(1) == '-')
        {
            string operand = parenStr.Copy(2, parenStr.Length - 1);
            GetNextParen(ref operand, opList);
            opStr = "unary" + operand;
            string replacement = "%" + opList.Count;
            parenStr = replacement;
            return true;
        }
        opStr = parenStr.Copy(start, end - start + 1);
        // A chosen span that starts with '-' is stored the same way, as the text unary followed by
        // the reduced operand.
        if (opStr.Length > 1 && opStr.DIndex(1) == '-')
        {
            string operand = opStr.Copy(2, opStr.Length - 1);
            GetNextParen(ref operand, opList);
            opStr = "unary" + operand;
        }
        string rebuilt = "";
        for (int l = 1; l < start; l++)
        {
            rebuilt += parenStr.DIndex(l);
        }
        // Text before start and after end is kept around the new reference, so a+b*c becomes a+%0.
        rebuilt = rebuilt + "%" + opList.Count;
        for (int m = end + 1; m <= parenStr.Length; m++)
        {
            rebuilt += parenStr.DIndex(m);
        }
        parenStr = rebuilt;
        return true;
    }

    /// <summary>
    /// Checks that parentheses balance and never close before they open; )( fails at the first
    /// character even though the counts match.
    /// </summary>
    public static bool VerifyParenPairs(string argStr)
    {
        int depth = 0;
        for (int i = 1; i <= argStr.Length; i++)
        {
            if (argStr.DIndex(i) == '(')
            {
                depth++;
            }
            else if (argStr.DIndex(i) == ')')
            {
                depth--;
            }
            if (depth < 0)
            {
                return false;
            }
        }
        return depth == 0;
    }

    /// <summary>
    /// Position of the leftmost operator character from position 2 onward, skipping exponent signs;
    /// 0 when there is none, which GetOperand treats as a single operand.
    /// </summary>
    public static int GetOperatorPosition(string opStr)
    {
        for (int i = 2; i <= opStr.Length; i++)
        {
            int precedence = OpPrecedence(opStr.DIndex(i));
            if (precedence == 2)
            {
                TestForSciNotation(opStr, i, ref precedence);
            }
            if (precedence > 0)
            {
                return i;
            }
        }
        return 0;
    }

    /// <summary>
    /// Emits the instructions for one opList entry in postfix order: left operand, right operand,
    /// then the operator. A %n inside an operand expands entry n recursively at that point, and
    /// text before the reference follows it, so sin%0 emits the instructions of entry 0 and then
    /// sin.
    /// </summary>
    public static void GetOperand(string opStr, List<string> opList, List<string> instructionList)
    {
        void AddOperandToList(int start, int end)
        {
            bool hasText = false;
            string operand = "";
            string indexText = "";
            for (int i = start; i <= end; i++)
            {
                if (opStr.DIndex(i) == '%')
                {
                    // Everything after % up to the end of the range is taken as the index; if it
                    // is not an integer, the reference is dropped.
                    for (int j = i + 1; j <= end; j++)
                    {
                        indexText += opStr.DIndex(j);
                    }
                    if (!int.TryParse(indexText, out var index))
                    {
                        break;
                    }
                    GetOperand(opList[index], opList, instructionList);
                    break;
                }
                operand += opStr.DIndex(i);
                hasText = true;
            }
            if (hasText)
            {
                // Numeric text that MiscUtils.EngToVal accepts is emitted in its default ToString
                // form.
                if (MiscUtils.EngToVal(operand, out var value))
                {
                    operand = value.ToString();
                }
                instructionList.Add(operand);
            }
        }
        int length = opStr.Length;
        int operatorPosition = GetOperatorPosition(opStr);
        if (operatorPosition > 1)
        {
            AddOperandToList(1, operatorPosition - 1);
            AddOperandToList(operatorPosition + 1, length);
            string op = "" + opStr.DIndex(operatorPosition);
            // The group separator splits the two operands but emits no instruction of its own.
            if (op != "" + GetThousandSeparator())
            {
                instructionList.Add(op);
            }
        }
        else
        {
            AddOperandToList(1, length);
        }
    }

    public static void PreProcess(ref string argStr, List<string> argWaveList)
    {
        for (int i = 0; i < argWaveList.Count; i++)
        {
            argStr = Regex.Replace(argStr, Regex.Escape(argWaveList[i]), $"@{i}@", RegexOptions.IgnoreCase);
        }
    }

    /// <summary>
    /// Fills the measurement cache from the engine: type names first, then for each type its
    /// parameters with default values and allowed value lists. The Unknown entry is set up before
    /// any engine call, so lookups have a fallback even when the engine reports no types.
    /// </summary>
    public static void LoadMeasurementInfo()
    {
        if (!gMeasInfoLoaded)
        {
            gMeasInfoLoaded = true;
            gUnknownMeasInfo = default(TMeasurementInfo);
            gUnknownMeasInfo.TypeId = -1;
            gUnknownMeasInfo.TypeName = "Unknown";
            GetMeasurementNames(out var typesNumber, out var typeNamesPtr);
            string[] typeNames = Utils.GetAnsiStringsFromPointer(typeNamesPtr, typesNumber).ToArray();
            Utils.SetLength(ref gMeasInfoArray, typesNumber);
            // With no types, no per-type queries are made.
            if (typesNumber <= 0)
            {
                return;
            }
            for (int i = 0; i < typesNumber; i++)
            {
                gMeasInfoArray[i] = default(TMeasurementInfo);
                // TypeId equals the array index, which GetMeasurementTypeInfoByTypeId relies on.
                gMeasInfoArray[i].TypeId = i;
                gMeasInfoArray[i].TypeName = typeNames[i];
                GetMeasurementParameters(i, out var parametersNumber, out var parameterNamesPtr, out var defaultValuesPtr);
                string[] parameterNames = Utils.GetAnsiStringsFromPointer(parameterNamesPtr, parametersNumber).ToArray();
                string[] defaultValues = Utils.GetAnsiStringsFromPointer(defaultValuesPtr, parametersNumber).ToArray();
                Utils.SetLength(ref gMeasInfoArray[i].Parameters, parametersNumber);
                for (int j = 0; j < parametersNumber; j++)
                {
                    gMeasInfoArray[i].Parameters[j].Name = parameterNames[j];
                    gMeasInfoArray[i].Parameters[j].DefaultValue = defaultValues[j];
                    // Each parameter's allowed values are queried by type id and parameter name.
                    GetMeasurementParameterValuesList(i, parameterNames[j], out var valuesNumber, out var valuesPtr);
                    gMeasInfoArray[i].Parameters[j].ValuesList = Utils.GetAnsiStringsFromPointer(valuesPtr, valuesNumber).ToArray();
                }
            }
        }
    }

    // Complex-mode function names wrapped around an expression, as 152's expression dialog writes them
    // ("dB(V(out))"), checked in this order.
    private static readonly (string Name, Rt_SimView.TDataType DataType)[] ComplexPrefixes =
    {
        ("MAG", Rt_SimView.TDataType.eMagnitude), ("dB", Rt_SimView.TDataType.eMagnitudeInDecibels),
        ("REAL", Rt_SimView.TDataType.eReal), ("IMAG", Rt_SimView.TDataType.eImaginary),
        ("PHASE", Rt_SimView.TDataType.ePhaseInDegrees), ("RAD", Rt_SimView.TDataType.ePhaseInRadians),
        ("DELAY", Rt_SimView.TDataType.eGroupDelay),
    };

    /// <summary>
    /// Strips a complex-mode function wrapped around the expression and gives the data type it names;
    /// an expression without one stays as it is, and so does the data type.
    /// </summary>
    public static void PreComplexParse(ref string argExpression, ref Rt_SimView.TDataType argDataType)
    {
        // A null expression is handled as empty, and the trimmed text is written back only when a
        // prefix matches.
        string expression = argExpression?.Trim() ?? "";
        // The match ignores case and needs the text to end with ')'; the first matching prefix
        // wins.
        foreach (var prefix in ComplexPrefixes)
            if (expression.StartsWith(prefix.Name + "(", StringComparison.OrdinalIgnoreCase) && expression.EndsWith(")"))
            {
                // Drops the name, the '(' and the final ')': REAL(x1) has length 8 and gives
                // Substring(5, 2), which is x1.
                argExpression = expression.Substring(prefix.Name.Length + 1, expression.Length - prefix.Name.Length - 2);
                argDataType = prefix.DataType;
                return;
            }
    }
}
