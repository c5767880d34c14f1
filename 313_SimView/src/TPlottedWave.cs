/*
 * Holds a chart wave whose points are computed from an equation over the chart's source waves, or
 * copied from a reference wave. ParseExpressions has the parent chart turn the Y equation, and an
 * optional X equation, into native engine expression handles. SetEngineExpression takes those
 * handles and derives sourceVarNumbers from them. AddDataPointDouble and AddDataPointComplex then
 * evaluate the handles once per incoming sample, append a point, widen the running Y range and
 * pass the result to every attached measurement. A second path, through CreateWaveFromRef and
 * AddDataPoint with a sorted name list, builds a TWaveChart instruction list instead. The instance
 * owns both handles until they are extracted or the finalizer destroys them.
 */
using System;
using System.Collections.Generic;

namespace SimView;

/// <summary>
/// Fields used by the methods are declared further down the class, next to the methods that rely on
/// them.
/// </summary>
public class TPlottedWave : TWave, SDFInterfaces.IPlottedWave, Rt_SimView.ISimViewPlottedWave
{
    // Slots of the host's plotted-wave interface no one uses.
    public void DoNotUse_CreateWaveFromRef_29() { }
    public void DoNotUse_AddDataPoint_32() { }
    public void DoNotUse_Reserved_19() { }
    public void DoNotUse_Reserved_20() { }
    public void DoNotUse_Reserved_21() { }
    public void DoNotUse_Reserved_22() { }
    public void DoNotUse_Reserved_23() { }
    public void DoNotUse_Reserved_24() { }
    public void DoNotUse_Reserved_25() { }
    public void DoNotUse_Reserved_26() { }

    /// <summary>
    /// EquationString is assigned through its setter, which reads ParentChart, so the base
    /// constructor must have stored the chart before this body runs.
    /// </summary>
    public TPlottedWave(SDFInterfaces.IChart argChart, string argName, string argEquation, string argXEquation, uint argColor, bool argXComplexFlag, bool argYComplexFlag, TWave argRefWave = null)
        : base(argChart, argName, argXComplexFlag, argYComplexFlag)
    {
        Color = argColor;
        // When a reference wave is given, CreateWaveFromRef copies its points instead of
        // evaluating the equation.
        refWave = argRefWave;
        EquationString = argEquation;
        xEquationString = argXEquation;
        waveLabel = new TWaveLabel(this);
    }

    /// <summary>
    /// Releases whatever engine handles the wave still owns; handles handed out by
    /// ExtractXExpression or ExtractYExpression were zeroed there, so they are not destroyed a
    /// second time here.
    /// </summary>
    ~TPlottedWave()
    {
        WaveMathFunctions.DestroyEngineExpression(engineExpression);
        engineExpression = (nint)0;
        WaveMathFunctions.DestroyEngineExpression(xEngineExpression);
        xEngineExpression = (nint)0;
    }

    public string EquationString { get => GetProperty_EquationString(); set => SetProperty_EquationString(value); }
    public uint Color { get => GetProperty_Color(); set => SetProperty_Color(value); }
    public bool Filtered { get => GetProperty_Filtered(); set => SetProperty_Filtered(value); }
    public SDFInterfaces.IWaveLabel WaveLabel => GetProperty_WaveLabel();
    public int PrimaryLastPlottedX { get => GetProperty_PrimaryLastPlottedX(); set => SetProperty_PrimaryLastPlottedX(value); }
    public int PrimaryLastPlottedY { get => GetProperty_PrimaryLastPlottedY(); set => SetProperty_PrimaryLastPlottedY(value); }
    public bool MultiTrace { get => GetProperty_MultiTrace(); set => SetProperty_MultiTrace(value); }
    public int LastUpdateIndex { get => GetProperty_LastUpdateIndex(); set => SetProperty_LastUpdateIndex(value); }
    

    /// <summary>
    /// Null means never set; the getter maps it to an empty string.
    /// </summary>
    private string equationString = null;

    public string GetProperty_EquationString()
    {
        return equationString ?? string.Empty;
    }

    /// <summary>
    /// The engine handles are not cleared here, so once a Y handle exists ParseExpressions returns
    /// early and does not reparse the new text.
    /// </summary>
    public void SetProperty_EquationString(string value)
    {
        equationString = value;

        // Reads back through the getter, so a null value leaves complexEquation empty rather than
        // null. On a Y-complex chart PreComplexParse then rewrites that text and may change
        // DataType.
        complexEquation = EquationString;
        if (ParentChart.GetProperty_IsYComplex())
        {
            WaveMathFunctions.PreComplexParse(ref complexEquation, ref DataType);
        }
    }

    private string xEquationString = null;

    public string GetProperty_XEquationString()
    {
        return xEquationString ?? string.Empty;
    }

    /// <summary>
    /// ParseExpressions reads this text only while no X handle is held.
    /// </summary>
    public void SetProperty_XEquationString(string value)
    {
        xEquationString = value;
    }

