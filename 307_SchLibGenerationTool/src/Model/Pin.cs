/*
 * Describes one symbol pin: designator, optional names and description, electrical type, and
 * placement as a side plus position. Each instance gets a fresh Guid, and equality and hashing use
 * only that Id, so two pins with identical fields still differ.
 */
using static Melnotro.SDK.Domain.Interfaces.EDP;

namespace SchLibGenerationTool.Model
{
    public class Pin
    {
        public Pin()
        {
            Id = Guid.NewGuid();
        }

        public Guid Id { get; }
        public string? GroupName { get; set; }
        public string? DisplayName { get; set; }
        public string Designator { get; set; } = null!;
        public TPinElectrical ElectricalType { get; set; }
        public string? Description { get; set; }
        public Sides Side { get; set; }
        public int Position { get; set; }

        public override bool Equals(object? obj)
        {
            // A null or non-Pin argument yields false, since its Id comes out null.
            return this.Id == (obj as Pin)?.Id;
        }

        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }
    }
}
