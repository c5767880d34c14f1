/*
 * Converts the comparison engine's physical change report into serializable contract objects, with
 * paths made relative to a base path. Serialize walks each document's changes. GetObject turns
 * each object difference into a ChangedObject when it was updated, or into a ComparisonObject
 * carrying its full property values otherwise. Nested data is reached by mutual recursion:
 * GetItems flattens collection differences into child objects, and GetProperties sends
 * object-valued property differences back through GetObject. The document ID and object handle are
 * split out of the combined handle, the reverse of the join done when a report is read back.
 */
using TeldeZa.Contracts.Differences;
using TeldeZa.Helpers;
using RT_Comparison.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace TeldeZa.Serialization
{
    class PhysicalReportSerializer : ReportSerializer
    {
        /// <summary>
        /// Keeps change IDs out of the output: GetObject writes 0 for ChangeId while this is false.
        /// </summary>
        private const bool WriteChangeId = false;

        public static PhysicalChangesReport Serialize(ICMP_ProjectChanges report, string basePath)
        {
            // A null report serializes to null rather than to an empty report, so the
            // PhysicalChanges of the combined report can be null.
            if (report == null)
                return null;

            return new PhysicalChangesReport
            {
                BaseProject = GetRelativePath(basePath, report.GetBaseProjectPath()),
                Project = GetRelativePath(basePath, report.GetProjectPath()),
                Documents = GetDocuments(report, basePath).ToArray()
            };
        }

        private static IEnumerable<DocumentChanges> GetDocuments(ICMP_ProjectChanges report, string basePath)
        {
            for (int i = 0; i < report.GetDocumentsChangesCount(); i++)
            {
                var documentChanges = report.GetDocumentsChanges(i);
                // Documents whose changes carry no difference object are left out entirely, so the
                // Documents array can be shorter than the report's document count.
                if (documentChanges.GetDifferences() == null)
                {
                    continue;
                }

                yield return GetDocument(documentChanges, basePath);
            }
        }

        private static DocumentChanges GetDocument(ICMP_DocumentChanges documentChanges, string basePath)
        {
            // The cast assumes the engine's differences object is an ObjectDifference; any other
            // type throws InvalidCastException here.
            var differences = (ObjectDifference)documentChanges.GetDifferences();

            var result = new DocumentChanges
            {
                BaseDocument = GetRelativePath(basePath, documentChanges.GetBaseDocumentPath()),
                Document = GetRelativePath(basePath, documentChanges.GetDocumentPath()),
                Id = documentChanges.GetDocumentId(),
                ChangedProperties = CommonHelper.ToArray(GetProperties(differences), true),
                Metadata = differences.Metadata,
                Items = GetItems(differences)?.ToArray()
            };

            // Outputs are filled after the initializer using the GetOutputs and GetRelativePath
            // helpers inherited from ReportSerializer.
            result.Outputs = GetOutputs(documentChanges, basePath).ToArray();

            return result;
        }

        private static IEnumerable<ComparisonObject> GetItems(ObjectDifference objectDifference)
        {
            if (objectDifference == null)
            {
                return null;
            }

            // Only collection-type property differences contribute items; the children of every
            // such collection are concatenated into one sequence and lazily mapped through
            // GetObject.
            return objectDifference.PropertyDifferences.OfType<CollectionPropertyDifference>()
                .SelectMany(p => p.Items)
                .Select(i => GetObject(i));
        }

        private static ComparisonObject GetObject(ObjectDifference objectDifference)
        {
            ComparisonObject result;
            // Only Updated objects list changed properties; every other changes kind records the
            // object's full property values instead.
            if (objectDifference.ChangesKind == TCMP_ChangesKind.Updated)
            {
                result = new ChangedObject
                {
                    ChangedProperties = CommonHelper.ToArray(GetProperties(objectDifference), true)
                };
            }
            else
            {
                result = new ComparisonObject
                {
                    Properties = CommonHelper.ToArray(GetPropertyValues(objectDifference), true)
                };
            }

            // The combined handle is split into document ID and object handle; ReportDeserializer
            // rebuilds it as DocumentId, a backslash, then ObjectHandle.
            EdpHelper.SplitHandle(objectDifference.Handle, out var documentId, out var objectHandle);

            result.DocumentId = documentId;
            result.ObjectHandle = objectHandle;
            result.ObjectId = objectDifference.ObjectId;
            result.ChangeId = WriteChangeId ? (uint)objectDifference.Id : 0u;

            result.Primitives_Base = objectDifference.Primitives_Base;
            result.Primitives_Target = objectDifference.Primitives_Target;
            result.LayerId_Base = objectDifference.LayerId_Base;
            result.LayerId_Target = objectDifference.LayerId_Target;
            result.NetName_Base = objectDifference.NetName_Base;
            result.NetName_Target = objectDifference.NetName_Target;
            result.NetHandle_Base = objectDifference.NetHandle_Base;
            result.NetHandle_Target = objectDifference.NetHandle_Target;
            result.DisplayText = objectDifference.DisplayText;
            result.Name = objectDifference.Name;
            result.ObjectValue = objectDifference.ObjectValue;
            result.ObjectGroup = objectDifference.ObjectGroup;
            result.ObjectKind = objectDifference.ObjectKind;
            result.ModificationKind = objectDifference.ChangesKind.ToString();
            result.Metadata = objectDifference.Metadata;
            result.ApplyPriority = objectDifference.ApplyPriority;
            // Recursing through GetItems serializes collection children at any depth.
            result.Items = CommonHelper.ToArray(GetItems(objectDifference), true);

            return result;
        }

        private static IEnumerable<ChangedProperty> GetProperties(ObjectDifference objectDifference)
        {
            // CollectionPropertyDifference entries are not yielded here; GetItems reports their
            // children as Items instead.
            foreach (var difference in objectDifference.PropertyDifferences)
            {
                if (difference is SimplePropertyDifference simpleDifference)
                {
                    yield return GetProperty(simpleDifference);
                }
                else if (difference is ObjectPropertyDifference objectPropertyDifference)
                {
                    yield return GetProperty(objectPropertyDifference);
                }
            }
        }

        private static ChangedProperty GetProperty(SimplePropertyDifference propertyDifference)
        {
            var result = new ChangedProperty
            {
                PropertyName = propertyDifference.DisplayText,
                OldValue = propertyDifference.OldValue,
                NewValue = propertyDifference.NewValue,
                OldMetadata = propertyDifference.OldMetadata,
                NewMetadata = propertyDifference.NewMetadata,
            };

            return result;
        }

        private static ChangedProperty GetProperty(ObjectPropertyDifference propertyDifference)
        {
            // An object-valued property becomes a ChangedProperty whose Changes holds the nested
            // object, built recursively by GetObject, with no old or new value.
            var result = new ChangedProperty
            {
                PropertyName = propertyDifference.DisplayText,
                Changes = GetObject(propertyDifference.ObjectDifference)
            };

            return result;
        }

        private static IEnumerable<PropertyValue> GetPropertyValues(ObjectDifference objectDifference)
        {
            // A null PropertyValues list yields an empty sequence rather than failing.
            if (objectDifference.PropertyValues == null)
            {
                yield break;
            }

            foreach (var prop in objectDifference.PropertyValues)
            {
                yield return new PropertyValue
                {
                    PropertyName = prop.Name,
                    Value = prop.Value,
                    Metadata = prop.Metadata
                };
            }
        }
    }
}
