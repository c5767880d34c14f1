using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.Processed;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.SectionKeys;
using SIAnalyzer.DataModel.Objects;
using SIAnalyzer.DataModel.SimulationResultsProcessing;
using SIAnalyzer.DataModel.SimulationResultsProcessing.Interfaces;
using SIAnalyzer.Engine.Keysight.SectionKeys;
using SIAnalyzer.Repositories;

// The converters a saved SI analyzer document is read with (no file of this part held them; written
// from their callers). The document is saved without type names: what a file keeps under an
// interface or a base class is told by the members it was saved with. They only read: a document
// is written by the plain serializer.
namespace SIAnalyzer.Serialization
{
    /// <summary>
    /// A converter that reads one kind of object, told from its JSON object.
    /// </summary>
    internal abstract class ReadOnlyJsonConverter : JsonConverter
    {
        public override bool CanWrite => false;

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) => throw new NotSupportedException();

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            return reader.TokenType == JsonToken.Null ? null : Read(JObject.Load(reader), serializer);
        }

        protected abstract object Read(JObject json, JsonSerializer serializer);

        protected static JToken Get(JObject json, string name) => json.GetValue(name, StringComparison.OrdinalIgnoreCase);

        protected static bool Has(JObject json, string name) => Get(json, name) is { Type: not JTokenType.Null };
    }

    /// <summary>
    /// The document: made by its constructor with the specifications provider this repository holds
    /// (a file has none), its other arguments and then its other members read from the file.
    /// </summary>
    internal class SiaDocumentConverter(SpecificationsProvider specificationsProvider) : ReadOnlyJsonConverter
    {
        public override bool CanConvert(Type objectType) => objectType == typeof(SIADocument);

        protected override object Read(JObject json, JsonSerializer serializer)
        {
            var constructor = typeof(SIADocument).GetConstructors(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                .Single(c => c.IsDefined(typeof(JsonConstructorAttribute)));
            var arguments = constructor.GetParameters().Select(p =>
            {
                if (p.ParameterType == typeof(SpecificationsProvider))
                {
                    return specificationsProvider;
                }
                var value = Get(json, p.Name);
                json.Remove(((JProperty)value?.Parent)?.Name ?? p.Name);
                return value == null || value.Type == JTokenType.Null
                    ? (p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null)
                    : value.ToObject(p.ParameterType, serializer);
            }).ToArray();
            var document = (SIADocument)constructor.Invoke(arguments);
            using (var rest = json.CreateReader())
            {
                serializer.Populate(rest, document);
            }
            return document;
        }
    }

    /// <summary>
    /// A net's item, told by the id it keeps: a pad's, a via's, a track's or an arc's.
    /// </summary>
    internal class NetItemDataModelJsonConverter : ReadOnlyJsonConverter
    {
        public override bool CanConvert(Type objectType) => objectType == typeof(INetItemDataModel) || objectType == typeof(NetItemDataModel);

        protected override object Read(JObject json, JsonSerializer serializer)
        {
            var type = Has(json, "PadId") ? typeof(NetPadItemDataModel)
                : Has(json, "ViaId") ? typeof(NetViaItemDataModel)
                : Has(json, "ArcId") ? typeof(NetArcItemDataModel)
                : typeof(NetTrackItemDataModel);
            return json.ToObject(type, serializer);
        }
    }

    /// <summary>
    /// A probe: a differential pair's (two points) or a single net's.
    /// </summary>
    internal class ProbeJsonConverter : ReadOnlyJsonConverter
    {
        public override bool CanConvert(Type objectType) => objectType == typeof(IProbe) || objectType == typeof(IProbeInternal);

        protected override object Read(JObject json, JsonSerializer serializer)
        {
            return json.ToObject(Has(json, "X0") ? typeof(DiffProbe) : typeof(SingleProbe), serializer);
        }
    }

    /// <summary>
    /// An impedance result kept under its interface: read as the impedance result.
    /// </summary>
    internal class ObsoleteImpedanceResultConverter : ReadOnlyJsonConverter
    {
        public override bool CanConvert(Type objectType) => objectType == typeof(IImpedanceResultInternal);

        protected override object Read(JObject json, JsonSerializer serializer) => json.ToObject<ImpedanceResult>(serializer);
    }

    /// <summary>
    /// A delay result kept under its interface: read as the delay result.
    /// </summary>
    internal class ObsoleteDelayResultConverter : ReadOnlyJsonConverter
    {
        public override bool CanConvert(Type objectType) => objectType == typeof(IDelayResultInternal);

        protected override object Read(JObject json, JsonSerializer serializer) => json.ToObject<DelayResult>(serializer);
    }

    /// <summary>
    /// A section's key: a via sub-section's (its number), a coupled line's (which of its lines) or a
    /// plain one.
    /// </summary>
    internal class ResultSectionKeyConverter : ReadOnlyJsonConverter
    {
        public override bool CanConvert(Type objectType) => objectType == typeof(IResultSectionKey);

        protected override object Read(JObject json, JsonSerializer serializer)
        {
            var type = Has(json, "ViaSubSectionNumber") ? typeof(ResultSectionKeyViaSub)
                : Has(json, "IsNegativeDiffLine") ? typeof(ResultSectionKeyCoupled)
                : typeof(ResultSectionKeyBase);
            return json.ToObject(type, serializer);
        }
    }

    /// <summary>
    /// An element of a processed transmission line: a stacked via (its stacked sections), a via (its
    /// sub-sections) or a line's or pad's element.
    /// </summary>
    internal class ProcessedTransmissionLineElementConverter : ReadOnlyJsonConverter
    {
        public override bool CanConvert(Type objectType) => objectType == typeof(ProcessedTransmissionLineElement);

        protected override object Read(JObject json, JsonSerializer serializer)
        {
            T Value<T>(string name) => Get(json, name) is { } token ? token.ToObject<T>(serializer) : default;
            var netId = Value<string>("NetId");
            var name = Value<string>("Name");
            var itemType = Value<Contracts.DataModel.Enums.NetItemType>("ItemType");
            var layerName = Value<string>("LayerName");
            var layerIndex = Value<int>("LayerIndex");
            var key = Value<IResultSectionKey>("ResultSectionKey");
            if (!Has(json, "SubSectionKeys"))
            {
                return new ProcessedTransmissionLineElement(netId, name, itemType, layerName, layerIndex, key);
            }
            var subSectionKeys = Value<List<IResultSectionKey>>("SubSectionKeys");
            return Has(json, "StackedViaSections")
                ? new ProcessedTransmissionLineStackedViaElement(netId, name, itemType, layerName, layerIndex, Value<string>("LayerHighName"),
                    Value<int>("LayerHighIndex"), Value<string>("ViaTypeString"), key, subSectionKeys, Value<List<IResultSectionKey>>("StackedViaSections"))
                : new ProcessedTransmissionLineViaElement(netId, name, itemType, layerName, layerIndex, Value<string>("LayerHighName"),
                    Value<int>("LayerHighIndex"), Value<string>("ViaTypeString"), key, subSectionKeys);
        }
    }
}
