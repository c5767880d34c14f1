using System.Runtime.InteropServices;

namespace VaultExplorer.Common.Utils
{
    /// <summary>
    /// Releases the host's COM objects a search condition was built from, the object itself first,
    /// then the ones it was made from, in the order given. Managed objects are left alone.
    /// </summary>
    public static class ComObjectExtensions
    {
        public static void ReleaseComObjectsForward(this object comObject, params object[] parents)
        {
            Release(comObject);
            foreach (var parent in parents)
            {
                Release(parent);
            }
        }

        private static void Release(object comObject)
        {
            if (comObject != null && Marshal.IsComObject(comObject))
            {
                Marshal.ReleaseComObject(comObject);
            }
        }
    }
}
