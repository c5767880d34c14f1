/*
 * Evaluates wave equations as a postfix list of instructions over a fixed stack of complex values,
 * and defines the plot-level screen primitives (legend, scroll arrows, grid lines, grid area,
 * title, cursor data, selection button). Each TInstruction either pushes a value (a wave point or
 * a parsed number) or rewrites the top of the stack with a function result. TEquation runs its
 * instructions in order once per point, so per-instruction state such as running sums and previous
 * points carries from one point to the next. ProcessYUnit walks the same instructions to work out
 * a shared Y unit and hint. The primitives mostly keep a parent plot reference and a visibility
 * flag, and derive their size from the bounding rectangle or from that plot.
 */
using System;

namespace SimView
{
    /// <summary>
    /// Mutable real/imaginary pair that serves as one stack slot; Process either writes both parts
    /// in place or replaces the whole object.
    /// </summary>
    public class TComplex
    {
        public double Real { get; set; }
        public double Imag { get; set; }
    }

    /// <summary>
    /// Fixed-depth evaluation stack with slots 0 to 1000; nothing here tracks a top, so the
    /// caller's stack index is the only record of depth, and an index outside that range throws
    /// IndexOutOfRangeException.
    /// </summary>
    public class TMathStack
    {
        private readonly TComplex[] values = new TComplex[1001];

        public TMathStack()
        {
            // Every slot is pre-filled so that the in-place writes to Real and Imag in Process
            // never meet a null slot.
            for (int i = 0; i < values.Length; i++)
                values[i] = new TComplex();
        }

        public TComplex this[int index]
        {
            get => values[index];
            // Replaces the slot object rather than copying into it; the binary and unary branches
            // of Process push their result this way.
            set => values[index] = value;
        }
    }

    /// <summary>
    /// One step of a postfix wave equation, in which InsType decides what Address holds: a source
    /// wave, a boxed double, or a delegate whose type matches the function kind. The private fields
    /// carry state between successive points, so one instance must see its points in order,
    /// starting from point index 0.
    /// </summary>
    public class TInstruction
    {
        /// <summary>
        /// Accumulated segment area used by the INT, AVG and RMS branches of Process.
        /// </summary>
        private TComplex runningSum;
        /// <summary>
        /// Accumulated area of squared deviations from the running mean, used only by the RMS
        /// branch.
        /// </summary>
        private TComplex runningSum2;
        /// <summary>
        /// X of point 0, which AVG and RMS use as the start of the span they divide by.
        /// </summary>
        private double initialX;
        /// <summary>
        /// The last point's X and Y; INT, AVG, RMS and DER use them as the left end of the current
        /// segment.
        /// </summary>
        private double previousX;
        private double previousY;

        /// <summary>
        /// Typed as object because it may hold a wave, a boxed double or a delegate; Process and
        /// ProcessYUnit cast it according to InsType.
        /// </summary>
        public object Address;
        public TInstructionType InsType;

        public TInstruction()
        {
            runningSum = new TComplex();
            runningSum2 = new TComplex();
            Address = null;
            runningSum.Real = 0.0;
            runningSum.Imag = 0.0;
            runningSum2.Real = 0.0;
            runningSum2.Imag = 0.0;
            // All three fields start at the same value; AVG and RMS reset only the X fields at
            // point 0, so previousY still holds this value as y0 on the first call.
            initialX = 0.12345678987654321;
            previousX = 0.12345678987654321;
            previousY = 0.12345678987654321;
        }

