// Stand-in for the StrawberryShake GraphQL client runtime (not served by any registry here): the
// scalar serializers. A serializer is found by its GraphQL type name; it formats a variable's
// value for the request and parses a leaf value of the answer.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace StrawberryShake.Serialization
{
    public static class ScalarNames
    {
        public const string String = "String";
        public const string ID = "ID";
        public const string Boolean = "Boolean";
        public const string Byte = "Byte";
        public const string Short = "Short";
        public const string Int = "Int";
        public const string Long = "Long";
        public const string Float = "Float";
        public const string Decimal = "Decimal";
        public const string URL = "URL";
        public const string Url = "Url";
        public const string UUID = "UUID";
        public const string DateTime = "DateTime";
        public const string Date = "Date";
        public const string ByteArray = "ByteArray";
        public const string TimeSpan = "TimeSpan";
        public const string JSON = "JSON";
    }

    public interface ISerializer
    {
        string TypeName { get; }
    }

    public interface IInputValueFormatter : ISerializer
    {
        object Format(object runtimeValue);
    }

    public interface ILeafValueParser<in TSerialized, out TRuntime> : ISerializer
    {
        TRuntime Parse(TSerialized serializedValue);
    }

    public interface ISerializerResolver
    {
        IInputValueFormatter GetInputValueFormatter(string typeName);
        ILeafValueParser<TSerialized, TRuntime> GetLeafValueParser<TSerialized, TRuntime>(string typeName);
    }

    /// <summary>Finds serializers by type name; of two with one name, the first given wins.</summary>
    public class SerializerResolver : ISerializerResolver
    {
        private readonly Dictionary<string, ISerializer> _serializers = new Dictionary<string, ISerializer>();

        public SerializerResolver(IEnumerable<ISerializer> serializers)
        {
            foreach (var serializer in serializers ?? throw new ArgumentNullException(nameof(serializers)))
            {
                if (!_serializers.ContainsKey(serializer.TypeName))
                    _serializers.Add(serializer.TypeName, serializer);
            }
        }

        public IInputValueFormatter GetInputValueFormatter(string typeName)
            => Get(typeName) as IInputValueFormatter
               ?? throw new ArgumentException($"The serializer of {typeName} formats no input values.");

        public ILeafValueParser<TSerialized, TRuntime> GetLeafValueParser<TSerialized, TRuntime>(string typeName)
            => Get(typeName) as ILeafValueParser<TSerialized, TRuntime>
               ?? throw new ArgumentException($"The serializer of {typeName} parses no {typeof(TSerialized).Name} into {typeof(TRuntime).Name}.");

        private ISerializer Get(string typeName)
            => _serializers.TryGetValue(typeName, out var serializer) ? serializer
               : throw new ArgumentException($"There is no serializer for {typeName}.");
    }

    /// <summary>A scalar whose answer value and variable value have each one type.</summary>
    public abstract class ScalarSerializer<TSerialized, TRuntime> : IInputValueFormatter, ILeafValueParser<TSerialized, TRuntime>
    {
        protected ScalarSerializer(string typeName) => TypeName = typeName;

        public string TypeName { get; }

        public abstract TRuntime Parse(TSerialized serializedValue);

        public object Format(object runtimeValue)
            => runtimeValue is null ? null
               : runtimeValue is TRuntime value ? Format(value)
               : throw new GraphQLClientException($"{TypeName} cannot format a {runtimeValue.GetType().Name}.");

        protected abstract object Format(TRuntime runtimeValue);
    }

    /// <summary>A scalar whose answer value is its runtime value, as JSON holds it.</summary>
    public abstract class SameTypeSerializer<T> : ScalarSerializer<T, T>
    {
        protected SameTypeSerializer(string typeName) : base(typeName) { }
        public override T Parse(T serializedValue) => serializedValue;
        protected override object Format(T runtimeValue) => runtimeValue;
    }

    public class StringSerializer : SameTypeSerializer<string>
    {
        public StringSerializer(string typeName = ScalarNames.String) : base(typeName) { }
    }

    public class IdSerializer : SameTypeSerializer<string>
    {
        public IdSerializer(string typeName = ScalarNames.ID) : base(typeName) { }
    }

    public class BooleanSerializer : SameTypeSerializer<bool>
    {
        public BooleanSerializer(string typeName = ScalarNames.Boolean) : base(typeName) { }
    }

    public class ByteSerializer : SameTypeSerializer<byte>
    {
        public ByteSerializer(string typeName = ScalarNames.Byte) : base(typeName) { }
    }

    public class ShortSerializer : SameTypeSerializer<short>
    {
        public ShortSerializer(string typeName = ScalarNames.Short) : base(typeName) { }
    }

    public class IntSerializer : SameTypeSerializer<int>
    {
        public IntSerializer(string typeName = ScalarNames.Int) : base(typeName) { }
    }

    public class LongSerializer : SameTypeSerializer<long>
    {
        public LongSerializer(string typeName = ScalarNames.Long) : base(typeName) { }
    }

    public class FloatSerializer : SameTypeSerializer<double>
    {
        public FloatSerializer(string typeName = ScalarNames.Float) : base(typeName) { }
    }

    public class DecimalSerializer : SameTypeSerializer<decimal>
    {
        public DecimalSerializer(string typeName = ScalarNames.Decimal) : base(typeName) { }
    }

    public class UrlSerializer : ScalarSerializer<string, Uri>
    {
        public UrlSerializer(string typeName = ScalarNames.Url) : base(typeName) { }
        public override Uri Parse(string serializedValue) => new Uri(serializedValue, UriKind.RelativeOrAbsolute);
        protected override object Format(Uri runtimeValue) => runtimeValue.ToString();
    }

    public class UUIDSerializer : ScalarSerializer<string, Guid>
    {
        public UUIDSerializer(string typeName = ScalarNames.UUID) : base(typeName) { }
        public override Guid Parse(string serializedValue) => Guid.Parse(serializedValue);
        protected override object Format(Guid runtimeValue) => runtimeValue.ToString("D");
    }

    public class DateTimeSerializer : ScalarSerializer<string, DateTimeOffset>
    {
        public DateTimeSerializer(string typeName = ScalarNames.DateTime) : base(typeName) { }
        public override DateTimeOffset Parse(string serializedValue)
            => DateTimeOffset.Parse(serializedValue, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal);
        protected override object Format(DateTimeOffset runtimeValue) => runtimeValue.ToString("yyyy-MM-ddTHH:mm:ss.fffzzz", CultureInfo.InvariantCulture);
    }

    public class DateSerializer : ScalarSerializer<string, DateTime>
    {
        public DateSerializer(string typeName = ScalarNames.Date) : base(typeName) { }
        public override DateTime Parse(string serializedValue)
            => DateTime.ParseExact(serializedValue, "yyyy-MM-dd", CultureInfo.InvariantCulture);
        protected override object Format(DateTime runtimeValue) => runtimeValue.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
    }

    public class ByteArraySerializer : ScalarSerializer<string, byte[]>
    {
        public ByteArraySerializer(string typeName = ScalarNames.ByteArray) : base(typeName) { }
        public override byte[] Parse(string serializedValue) => Convert.FromBase64String(serializedValue);
        protected override object Format(byte[] runtimeValue) => Convert.ToBase64String(runtimeValue);
    }

    public class TimeSpanSerializer : ScalarSerializer<string, TimeSpan>
    {
        public TimeSpanSerializer(string typeName = ScalarNames.TimeSpan) : base(typeName) { }
        public override TimeSpan Parse(string serializedValue) => System.Xml.XmlConvert.ToTimeSpan(serializedValue);
        protected override object Format(TimeSpan runtimeValue) => System.Xml.XmlConvert.ToString(runtimeValue);
    }

    /// <summary>A JSON scalar: the answer's element as it stands.</summary>
    public class JsonSerializer : ScalarSerializer<System.Text.Json.JsonElement, System.Text.Json.JsonDocument>
    {
        public JsonSerializer(string typeName = ScalarNames.JSON) : base(typeName) { }
        public override System.Text.Json.JsonDocument Parse(System.Text.Json.JsonElement serializedValue)
            => System.Text.Json.JsonDocument.Parse(serializedValue.GetRawText());
        protected override object Format(System.Text.Json.JsonDocument runtimeValue) => runtimeValue.RootElement.GetRawText();
    }
}

namespace StrawberryShake.Json
{
    /// <summary>Merges deferred parts into an answer; the operations here defer nothing, so no executor asks it.</summary>
    public sealed class JsonResultPatcher : IResultPatcher<System.Text.Json.JsonDocument> { }
}
