/*
 * Mirrors the COM STATFLAG values that control what a storage Stat call fills in.
 */
namespace Melnotro.Importers.Dratatia.Utils
{
    public enum STATFLAG : uint
    {
        STATFLAG_DEFAULT = 0U,
        STATFLAG_NONAME = 1U,
        STATFLAG_NOOPEN = 2U
    }
}