        /// <summary>
        /// Maps an operator symbol or function name to a delegate and sets argType to the
        /// instruction kind that Process will later use to cast that delegate. An unrecognised
        /// string returns null and leaves argType as it was passed in.
        /// </summary>
        public Delegate GetFunctionPointer(string argString, ref TInstructionType argType)
        {
            Delegate result = null;
            // Single-character operators are matched with ==, while names go through
            // StringUtils.StringsEqual.
            if (argString == "*")
            {
                argType = TInstructionType.eComplexBinaryFunction;
                result = new TComplexBinaryFunction(WaveMathFunctions.OpMultiply);
            }
            else if (argString == "/")
            {
                argType = TInstructionType.eComplexBinaryFunction;
                result = new TComplexBinaryFunction(WaveMathFunctions.OpDivide);
            }
            else if (argString == "+")
            {
                argType = TInstructionType.eComplexBinaryFunction;
                result = new TComplexBinaryFunction(WaveMathFunctions.OpAdd);
            }
            else if (argString == "-")
            {
                argType = TInstructionType.eComplexBinaryFunction;
                result = new TComplexBinaryFunction(WaveMathFunctions.OpSubtract);
            }
            else if (StringUtils.StringsEqual(argString, "AVG"))
            {
                // For the INT, DER, AVG and RMS kinds, Process computes the value itself and never
                // invokes the delegate stored here; the delegate only needs to be non-null.
                argType = TInstructionType.eAverageFunction;
                result = new TAverageFunction(WaveMathFunctions.OpAverage);
            }
            else if (StringUtils.StringsEqual(argString, "RMS"))
            {
                argType = TInstructionType.eRmsFunction;
                result = new TAverageFunction(WaveMathFunctions.OpAverage);
            }
            else if (StringUtils.StringsEqual(argString, "INT"))
            {
                argType = TInstructionType.eIntegrationFunction;
                result = new TBinaryFunction(WaveMathFunctions.OpIntegral);
            }
            else if (StringUtils.StringsEqual(argString, "DER"))
            {
                argType = TInstructionType.eDerivativeFunction;
                result = new TBinaryFunction(WaveMathFunctions.OpIntegral);
            }
            else if ((argString == "^") || StringUtils.StringsEqual(argString, "PWR"))
            {
                argType = TInstructionType.eBinaryFunction;
                result = new TBinaryFunction(WaveMathFunctions.OpPower);
            }
            else if (StringUtils.StringsEqual(argString, "SQRT"))
            {
                argType = TInstructionType.eUnaryFunction;
                result = new TUnaryFunction(WaveMathFunctions.OpSquareRoot);
            }
            else if (StringUtils.StringsEqual(argString, "ABS"))
            {
                argType = TInstructionType.eUnaryFunction;
                result = new TUnaryFunction(WaveMathFunctions.OpAbs);
            }
            else if (StringUtils.StringsEqual(argString, "ACOS"))
            {
                argType = TInstructionType.eUnaryFunction;
                result = new TUnaryFunction(WaveMathFunctions.OpAcos);
            }
            else if (StringUtils.StringsEqual(argString, "ACOSH"))
            {
                argType = TInstructionType.eUnaryFunction;
                result = new TUnaryFunction(WaveMathFunctions.OpAcosh);
            }
            else if (StringUtils.StringsEqual(argString, "ASIN"))
            {
                argType = TInstructionType.eUnaryFunction;
                result = new TUnaryFunction(WaveMathFunctions.OpAsin);
            }
            else if (StringUtils.StringsEqual(argString, "ASINH"))
            {
                argType = TInstructionType.eUnaryFunction;
                result = new TUnaryFunction(WaveMathFunctions.OpAsinh);
            }
            else if (StringUtils.StringsEqual(argString, "ATAN"))
            {
                argType = TInstructionType.eUnaryFunction;
                result = new TUnaryFunction(WaveMathFunctions.OpAtan);
            }
            else if (StringUtils.StringsEqual(argString, "ATANH"))
            {
                argType = TInstructionType.eUnaryFunction;
                result = new TUnaryFunction(WaveMathFunctions.OpAtanh);
            }
            else if (StringUtils.StringsEqual(argString, "COS"))
            {
                argType = TInstructionType.eUnaryFunction;
                result = new TUnaryFunction(WaveMathFunctions.OpCos);
            }
            else if (StringUtils.StringsEqual(argString, "COSH"))
            {
                argType = TInstructionType.eUnaryFunction;
                result = new TUnaryFunction(WaveMathFunctions.OpCosh);
            }
            else if (StringUtils.StringsEqual(argString, "SIN"))
            {
                argType = TInstructionType.eUnaryFunction;
                result = new TUnaryFunction(WaveMathFunctions.OpSin);
            }
            else if (StringUtils.StringsEqual(argString, "SINH"))
            {
                argType = TInstructionType.eUnaryFunction;
                result = new TUnaryFunction(WaveMathFunctions.OpSinh);
            }
            else if (StringUtils.StringsEqual(argString, "TAN"))
            {
                argType = TInstructionType.eUnaryFunction;
                result = new TUnaryFunction(WaveMathFunctions.OpTan);
            }
            else if (StringUtils.StringsEqual(argString, "TANH"))
            {
                argType = TInstructionType.eUnaryFunction;
                result = new TUnaryFunction(WaveMathFunctions.OpTanh);
            }
            else if (StringUtils.StringsEqual(argString, "EXP"))
            {
                argType = TInstructionType.eUnaryFunction;
                result = new TUnaryFunction(WaveMathFunctions.OpExp);
            }
            else if (StringUtils.StringsEqual(argString, "LN"))
            {
                argType = TInstructionType.eUnaryFunction;
                result = new TUnaryFunction(WaveMathFunctions.OpLn);
            }
            else if (StringUtils.StringsEqual(argString, "LOG10"))
            {
                argType = TInstructionType.eUnaryFunction;
                result = new TUnaryFunction(WaveMathFunctions.OpLog10);
            }
            else if (StringUtils.StringsEqual(argString, "LOG2"))
            {
                argType = TInstructionType.eUnaryFunction;
                result = new TUnaryFunction(WaveMathFunctions.OpLog2);
            }
            else if (StringUtils.StringsEqual(argString, "BOOL"))
            {
                argType = TInstructionType.eBinaryFunction;
                result = new TBinaryFunction(WaveMathFunctions.OpBool);
            }
            else if (StringUtils.StringsEqual(argString, "UNARY"))
            {
                // UNARY is the one entry that takes and returns a whole TComplex, so Process keeps
                // its imaginary part.
                argType = TInstructionType.eComplexUnaryFunction;
                result = new TComplexUnaryFunction(WaveMathFunctions.OpUnary);
            }
            else if (StringUtils.StringsEqual(argString, "USTEP"))
            {
                argType = TInstructionType.eUnaryFunction;
                result = new TUnaryFunction(WaveMathFunctions.OpUstep);
            }
            else if (StringUtils.StringsEqual(argString, "URAMP"))
            {
                argType = TInstructionType.eUnaryFunction;
                result = new TUnaryFunction(WaveMathFunctions.OpUramp);
            }

            // Null when no branch matched.
            return result;
        }

