/*
 * Collects the server names, file extensions, parameter names, library names and numeric markers
 * used by the simulation code, and defines TSimAnalysisTypeSet, a set of TSimAnalysisType values
 * stored in a byte array. The string constants are plain text keys, so a lookup that uses them
 * matches only the exact spelling, spaces included. The two dictionaries are read-only wrappers
 * built once when the type is initialised. In TSimAnalysisTypeSet, SetConverter does membership
 * and set algebra, while equality and hashing compare RawData directly in the struct.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using Basic;

namespace Rt_AdvSim;

/// <summary>
/// Every member is a const or a static readonly field, so an instance carries no state of its own.
/// </summary>
public class Consts {

    public const string cAdvSimServerName = "ADVSIM";
    public const string cSimSupportServerName = "SIM";
    public const string cNsxFileExt = "nsx";
    public const string cNetFileExt = "net";

    public const string cImplementationType_Sim = "SIM";
    public const string cImplementationType_Stress = "STRESS";

    /// <summary>
    /// Several parameter names contain spaces or differ from their constant's name, such as the
    /// netlist template being stored as "Netlist", so the constant should be used rather than a
    /// spelling built from its name.
    /// </summary>
    public const string cParameterName_DeviceFunction = "DeviceFunction";
    public const string cParameterName_SpicePrefix    = "Spice Prefix";
    public const string cParameterName_NetlistTemplate= "Netlist";
    public const string cParameterName_PortMap        = "Port Map";
    public const string cParameterName_ExcludedParts  = "Excluded Parts";

    public const string cParameterName_Tp     = "Propagation";
    public const string cParameterName_Ld     = "Loading";
    public const string cParameterName_Drv    = "Drive";
    public const string cParameterName_I      = "Current";
    public const string cParameterName_Pwr    = "PWR value";
    public const string cParameterName_Gnd    = "GND value";
    public const string cParameterName_Vil    = "VIL value";
    public const string cParameterName_Vih    = "VIH value";
    public const string cParameterName_Vol    = "VOL value";
    public const string cParameterName_Voh    = "VOH value";
    public const string cParameterName_Warn   = "WARN";
    public const string cParameterName_SimCacheLocation = "SimulationCacheLocation";

    public const string cSimulationGenericsLibraryName = "Simulation Generic Components";
    public const string cSimulationGenericsLibraryFileName = "Simulation Generic Components.IntLib";
    /// <summary>
    /// The escaped backslashes yield single backslashes in the path that follows the library name
    /// and colon.
    /// </summary>
    public const string cSimulationGenericsSchematicLibraryName = "Simulation Generic Components:\\SchLib\\0.schlib";
    public const string cSimulationGenericsLibraryDescription = "System Library Provided with MixedSim";

    public const Int32 cSpicePrefixCount = 25;
    /// <summary>
    /// Both element-type markers are negative, so they cannot clash with a non-negative type value.
    /// </summary>
    public const Int32 cElemType_Unknown = -1;
    public const Int32 cElemType_Subcircuit = -2;

    /// <summary>
    /// Wrapping a fresh Dictionary that nothing else references leaves the map fixed after type
    /// initialisation; its indexer throws KeyNotFoundException for any message class other than the
    /// three listed, so TryGetValue is needed where another class may occur.
    /// </summary>
    public static readonly IReadOnlyDictionary<TMessageClass, Int32> cMessageClassImageIndex = new ReadOnlyDictionary<TMessageClass, int>(new Dictionary<TMessageClass, int>
        {
            { TMessageClass.eMessage_Error,     74 },
            { TMessageClass.eMessage_Warning,   73 },
            { TMessageClass.eMessage_Hint,      72 }
        });

    /// <summary>
    /// The names of the simulation library kinds, which are also the extensions of their files.
    /// </summary>
    public static readonly IReadOnlyDictionary<RT_IntegratedLibrary.TLibraryType, string> cLibraryTypeName = new ReadOnlyDictionary<RT_IntegratedLibrary.TLibraryType, string>(new Dictionary<RT_IntegratedLibrary.TLibraryType, string>
        {
            { RT_IntegratedLibrary.TLibraryType.eLibSimLib, "lib" },
            { RT_IntegratedLibrary.TLibraryType.eLibSimMdl, "mdl" },
            { RT_IntegratedLibrary.TLibraryType.eLibSimCkt, "ckt" },
            { RT_IntegratedLibrary.TLibraryType.eLibSimCir, "cir" }
        });
}


/// <summary>
/// The two-byte ByValArray marshals RawData as exactly two inline bytes when the struct crosses to
/// unmanaged code.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct TSimAnalysisTypeSet
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
    public byte[] RawData;
    public TSimAnalysisTypeSet(params TSimAnalysisType[] values)
    {
        RawData = SetConverter<TSimAnalysisType>.SetToByteArray(values);
    }
    /// <summary>
    /// Lets a SetWrapper be used wherever this set is expected, taking its RawData as the new set's
    /// storage.
    /// </summary>
    public static implicit operator TSimAnalysisTypeSet(SetWrapper<TSimAnalysisType> source)
    {
        var rawData = new TSimAnalysisTypeSet
        {
            RawData = source.RawData
        };
        return rawData;
    }
    public static Boolean operator ==(TSimAnalysisTypeSet left, TSimAnalysisTypeSet right)
    {
        return left.Equals(right);
    }
    public static Boolean operator !=(TSimAnalysisTypeSet left, TSimAnalysisTypeSet right)
    {
        return !left.Equals(right);
    }
    /// <summary>
    /// Starts from default, where RawData is null, and lets SetConverter fill the result through
    /// ref from both operands' bytes; the difference and intersection operators below work the same
    /// way.
    /// </summary>
    public static TSimAnalysisTypeSet operator +(TSimAnalysisTypeSet left, TSimAnalysisTypeSet right)
    {
        TSimAnalysisTypeSet setBase = default;
        SetConverter<TSimAnalysisType>.Union(ref setBase.RawData, left.RawData, right.RawData);
        return setBase;
    }
    public static TSimAnalysisTypeSet operator -(TSimAnalysisTypeSet left, TSimAnalysisTypeSet right)
    {
        TSimAnalysisTypeSet setBase = default;
        SetConverter<TSimAnalysisType>.Except(ref setBase.RawData, left.RawData, right.RawData);
        return setBase;
    }
    public static TSimAnalysisTypeSet operator *(TSimAnalysisTypeSet left, TSimAnalysisTypeSet right)
    {
        TSimAnalysisTypeSet setBase = default;
        SetConverter<TSimAnalysisType>.Intersect(ref setBase.RawData, left.RawData, right.RawData);
        return setBase;
    }
    public void Set(TSimAnalysisType value)
    {
        SetConverter<TSimAnalysisType>.SetValue(value, ref this.RawData);
    }
    public void Unset(TSimAnalysisType value)
    {
        SetConverter<TSimAnalysisType>.UnsetValue(value, ref this.RawData);
    }
    public TSimAnalysisType[] GetValues()
    {
        return SetConverter<TSimAnalysisType>.ByteArrayToSet(this.RawData);
    }
    public Boolean ContainsValue(TSimAnalysisType value)
    {
        return SetConverter<TSimAnalysisType>.ContainsValue((byte)value, this.RawData);
    }
    public override Boolean Equals(Object obj)
    {
        if (obj == null)
        {
            return false;
        }
        return obj is TSimAnalysisTypeSet && this.Equals((TSimAnalysisTypeSet)obj);
    }
    /// <summary>
    /// Returns false whenever either side has null RawData, so two default sets compare unequal
    /// under both Equals and ==.
    /// </summary>
    public Boolean Equals(TSimAnalysisTypeSet value)
    {
        if (!this.Allocated || !value.Allocated)
        {
            return false;
        }
        return this.RawDataEquals(value.RawData);
    }
    public override Int32 GetHashCode()
    {
        if (!this.Allocated)
        {
            return 0;
        }
        // For the bytes 1 then 0: 495*397 = 196515, ^1 gives 196514, times 397 gives 78016058, and
        // ^0 leaves 78016058; an unallocated set hashes to 0.
        return RawData.Aggregate(495, (current, item) => (current * 397) ^ item);
    }
    public Boolean Allocated
    {
        get
        {
            return this.RawData != null;
        }
    }
    /// <summary>
    /// Only called once both arrays are known to be non-null; a length mismatch returns false
    /// before any byte is compared.
    /// </summary>
    private Boolean RawDataEquals(Byte[] value)
    {
        if (RawData.Length != value.Length)
        {
            return false;
        }
        return !RawData.Where((item, index) => item != value[index]).Any();
    }
}
