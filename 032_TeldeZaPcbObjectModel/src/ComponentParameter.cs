/*
 * Holds one component parameter as a name and value pair, shown as "Name: Value".
 */
namespace TeldeZa.PcbObjectModel
{
    internal class ComponentParameter
    {
        public string Name { get; set; }
        public string Value { get; set; }

        public override string ToString()
        {
            return $"{this.Name}: {this.Value}";
        }
    }
}
