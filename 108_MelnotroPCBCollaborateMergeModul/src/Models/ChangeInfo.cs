/*
 * Holds one compare difference as a read-only index, name and type text, set once at construction.
 */
namespace Melnotro.PCB.CollaborateMerge.Module.Models
{
    public class ChangeInfo(int index, string name, string type)
    {
        public int Index { get; } = index;
        public string Name { get; } = name;
        public string Type { get; } = type;
    }
}
