/*
 * Exposes JSON load and save of one document's changes through a COM-marshalled interface, with
 * strings passed as BSTRs. Serialize wraps the changes in a throwaway project report with no base
 * path and no logical report, so paths are written as given, and emits indented JSON. Deserialize
 * accepts a full report or a bare list of comparison objects and returns a new DocumentChanges
 * holding the rebuilt difference tree. The file methods add only the reading or writing, and wrap
 * any failure in an exception naming the path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using TeldeZa.Contracts.Differences;
using TeldeZa.Serialization;
using Newtonsoft.Json;
using RT_Comparison.Interfaces;
using CMP_DocumentChanges = TeldeZa.Contracts.Implementation.DocumentChanges;
using CMP_ProjectChanges = TeldeZa.Contracts.Implementation.ProjectChanges;

namespace TeldeZa.Serialization
{
    class SerializerImpl : ICMP_ChangesSerializer
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_DocumentChanges Deserialize([In, MarshalAs(UnmanagedType.BStr)] string argJsonStr)
        {
            var deserialized = ReportDeserializer.Deserialize(argJsonStr);

            DocumentChanges documentChanges = null;
            ObjectDifference objectDifference = null;
            // From a report, the document paths and ID come from its first physical document; for
            // a bare list these stay null and the result carries only differences.
            if (deserialized is ChangesReport changesReport)
            {
                documentChanges = changesReport.PhysicalChanges?.Documents.FirstOrDefault();
                objectDifference = ReportDeserializer.GetObjectDifference(changesReport);
            }
            else if (deserialized is List<ComparisonObject> comparisonObjects)
            {
                objectDifference = ReportDeserializer.GetObjectDifference(comparisonObjects, null);
            }
            else if (deserialized is ComparisonObject comparisonObject)
            {
                objectDifference = ReportDeserializer.GetObjectDifference(comparisonObject);
            }

            if (objectDifference == null)
            {
                // Covers JSON that matched no known shape, as well as a report whose document list
                // is empty or has no items.
                throw new Exception("Cannot get difference object");
            }

            var result = new TeldeZa.Contracts.Implementation.DocumentChanges(documentChanges?.BaseDocument, documentChanges?.Document, null, null, documentChanges?.Id);
            result.SetDifferences(objectDifference);
            return result;
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_DocumentChanges LoadFromFile([In, MarshalAs(UnmanagedType.BStr)] string argFilePath)
        {
            try
            {
                var json = File.ReadAllText(argFilePath);
                return Deserialize(json);
            }
            catch (Exception ex)
            {
                // The new exception keeps only the inner message, prefixed with the quoted path.
                throw new Exception($"Error loading from \"{argFilePath}\"\n\n{ex.Message}");
            }
        }

        public void SaveToFile(
            [In, MarshalAs(UnmanagedType.Interface)] ICMP_DocumentChanges argChanges,
            [In, MarshalAs(UnmanagedType.BStr)] string argFilePath)
        {
            try
            {
                var json = Serialize(argChanges);
                File.WriteAllText(argFilePath, json);
            }
            catch (Exception ex)
            {
                throw new Exception($"Error saving to \"{argFilePath}\"\n\n{ex.Message}");
            }
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public String Serialize([In, MarshalAs(UnmanagedType.Interface)] ICMP_DocumentChanges argChanges)
        {
            // With null paths here, the serialized report's BaseProject and Project are written as
            // null.
            var report = new CMP_ProjectChanges(null, null);
            report.AddDocumentChanges(argChanges);

            var serializedReport = ReportSerializer.GetSerializationObject(null, null, report);

            return JsonConvert.SerializeObject(serializedReport, Formatting.Indented);
        }
    }
}
