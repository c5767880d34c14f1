/*
 * Defines byte-sized enumerations for backup, save, synchronization and PDF export settings, each
 * paired with a static class whose First and Last constants bound its range, plus a sequential
 * print-quality record. Members take consecutive values from zero, so Last equals the member count
 * minus one; for example, TISRSyncStatus runs from 0 to 6 across seven states.
 */
using System.Runtime.InteropServices;
using RT_PCB;

namespace WS_Interfaces;

public enum TBackupMode : byte
{
    eCreateBackups_None,
    eCreateBackups_IfRequired,
    eCreateBackups_Always,
}

/// <summary>
/// First and Last are const, so their values are copied into calling assemblies at compile time. If
/// a member is appended and Last moved, dependent code keeps the old bound until it is rebuilt.
/// </summary>
public static class TBackupModeConsts
{
    public const TBackupMode First = TBackupMode.eCreateBackups_None;
    public const TBackupMode Last = TBackupMode.eCreateBackups_Always;
}

public enum TISRSaveMode : byte
{
    smNone,
    smNormal,
    smForce,
    // Part 167's save mode for an external repository: the save waits for a commit.
    smWaitForCommit,
}

public static class TISRSaveModeConsts
{
    public const TISRSaveMode First = TISRSaveMode.smNone;
    public const TISRSaveMode Last = TISRSaveMode.smWaitForCommit;
}

public enum TISRSyncStatus : byte
{
    ssUnknown,
    ssSynchronized,
    ssSynchronizing,
    ssOutOfDate,
    ssConflict,
    ssAccessDenied,
    ssOffline,
}

public static class TISRSyncStatusConsts
{
    public const TISRSyncStatus First = TISRSyncStatus.ssUnknown;
    public const TISRSyncStatus Last = TISRSyncStatus.ssOffline;
}

public enum TPDFACompliance : byte
{
    pdfaDisabled,
    pdfa1b,
    pdfa1a,
    pdfa2b,
    pdfa2u,
    pdfa2a,
    pdfa3b,
    pdfa3u,
    pdfa3a,
}

public static class TPDFAComplianceConsts
{
    public const TPDFACompliance First = TPDFACompliance.pdfaDisabled;
    public const TPDFACompliance Last = TPDFACompliance.pdfa3a;
}

public enum TPDFPageOrientation : byte
{
    poPortrait,
    poLandscape,
}

public static class TPDFPageOrientationConsts
{
    public const TPDFPageOrientation First = TPDFPageOrientation.poPortrait;
    public const TPDFPageOrientation Last = TPDFPageOrientation.poLandscape;
}

public enum TPDFVersion : byte
{
    pdfVerDefault,
    pdfVer1_3,
    pdfVer1_4,
    pdfVer1_5,
    /// <summary>
    /// pdfVer1_7 has the ordinal 4, and no member's value is derived from its version number.
    /// </summary>
    pdfVer1_7,
}

public static class TPDFVersionConsts
{
    public const TPDFVersion First = TPDFVersion.pdfVerDefault;
    public const TPDFVersion Last = TPDFVersion.pdfVer1_7;
}

/// <summary>
/// With sequential layout the BSTR pointer comes first, followed by Quality and DPI. On 64-bit
/// those sit at offsets 8 and 12, for 16 bytes in all; on 32-bit they sit at 4 and 8, for 12 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 8)]
public struct TPrintQualityRec
{
    [MarshalAs(UnmanagedType.BStr)] public string Title;
    public uint Quality;
    public uint DPI;
}

public enum TSaveMode : byte
{
    eSaveStandard,
    eSaveAs,
    eSaveCopyAs,
    eSaveToClipboard,
    eSaveRecoveryCopyAs,
    eSaveRename,
}

public static class TSaveModeConsts
{
    public const TSaveMode First = TSaveMode.eSaveStandard;
    public const TSaveMode Last = TSaveMode.eSaveRename;
}
