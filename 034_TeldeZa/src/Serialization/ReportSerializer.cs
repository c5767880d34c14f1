/*
 * Shared base for the report serializers. It combines the logical and physical serializations into
 * one ChangesReport and provides the output-file and relative-path helpers that the physical
 * serializer uses.
 */
using System.Collections.Generic;
using TeldeZa.LogicalChangesReport;
using RT_Comparison.Interfaces;

namespace TeldeZa.Serialization
{
    abstract class ReportSerializer
    {
        public static ChangesReport GetSerializationObject(string basePath, TeldeZa.LogicalChangesReport.ChangesReport logicalChangesReport, ICMP_ProjectChanges physicalChangesReport)
        {
            return new ChangesReport
            {
                LogicalChanges = LogicalReportSerializer.Serialize(logicalChangesReport, basePath),
                PhysicalChanges = PhysicalReportSerializer.Serialize(physicalChangesReport, basePath)
            };
        }

        protected static IEnumerable<OutputResult> GetOutputs(ICMP_DocumentChanges documentChanges, string basePath)
        {
            // Each output file becomes a path relative to basePath, plus the name of its format
            // enum value as text.
            for (int i = 0; i < documentChanges.GetOutputFileCount(); i++)
            {
                var outputFileInfo = documentChanges.GetOutputFile(i);

                yield return new OutputResult
                {
                    FilePath = GetRelativePath(basePath, outputFileInfo.FilePath),
                    Format = outputFileInfo.FileFormat.ToString()
                };
            }
        }

        protected static string GetRelativePath(string fromPath, string toPath)
        {
            // With no base path, the path is returned unchanged; with a base path but an empty or
            // null target, the result is an empty string, never null.
            if (string.IsNullOrEmpty(fromPath))
            {
                return toPath;
            }

            if (!string.IsNullOrEmpty(toPath))
            {
                return Helpers.CommonHelper.GetRelativePath(fromPath, toPath);
            }

            return string.Empty;
        }
    }
}
