/*
 * Passes the path to the manager given and returns the database library document it reports for
 * that path.
 */
using RT_IntegratedLibrary;

namespace EDP
{
    public static class IIntegratedLibraryManagerHelper
    {
        public static IDatabaseLibDocument GetAvailableDBLibDocAtPath(IIntegratedLibraryManager manager, string argPath) => manager.GetAvailableDBLibDocAtPath(argPath);
    }
}
