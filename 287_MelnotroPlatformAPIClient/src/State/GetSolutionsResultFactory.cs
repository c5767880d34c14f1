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
    public class GetSolutionsResultFactory
        : global::StrawberryShake.IOperationResultDataFactory<
            global::Melnotro.PlatformAPIClient.GetSolutionsResult>
    {
        public GetSolutionsResultFactory()
        {
        }

        global::System.Type global::StrawberryShake
            .IOperationResultDataFactory.ResultType => typeof(IGetSolutionsResult);

        public global::Melnotro.PlatformAPIClient.GetSolutionsResult Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot = null)
        {
            if (dataInfo is global::Melnotro.PlatformAPIClient.State.GetSolutionsResultInfo typedDataInfo)
            {
                return new global::Melnotro.PlatformAPIClient.GetSolutionsResult(
                    MapNonNullableIGetSolutions_SolSolutionsNonNullableArray(
                        typedDataInfo.SolSolutions
                        ?? throw new global::System.ArgumentNullException())
                    );
            }

            throw new global::System.ArgumentException("GetSolutionsResultInfo expected.");
        }

        private global::System.Collections.Generic.IReadOnlyList<
            global::Melnotro.PlatformAPIClient.IGetSolutions_SolSolutions>
            MapNonNullableIGetSolutions_SolSolutionsNonNullableArray(
            global::System.Collections.Generic.IReadOnlyList<
                global::Melnotro.PlatformAPIClient.State.SolSolutionData> list)
        {
            if (list is null)
            {
                throw new global::System.ArgumentNullException();
            }
            else
            {
                var items = new global::System.Collections.Generic.List<
                    global::Melnotro.PlatformAPIClient.IGetSolutions_SolSolutions>();
                foreach (global::Melnotro.PlatformAPIClient.State.SolSolutionData? local in list)
                {
                    items.Add(MapNonNullableIGetSolutions_SolSolutions(local));
                }
                return items;
            }
        }

        private global::Melnotro.PlatformAPIClient.IGetSolutions_SolSolutions
            MapNonNullableIGetSolutions_SolSolutions(
            global::Melnotro.PlatformAPIClient.State.SolSolutionData data)
        {
            global::Melnotro.PlatformAPIClient.IGetSolutions_SolSolutions? entity = null;

            if (data.__typename.Equals("SolSolution", global::System.StringComparison.Ordinal))
            {
                var id = data.Id;
                if (id is null)
                {
                    throw new global::System.ArgumentNullException();
                }
                var name = data.Name;
                if (name is null)
                {
                    throw new global::System.ArgumentNullException();
                }
                var description = data.Description;
                var isScaffolding = data.IsScaffolding;
                if (!isScaffolding.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                entity =
                    new global::Melnotro.PlatformAPIClient.GetSolutions_SolSolutions_SolSolution(
                        id,
                        name,
                        description,
                        isScaffolding.GetValueOrDefault());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        object? global::StrawberryShake
            .IOperationResultDataFactory.Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot)
        => Create(dataInfo, snapshot);
    }
}
