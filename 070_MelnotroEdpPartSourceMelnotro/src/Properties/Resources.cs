using System.IO;

namespace Melnotro.Edp.PartSource.Melnotro.Properties
{
    /// <summary>
    /// The part source's embedded data: the stock locations a user orders (SupplierLocations.json) and
    /// the parts data service's location names that belong to each (AlnevioSupplierLocations.json).
    /// </summary>
    internal static class Resources
    {
        internal static byte[] SupplierLocations => Read("SupplierLocations.json");

        internal static byte[] AlnevioSupplierLocations => Read("AlnevioSupplierLocations.json");

        private static byte[] Read(string name)
        {
            using (var stream = typeof(Resources).Assembly.GetManifestResourceStream(typeof(Resources).Namespace + "." + name))
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }
    }
}