        /// <summary>
        /// On success, Address becomes a boxed double and the instruction becomes a constant push.
        /// On failure, neither Address nor InsType is touched.
        /// </summary>
        public bool ParseNumberString(string argString)
        {
            if (MiscUtils.EngToVal(argString, out double temp))
            {
                Address = temp;
                InsType = TInstructionType.eRealNumber;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs one instruction for one point, moving argStackIndex to show the new depth. Because
        /// the pushes increment before they write, -1 means empty and the first push lands in slot
        /// 0. Unary and accumulating kinds need at least one entry (index &gt;= 0), and binary
        /// kinds need two (index &gt; 0); with fewer, they do nothing. Returns false only for an
        /// empty wave while running, and by then the index has already been advanced.
        /// </summary>
        public bool Process(int argPointIndex, TMathStack argStack, ref int argStackIndex, double argXVal, bool running)
        {
            int pointIndex;
            double deltaArea, slope;

            // An InsType with no case leaves the stack unchanged and still returns true.
            switch (InsType)
            {
                case TInstructionType.eWave:
                    // The push slot is reserved before any test, so every return path from this
                    // case leaves the depth one higher.
                    argStackIndex++;
                    var wave = Address as SDFInterfaces.ISourceWave;
                    // While running, the point is picked by X value; otherwise the caller's point
                    // index is used directly.
                    if (running)
                    {
                        if (wave.GetProperty_PointCount() == 0)
                            return false;

                        // Waves of type eSim take their last point; other waves take the stored
                        // point nearest argXVal.
                        if (wave.GetProperty_WaveType() != BasicTypes.TWaveType.eSim)
                        {
                            // Stops at the first point that is strictly closer than the next one.
                            // Example: X = 0,1,2,3 with argXVal 1.2 gives 1.2 vs 0.2 (go on), then
                            // 0.2 vs 0.8 (stop), so the index is 1. On a tie the later point wins,
                            // and if the loop never stops the index ends at the last point.
                            for (pointIndex = 0; pointIndex < wave.GetProperty_PointCount() - 1; pointIndex++)
                            {
                                var deltaX0 = Math.Abs(argXVal - wave.XReal(pointIndex));
                                var deltaX1 = Math.Abs(argXVal - wave.XReal(pointIndex + 1));
                                if (deltaX0 < deltaX1)
                                    break;
                            }
                        }
                        else
                            pointIndex = wave.GetProperty_PointCount() - 1;
                    }
                    else
                        pointIndex = argPointIndex;

                    // An index past the end leaves the reserved slot holding whatever it held
                    // before.
                    if (pointIndex < wave.GetProperty_PointCount())
                    {
                        argStack[argStackIndex].Real = wave.YReal(pointIndex);
                        argStack[argStackIndex].Imag = wave.YImag(pointIndex);
                    }
                    break;
                case TInstructionType.eBinaryFunction:
                    if (argStackIndex > 0)
                    {
                        TComplex tempComplex = new TComplex();
                        // The deeper slot is the left operand. Example: stack [2, 3] with PWR
                        // gives OpPower(2, 3) in the lower slot, and the depth drops by one.
                        // Imaginary parts are ignored and the result is real.
                        tempComplex.Real = ((TBinaryFunction)Address).Invoke(argStack[argStackIndex - 1].Real, argStack[argStackIndex].Real);
                        tempComplex.Imag = 0.0;
                        argStackIndex--;
                        argStack[argStackIndex] = tempComplex;
                    }
                    break;
                case TInstructionType.eUnaryFunction:
                    if (argStackIndex >= 0)
                    {
                        TComplex tempComplex = new TComplex();
                        // The top slot is replaced in place, using only its real part.
                        tempComplex.Real = ((TUnaryFunction)Address).Invoke(argStack[argStackIndex].Real);
                        tempComplex.Imag = 0.0;
                        argStack[argStackIndex] = tempComplex;
                    }
                    break;
                case TInstructionType.eComplexBinaryFunction:
                    if (argStackIndex > 0)
                    {
                        // Same pop-two-push-one order as the real binary case, but the whole
                        // TComplex values are passed, so imaginary parts take part.
                        var tmpComplex = ((TComplexBinaryFunction)Address).Invoke(argStack[argStackIndex - 1], argStack[argStackIndex]);
                        argStackIndex--;
                        argStack[argStackIndex] = tmpComplex;
                    }
                    break;
                case TInstructionType.eComplexUnaryFunction:
                    if (argStackIndex >= 0)
                    {
                        var tmpComplex = ((TComplexUnaryFunction)Address).Invoke(argStack[argStackIndex]);
                        argStack[argStackIndex] = tmpComplex;
                    }
                    break;
                case TInstructionType.eIntegrationFunction:
                    if (argStackIndex >= 0)
                    {
                        // Integrates the top value against argXVal, one segment per call, from the
                        // previous point to the current one.
                        double x0 = previousX;
                        double y0 = previousY;
                        double x1 = argXVal;
                        double y1 = argStack[argStackIndex].Real;
                        // Point 0 adds no area; it only records the start point for the next
                        // segment.
                        if (argPointIndex == 0)
                            deltaArea = 0.0;
                        else
                            deltaArea = WaveMathFunctions.IntegrationSegmentArea(x0, y0, x1, y1);
                        previousX = x1;
                        previousY = y1;
                        runningSum.Real += deltaArea;
                        runningSum.Imag = 0.0;
                        // The top slot is replaced by the cumulative area up to this point.
                        argStack[argStackIndex] = runningSum;
                    }
                    break;
                case TInstructionType.eAverageFunction:
                    // Outputs the running mean of the top value: accumulated area divided by the X
                    // span covered so far.
                    if (argStackIndex >= 0)
                    {
                        // Setting both X fields to the current X makes the first segment
                        // zero-width.
                        if (argPointIndex == 0)
                        {
                            initialX = argXVal;
                            previousX = argXVal;
                        }
                        var x0 = previousX;
                        var y0 = previousY;
                        var x1 = argXVal;
                        var y1 = argStack[argStackIndex].Real;
                        deltaArea = WaveMathFunctions.IntegrationSegmentArea(x0, y0, x1, y1);
                        previousX = x1;
                        previousY = y1;
                        runningSum.Real += deltaArea;
                        runningSum.Imag = 0.0;
                        // With a zero span there is no area to divide, so the raw current value is
                        // output. Otherwise, for example, runningSum 6 over x1 - initialX = 2
                        // gives 3.
                        if (x1 == initialX)
                            argStack[argStackIndex].Real = y1;
                        else
                            argStack[argStackIndex].Real = runningSum.Real / (x1 - initialX);
                        argStack[argStackIndex].Imag = 0.0;
                    }
                    break;
                case TInstructionType.eRmsFunction:
                    // Outputs the running RMS about the running mean: first the mean from the
                    // plain area, then the area of squared deviations from that mean, then the
                    // square root of that area over the span.
                    if (argStackIndex >= 0)
                    {
                        if (argPointIndex == 0)
                        {
                            initialX = argXVal;
                            previousX = argXVal;
                        }
                        double x0 = previousX, y0 = previousY;
                        double x1 = argXVal, y1 = argStack[argStackIndex].Real;

                        // Both sums are zeroed at point 0, so a new pass starts fresh.
                        if (argPointIndex == 0)
                            runningSum.Real = 0.0;
                        else
                            runningSum.Real += WaveMathFunctions.IntegrationSegmentArea(x0, y0, x1, y1);
                        runningSum.Imag = 0.0;

                        double avg;
                        // Zero span gives a mean of 0, which avoids dividing by zero on the first
                        // point.
                        if (x1 == initialX)
                            avg = 0.0;
                        else
                            avg = runningSum.Real / (x1 - initialX);

                        // Both ends of the segment are shifted by the current mean before
                        // squaring, so earlier segments keep the deviations computed with the mean
                        // of their own time.
                        var tempY0 = y0 - avg;
                        var tempY1 = y1 - avg;

                        if (argPointIndex == 0)
                            runningSum2.Real = 0.0;
                        else
                            runningSum2.Real += WaveMathFunctions.IntegrationSegmentArea(x0, tempY0 * tempY0, x1, tempY1 * tempY1);
                        runningSum2.Imag = 0.0;

                        // Example: runningSum2 8 over a span of 2 gives Math.Sqrt(4) = 2; a zero
                        // span outputs 0.
                        if (x1 == initialX)
                            argStack[argStackIndex].Real = 0.0;
                        else
                            argStack[argStackIndex].Real = Math.Sqrt(runningSum2.Real / (x1 - initialX));
                        argStack[argStackIndex].Imag = 0.0;

                        // The previous point is updated only after both areas, since both need the
                        // old y0.
                        previousX = x1;
                        previousY = y1;
                    }
                    break;
                case TInstructionType.eDerivativeFunction:
                    // Backward difference against the previous point. Example: previous (1, 2) and
                    // current (3, 8) give (8 - 2) / (3 - 1) = 3. Point 0, or an X equal to the
                    // previous X, outputs 0 instead of dividing by zero.
                    if (argStackIndex >= 0)
                    {
                        double x0 = previousX;
                        double y0 = previousY;
                        double x1 = argXVal;
                        double y1 = argStack[argStackIndex].Real;
                        if ((argPointIndex == 0) || (x1 == x0))
                            slope = 0.0;
                        else
                            slope = (y1 - y0) / (x1 - x0);
                        previousX = x1;
                        previousY = y1;
                        argStack[argStackIndex].Real = slope;
                        argStack[argStackIndex].Imag = 0.0;
                    }
                    break;
                // Pushes the constant stored by ParseNumberString, with a zero imaginary part.
                case TInstructionType.eRealNumber:
                    argStackIndex++;
                    argStack[argStackIndex].Real = (double)Address;
                    argStack[argStackIndex].Imag = 0.0;
                    break;
            }

            return true;
        }

        /// <summary>
        /// Merges this instruction's effect into a Y unit and hint that build up across the
        /// instruction list. When instructions disagree, or a function changes the unit, the marker
        /// "$&amp;ERROR&amp;$" is written. Always returns true.
        /// </summary>
        public bool ProcessYUnit(ref string argYUnits, ref string argHint)
        {
            switch (InsType)
            {
                case TInstructionType.eWave:
                    var wave = Address as SDFInterfaces.ISourceWave;
                    // The first wave sets the hint, and a later wave with a different hint
                    // replaces it with the marker. Example: "V" and then "A" leaves the marker.
                    if (string.IsNullOrEmpty(argHint))
                        argHint = wave.GetProperty_Hint();
                    else if (StringUtils.StringsEqual(argHint, wave.GetProperty_Hint()) == false)
                        argHint = "$&ERROR&$";

                    // Units follow the same rule as the hint: the first wave sets them and a later
                    // mismatch replaces them with the marker.
                    if (string.IsNullOrEmpty(argYUnits))
                        argYUnits = wave.GetProperty_YUnits();
                    else if (StringUtils.StringsEqual(argYUnits, wave.GetProperty_YUnits()) == false)
                        argYUnits = "$&ERROR&$";
                    break;
                case TInstructionType.eBinaryFunction:
                    argYUnits = "$&ERROR&$";
                    break;
                case TInstructionType.eUnaryFunction:
                    argYUnits = "$&ERROR&$";
                    break;
                case TInstructionType.eComplexBinaryFunction:
                    // Delegate equality compares target and method, so only add and subtract keep
                    // the operands' unit; multiply and divide write the marker.
                    if ((TComplexBinaryFunction)Address != (TComplexBinaryFunction)WaveMathFunctions.OpAdd &&
                        (TComplexBinaryFunction)Address != (TComplexBinaryFunction)WaveMathFunctions.OpSubtract)
                        argYUnits = "$&ERROR&$";
                    break;
                case TInstructionType.eIntegrationFunction:
                case TInstructionType.eAverageFunction:
                case TInstructionType.eRmsFunction:
                case TInstructionType.eDerivativeFunction:
                    argYUnits = "$&ERROR&$";
                    break;
                // A constant leaves the unit untouched, so "wave + 1" keeps the wave's unit.
                case TInstructionType.eRealNumber:
                    break;
            }

            return true;
        }
    }

    /// <summary>
    /// Named list type for TInstruction with no extra behaviour.
    /// </summary>
    public class TInstructionList : System.Collections.Generic.List<TInstruction>
    {
        public TInstructionList() : base() { }
    }

    /// <summary>
    /// Orders integer indexes by the strings at those positions, so a list of wave indexes can be
    /// sorted by name without moving the names.
    /// </summary>
    public class TWaveIndexComparator : System.Collections.Generic.Comparer<int>
    {
        private readonly System.Collections.Generic.List<byte[]> stringsAsciiBytes = new System.Collections.Generic.List<byte[]>();

        public TWaveIndexComparator(string[] strings) : base()
        {
            for (int i = 0; i < strings.Length; i++)
            {
                // The strings are lowercased with the current culture and then ASCII-encoded, and
                // ASCII encoding turns any non-ASCII character into '?'. The byte arrays are built
                // once here, so Compare does no string work.
                byte[] temp = System.Text.Encoding.ASCII.GetBytes(strings[i].ToLower());
                stringsAsciiBytes.Add(temp);
            }
        }

        public override int Compare(int left, int right)
        {
            // Indexes must be valid positions in the array given to the constructor.
            byte[] leftBytes = stringsAsciiBytes[left];
            byte[] rightBytes = stringsAsciiBytes[right];
            int minBytesCount = Math.Min(leftBytes.Length, rightBytes.Length);
            for (int i = 0; i < minBytesCount; i++)
            {
                // The first differing byte decides. Example: "B" and "a" lowercase to "b" and "a",
                // and 'b' > 'a' returns 1.
                if (leftBytes[i] != rightBytes[i])
                {
                    if (leftBytes[i] < rightBytes[i])
                        return -1;
                    else
                        return 1;
                }
            }
            // When one string is a prefix of the other, the shorter sorts first; for example "ab"
            // before "abc".
            if (leftBytes.Length == rightBytes.Length)
                return 0;
            else if (leftBytes.Length < rightBytes.Length)
                return -1;
            else
                return 1;
        }
    }

    /// <summary>
    /// Holds an equation string and its compiled instruction list; the list is stored as objects
    /// and cast back to TInstruction when run.
    /// </summary>
    public class TEquation
    {
        private string equation;
        private System.Collections.Generic.List<object> instructionList;
        private nint wave;

        public TEquation(string argEquation)
        {
            instructionList = new System.Collections.Generic.List<object>();
            equation = argEquation;
            wave = new nint();
        }

        /// <summary>
        /// Runs every instruction in list order for one point, sharing one stack and index. The
        /// result of each Process call is ignored, so an empty wave does not stop the following
        /// instructions.
        /// </summary>
        public void ProcessInstructions(int argPointIndex, TMathStack argStack, ref int argStackIndex, double argXVal, bool running)
        {
            for (int i = 0; i < instructionList.Count; i++)
            {
                var instruction = (TInstruction)instructionList[i];
                instruction.Process(argPointIndex, argStack, ref argStackIndex, argXVal, running);
            }
        }
    }

    /// <summary>
    /// Screen primitive for a plot's measurement cursor data; unlike the title and selection
    /// button, it starts visible.
    /// </summary>
    public class TMeasurementCursorData : TPrimitive, SDFInterfaces.IMeasurementCursorData
    {
        private SDFInterfaces.IPlot parentPlot;
        private bool visible;

        public TMeasurementCursorData(SDFInterfaces.IPlot argPlot) : base()
        {
            primitiveId = BasicTypes.TPrimitiveId.ePrimitive_MeasurementCursorData;
            parentPlot = argPlot;
            visible = true;
        }

        public SDFInterfaces.IPlot GetProperty_ParentPlot()
        {
            return parentPlot;
        }

        public bool GetProperty_Visible()
        {
            return visible;
        }

        public void SetProperty_Visible(bool value)
        {
            visible = value;
        }

        /// <summary>
        /// A hidden primitive reports zero height, so layout code can sum heights without checking
        /// visibility.
        /// </summary>
        public int GetProperty_Height()
        {
            if (!visible)
                return 0;

            return BoundingRect.Bottom - BoundingRect.Top;
        }

        public SDFInterfaces.IPlot ParentPlot
        {
            get { return GetProperty_ParentPlot(); }
        }
    }

    /// <summary>
    /// Plot title primitive; it starts hidden and takes its text from the parent plot instead of
    /// storing its own.
    /// </summary>
    public class TPlotTitle : TPrimitive, SDFInterfaces.IPlotTitle
    {
        private SDFInterfaces.IPlot parentPlot;
        private bool visible;

        public TPlotTitle(SDFInterfaces.IPlot argPlot) : base()
        {
            primitiveId = BasicTypes.TPrimitiveId.ePrimitive_PlotTitle;
            parentPlot = argPlot;
            visible = false;
        }

        public SDFInterfaces.IPlot GetProperty_ParentPlot()
        {
            return parentPlot;
        }

        public bool GetProperty_Visible()
        {
            return visible;
        }

        public void SetProperty_Visible(bool value)
        {
            visible = value;
        }

        public string GetProperty_TitleText()
        {
            SDFInterfaces.IPlot plot = ParentPlot;
            // Read on each call, so a change to the plot's title shows without updating this
            // object.
            return plot.GetProperty_Title();
        }

        /// <summary>
        /// Zero when hidden; otherwise the bounding rectangle's height.
        /// </summary>
        public int GetProperty_Height()
        {
            if (!visible)
                return 0;

            return BoundingRect.Bottom - BoundingRect.Top;
        }

        public SDFInterfaces.IPlot ParentPlot
        {
            get { return GetProperty_ParentPlot(); }
        }
    }

    /// <summary>
    /// Selection button primitive tied to a plot; it starts hidden and holds only its parent and
    /// visibility.
    /// </summary>
    public class TSelectionButton : TPrimitive, SDFInterfaces.ISelectionButton
    {
        private SDFInterfaces.IPlot parentPlot;
        private bool visible;

        public TSelectionButton(SDFInterfaces.IPlot argPlot) : base()
        {
            parentPlot = argPlot;
            primitiveId = BasicTypes.TPrimitiveId.ePrimitive_SelectionButton;
            visible = false;
        }

        public SDFInterfaces.IPlot GetProperty_ParentPlot()
        {
            return parentPlot;
        }

        public bool GetProperty_Visible()
        {
            return visible;
        }

        public void SetProperty_Visible(bool value)
        {
            visible = value;
        }
    }

    /// <summary>
    /// One of a legend's two scroll arrows, holding its direction, visibility and hover state;
    /// TWaveLegend creates both and sets their rectangles.
    /// </summary>
    public class TScrollArrow : TPrimitive, SDFInterfaces.IScrollArrow
    {
        private TWaveLegend parentLegend;
        private BasicTypes.TScrollArrowDirection direction;
        private bool visible;
        private bool mouseOver;

        public TScrollArrow(TWaveLegend argWaveLegend, BasicTypes.TScrollArrowDirection argDirection) : base()
        {
            parentLegend = argWaveLegend;
            direction = argDirection;
            primitiveId = BasicTypes.TPrimitiveId.ePrimitive_ScrollArrow;
            visible = false;
            mouseOver = false;
        }

        public SDFInterfaces.IWaveLegend GetProperty_ParentLegend()
        {
            // The legend is returned as IWaveLegend through Utils.Supports, whose out value is
            // returned as is.
            Utils.Supports(parentLegend, out SDFInterfaces.IWaveLegend waveLegend);
            return waveLegend;
        }

        public BasicTypes.TScrollArrowDirection GetProperty_Direction()
        {
            return direction;
        }

        public bool GetProperty_Visible()
        {
            return visible;
        }

        public void SetProperty_Visible(bool value)
        {
            visible = value;
        }

        public bool GetProperty_MouseOver()
        {
            return mouseOver;
        }

        public void SetProperty_MouseOver(bool value)
        {
            mouseOver = value;
        }
    }

    /// <summary>
    /// Legend listing a plot's waves from topWaveIndex down. It owns an up and a down arrow, and
    /// keeps their rectangles at its own right corners.
    /// </summary>
    public class TWaveLegend : TPrimitive, SDFInterfaces.IWaveLegend
    {
        private SDFInterfaces.IPlot parentPlot;
        private int topWaveIndex;
        private SDFInterfaces.IScrollArrow upArrow;
        private SDFInterfaces.IScrollArrow downArrow;

        public TWaveLegend(SDFInterfaces.IPlot argPlot) : base()
        {
            primitiveId = BasicTypes.TPrimitiveId.ePrimitive_WaveLegend;
            parentPlot = argPlot;
            topWaveIndex = 0;
            upArrow = new TScrollArrow(this, BasicTypes.TScrollArrowDirection.eScrollUp);
            downArrow = new TScrollArrow(this, BasicTypes.TScrollArrowDirection.eScrollDown);
        }

        public SDFInterfaces.IPlot GetProperty_ParentPlot()
        {
            return parentPlot;
        }

        public int GetProperty_TopWaveIndex()
        {
            return topWaveIndex;
        }

        /// <summary>
        /// Clamps to [0, wave count - 1]. Example: with 5 waves, 9 becomes 4 and -2 becomes 0. With
        /// no waves, the upper clamp gives -1 and the lower clamp then makes it 0.
        /// </summary>
        public void SetProperty_TopWaveIndex(int value)
        {
            int maxWavesCount = ParentPlot.GetProperty_WaveCount();
            if (value > maxWavesCount - 1)
                value = maxWavesCount - 1;
            if (value < 0)
                value = 0;
            topWaveIndex = value;
        }

        public SDFInterfaces.IScrollArrow GetProperty_UpArrow()
        {
            return upArrow;
        }

        public SDFInterfaces.IScrollArrow GetProperty_DownArrow()
        {
            return downArrow;
        }

        /// <summary>
        /// Each new rectangle also moves the arrows. Example: Right 1000, Top 0, Bottom 2000 puts
        /// the up arrow at (890, 0, 1000, 180) and the down arrow at (890, 1820, 1000, 2000).
        /// </summary>
        public override void SetProperty_BoundingRect(rt_basic.TRect value)
        {
            boundingRect = value;
            upArrow.SetProperty_BoundingRect(TRectHelper.Create(boundingRect.Right - 110, boundingRect.Top, boundingRect.Right, boundingRect.Top + 180));
            downArrow.SetProperty_BoundingRect(TRectHelper.Create(boundingRect.Right - 110, boundingRect.Bottom - 180, boundingRect.Right, boundingRect.Bottom));
        }

        /// <summary>
        /// Number of wave rows that fit in the legend, capped at the number of waves in the list.
        /// Digital plots use a fixed row height. Otherwise, for example, a height of 500 gives (500
        /// - 135 + 160) / 160 = 525 / 160 = 3 by integer division.
        /// </summary>
        public int GetVisibleWavesCount(SDFInterfaces.IPlottedWaveList argWavesList)
        {
            int result;
            if (ParentPlot.GetProperty_IsDigital())
                result = (boundingRect.Bottom - boundingRect.Top) / BasicTypes.Consts.cDigitalWaveFieldHeight;
            else
                result = ((boundingRect.Bottom - boundingRect.Top) - 135 + 160) / 160;

            int wavesCount = argWavesList.GetCount();
            if (wavesCount < result)
                result = wavesCount;
            return result;
        }

        public SDFInterfaces.IPlot ParentPlot
        {
            get { return GetProperty_ParentPlot(); }
        }

        public int TopWaveIndex
        {
            get { return GetProperty_TopWaveIndex(); }
            set { SetProperty_TopWaveIndex(value); }
        }

        public SDFInterfaces.IScrollArrow UpArrow
        {
            get { return GetProperty_UpArrow(); }
        }

        public SDFInterfaces.IScrollArrow DownArrow
        {
            get { return GetProperty_DownArrow(); }
        }
    }

    /// <summary>
    /// Grid lines primitive of one line type for a plot; whether and how it is drawn depends on the
    /// parent chart.
    /// </summary>
    public class TGridLines : TPrimitive, SDFInterfaces.IGridLines
    {
        private SDFInterfaces.IPlot parentPlot;
        private BasicTypes.TGridLineType gridLineType;

        public TGridLines(SDFInterfaces.IPlot argPlot, BasicTypes.TGridLineType argGridLineType) : base()
        {
            primitiveId = BasicTypes.TPrimitiveId.ePrimitive_GridLines;
            parentPlot = argPlot;
            gridLineType = argGridLineType;
        }

        public override BasicTypes.TViewablePrimitiveId GetProperty_ViewablePrimitiveId()
        {
            // No plot or no chart means there is nothing to draw. Polar charts draw no gridlines,
            // and the graph editor view uses its own variant.
            if (ParentPlot?.GetProperty_ParentChart() == null)
                return BasicTypes.TViewablePrimitiveId.eViewablePrimitive_None;
            else
            {
                SDFInterfaces.IChart chart = ParentPlot.GetProperty_ParentChart();
                if (chart.GetProperty_ChartType() == Rt_SimView.TSimViewChartType.eSimViewChartType_Polar)
                    return BasicTypes.TViewablePrimitiveId.eViewablePrimitive_None;
                if (chart.GetProperty_View() == BasicTypes.TChartView.eGraphEditorView)
                    return BasicTypes.TViewablePrimitiveId.eViewablePrimitive_GraphEditorGridlines;
                return BasicTypes.TViewablePrimitiveId.eViewablePrimitive_StandardGridlines;
            }
        }

        public SDFInterfaces.IPlot GetProperty_ParentPlot()
        {
            return parentPlot;
        }

        public BasicTypes.TGridLineType GetProperty_GridLineType()
        {
            return gridLineType;
        }

        public SDFInterfaces.IPlot ParentPlot
        {
            get { return GetProperty_ParentPlot(); }
        }

        public BasicTypes.TGridLineType GridLineType
        {
            get { return GetProperty_GridLineType(); }
        }
    }

    /// <summary>
    /// Plot grid area whose horizontal extent comes from the parent plot while its top and bottom
    /// are stored in its own boundingRect.
    /// </summary>
    public class TGridArea : TPrimitive, SDFInterfaces.IGridArea
    {
        private SDFInterfaces.IPlot parentPlot;

        public TGridArea(SDFInterfaces.IPlot argPlot) : base()
        {
            primitiveId = BasicTypes.TPrimitiveId.ePrimitive_GridArea;
            parentPlot = argPlot;
        }

        public SDFInterfaces.IPlot GetProperty_ParentPlot()
        {
            return parentPlot;
        }

        /// <summary>
        /// Same choice as TGridLines: none without a chart or on a polar chart, the editor variant
        /// in graph editor view, and standard otherwise.
        /// </summary>
        public override BasicTypes.TViewablePrimitiveId GetProperty_ViewablePrimitiveId()
        {
            if (ParentPlot?.GetProperty_ParentChart() == null)
                return BasicTypes.TViewablePrimitiveId.eViewablePrimitive_None;
            else
            {
                SDFInterfaces.IChart chart = ParentPlot.GetProperty_ParentChart();
                if (chart.GetProperty_ChartType() == Rt_SimView.TSimViewChartType.eSimViewChartType_Polar)
                    return BasicTypes.TViewablePrimitiveId.eViewablePrimitive_None;
                if (chart.GetProperty_View() == BasicTypes.TChartView.eGraphEditorView)
                    return BasicTypes.TViewablePrimitiveId.eViewablePrimitive_GraphEditorGridArea;
                return BasicTypes.TViewablePrimitiveId.eViewablePrimitive_StandardGridArea;
            }
        }

        public override rt_basic.TRect GetProperty_BoundingRect()
        {
            // The rectangle is rebuilt on each call from the plot's left and right and the stored
            // top and bottom, so the stored Left and Right are never read.
            return TRectHelper.Create(GridLeft, GridTop, GridRight, GridBottom);
        }

        public int GetProperty_GridLeft()
        {
            return ParentPlot.GetProperty_GridLeft();
        }

        public int GetProperty_GridRight()
        {
            return ParentPlot.GetProperty_GridRight();
        }

        public int GetProperty_GridWidth()
        {
            // Follows the parent plot, since both edges are read from it on each call.
            return GridRight - GridLeft;
        }

        public int GetProperty_GridHeight()
        {
            return GridBottom - GridTop;
        }

        public int GetProperty_GridBottom()
        {
            // Top and bottom are the only edges kept locally; the setters below write straight
            // into boundingRect.
            return boundingRect.Bottom;
        }

        public int GetProperty_GridTop()
        {
            return boundingRect.Top;
        }

        public void SetProperty_GridBottom(int value)
        {
            boundingRect.Bottom = value;
        }

        public void SetProperty_GridTop(int value)
        {
            boundingRect.Top = value;
        }

        public SDFInterfaces.IPlot ParentPlot
        {
            get { return GetProperty_ParentPlot(); }
        }

        public int GridTop
        {
            get { return GetProperty_GridTop(); }
            set { SetProperty_GridTop(value); }
        }

        public int GridBottom
        {
            get { return GetProperty_GridBottom(); }
            set { SetProperty_GridBottom(value); }
        }

        public int GridLeft
        {
            get { return GetProperty_GridLeft(); }
        }

        public int GridRight
        {
            get { return GetProperty_GridRight(); }
        }

        public int GridWidth
        {
            get { return GetProperty_GridWidth(); }
        }

        public int GridHeight
        {
            get { return GetProperty_GridHeight(); }
        }
    }
}
