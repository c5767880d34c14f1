/*
 * Value types and enums that cross into native SimView code. The structs use the default
 * sequential layout, so field order is the marshalled layout, and each command parameter struct
 * begins with the same TPostprocessorCommandParam header.
 */
using System;
using System.Runtime.InteropServices;
using SDFInterfaces;

namespace SimView;

public enum TAxisType
{
    eValueXAxis,
    eValueYAxis
}

/// <summary>
/// Declaration order gives csEmpty the value zero, which is also what an unset field of this type
/// holds.
/// </summary>
public enum TCutStatus
{
    csEmpty,
    csCutWave,
    csCutPlot,
    csCopyWave,
    csCopyPlot
}

internal struct TDoublePoint
{
    public double X;
    public double Y;
}

public struct TCreatedDataPoint
{
    public double XVal;
    public double YVal;
}

/// <summary>
/// As the first field of every command struct, CommandId lies at offset zero in each struct it
/// heads.
/// </summary>
public struct TPostprocessorCommandParam
{
    public int CommandId;
}

public struct TStressCommandParam
{
    public TPostprocessorCommandParam Command;
    [MarshalAs(UnmanagedType.R8)]
    public double Temperature;
}

public struct TMeasSensCommandParam
{
    public TPostprocessorCommandParam Command;
    [MarshalAs(UnmanagedType.Interface)]
    public IPlottedWave Wave;
    [MarshalAs(UnmanagedType.I4)]
    public int MeasNum;
}

public struct TMeasPlotCommandParam
{
    public TPostprocessorCommandParam Command;
    [MarshalAs(UnmanagedType.Interface)]
    public IPlottedWave Wave;
    [MarshalAs(UnmanagedType.I4)]
    public int MeasNum;
    /// <summary>
    /// LPWStr fields are marshalled as pointers to null-terminated UTF-16 strings that the
    /// marshaller allocates for the call.
    /// </summary>
    [MarshalAs(UnmanagedType.LPWStr)]
    public string Name;
    [MarshalAs(UnmanagedType.LPWStr)]
    public string Units;
    [MarshalAs(UnmanagedType.I4)]
    public int PlotNum;
    [MarshalAs(UnmanagedType.I4)]
    public int AxisNum;
    [MarshalAs(UnmanagedType.I4)]
    public int Color;
    [MarshalAs(UnmanagedType.LPWStr)]
    public string XAxis;
    /// <summary>
    /// Passed as a bare address: the marshaller neither copies nor frees what it points to.
    /// </summary>
    public IntPtr ParamList;
    [MarshalAs(UnmanagedType.I4)]
    public int ParamsNum;
}

public struct TMeasHistCommandParam
{
    public TPostprocessorCommandParam Command;
    [MarshalAs(UnmanagedType.Interface)]
    public IPlottedWave Wave;
    [MarshalAs(UnmanagedType.I4)]
    public int MeasNum;
    [MarshalAs(UnmanagedType.LPWStr)]
    public string Name;
    [MarshalAs(UnmanagedType.LPWStr)]
    public string Units;
    [MarshalAs(UnmanagedType.I4)]
    public int PlotNum;
    [MarshalAs(UnmanagedType.I4)]
    public int AxisNum;
    [MarshalAs(UnmanagedType.I4)]
    public int Color;
    [MarshalAs(UnmanagedType.I4)]
    public int BinsCount;
}

public struct TMeasurementInfo
{
    [MarshalAs(UnmanagedType.I4)]
    public int TypeId;
    public string TypeName;
    public TMeasurementParameterInfo[] Parameters;
}

public struct TMeasurementParameterInfo
{
    public string Name;
    public string[] ValuesList;
    public string DefaultValue;
}
