using System.Collections.Generic;
using System.Linq;
using TeldeZa.Contracts.Report;
using TeldeZa.Helpers;
using TeldeZa.LogicalChangesReport;
using RT_Workspace;

namespace TeldeZa.Serialization
{
    /// <summary>
    /// Builds the logical half of a changes report: each document's changed objects with their
    /// changed properties and the groups these fall in, and each net with its items.
    /// </summary>
    class LogicalReportSerializer : ReportSerializer
    {
        /// <summary>
        /// A null report yields null, so the logical section of the combined report is absent.
        /// </summary>
        public static LogicalReport Serialize(LogicalChangesReport.ChangesReport report, string basePath)
        {
            if (report == null)
                return null;

            return new LogicalReport
            {
                BaseProject = GetRelativePath(basePath, report.GetBaseProjectPath()),
                Project = GetRelativePath(basePath, report.GetProjectPath()),
                Documents = report.Documents.Select(d => GetDocument(d, basePath)).ToArray(),
                Nets = report.Nets.Select(n => Fill(new ChangedNet(), n)).ToArray()
            };
        }

        private static Serialization.DocumentChanges GetDocument(LogicalChangesReport.DocumentChanges documentChanges, string basePath)
        {
            return new Serialization.DocumentChanges
            {
                BaseDocument = GetRelativePath(basePath, documentChanges.BaseDocumentPath),
                Document = GetRelativePath(basePath, documentChanges.DocumentPath),
                Id = documentChanges.DocumentId,
                ChangedProperties = CommonHelper.ToArray(documentChanges.ChangedProperties.Select(GetProperty), true),
                Items = CommonHelper.ToArray(documentChanges.Items.Select(GetObject), true),
                Outputs = GetOutputs(documentChanges, basePath).ToArray()
            };
        }

        /// <summary>
        /// A part is written with its designator, a parameter with its value and a net item with
        /// the part it belongs to; any other object with changed properties as a changed object.
        /// </summary>
        private static ComparisonObject GetObject(IChangesContainer changes)
        {
            switch (changes.Object ?? changes.BaseObject)
            {
                case IPart part:
                    return Fill(new PartChangedObject { Designator = part.DM_LogicalDesignator() }, changes);
                case IParameter parameter:
                    return Fill(new ParameterChangedObject { Value = parameter.DM_Value() }, changes);
                case INetItem netItem:
                    return Fill(new NetItemChangedObject { OwnerId = netItem.DM_PartUniqueId() }, changes);
            }
            if (changes.ChangedProperties.Any() || changes.ChangesGroup != null)
                return Fill(new ChangedObject(), changes);
            return Fill(new ComparisonObject(), changes);
        }

        private static T Fill<T>(T result, IChangesContainer changes) where T : ComparisonObject
        {
            result.ObjectHandle = changes.Handle;
            result.DisplayText = changes.DisplayText;
            result.ObjectKind = changes.ObjectKindStr;
            result.ModificationKind = changes.ChangesKind.ToString();
            result.Items = CommonHelper.ToArray(changes.Items.Select(GetObject), true);
            if (result is ChangedObject changedObject)
            {
                changedObject.ChangedProperties = CommonHelper.ToArray(changes.ChangedProperties.Select(GetProperty), true);
                changedObject.ChangesGroups = CommonHelper.ToArray(GetGroups(changes), true);
            }
            return result;
        }

        /// <summary>
        /// The object's own group, then those of its changed properties, each once.
        /// </summary>
        private static IEnumerable<string> GetGroups(IChangesContainer changes)
        {
            return new[] { changes.ChangesGroup }.Concat(changes.ChangedProperties.Select(p => p.Group))
                .Where(g => g != null).Select(g => g.DisplayText).Distinct();
        }

        private static ChangedProperty GetProperty(Contracts.Report.ChangedProperty property)
        {
            return new ChangedProperty
            {
                PropertyName = property.PropertyName,
                OldValue = property.OldValue,
                NewValue = property.NewValue
            };
        }
    }
}
