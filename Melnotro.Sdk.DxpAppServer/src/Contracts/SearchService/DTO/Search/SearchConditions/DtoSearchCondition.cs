using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.SearchConditions
{
    /// <summary>
    /// A condition of a search request: a boolean query of conditions, a term (the field has the
    /// value), a wildcard query (the field matches the pattern) or a range. On the wire each
    /// carries its kind in "Type".
    /// </summary>
    [JsonConverter(typeof(DtoSearchConditionConverter))]
    public abstract class DtoSearchCondition
    {
        public abstract string Type { get; }
    }

    /// <summary>
    /// Reads a condition back as the kind that its "Type" names; conditions are written as they are.
    /// </summary>
    internal sealed class DtoSearchConditionConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) => typeof(DtoSearchCondition).IsAssignableFrom(objectType);

        public override bool CanWrite => false;

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) => throw new NotSupportedException();

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            var json = JObject.Load(reader);
            DtoSearchCondition condition;
            switch ((string)json["Type"])
            {
                case DtoSearchConditionBooleanQuery.Kind: condition = new DtoSearchConditionBooleanQuery(); break;
                case DtoSearchConditionTerm.Kind: condition = new DtoSearchConditionTerm(); break;
                case DtoSearchConditionWildcardQuery.Kind: condition = new DtoSearchConditionWildcardQuery(); break;
                case DtoSearchConditionRangeQuery.Kind: condition = new DtoSearchConditionRangeQuery(); break;
                default: throw new JsonSerializationException($"Unknown search condition '{json["Type"]}'.");
            }

            serializer.Populate(json.CreateReader(), condition);
            return condition;
        }
    }
}
