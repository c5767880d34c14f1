/*
 * Reads a JSON changes report back into difference objects. Deserialize tries the whole text first
 * as a ChangesReport and then as a list of ComparisonObject, returning whichever succeeds, or
 * null. A private converter picks the concrete ComparisonObject subtype from the keys present in
 * each JSON object. The GetObjectDifference overloads then rebuild an ObjectDifference tree. The
 * report or list becomes a root whose single "Items" collection holds one ObjectDifference per
 * comparison object, and each object's changed properties and own Items recurse the same way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TeldeZa.Contracts.Differences;
using TeldeZa.Helpers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TeldeZa.Serialization
{
    class ReportDeserializer
    {
        private class ComparisonObjectConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType)
            {
                // ChangedNet is excluded, so Json.NET deserializes it with its default contract
                // instead of through this converter.
                return typeof(ComparisonObject).IsAssignableFrom(objectType)
                    && !objectType.Equals(typeof(ChangedNet));
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                JObject item = JObject.Load(reader);

                ComparisonObject result;
                // Keys are tested in a fixed order and the first match wins: an object with both
                // Designator and Value becomes a PartChangedObject, and one with none of the
                // marker keys becomes a plain ComparisonObject.
                if (item["Designator"] != null)
                {
                    result = new PartChangedObject();
                }
                else if (item["Value"] != null)
                {
                    result = new ParameterChangedObject();
                }
                else if (item["OwnerId"] != null)
                {
                    result = new NetItemChangedObject();
                }
                else if (item["ChangedProperties"] != null || item["ChangesGroups"] != null)
                {
                    result = new ChangedObject();
                }
                else
                {
                    result = new ComparisonObject();
                }

                // Populate fills the already chosen instance from a fresh reader over the buffered
                // JObject; nested ComparisonObject members pass through this converter again.
                serializer.Populate(item.CreateReader(), result);

                return result;
            }

            /// <summary>
            /// The converter is read-only: Json.NET uses default writing, so WriteJson is not
            /// reached through it.
            /// </summary>
            public override bool CanWrite => false;

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                throw new NotSupportedException();
            }
        }

        public static object Deserialize(string json)
        {
            var jToken = JToken.Parse(json);
            var serializer = new JsonSerializer();
            serializer.Converters.Add(new ComparisonObjectConverter());
            // Unknown members make deserialization throw, which is what makes the ChangesReport
            // attempt fail for JSON that is not a report, so it falls through to the next attempt.
            serializer.MissingMemberHandling = MissingMemberHandling.Error;

            ChangesReport changesReport = null;
            try
            {
                changesReport = jToken.ToObject<ChangesReport>(serializer);
            }
            catch (Exception ex)
            {
                // Exception here means it was not ChangesReport
            }

            // Falls back to the list form only when the report attempt threw or produced null.
            if (changesReport != null)
            {
                return changesReport;
            }

            List<ComparisonObject> objects = null;
            try
            {
                objects = jToken.ToObject<List<ComparisonObject>>(serializer);
            }
            catch (Exception ex)
            {
                // Exception here means it was not a list of comparison objects
            }

            // Null when the JSON matched neither shape; callers must handle that.
            return objects;
        }

        public static ObjectDifference GetObjectDifference(ChangesReport changesReport)
        {
            // Only the first physical document is used, and any null link in the chain yields
            // null.
            var documentChanges = changesReport?.PhysicalChanges?.Documents?.FirstOrDefault();
            var comparisonObjects = documentChanges?.Items?.ToList();
            return GetObjectDifference(comparisonObjects, documentChanges?.Metadata);
        }

        public static ObjectDifference GetObjectDifference(IList<ComparisonObject> comparisonObjects, string metadata)
        {
            if (comparisonObjects == null)
            {
                return null;
            }

            // The root is a synthetic Updated object with a new random GUID handle on every call,
            // so two reads of the same report get different root handles.
            var result = new ObjectDifference(name: "Comparison result", displayText: null, handle: Guid.NewGuid().ToString(), objectGroup: null, objectKind: null, changesKind: RT_Comparison.Interfaces.TCMP_ChangesKind.Updated)
            {
                PropertyDifferences =
                {
                    GetCollectionPropertyDifference(comparisonObjects)
                },
                Metadata = metadata
            };

            return result;
        }

        public static ObjectDifference GetObjectDifference(ComparisonObject comparisonObject)
        {
            // Rebuilds the handle that PhysicalReportSerializer split: DocumentId "D1" and
            // ObjectHandle "H7" give D1\H7, while a blank or whitespace DocumentId leaves just
            // "H7".
            var handle = string.IsNullOrWhiteSpace(comparisonObject.DocumentId)
                ? comparisonObject.ObjectHandle
                : comparisonObject.DocumentId + @"\" + comparisonObject.ObjectHandle;

            var result = new ObjectDifference(
                name: comparisonObject.Name,
                displayText: comparisonObject.DisplayText,
                handle: handle,
                objectGroup: comparisonObject.ObjectGroup,
                objectKind: comparisonObject.ObjectKind,
                changesKind: DiffHelper.GetChangesKind(comparisonObject.ModificationKind))
            {
                Id = comparisonObject.ChangeId,
                ObjectId = comparisonObject.ObjectId,
            };

            // Mirrors the writer: a ChangedObject restores its property differences, and any other
            // object restores its plain property values.
            if (comparisonObject is ChangedObject changedObject)
            {
                if (changedObject.ChangedProperties != null)
                {
                    result.PropertyDifferences.AddRange(GetPropertyDifferences(changedObject.ChangedProperties));
                }
            }
            else
            {
                if (comparisonObject.Properties != null)
                {
                    result.PropertyValues.AddRange(comparisonObject.Properties.Select(p => new Contracts.Differences.PropertyValue(p.PropertyName, null, p.Value, p.Metadata)));
                }
            }

            result.Primitives_Base = comparisonObject.Primitives_Base;
            result.Primitives_Target = comparisonObject.Primitives_Target;
            result.LayerId_Base = comparisonObject.LayerId_Base;
            result.LayerId_Target = comparisonObject.LayerId_Target;
            result.NetName_Base = comparisonObject.NetName_Base;
            result.NetName_Target = comparisonObject.NetName_Target;
            result.Metadata = comparisonObject.Metadata;
            
            // We should treat Items as special sub-objects
            if (comparisonObject.Items != null)
            {
                // Child items are attached as one extra collection difference, recursing through
                // GetObjectDifference for each child.
                result.PropertyDifferences.Add(GetCollectionPropertyDifference(comparisonObject.Items));
            }
            
            return result;
        }

        private static IEnumerable<PropertyDifference> GetPropertyDifferences(IList<ChangedProperty> changedProperties)
        {
            foreach (var prop in changedProperties)
            {
                // A ChangedProperty with nested Changes becomes an object difference built
                // recursively; otherwise it becomes a simple old/new value difference with its
                // metadata.
                if (prop.Changes != null)
                {
                    yield return new ObjectPropertyDifference(prop.PropertyName, null, GetObjectDifference(prop.Changes));
                }
                else
                {
                    yield return new SimplePropertyDifference(prop.PropertyName, null, prop.OldValue, prop.NewValue, prop.OldMetadata, prop.NewMetadata);
                }
            }
        }

        private static IEnumerable<PropertyDifference> GetPropertyDifferences(IList<ComparisonObject> comparisonObjects)
        {
            foreach (var comparisonObject in comparisonObjects)
            {
                yield return new ObjectPropertyDifference(comparisonObject.Name, comparisonObject.DisplayText, GetObjectDifference(comparisonObject));
            }
        }

        private static CollectionPropertyDifference GetCollectionPropertyDifference(IList<ComparisonObject> comparisonObjects)
        {
            // Every element produced by GetPropertyDifferences(IList<ComparisonObject>) is an
            // ObjectPropertyDifference, so each comparison object is added as one item, in list
            // order.
            var result = new CollectionPropertyDifference("Items", null);
            var propertyDifferences = GetPropertyDifferences(comparisonObjects);
            foreach (var p in propertyDifferences)
            {
                if (p is ObjectPropertyDifference comparisonObjectDifference)
                {
                    result.AddItem(comparisonObjectDifference.ObjectDifference);
                }
            }
            return result;
        }
    }
}
