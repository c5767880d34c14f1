using Melnotro.Sch.SignalCreator.Project;

namespace Melnotro.Sch.SignalCreator.Model
{
    /// <remarks>
    /// Neither object priority nor hierarchy priority are supposed to be negative or even zero. Higher value means higher priority.
    /// <para>
    /// If the object priority is higher than the current value, a new name replaces the old one.
    /// A name with the same object priority from a higher hierarchy path (e.g. comment on SchDoc -> comment on PrjPcb) will not replace the existing name.
    /// </para>
    /// </remarks>
    public readonly struct SignalNamerPriorities
    {
        /// <summary>
        /// Expected to be positive; a higher value wins.
        /// </summary>
        public readonly int ObjectPriority;

        public readonly HierarchyPath HierarchyPath;

        public SignalNamerPriorities(int objectPriority, HierarchyPath hierarchyPath)
        {
            ObjectPriority = objectPriority;
            HierarchyPath = hierarchyPath;
        }

        /// <remarks>
        /// The equation gives the largest (priority) value for the smallest hierarchy value. -hierarchyPath.Length is the root schematic priority:
        /// SchDoc hierarchy path length:     0
        /// Root priority:                   -0
        /// ------------------------------------
        /// PrjPcb hierarchy path length:     1
        /// Root priority:                   -1
        /// ------------------------------------
        /// PrjIc hierarchy path length:      2
        /// Root priority:                   -2
        /// </remarks>
        public int HierarchyPriority => -HierarchyPath.Length;
    }
}
