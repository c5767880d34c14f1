namespace Melnotro.Sch.Base.Utils
{
    /// <summary>
    /// Marks a class whose instances hold shared state that is reconfigured on each call, so an
    /// instance must not be used from several threads at once.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public sealed class MultiThreadingUnsafeAttribute : Attribute
    {
    }
}
