/*
 * Caches exported Document objects as JSON files in a folder under the system temp path, keyed by
 * document id. Put stamps a document with its source file's last write time, a model version and a
 * compiled flag before writing it. Get reads the file back and returns it only when all three
 * stamps still match; otherwise it returns null. The two nested converters let Get rebuild
 * polymorphic WiringObject and GraphicalObject members from their "type" field. A static
 * constructor deletes cache files left untouched for seven days the first time the class is used.
 */
using ExportProject.PCB.Dto;
using ExportProject.Sch.Dto.WiringObjects;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Linq;
using ExportProject.Sch.Dto.DrawingObjects;
using ExportProject.Sch.Dto.DirectiveObjects.Dto;

namespace ExportProject.Utils
{
    internal class JsonCache
    {
        /// <summary>
        /// Base for read-only converters: a subclass picks the concrete instance from the JSON
        /// object, and the serializer then fills in its properties.
        /// </summary>
        public abstract class CustomJsonConverter<T> : JsonConverter
        {
            protected abstract T Create(Type objectType, JObject jsonObject);

            public override bool CanConvert(Type objectType)
            {
                return typeof(T).IsAssignableFrom(objectType);
            }

            /// <summary>
            /// The object is loaded whole so that Create can inspect its "type" field before any
            /// property is read. Populate then reads the same JObject through a fresh reader into
            /// the chosen instance.
            /// </summary>
            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                JObject jsonObject = JObject.Load(reader);
                T target = Create(objectType, jsonObject);
                serializer.Populate(jsonObject.CreateReader(), target);
                return target;
            }

            /// <summary>
            /// Writing is not supported. Put serializes without registering these converters.
            /// </summary>
            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Maps a "type" value such as "busEntry" or "net" to the matching wiring DTO. An unlisted
        /// value makes Create return null.
        /// </summary>
        public class WiringObjectConverter : CustomJsonConverter<WiringObject>
        {
            protected override WiringObject Create(Type objectType, JObject jsonObject)
            {
                switch (jsonObject["type"].ToString())
                {
                    case "busEntry":
                        return new BusEntry();
                    case "crossSheetConnector":
                        return new CrossSheetConnector();
                    case "harnessConnector":
                        return new HarnessConnector();
                    case "harnessEntry":
                        return new HarnessEntry();
                    case "manualJunction":
                        return new ManualJunction();
                    case "net":
                        return new Sch.Dto.WiringObjects.Net();
                    case "port":
                        return new Port();
                    case "powerObject":
                        return new PowerObject();
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Applies the same mapping to drawing and directive DTOs, covering the listed type
        /// strings. An unlisted value makes Create return null.
        /// </summary>
        public class GraphicalObjectConverter : CustomJsonConverter<GraphicalObject>
        {
            protected override GraphicalObject Create(Type objectType, JObject jsonObject)
            {
                switch (jsonObject["type"].ToString())
                {
                    case "arc":
                        return new Sch.Dto.DrawingObjects.Arc();
                    case "blanket":
                        return new Blanket();
                    case "bezier":
                        return new Bezier();
                    case "bbox":
                        return new BoundingBox();
                    case "compileMask":
                        return new CompileMask();
                    case "ellipse":
                        return new Ellipse();
                    case "designator":
                        return new Designator();
                    case "hyperlink":
                        return new Hyperlink();
                    case "image":
                        return new Image();
                    case "label":
                        return new Label();
                    case "line":
                        return new Line();
                    case "noErc":
                        return new NoErc();
                    case "note":
                        return new Note();
                    case "parameter":
                        return new Parameter();
                    case "parameterSet":
                        return new ParameterSet();
                    case "pie":
                        return new Pie();
                    case "pinLabel":
                        return new Sch.Dto.PinLabel();
                    case "polygon":
                        return new Sch.Dto.DrawingObjects.Polygon();
                    case "polyline":
                        return new Polyline();
                    case "probe":
                        return new Probe();
                    case "rectangle":
                        return new Rectangle();
                    case "roundRectangle":
                        return new RoundRectangle();
                    case "textFrame":
                        return new TextFrame();
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// A fixed subfolder of the current user's temp folder. The path is rebuilt on each read.
        /// </summary>
        private static string CachePath
        {
            get
            {
                return Path.Combine(Path.GetTempPath(), "WebReview_temp");
            }
        }

        /// <summary>
        /// Runs once, before the first use of JsonCache. Any failure, such as a file in use, is
        /// logged at debug level and swallowed, so type initialization does not fail.
        /// </summary>
        static JsonCache()
        {
            try
            {
                if (Directory.Exists(CachePath))
                {
                    DateTime cutoff = DateTime.UtcNow.AddDays(-7);

                    foreach (string path in Directory.EnumerateFiles(CachePath))
                    {
                        // A file is kept if either its last access or its last write falls within
                        // the past seven days. It is deleted only when the later of the two is
                        // older than the cutoff.
                        if (new[] { File.GetLastAccessTimeUtc(path), File.GetLastWriteTimeUtc(path) }.Max() < cutoff)
                        {
                            File.Delete(path);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Debug(exception, "Log cache initialization");
            }
        }

        /// <summary>
        /// Returns the cached document for documentId, or null when there is no file, the stamps do
        /// not match, or anything throws.
        /// </summary>
        public T Get<T>(string filePath, string documentId, int modelVersion, bool compiled) where T : Document
        {
            try
            {
                // Creating the folder here also readies it for a later Put, which writes into the
                // folder without creating it.
                Directory.CreateDirectory(CachePath);
                string filename = Path.Combine(CachePath, documentId);

                if (File.Exists(filename))
                {
                    // Null-valued JSON properties are skipped, so the DTO keeps its own defaults.
                    // The two converters resolve the polymorphic members.
                    JsonSerializerSettings settings =
                        new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };

                    settings.Converters.Add(new WiringObjectConverter());
                    settings.Converters.Add(new GraphicalObjectConverter());

                    T deserialized =
                        JsonConvert.DeserializeObject<T>(File.ReadAllText(filename), settings);

                    // The entry counts as current only if the file at filePath still has the last
                    // write time Put stored, and the model version and compiled flag equal the
                    // requested ones. A file edited after caching, or a different version, falls
                    // through to null.
                    if (deserialized.ModificationTime == File.GetLastWriteTimeUtc(filePath) && deserialized.ModelVersion == modelVersion && deserialized.Compiled == compiled)
                    {
                        return deserialized;
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Debug(exception, $"Problem with getting document ({documentId}) from cache");
                return null;
            }
            return null;
        }

        public bool Put<T>(string filePath, string documentId, T document, int modelVersion, bool compiled) where T : Document
        {
            try
            {
                // These stamps are written into the document object itself before serialization,
                // so the caller's instance is changed too. Get later compares against them.
                document.ModificationTime = File.GetLastWriteTimeUtc(filePath);
                document.ModelVersion = modelVersion;
                document.Compiled = compiled;

                File.WriteAllText(Path.Combine(CachePath, documentId), JsonConvert.SerializeObject(document, Formatting.None));
            }
            catch (Exception exception)
            {
                // Failures to stamp or write are logged and reported as false rather than thrown.
                Logger.Debug(exception, $"Problem with adding document ({document.Name}) to cache");
                return false;
            }
            return true;
        }
    }
}