    private uint color = 0;

    public uint GetProperty_Color()
    {
        return color;
    }

    public void SetProperty_Color(uint value)
    {
        color = value;
    }

    private bool filtered = false;

    public bool GetProperty_Filtered()
    {
        return filtered;
    }

    public void SetProperty_Filtered(bool value)
    {
        filtered = value;
    }

    private SDFInterfaces.IWaveLabel waveLabel = null;

    public SDFInterfaces.IWaveLabel GetProperty_WaveLabel()
    {
        return waveLabel;
    }

    /// <summary>
    /// Set only through the LastUpdateIndex and LastUpdateTime accessors; nothing else in this
    /// class reads or changes these two fields.
    /// </summary>
    private int lastUpdateIndex = 0;
    private double lastUpdateTime = 0.0; 
    /// <summary>
    /// The Y range starts inverted, so the first Min/Max after a point is added replaces both
    /// bounds; a first plotted Y of 3.0 makes both 3.0.
    /// </summary>
    private double runningYMin = 1E+020;
    private double runningYMax = -1E+020;
    /// <summary>
    /// The X range starts at zero and changes only through its setters.
    /// </summary>
    private double runningXMin = 0.0;
    private double runningXMax = 0.0;

    private int primaryLastPlottedX = 0;

    public int GetProperty_PrimaryLastPlottedX()
    {
        return primaryLastPlottedX;
    }

    public void SetProperty_PrimaryLastPlottedX(int value)
    {
        primaryLastPlottedX = value;
    }

    private int primaryLastPlottedY = 0; //for primary axis

    public int GetProperty_PrimaryLastPlottedY()
    {
        return primaryLastPlottedY;
    }

    public void SetProperty_PrimaryLastPlottedY(int value)
    {
        primaryLastPlottedY = value;
    }

    private bool multiTrace = false;

    public bool GetProperty_MultiTrace()
    {
        return multiTrace;
    }

    public void SetProperty_MultiTrace(bool value)
    {
        multiTrace = value;
    }

    public int GetProperty_LastUpdateIndex()
    {
        return lastUpdateIndex;
    }

    public void SetProperty_LastUpdateIndex(int value)
    {
        lastUpdateIndex = value;
    }

    public double GetProperty_LastUpdateTime()
    {
        return lastUpdateTime;
    }

    public void SetProperty_LastUpdateTime(double value)
    {
        lastUpdateTime = value;
    }

    public double GetProperty_RunningYMin()
    {
        return runningYMin;
    }

    public void SetProperty_RunningYMin(double value)
    {
        runningYMin = value;
    }

    public double GetProperty_RunningYMax()
    {
        return runningYMax;
    }

    public void SetProperty_RunningYMax(double value)
    {
        runningYMax = value;
    }

    public double GetProperty_RunningXMin()
    {
        return runningXMin;
    }

    public void SetProperty_RunningXMin(double value)
    {
        runningXMin = value;
    }

    public double GetProperty_RunningXMax()
    {
        return runningXMax;
    }

    public void SetProperty_RunningXMax(double value)
    {
        runningXMax = value;
    }

    /// <summary>
    /// Parses on first use only and returns true when a Y handle is held. A failed Y parse sets
    /// badWaveFlag and stores nothing; a successful one clears the flag.
    /// </summary>
    protected bool ParseExpressions()
    {
        if (IsParsed())
            return true;
        Rt_SimView.TDataType yDataType = Rt_SimView.TDataType.eNone;
        Rt_SimView.TDataType xDataType = Rt_SimView.TDataType.eNone;
        SDFInterfaces.IChart chart = ParentChart;
        string functionName = string.Empty;
        nint newExpression = chart.ParseExpression(equationString, suffix, ref yDataType, ref functionName);
        badWaveFlag = (newExpression == (nint)0);

        nint newXExpression = (nint)0;
        if (!badWaveFlag)
        {
            // The X equation is parsed only when no X handle exists and its text is non-empty. If
            // that parse fails, the Y handle just created is destroyed before returning.
            if (xEngineExpression == (nint)0 && !string.IsNullOrEmpty(xEquationString))
            {
                newXExpression = chart.ParseExpression(xEquationString, suffix, ref xDataType, ref functionName);
                badWaveFlag = newXExpression == (nint)0;
                if (badWaveFlag)
                    WaveMathFunctions.DestroyEngineExpression(newExpression);
            }
        }

        // The data types and handles are committed together through SetEngineExpression, which
        // also rebuilds sourceVarNumbers and isDigital.
        if (!badWaveFlag)
        {
            DataType = yDataType;
            XDataType = xDataType;
            SetEngineExpression(newExpression, newXExpression);
        }

        // Execution gets here only when no Y handle existed on entry, so a failed Y parse always
        // returns false.
        return engineExpression != (nint)0;
    }

