namespace Melnotro.LayerStackManager.Implementation
{
    /// <summary>
    /// The priority of an exported part among the parts of the same contract (higher wins).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    internal sealed class ExportPriorityAttribute : Attribute
    {
        public ExportPriorityAttribute(int priority)
        {
            Priority = priority;
        }

        public int Priority { get; }
    }
}
