/*
 * Gives each operation a result builder that reads one top-level field of the answer's data into a
 * data class with JsonDataReader and wraps it in that operation's result info. ResultBuilderBase
 * holds the operation's result data factory and a reader made from the serializer resolver, so
 * every builder reads by the same rules. The StrawberryShake base class calls BuildData and uses
 * the factory to make the result from the info. SupRefDesignByIdResultInfo reports no entity ids
 * and a fixed version of zero.
 */
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Serialization;

namespace Melnotro.PlatformAPIClient.State
{
    /// <summary>
    /// The result builder of an operation: reads the answer's data into its result data info,
    /// from which the operation's result data factory makes the result.
    /// </summary>
    public abstract class ResultBuilderBase<TResultData> : OperationResultBuilder<TResultData> where TResultData : class
    {
        /// <summary>
        /// Each builder makes its own reader, and a null resolver throws there. A null factory is
        /// stored as given.
        /// </summary>
        protected ResultBuilderBase(IOperationResultDataFactory<TResultData> resultDataFactory, ISerializerResolver serializerResolver)
        {
            ResultDataFactory = resultDataFactory;
            Reader = new JsonDataReader(serializerResolver);
        }

        /// <summary>
        /// Overrides the base's factory property, so the base can turn the info from BuildData into
        /// the operation's result.
        /// </summary>
        protected override IOperationResultDataFactory<TResultData> ResultDataFactory { get; }