    /// <summary>
    /// Replays every stored real point into the measurement for each pass from argStartFromPassNum
    /// up to PassesNumber(). StartNextPass is called before every pass except pass 0.
    /// </summary>
    private void CalcMeasurementForWaveDouble(SDFInterfaces.IMeasurement argMeasurement, int argStartFromPassNum)
    {
        for (int pass = argStartFromPassNum; pass < argMeasurement.PassesNumber(); pass++)
        {
            if (pass != 0)
                argMeasurement.StartNextPass();
            for (int point = 0; point < PointCount; point++)
            {
                TDataValue xVal = data.GetXReal(point);
                TDataValue yVal = data.GetYReal(point);
                argMeasurement.Calculate(xVal, yVal);            
            }
        }
    }

    /// <summary>
    /// Uses the same pass loop as the real-only version. X's imaginary part defaults to 0 when the
    /// data has none. Both values pass through the same conversions as in AddDataPointComplex, so a
    /// replay gives a measurement the same inputs as live updates.
    /// </summary>
    private void CalcMeasurementForWaveComplex(SDFInterfaces.IMeasurement argMeasurement, int argStartFromPassNum)
    {
        for (int pass = argStartFromPassNum; pass < argMeasurement.PassesNumber(); pass++)
        {
            if (pass != 0)
                argMeasurement.StartNextPass();
            for (int point = 0; point < PointCount; point++)
            {
                TDataValue xReal = data.GetXReal(point);
                TDataValue xImag = (data.HasXImag ? data.GetXImag(point) : (TDataValue)0.0);
                TDataValue yReal = data.GetYReal(point);
                TDataValue yImag = data.GetYImag(point);
                argMeasurement.Calculate(
                    MiscUtils.ConvertNumberWithoutLimits(xReal, xImag, XDataType),
                    MiscUtils.ConvertYNumberWithoutLimits(yReal, yImag, xReal, DataType, data, point));
            }
        }
    }

    /// <summary>
    /// The copy takes this wave as its reference so that CreateWaveFromRef copies the points. The
    /// reference is then cleared, so the copy keeps no link back. Engine handles and measurements
    /// are not carried over, so the copy parses its own expressions on first use.
    /// </summary>
    public SDFInterfaces.IPlottedWave Replicate()
    {
        TPlottedWave result = new TPlottedWave(ParentChart, Name, EquationString, xEquationString, Color, false,
            ParentChart.GetProperty_IsYComplex(), this)
        {
            Hint = hint,
            MultiTrace = MultiTrace,
            YUnits = yUnits,
            XUnits = xUnits,
            Suffix = suffix
        };

        result.SetIsDigital(isDigital);
        result.CreateWaveFromRef();
        result.ClearReferenceWave();
        return result;
    }

    /// <summary>
    /// Rebuilds all points. With a reference wave, it copies each point and the hint. Otherwise it
    /// gathers every source wave name, sorts them with MiscUtils.LengthSort and uses them to split
    /// the equation into variable tokens. It then builds an instruction list and lets
    /// CreateEquationWave fill this wave.
    /// </summary>
    public void CreateWaveFromRef()
    {
        ClearPoints();

        if (refWave != null)
        {
            if (refWave.GetProperty_PointCount() > 0)
            {
                for (int i = 0; i < refWave.GetProperty_PointCount(); i++)
                    AddPoint(refWave.XReal(i), refWave.XImag(i), refWave.YReal(i), refWave.YImag(i));
            }
            hint = refWave.GetProperty_Hint();
        }
        else
        {
            List<string> SortedList = new List<string>();
            for (int i = 0; i < ParentChart.GetProperty_SourceWaveCount(); i++)
                SortedList.Add(ParentChart.GetProperty_SourceWave(i).GetProperty_Name());
            SortedList.Sort(MiscUtils.LengthSort);
            List<string> stringList = new List<string>();
            // complexEquation is prepared only when it is still empty; PreComplexParse runs only
            // on a Y-complex chart.
            if (string.IsNullOrEmpty(complexEquation) && ParentChart.GetProperty_IsYComplex())
            {
                complexEquation = EquationString;
                WaveMathFunctions.PreComplexParse(ref complexEquation, ref DataType);
            }
            else if (string.IsNullOrEmpty(complexEquation))
                complexEquation = EquationString;
                
            WaveMathFunctions.Parse(complexEquation, stringList, SortedList);
                
            // Only an equation that is exactly a source wave's name copies that wave's hint and Y
            // units.
            for (int i = 0; i < ParentChart.GetProperty_SourceWaveCount(); i++)
            {
                if (complexEquation == ParentChart.GetProperty_SourceWave(i).GetProperty_Name())
                {
                    hint = ParentChart.GetProperty_SourceWave(i).GetProperty_Hint();
                    yUnits = ParentChart.GetProperty_SourceWave(i).GetProperty_YUnits();
                }
            }
            TSourceWaveList sourceWaveList = new TSourceWaveList();
            TInstructionList instructionList = (ParentChart as TWaveChart).GetInstructionList(stringList, sourceWaveList, true);

            // Y units already set, whether by the caller or by the name match above, are put back
            // after CreateEquationWave when non-empty; only an empty value lets the units it sets
            // stand.
            string tempYUnits = yUnits;
            (ParentChart as TWaveChart).CreateEquationWave(instructionList, sourceWaveList, this);
            if (!String.IsNullOrEmpty(tempYUnits))
                yUnits = tempYUnits;
        }
    }

