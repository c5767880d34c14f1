namespace Melnotro.LayerStackManager.Implementation
{
    /// <summary>
    /// Marks a class as the part that stands for a contract, with its lifetime. The layer stack
    /// manager's configuration registers such parts itself; the attribute records the intent.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    internal sealed class ExportAttribute : Attribute
    {
        public ExportAttribute(Type contractType)
        {
            ContractType = contractType;
        }

        public Type ContractType { get; }

        public Lifetime Lifetime { get; set; }
    }
}
