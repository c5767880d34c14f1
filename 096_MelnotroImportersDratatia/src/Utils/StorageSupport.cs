/*
 * Structured-storage helpers. Known HRESULT codes are kept as uint constants, and thin wrappers
 * cast each storage call's result to uint, so callers can compare it against these constants.
 */
using System;

namespace Melnotro.Importers.Dratatia.Utils;

public class StorageSupport
{
    public const uint STG_E_ACCESSDENIED = 2147680261u;

    public const uint STG_E_FILENOTFOUND = 2147680258u;

    public const uint STG_E_INSUFFICIENTMEMORY = 2147680264u;

    public const uint STG_E_INVALIDFLAG = 2147680511u;

    public const uint STG_E_INVALIDFUNCTION = 2147680257u;

    public const uint STG_E_INVALIDNAME = 2147680508u;

    public const uint STG_E_INVALIDPOINTER = 2147680265u;

    public const uint STG_E_INVALIDPARAMETER = 2147680343u;

    public const uint STG_E_REVERTED = 2147680514u;

    public const uint STG_E_TOOMANYOPENFILES = 2147680260u;

    public const uint STG_S_CONVERTED = 197120u;

    public const uint S_OK = 0u;

    public const uint S_FALSE = 1u;

    /// <summary>
    /// The cast keeps error HRESULTs comparable to the uint constants above.
    /// </summary>
    public static uint CreateDocfile(string pwcsName, STGM grfMode, uint reserved, out IStorage ppstgOpen)
    {
        return (uint)Storage.StgCreateDocFile(pwcsName, grfMode, reserved, out ppstgOpen);
    }

    /// <summary>
    /// Only an exact S_OK, 0, counts as storage. S_FALSE or any error code gives false.
    /// </summary>
    public static bool IsFileStorage(string aName)
    {
        return Storage.StgIsStorageFile(aName) == 0;
    }

    /// <summary>
    /// Returns the raw HRESULT. ppstgOpen is usable only when the result is S_OK.
    /// </summary>
    public static uint OpenStorage(string pwcsName, IStorage pstgPriority, STGM grfMode, IntPtr snbExclude, uint reserved, out IStorage ppstgOpen)
    {
        return (uint)Storage.StgOpenStorage(pwcsName, pstgPriority, grfMode, snbExclude, reserved, out ppstgOpen);
    }

}