    /// <summary>
    /// Takes the caller's sorted name list. A wave already marked bad, or whose instruction list
    /// cannot be built, removes itself from the chart and returns at once. The reference copy
    /// returns without taking the hint, unlike the overload without arguments. argCheckSourceFlag
    /// is passed negated to GetInstructionList.
    /// </summary>
    public void CreateWaveFromRef(List<string> argSortedList, bool argCheckSourceFlag = false)
    {
        ClearPoints();
        SDFInterfaces.IPlottedWave self;
        if (badWaveFlag)
        {
            self = this;
            ParentChart.DeleteWave(ref self);
            return;
        }

        if (refWave != null)
        {
            if (refWave.GetProperty_PointCount() > 0)
            {
                for (int i = 0; i < refWave.GetProperty_PointCount(); i++)
                    AddPoint(refWave.XReal(i), refWave.XImag(i), refWave.YReal(i), refWave.YImag(i));
            }
            return;
        }
        List<string> stringList = new List<string>();
        if (ParentChart.GetProperty_IsYComplex() && string.IsNullOrEmpty(complexEquation))
        {
            complexEquation = EquationString;
            WaveMathFunctions.PreComplexParse(ref complexEquation, ref DataType);
        }
        else if (string.IsNullOrEmpty(complexEquation))
            complexEquation = EquationString;
        
        WaveMathFunctions.Parse(complexEquation, stringList, argSortedList);
        TSourceWaveList sourceWaveList = new TSourceWaveList();
        TInstructionList instructionList =
            (ParentChart as TWaveChart).GetInstructionList(stringList, sourceWaveList, !argCheckSourceFlag);
        if (instructionList == null)
        {
            self = this;
            ParentChart.DeleteWave(ref self);
            return;
        }

        string tempYUnits = yUnits;
        (ParentChart as TWaveChart).CreateEquationWave(instructionList, sourceWaveList, this);
        if (!String.IsNullOrEmpty(tempYUnits))
            yUnits = tempYUnits;
    }

