/*
 * Carries a project together with its current and new design data, both untyped.
 */
namespace Melnotro.Designer.Mechatronic.Contracts
{
    public class IndicationContext
    {
        public ProjectData Project { get; set; }
        public object CurrentDesignData { get; set; }
        public object NewDesignData { get; set; }
    }
}
