/*
 * Mirrors the COM STGM access, sharing and creation flags, passed as grfMode to the ole32 storage
 * calls in Storage. DIRECT, READ and FAILIFTHERE are all zero, so they are the defaults whenever
 * no bit in their group is set.
 */
using System;

namespace Melnotro.Importers.Dratatia.Utils
{
    [Flags]
    public enum STGM : uint
    {
        DIRECT = 0U,
        TRANSACTED = 65536U,
        SIMPLE = 134217728U,
        READ = 0U,
        WRITE = 1U,
        READWRITE = 2U,
        SHARE_DENY_NONE = 64U,
        SHARE_DENY_READ = 48U,
        SHARE_DENY_WRITE = 32U,
        SHARE_EXCLUSIVE = 16U,
        PRIORITY = 262144U,
        DELETEONRELEASE = 67108864U,
        NOSCRATCH = 1048576U,
        CREATE = 4096U,
        CONVERT = 131072U,
        FAILIFTHERE = 0U,
        NOSNAPSHOT = 2097152U,
        DIRECT_SWMR = 4194304U
    }
}
