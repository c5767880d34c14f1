/*
 * Records one package's name, type, uver value and footprint names.
 */
using SDKImporter.Common;
using PCB;

namespace SDKImporter.PKF
{
    internal class PkfPackage(string name)
    {
        public string Name { get; } = name;

        public string Type { get; set; }

        public int Uver { get; set; }

        public List<string> Footprints { get; set; } = new ();
        
        public List<string> DefaultFootprints { get; set; } = new();

        /// <summary>
        /// The flag decides which list receives the name, and both lists keep insertion order.
        /// </summary>
        public void AddFootprint(string name, bool dflt)
        {
            if (dflt)
            {
                DefaultFootprints.Add(name);
            }
            else
            {
                Footprints.Add(name);
            }
        }
    }
    
}
