/*
 * Enclosure body record whose name, device and path serialize to JSON; the runtime Component is
 * excluded, and IsAlive reports whether one is attached.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Melnotro.Designer.Mechatronic.Contracts.Design.Board
{
    public class EnclosureBody
    {
        public string Name { get; set; }
        public string Device { get; set; }
        public List<string> PathToComponent { get; set; }

        [JsonIgnore]
        public bool IsAlive => Component != null;

        [JsonIgnore]
        public object Component { set; get; }

        /// <summary>
        /// Example: path [A, B] with name C gives "A_BC".
        /// </summary>
        public string GetIdentifier()
        {
            return string.Join("_", this.PathToComponent) + this.Name;
        }

        public string GetDesignator()
        {
            return Device + " " + Name;
        }
    }
}
