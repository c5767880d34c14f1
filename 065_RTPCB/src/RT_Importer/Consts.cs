using System.Linq;
using System.Runtime.InteropServices;

namespace RT_Importer;

/// <summary>
/// These names are matched as exact strings against add-on controllers and script procedures, so
/// renaming a value breaks lookup even though the constant name stays the same.
/// </summary>
public class Consts
{
    public const string cServerName_ImporterManager = "ImporterManager";
    public const string cControllerName_99SE = "99SE";
    public const string cControllerName_Dratatia = "Dratatia";
    public const string cControllerName_DratatiaCIS = "DratatiaCIS";
    public const string cControllerName_PCAD = "PCAD";
    public const string cControllerName_CM2000 = "CM2000";
    public const string cControllerName_PADS = "PADS";
    public const string cControllerName_PADSDratatia = "PADSDratatia";
    public const string cControllerName_DxDesigner = "DxDesigner";
    public const string cControllerName_Allegro = "AllegroPCB";
    public const string cControllerName_CADSTAR = "CADSTAR";
    public const string cControllerName_Expedition = "Expedition";
    public const string cControllerName_LibToVault = "LibToVault";
    public const string cControllerName_EAGLE = "EAGLE";
    /// <summary>
    /// This value contains a space, unlike the other controller names, so any code that splits or
    /// trims on whitespace must keep it whole.
    /// </summary>
    public const string cControllerName_Mentor_DX = "Mentor DxDesigner";

    // SCH Script procedures
    public const string cSchImporterProcName = "GetSchImporterDescription";
    public const string cSchExporterProcName = "GetSchExporterDescription";
    public const string cDoExportFromSchProcName = "ExportFileFromSch";
    public const string cDoImportFromSchProcName = "ImportFileIntoSch";

    // PCB Script procedures
    public const string cPcbImporterProcName = "GetPcbImporterDescription";
    public const string cPcbExporterProcName = "GetPcbExporterDescription";
    public const string cDoExportFromPcbProcName = "ExportFileFromPcb";
    public const string cDoImportFromPcbProcName = "ImportFileIntoPcb";

    // Common
    public const string cDoRunSettingsProcName = "RunSettingsForm";

    // Extended Events
    public const string cDoExportExFromPcbProcName = "ExportFileFromPcbEx";
    public const string cDoExportExFromSchProcName = "ExportFileFromSchEx";
    public const string cFillExportFileListProcName = "FillExportFileList";
}

/// <summary>
/// The set is stored as a single marshalled byte, one bit per TLogTextType value, so the enum's
/// values must stay within a byte-sized set for the layout to hold.
/// </summary>
public struct TLogTextTypeSet
{
    /// <summary>
    /// SizeConst of 1 fixes the unmanaged size at one byte, and a default-constructed struct leaves
    /// this array null until a set operation or constructor fills it.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)] public byte[] RawData;

    /// <summary>
    /// Creates a set with a set of values.
    /// </summary>
    /// <param name="values">
    /// Values to select
    /// </param>
    public TLogTextTypeSet(params TLogTextType[] values)
    {
        RawData = Basic.SetConverter<TLogTextType>.SetToByteArray(values);
    }

    /// <summary>
    /// Implicitly converts a SetWrapper to set.
    /// </summary>
    /// <param name="source">
    /// Source set
    /// </param>
    /// <returns>
    /// Converted set
    /// </returns>
    public static implicit operator TLogTextTypeSet(Basic.SetWrapper<TLogTextType> source)
    {
        return new TLogTextTypeSet { RawData = source.RawData };
    }

    /// <summary>
    /// Compares two instances of a set.
    /// </summary>
    /// <param name="left">
    /// Left-hand set
    /// </param>
    /// <param name="right">
    /// Right-hand set
    /// </param>
    /// <returns>
    /// true if sets are identical, otherwise false
    /// </returns>
    public static bool operator ==(TLogTextTypeSet left, TLogTextTypeSet right)
    {
        return left.Equals(right);
    }

