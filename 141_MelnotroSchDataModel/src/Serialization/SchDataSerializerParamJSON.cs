using System.Collections.Generic;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Serialization;

/// <summary>
/// The records of the ASCII parameter format kept as JSON: an array with one object per record,
/// holding the record's names and values as strings in record order. Reading turns the objects
/// back into records, so every read and write follows the ASCII parameter serializer.
/// </summary>
public class SchDataSerializerParamJSON : SchDataSerializerParamAscii
{
    private readonly string jsonFileName;

    /// <summary>
    /// An empty file name keeps the base constructor from loading; loading is repeated here once
    /// the file name is set.
    /// </summary>
    public SchDataSerializerParamJSON(string file, int openMode) : base(string.Empty, openMode)
    {
        jsonFileName = file;
        if (openMode == OpenModeRead && !string.IsNullOrEmpty(file))
        {
            LoadAsANSI();
        }
    }

    public override TSerializerType GetSerializerType() => TSerializerType.eSerializeParamJSON;

    protected override byte[] ReadFile()
    {
        using var stream = new MemoryStream();
        using (var reader = new JsonTextReader(new StreamReader(jsonFileName, Encoding.UTF8)))
        {
            var order = new List<string>();
            var values = new Dictionary<string, string>();
            string name = null;
            while (reader.Read())
            {
                switch (reader.TokenType)
                {
                    case JsonToken.StartObject:
                        order.Clear();
                        values.Clear();
                        break;
                    case JsonToken.PropertyName:
                        name = (string)reader.Value;
                        break;
                    case JsonToken.String:
                        if (!values.ContainsKey(name))
                            order.Add(name);
                        values[name] = (string)reader.Value;
                        break;
                    case JsonToken.EndObject:
                        var record = new ParamList(order, values, false).ToRawString(false, false, true);
                        stream.Write(record, 0, record.Length);
                        stream.WriteByte(13);
                        stream.WriteByte(10);
                        break;
                }
            }
        }
        return stream.Length == 0 ? null : stream.ToArray();
    }

    /// <summary>
    /// The records arrive as the ASCII lines (CRLF after each, "|>" before a CRLF that continues
    /// the record).
    /// </summary>
    protected override void SaveFile(MemoryStream stream)
    {
        var data = stream.ToArray();
        using var writer = new JsonTextWriter(new StreamWriter(jsonFileName, false, new UTF8Encoding(false))) { Formatting = Formatting.Indented };
        writer.WriteStartArray();
        var line = new MemoryStream();
        for (int index = 0; index < data.Length; index++)
        {
            if (data[index] != 13 || index + 1 >= data.Length || data[index + 1] != 10)
            {
                line.WriteByte(data[index]);
                continue;
            }
            index++;
            var bytes = line.ToArray();
            if (bytes.Length >= 2 && bytes[bytes.Length - 2] == '|' && bytes[bytes.Length - 1] == '>')
            {
                line.SetLength(bytes.Length - 2);
                continue;
            }
            line.WriteByte(0);
            var record = new ParamList(line.ToArray(), (int)line.Length, false);
            writer.WriteStartObject();
            record.ForEach((name, value) =>
            {
                writer.WritePropertyName(name);
                writer.WriteValue(value);
            });
            writer.WriteEndObject();
            line.SetLength(0);
        }
        writer.WriteEndArray();
    }
}
