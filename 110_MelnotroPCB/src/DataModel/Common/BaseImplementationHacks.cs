using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.DataModel.Common
{
    /// <summary>
    /// Reaches the managed implementation behind a wrapper.
    /// </summary>
    public static class BaseImplementationHacks
    {
        public sealed class BaseWrapperHelper2
        {
            public static readonly BaseWrapperHelper2 Instance = new BaseWrapperHelper2();

            /// <summary>
            /// The managed implementation of the wrapper; null when it has none (a host object).
            /// </summary>
            public BaseImplementation GetImplementation(BaseWrapper aWrapper) => BaseImplementation.ImplementationOf<BaseImplementation>(aWrapper);
        }
    }
}
