/*
 * Numbers the COM storage element types, starting at one for a storage.
 */
namespace Melnotro.Importers.Dratatia.Utils
{
    public enum STGTY
    {
        STGTY_STORAGE = 1,
        STGTY_STREAM,
        STGTY_LOCKBYTES,
        STGTY_PROPERTY
    }
}