    /// <summary>
    /// Compares two instances of a set.
    /// </summary>
    /// <param name="left">
    /// Left-hand set
    /// </param>
    /// <param name="right">
    /// Right-hand set
    /// </param>
    /// <returns>
    /// false if sets are identical, otherwise true
    /// </returns>
    public static bool operator !=(TLogTextTypeSet left, TLogTextTypeSet right)
    {
        return !left.Equals(right);
    }

    /// <summary>
    /// Sums two sets.
    /// </summary>
    /// <param name="left">
    /// Left-hand set
    /// </param>
    /// <param name="right">
    /// Right-hand set
    /// </param>
    /// <returns>
    /// A set that matches left-hand or right-hand set
    /// </returns>
    public static TLogTextTypeSet operator +(TLogTextTypeSet left, TLogTextTypeSet right)
    {
        // The result starts unallocated, and Union fills RawData through the ref parameter, which
        // is why it is passed by reference rather than assigned.
        var resultSet = new TLogTextTypeSet();
        Basic.SetConverter<TLogTextType>.Union(ref resultSet.RawData, left.RawData, right.RawData);
        return resultSet;
    }

    /// <summary>
    /// Subtraction of two sets.
    /// </summary>
    /// <param name="left">
    /// Left-hand set
    /// </param>
    /// <param name="right">
    /// Right-hand set
    /// </param>
    /// <returns>
    /// A set that matches left-hand set but not right-hand set
    /// </returns>
    public static TLogTextTypeSet operator -(TLogTextTypeSet left, TLogTextTypeSet right)
    {
        var resultSet = new TLogTextTypeSet();
        Basic.SetConverter<TLogTextType>.Except(ref resultSet.RawData, left.RawData, right.RawData);
        return resultSet;
    }

    /// <summary>
    /// Intersection of two sets.
    /// </summary>
    /// <param name="left">
    /// Left-hand set
    /// </param>
    /// <param name="right">
    /// Right-hand set
    /// </param>
    /// <returns>
    /// A set that matches left-hand and right-hand set
    /// </returns>
    public static TLogTextTypeSet operator *(TLogTextTypeSet left, TLogTextTypeSet right)
    {
        var resultSet = new TLogTextTypeSet();
        Basic.SetConverter<TLogTextType>.Intersect(ref resultSet.RawData, left.RawData, right.RawData);
        return resultSet;
    }

    public void Set(TLogTextType value)
    {
        Basic.SetConverter<TLogTextType>.SetValue(value, ref RawData);
    }

    public void Unset(TLogTextType value)
    {
        Basic.SetConverter<TLogTextType>.UnsetValue(value, ref RawData);
    }

    public TLogTextType[] GetValues()
    {
        return Basic.SetConverter<TLogTextType>.ByteArrayToSet(RawData);
    }

    public bool ContainsValue(TLogTextType value)
    {
        return Basic.SetConverter<TLogTextType>.ContainsValue((byte)value, RawData);
    }

    public override bool Equals(object obj)
    {
        if (obj == null)
            return false;

        // A boxed set is compared by contents, so two unallocated sets still compare unequal here.
        return obj is TLogTextTypeSet && Equals((TLogTextTypeSet)obj);
    }

    public bool Equals(TLogTextTypeSet value)
    {
        // An unallocated set never equals anything, not even another unallocated set, so a default
        // instance is not equal to itself under == as well.
        if (!Allocated || !value.Allocated)
            return false;

        return RawDataEquals(value.RawData);
    }

    public override int GetHashCode()
    {
        // All unallocated sets hash to 0, which stays consistent with Equals because those sets
        // are never equal to anything.
        if (!Allocated)
            return 0;

        // The hash folds each byte in turn, starting from 495; for a single byte 1 it gives 495 *
        // 397 ^ 1 = 196515 ^ 1 = 196514.
        return ((byte[])RawData).Aggregate(495, (current, item) => current * 397 ^ item);
    }

    public bool Allocated => (byte[])RawData != null;

    private bool RawDataEquals(byte[] value)
    {
        // A length mismatch returns early, so the index lookup below never reads past the end of
        // value.
        if (RawData.Length != value.Length)
            return false;

        return !RawData.Where((item, index) => item != value[index]).Any();
    }
}