        /// <summary>
        /// The reader that the subclasses' BuildData methods share.
        /// </summary>
        protected JsonDataReader Reader { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public class CreateSdmVersionBuilder : ResultBuilderBase<ICreateSdmVersionResult>
    {
        public CreateSdmVersionBuilder(IOperationResultDataFactory<ICreateSdmVersionResult> resultDataFactory, ISerializerResolver serializerResolver)
            : base(resultDataFactory, serializerResolver) { }

        /// <summary>
        /// Reads the "sysSdmCreateSystemModelVersion" field, and an absent or null field gives the
        /// info a null payload.
        /// </summary>
        protected override IOperationResultDataInfo BuildData(JsonElement obj)
            => new CreateSdmVersionResultInfo(Reader.Read<SysSdmCreateSystemModelVersionPayloadData>(obj, "sysSdmCreateSystemModelVersion"));
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public class DesPartSearchBuilder : ResultBuilderBase<IDesPartSearchResult>
    {
        public DesPartSearchBuilder(IOperationResultDataFactory<IDesPartSearchResult> resultDataFactory, ISerializerResolver serializerResolver)
            : base(resultDataFactory, serializerResolver) { }

        /// <summary>
        /// Reads the "desPartSearch" connection, with its nested objects and lists read recursively
        /// by the same reader.
        /// </summary>
        protected override IOperationResultDataInfo BuildData(JsonElement obj)
            => new DesPartSearchResultInfo(Reader.Read<DesPartSearchConnectionData>(obj, "desPartSearch"));
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public class GetExactSdmVersionBuilder : ResultBuilderBase<IGetExactSdmVersionResult>
    {
        public GetExactSdmVersionBuilder(IOperationResultDataFactory<IGetExactSdmVersionResult> resultDataFactory, ISerializerResolver serializerResolver)
            : base(resultDataFactory, serializerResolver) { }

        /// <summary>
        /// Reads the version looked up by id, and a null field (no such version) gives a null
        /// payload rather than an error.
        /// </summary>
        protected override IOperationResultDataInfo BuildData(JsonElement obj)
            => new GetExactSdmVersionResultInfo(Reader.Read<SysSdmSystemModelVersionData>(obj, "sysSdmSystemModelVersionById"));
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public class GetSolutionsBuilder : ResultBuilderBase<IGetSolutionsResult>
    {
        public GetSolutionsBuilder(IOperationResultDataFactory<IGetSolutionsResult> resultDataFactory, ISerializerResolver serializerResolver)
            : base(resultDataFactory, serializerResolver) { }

        /// <summary>
        /// The field is a JSON array read into a List of SolSolutionData, and a null field gives
        /// null, not an empty list.
        /// </summary>
        protected override IOperationResultDataInfo BuildData(JsonElement obj)
            => new GetSolutionsResultInfo(Reader.Read<IReadOnlyList<SolSolutionData>>(obj, "solSolutions"));
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public class LatestSdmVersionBuilder : ResultBuilderBase<ILatestSdmVersionResult>
    {
        public LatestSdmVersionBuilder(IOperationResultDataFactory<ILatestSdmVersionResult> resultDataFactory, ISerializerResolver serializerResolver)
            : base(resultDataFactory, serializerResolver) { }

        /// <summary>
        /// Reads the system model from "sysSdmSystemModelById", not a field named after the
        /// builder.
        /// </summary>
        protected override IOperationResultDataInfo BuildData(JsonElement obj)
            => new LatestSdmVersionResultInfo(Reader.Read<SysSdmSystemModelData>(obj, "sysSdmSystemModelById"));
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public class SolSolutionsBuilder : ResultBuilderBase<ISolSolutionsResult>
    {
        public SolSolutionsBuilder(IOperationResultDataFactory<ISolSolutionsResult> resultDataFactory, ISerializerResolver serializerResolver)
            : base(resultDataFactory, serializerResolver) { }

        /// <summary>
        /// Reads the same field into the same data as GetSolutionsBuilder, and only the result info
        /// type differs.
        /// </summary>
        protected override IOperationResultDataInfo BuildData(JsonElement obj)
            => new SolSolutionsResultInfo(Reader.Read<IReadOnlyList<SolSolutionData>>(obj, "solSolutions"));
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public class SolSolutionsByPageBuilder : ResultBuilderBase<ISolSolutionsByPageResult>
    {
        public SolSolutionsByPageBuilder(IOperationResultDataFactory<ISolSolutionsByPageResult> resultDataFactory, ISerializerResolver serializerResolver)
            : base(resultDataFactory, serializerResolver) { }

        /// <summary>
        /// The JSON field read is "solSolutionsByPagev2", so the field name and the builder name
        /// differ.
        /// </summary>
        protected override IOperationResultDataInfo BuildData(JsonElement obj)
            => new SolSolutionsByPageResultInfo(Reader.Read<SolSolutionsByPagePayloadData>(obj, "solSolutionsByPagev2"));
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public class SupRefDesignByIdBuilder : ResultBuilderBase<ISupRefDesignByIdResult>
    {
        public SupRefDesignByIdBuilder(IOperationResultDataFactory<ISupRefDesignByIdResult> resultDataFactory, ISerializerResolver serializerResolver)
            : base(resultDataFactory, serializerResolver) { }

        /// <summary>
        /// Reads the reference design by id into SupRefDesignData, which may be null.
        /// </summary>
        protected override IOperationResultDataInfo BuildData(JsonElement obj)
            => new SupRefDesignByIdResultInfo(Reader.Read<SupRefDesignData>(obj, "supRefDesignById"));
    }

    /// <summary>The SupRefDesignById operation's result data as read from the answer.</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public class SupRefDesignByIdResultInfo : IOperationResultDataInfo
    {
        /// <summary>
        /// Holds the read data as given, which may be null.
        /// </summary>
        public SupRefDesignByIdResultInfo(SupRefDesignData supRefDesignById)
        {
            SupRefDesignById = supRefDesignById;
        }

        public SupRefDesignData SupRefDesignById { get; }

        /// <summary>
        /// Reports no entity ids, so this result refers to no stored entities.
        /// </summary>
        public IReadOnlyCollection<EntityId> EntityIds => global::System.Array.Empty<EntityId>();

        /// <summary>
        /// The version is always 0.
        /// </summary>
        public ulong Version => 0;

        /// <summary>
        /// Ignores the given version and returns a new info holding the same data, so Version stays
        /// 0.
        /// </summary>
        public IOperationResultDataInfo WithVersion(ulong version) => new SupRefDesignByIdResultInfo(SupRefDesignById);
    }
}
