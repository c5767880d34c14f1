using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using StrawberryShake;
using StrawberryShake.Serialization;
using StrawberryShake.Transport;
using Melnotro.PlatformAPIClient;
using Melnotro.PlatformAPIClient.State;

namespace Melnotro.PlatformAPIClient.State
{
    [GeneratedCode("StrawberryShake", "13.8.1.0")]
    public class GetSolutionsResultInfo
        : global::StrawberryShake.IOperationResultDataInfo
    {
        public GetSolutionsResultInfo(
            global::System.Collections.Generic.IReadOnlyList<
                global::Melnotro.PlatformAPIClient.State.SolSolutionData>
                solSolutions)
        {
            SolSolutions = solSolutions;
        }

        public global::System.Collections.Generic.IReadOnlyList<
            global::Melnotro.PlatformAPIClient.State.SolSolutionData> SolSolutions { get; }

        public global::System.Collections.Generic.IReadOnlyCollection<StrawberryShake.EntityId> EntityIds =>
            global::System.Array.Empty<StrawberryShake.EntityId>();

        public ulong Version => 0;

        public global::StrawberryShake.IOperationResultDataInfo WithVersion(ulong version)
        {
            return new global::Melnotro.PlatformAPIClient.State.GetSolutionsResultInfo(SolSolutions);
        }
    }
}