    /// <summary>
    /// Pattern matching is case-insensitive, and names that match no pattern come back unchanged.
    /// For general variables, "I(R1:2)" gives "R1#branch", and "i(R1)" falls to the second pattern,
    /// also giving "R1#branch". For node voltage and digital variables, "V(out)" gives "out_t1".
    /// </summary>
    private string GenerateCrossProbeName(string waveName, BasicTypes.TVariableType varType)
    {
        switch (varType)
        {
            case BasicTypes.TVariableType.eVariableType_General:
            {
                var match = System.Text.RegularExpressions.Regex.Match(waveName, @"^i\((.*):[0-9]*\)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                if (match.Success)
                    return match.Groups[1].Value + "#branch";
                match = System.Text.RegularExpressions.Regex.Match(waveName, @"^[a-z0-9]+\((.*)\)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                if (match.Success)
                    return match.Groups[1].Value + "#branch";
                return waveName;
            }
            case BasicTypes.TVariableType.eVariableType_NodeVoltage:
            case BasicTypes.TVariableType.eVariableType_Digital:
            {
                var match = System.Text.RegularExpressions.Regex.Match(waveName, @"^[v|d]\((.*)\)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                if (match.Success)
                    return match.Groups[1].Value + "_t1";
                return waveName;
            }
            default:
                return waveName;
        }
    }

    /// <summary>
    /// argIndex selects an entry of sourceVarNumbers; an index past the end or a missing source
    /// wave gives an empty string.
    /// </summary>
    public string GetCrossProbeName(int argIndex)
    {
        if (argIndex >= Utils.Size(sourceVarNumbers))
            return string.Empty;

        var DepWave = ParentChart.GetProperty_SourceWave(sourceVarNumbers[argIndex]);
        if (DepWave == null)
            return string.Empty;

        string waveName = WaveFunctions.UndecorateWaveExpression(DepWave.GetProperty_Name(), DepWave.GetProperty_Suffix());
        return GenerateCrossProbeName(waveName, DepWave.GetProperty_VariableType());
    }

    /// <summary>
    /// Parses first so that sourceVarNumbers is current, then adds a replicate of each referenced
    /// source wave the chart still has.
    /// </summary>
    public void CreateSourceList(SDFInterfaces.ISourceWaveList argSourceList)
    {
        SDFInterfaces.IChart chart = ParentChart;
        ParseExpressions();

        foreach (var varNumber in sourceVarNumbers)
        {
            var sourceWave = chart.GetProperty_SourceWave(varNumber);
            if (sourceWave != null)
            {
                var replicate = sourceWave.Replicate();
                argSourceList.Add(replicate);
            }
        }
    }

    /// <summary>
    /// Plain substring replacement on both strings, so every occurrence of the old text changes.
    /// The equation is assigned through its setter, which refreshes complexEquation.
    /// </summary>
    public void SourceChange(string argOldName, string argNewName)
    {
        Name = Name.Replace(argOldName, argNewName);
        EquationString = EquationString.Replace(argOldName, argNewName);
    }

    /// <summary>
    /// Instruction-list path. The list is built once and cached in instrList; if it cannot be
    /// built, the wave is marked bad and later calls return at once.
    /// </summary>
    public void AddDataPoint(List<string> argSortedList, double argXVal, int argPointIndex)
    {
        if (badWaveFlag)
            return;
        if (instrList == null)
        {
            if (string.IsNullOrEmpty(complexEquation) && ParentChart.GetProperty_IsYComplex())
            {
                complexEquation = EquationString;
                WaveMathFunctions.PreComplexParse(ref complexEquation, ref DataType);
            }
            else if (string.IsNullOrEmpty(complexEquation))
                complexEquation = EquationString;

            List<string> vars = new List<string>(); //variables array
            WaveMathFunctions.Parse(complexEquation, vars, argSortedList);
            TSourceWaveList waveList = new TSourceWaveList();
            instrList = (ParentChart as TWaveChart).GetInstructionList(vars, waveList, false);
            if (instrList == null)
            {
                badWaveFlag = true;
                return;
            }
        }

        // With two or more points and MultiTrace off, the first two X values set the direction,
        // and a new X may not move back against it. For X values 0, 1, 2, an argXVal of 1.5 is
        // dropped and 2 is accepted.
        if (PointCount > 1 && !MultiTrace)
        {
            if (XReal(0) < XReal(1))
            {
                if (XReal(PointCount - 1) > argXVal)
                {
                    return; //cannot calc this data point because it is smaller than expected
                }
            }
            else //descending order
            {
                if (XReal(PointCount - 1) < argXVal)
                {
                    return; //cannot calc this data point because it is greater than expected
                }
            }
        }

        // The program leaves its result at stackIndex; an instruction that returns false drops the
        // whole point.
        TMathStack mStack = new TMathStack();
        int stackIndex = -1;

        //evaluating instruction program
        for (int i = 0; i < instrList.Count; i++)
        {
            if (!instrList[i].Process(argPointIndex, mStack, ref stackIndex, argXVal, true))
                return;
        }

        //update wave
        int pointIndex = AddPoint(argXVal, 0.0, mStack[stackIndex].Real, mStack[stackIndex].Imag);

        //update running min/max
        double yPlot = (double)YPlot(pointIndex);
        // The range tracks YPlot, the plotted value, rather than the raw Y.
        runningYMin = System.Math.Min(runningYMin, yPlot);
        runningYMax = System.Math.Max(runningYMax, yPlot);
    }

    /// <summary>
    /// Engine path. The index of the point about to be added must already exist in every source
    /// wave, so this wave never gets ahead of its sources. Each measurement receives the raw x and
    /// y.
    /// </summary>
    public virtual void AddDataPointDouble(double argX, double[] argValues)
    {
        if (badWaveFlag)
            return;

        if (!ParseExpressions()) return;

        var chart = ParentChart;
        var nodeNumber = PointCount;
        if (sourceVarNumbers.Length != 0)
        {
            // If this wave has 5 points and a source also has 5, then 5 >= 5 and the sample is
            // skipped until that source holds 6.
            for (int i = sourceVarNumbers.Length - 1; i >= 0; i--)
            {
                if (nodeNumber >= chart.GetProperty_SourceWave(sourceVarNumbers[i]).GetProperty_PointCount())
                    return;
            }
        }
        double x;
        // X comes from the X expression if one exists, then from the first (smallest) source
        // variable's X at the same index, and otherwise from argX.
        if (xEngineExpression != (nint)0)
            x = WaveMathFunctions.EvaluateDoubleExpression(xEngineExpression, argValues);
        else if (sourceVarNumbers.Length != 0)
            x = chart.GetProperty_SourceWave(sourceVarNumbers[0]).XReal(nodeNumber);
        else
            x = argX;
        var y = WaveMathFunctions.EvaluateDoubleExpression(engineExpression, argValues);

        int pointIndex = AddPoint(x, 0.0, y, 0.0);

        //update running min/max
        double yPlot = (double)YPlot(pointIndex);
        runningYMin = System.Math.Min(runningYMin, yPlot);
        runningYMax = System.Math.Max(runningYMax, yPlot);

        for (int i = 0; i < TotalMeasurements; i++)
        {
            measurements[i].Calculate(x, y);
        }
    }

    /// <summary>
    /// Uses the same gating as AddDataPointDouble. Without an X expression, X is argX with a zero
    /// imaginary part; the source wave X is not used. Measurements receive values converted by
    /// XDataType and DataType, matching CalcMeasurementForWaveComplex.
    /// </summary>
    public void AddDataPointComplex(double argX, double[] argValues)
    {
        if (badWaveFlag)
            return;

        if (!ParseExpressions()) return;
        
        var chart = ParentChart;
        var nodeNumber = PointCount;

        if (sourceVarNumbers.Length != 0)
        {
            for (int i = sourceVarNumbers.Length - 1; i >= 0; i--)
            {
                if (nodeNumber >= chart.GetProperty_SourceWave(sourceVarNumbers[i]).GetProperty_PointCount())
                    return;
            }
        }

        System.Numerics.Complex x = new System.Numerics.Complex(argX, 0.0f);
        if (xEngineExpression != (nint)0)
            WaveMathFunctions.EvaluateComplexExpression(xEngineExpression, argValues, out x);

        System.Numerics.Complex y;
        WaveMathFunctions.EvaluateComplexExpression(engineExpression, argValues, out y);

        int pointIndex = AddPoint(x.Real, x.Imaginary, y.Real, y.Imaginary);

        //update running min/max
        double yPlot = (double)YPlot(pointIndex);
        runningYMin = System.Math.Min(runningYMin, yPlot);
        runningYMax = System.Math.Max(runningYMax, yPlot);

        double convertedX = MiscUtils.ConvertNumberWithoutLimits(x.Real, x.Imaginary, XDataType);
        double convertedY = MiscUtils.ConvertYNumberWithoutLimits(y.Real, y.Imaginary, x.Real, DataType, data, pointIndex);

        for (int i = 0; i < TotalMeasurements; i++)
        {
            measurements[i].Calculate(convertedX, convertedY);
        }
    }

    /// <summary>
    /// Steps a cursor in plotted coordinates by scanning in index order. Forward returns the first
    /// X strictly greater, backward the last X strictly less, and the input is returned when none
    /// exists. For X values 0, 1, 2 and input 1, forward gives 2 and backward gives 0.
    /// </summary>
    public double GetNextXVal(double argXVal, int argDirection)
    {
        Rt_SimView.TSimViewChartType cType = ParentChart.GetProperty_ChartType();
        BasicTypes.TScaleMode scaleMode = BasicTypes.TScaleMode.eLinear;
        int unitNum = 0;
        GetXScaleMode(ref scaleMode, ref unitNum);

        if (argDirection > 0)
        {
            for (int i = 0; i < PointCount; i++)
            {
                double val = GetXPlotPoint(i, cType, scaleMode, unitNum);
                if (argXVal < val)
                    return val;
            }
        }
        else
        {
            for (int i = PointCount - 1; i >= 0; i--)
            {
                double val = GetXPlotPoint(i, cType, scaleMode, unitNum);
                if (argXVal > val)
                    return val;
            }
        }

        return argXVal;
    }

    /// <summary>
    /// Returns an index using inclusive comparisons, so a point lying exactly at argXVal is
    /// returned. For X values 0, 1, 2, input 1 gives 1 in both directions; input 5 going forward
    /// finds nothing and gives 0.
    /// </summary>
    public int GetNextPoint(double argXVal, int argDirection)
    {
        Rt_SimView.TSimViewChartType cType = ParentChart.GetProperty_ChartType();
        BasicTypes.TScaleMode scaleMode = BasicTypes.TScaleMode.eLinear;
        int unitNum = 0;
        GetXScaleMode(ref scaleMode, ref unitNum);

        if (argDirection > 0)
        {
            for (int i = 0; i < PointCount; i++)
            {
                double val = GetXPlotPoint(i, cType, scaleMode, unitNum);
                if (argXVal <= val)
                    return i;
            }
        }
        else
        {
            for (int i = PointCount - 1; i >= 0; i--)
            {
                double val = GetXPlotPoint(i, cType, scaleMode, unitNum);
                if (argXVal >= val)
                    return i;
            }
        }

        return 0;
    }

    public void FormatWave()
    {
        // Windows are invalidated only when the dialog reports true.
        if (ImportFunctions.ShowFormatWaveDialog(this))
            ParentChart.GetProperty_Parent().GetProperty_ViewManager().InvalidateWindows();
    }

    /// <summary>
    /// Filled by BackupColor; restoring before any backup sets the color to 0.
    /// </summary>
    private uint previousColor;

    public void BackupColor()
    {
        previousColor = color;
    }

    public void RestoreColor()
    {
        color = previousColor;
    }

    /// <summary>
    /// Set by the constructor and cleared by ClearReferenceWave; while non-null, both
    /// CreateWaveFromRef overloads copy points from it.
    /// </summary>
    private TWave refWave = null;

    public void ClearReferenceWave()
    {
        refWave = null;
    }

    /// <summary>
    /// Set by a failed parse or a failed instruction build, and cleared only by a successful Y
    /// parse. While set, the AddDataPoint methods return early and the overload with a name list
    /// deletes the wave.
    /// </summary>
    protected bool badWaveFlag = false;

    /// <summary>
    /// Equation text in the form handed to WaveMathFunctions.Parse; it is filled lazily when empty
    /// and refreshed by the EquationString setter.
    /// </summary>
    private string complexEquation;
    private TInstructionList instrList = null;
    /// <summary>
    /// Native handles owned by this instance; zero means none.
    /// </summary>
    private nint engineExpression = (nint)0;
    private nint xEngineExpression = (nint)0;
    /// <summary>
    /// Holds the Y expression's variable numbers with the X expression's appended. The array is
    /// sorted only when X adds entries, and duplicates are kept. If it is still empty, it falls
    /// back to the chart's independent source wave index.
    /// </summary>
    protected int[] sourceVarNumbers = new int[0];

    /// <summary>
    /// Ownership passes to the caller and the field is zeroed, so neither SetEngineExpression nor
    /// the finalizer will destroy this handle.
    /// </summary>
    public nint ExtractXExpression()
    {
        nint xExpr = xEngineExpression;
        xEngineExpression = (nint)0;
        return xExpr;
    }

    /// <summary>
    /// Afterwards IsParsed is false, so the next ParseExpressions call parses the equation again.
    /// </summary>
    public nint ExtractYExpression()
    {
        nint yExpr = engineExpression;
        engineExpression = (nint)0;
        return yExpr;
    }

    /// <summary>
    /// Takes ownership of both handles and destroys the previous ones. isDigital is recomputed only
    /// for a non-zero Y handle, and needs at least one variable.
    /// </summary>
    public void SetEngineExpression(nint argExpression, nint argXExpression)
    {
        Utils.SetLength(ref sourceVarNumbers, 0);

        WaveMathFunctions.DestroyEngineExpression(engineExpression);
        engineExpression = argExpression;
        if (engineExpression != (nint)0)
        {
            WaveMathFunctions.GetVariableNumbers(engineExpression, ref sourceVarNumbers);
            isDigital = sourceVarNumbers.Length != 0 && WaveMathFunctions.CheckIfEngineExpressionIsDigital(engineExpression);
        }

        WaveMathFunctions.DestroyEngineExpression(xEngineExpression);
        xEngineExpression = argXExpression;
        if (xEngineExpression != (nint)0)
        {
            int[] xVarNumbers = new int[0];
            WaveMathFunctions.GetVariableNumbers(xEngineExpression, ref xVarNumbers);
            int xVarNumbersLength = xVarNumbers.Length;
            if (xVarNumbersLength > 0)
            {
                int oldLength = sourceVarNumbers.Length;
                Utils.SetLength(ref sourceVarNumbers, oldLength + xVarNumbersLength);
                Array.Copy(xVarNumbers, 0, sourceVarNumbers, oldLength, xVarNumbersLength);
                Array.Sort(sourceVarNumbers);
            }
        }

        // An expression with no variables still gets one source entry when the chart has an
        // independent source wave, so the gating and X lookup in AddDataPointDouble still work.
        if (sourceVarNumbers.Length == 0)
        {
            int index = ParentChart.GetIndependentSourceWaveIndex();
            if (index != -1)
            {
                Utils.SetLength(ref sourceVarNumbers, 1);
                sourceVarNumbers[0] = index;
            }
        }
    }

    private bool isDigital = false;

    private List<SDFInterfaces.IMeasurement> measurements = new List<SDFInterfaces.IMeasurement>();

    public int GetProperty_TotalMeasurements()
    {
        return measurements.Count;
    }

    /// <summary>
    /// Returns null for an index at or past the end.
    /// </summary>
    public SDFInterfaces.IMeasurement GetProperty_Measurement(int n)
    {
        if (n < TotalMeasurements)
            return measurements[n];
        return null;
    }

    public int TotalMeasurements => GetProperty_TotalMeasurements();

    public SDFInterfaces.IMeasurement Measurement(int n)
    {
        return GetProperty_Measurement(n);
    }

    public void AddMeasurement(SDFInterfaces.IMeasurement argMeasurement)
    {
        measurements.Add(argMeasurement);
    }
    /// <summary>
    /// An index at or past the end appends the measurement.
    /// </summary>
    public void InsertMeasurement(int index, SDFInterfaces.IMeasurement argMeasurement)
    {
        if (index < TotalMeasurements)
            measurements.Insert(index, argMeasurement);
        else
            measurements.Add(argMeasurement);
    }
    public void RemoveMeasurement(int index)
    {
        if (index < TotalMeasurements)
            measurements.RemoveAt(index);
    }

    /// <summary>
    /// Skips measurements that are not parsed or not enabled; YComplex selects which replay is
    /// used.
    /// </summary>
    public void CalcMeasurementForWave(SDFInterfaces.IMeasurement argMeasurement, int argStartFromPassNum)
    {
        if (!argMeasurement.IsParsed() || !argMeasurement.GetProperty_Enabled())
            return;
        if (YComplex)
            CalcMeasurementForWaveComplex(argMeasurement, argStartFromPassNum);
        else
            CalcMeasurementForWaveDouble(argMeasurement, argStartFromPassNum);
    }

    /// <summary>
    /// Replays from pass 1, leaving pass 0 to the Calculate calls made as points arrive; a
    /// measurement with a single pass receives nothing more here.
    /// </summary>
    public void FinishAllMeasurements()
    {
        if (YComplex)
        {
            for (int i = 0; i < TotalMeasurements; i++)
                CalcMeasurementForWaveComplex(measurements[i], 1);
        }
        else
        {
            for (int i = 0; i < TotalMeasurements; i++)
                CalcMeasurementForWaveDouble(measurements[i], 1);
        }
    }

    /// <summary>
    /// Acts only when the state actually changes. Enabling resets the measurement if it is parsed
    /// and parses it otherwise, then replays all passes from 0. The chart is told when Suffix is
    /// empty or when DIndex at position Suffix.Length gives '1'.
    /// </summary>
    public void EnableMeasurement(int argIndex, bool argEnable)
    {
        if (argIndex < TotalMeasurements)
        {
            var m = measurements[argIndex];
            if (m.GetProperty_Enabled() != argEnable)
            {
                m.SetProperty_Enabled(argEnable);
                if (argEnable)
                {
                    if (m.IsParsed())
                        m.Reset();
                    else
                        m.Parse();
                    CalcMeasurementForWave(m, 0);
                }
                if (String.IsNullOrEmpty(Suffix) || StringUtils.DIndex(Suffix, Suffix.Length) == '1')
                {
                    ParentChart.ReportMeasurementEnabled(this, argIndex);
                }
            }
        }
    }

    public int GetDependentOnSourceWavesTotal()
    {
        return sourceVarNumbers.Length;
    }
    /// <summary>
    /// Returns -1 when the index is out of range.
    /// </summary>
    public int GetDependentOnSouceWaveNum(int argIndex)
    {
        if (argIndex < GetDependentOnSourceWavesTotal())
            return sourceVarNumbers[argIndex];
        else
            return -1;
    }

    public bool IsDigital()
    {
        return isDigital;
    }

    public void SetIsDigital(bool argValue)
    {
        isDigital = argValue;
    }

    /// <summary>
    /// Only the Y handle counts.
    /// </summary>
    public bool IsParsed()
    {
        return (engineExpression != (nint)0);
    }

    #region SDFInterfaces.IWave functions

    //Viewable
    public override BasicTypes.TViewablePrimitiveId GetProperty_ViewablePrimitiveId()
    {
        // A digital wave is shown with the digital primitive only in place of the standard or
        // cellular primitives; any other id passes through unchanged.
        var viewableId = base.GetProperty_ViewablePrimitiveId();
        if (isDigital && (viewableId == BasicTypes.TViewablePrimitiveId.eViewablePrimitive_StandardWave || viewableId == BasicTypes.TViewablePrimitiveId.eViewablePrimitive_CellularWave))
            return BasicTypes.TViewablePrimitiveId.eViewablePrimitive_DigitalWave;
        else
            return viewableId;
    }

    //IWave Functions
    public override double GetProperty_YValue(double xValue)
    {
        //this function is currently written for digital waves
        if (isDigital)
        {
            Rt_SimView.TSimViewChartType cType = ParentChart.GetProperty_ChartType();
            BasicTypes.TScaleMode xScaleMode = BasicTypes.TScaleMode.eLinear;
            int xUnitNum = 0;
            BasicTypes.TScaleMode yScaleMode = BasicTypes.TScaleMode.eLinear;
            int yUnitNum = 0;
            GetXScaleMode(ref xScaleMode, ref xUnitNum);
            GetYScaleMode(ref yScaleMode, ref yUnitNum);

            // Step lookup: finds the first pair of neighbouring plotted X values that brackets
            // xValue and returns the left point's plotted Y, so a level holds until the next
            // point. On a log X axis, a point at raw X 0 cannot start a pair. No match, or fewer
            // than two points, gives 0.
            for (int i = 0; i < PointCount - 1; i++)
            {
                if (ParentChart.GetProperty_XScaleMode() == BasicTypes.TScaleMode.eLog && XReal(i) == 0)
                    continue;
                double xVal1 = GetXPlotPoint(i, cType, xScaleMode, xUnitNum);
                double xVal2 = GetXPlotPoint(i + 1, cType, xScaleMode, xUnitNum);
                if (MiscUtils.IsBetween(xValue, xVal1, xVal2))
                    return GetYPlotPoint(i, cType, yScaleMode, yUnitNum);
            }
            return 0;
        }
        else
        {
            return base.GetProperty_YValue(xValue);
        }
    }

    #endregion
}
