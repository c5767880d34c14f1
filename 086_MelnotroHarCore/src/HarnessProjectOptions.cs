/*
 * Holds a harness project's settings as get-only values that are assigned once in the full
 * constructor. The parameterless constructor passes a fixed set of defaults through that
 * constructor, so both paths fill every property. Callers read the settings through
 * IHarnessProjectOptions or directly; nothing here changes them afterwards.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Interfaces.Core.Harness;
using Melnotro.Sch.Layer2Base.Validation;
using Melnotro.Har.Core.Project;
using RT_Workspace;

namespace Melnotro.Har.Core
{
    /// <summary>
    /// Immutable options of a harness project, read from the host's project or from the project file
    /// (PrjHarnessContent): its documents' options, parameters, error reporting and annotation settings.
    /// Without a project (free documents) every list is empty and error reporting has its defaults.
    /// </summary>
    public class HarnessProjectOptions : IHarnessProjectOptions
    {
        public DocumentsOptions DocumentsOptions { get; }
        /// <summary>
        /// Only the defaults use a case-insensitive comparer; dictionaries passed to the full
        /// constructor keep whatever comparer the caller built them with.
        /// </summary>
        public IReadOnlyDictionary<string, string> Parameters { get; }
        public IReadOnlyDictionary<string, string> ManagedParameters { get; }
        public bool ReportSuppressedErrorsInMessages { get; }
        public ErrorReportingOptions ErrorReportingOptions { get; }
        public TSortOrder AnnotationSortOrder { get; }
        public TSortLocation AnnotationSortLocation { get; }
        public TPackageCompletion AnnotationPackageCompletion { get; }
        public TReplaceSubparts AnnotationReplaceSubparts { get; }
        /// <summary>
        /// Each entry pairs a parameter name with its on/off state for annotation matching.
        /// </summary>
        public IReadOnlyList<(string Name, bool State)> AnnotationMatchParameters { get; }
        public string PhysicalNamingFormat { get; }
        public TSortOrder GlobalIndexSortOrder { get; }
        public TSortLocation GlobalIndexSortLocation { get; }

        /// <summary>
        /// Defaults: empty case-insensitive parameter maps, suppressed errors kept out of messages,
        /// across-then-down sorting by designator for both annotation and the global index, no
        /// package completion, subpart replacement off, no match parameters and an empty physical
        /// naming format.
        /// </summary>
        public HarnessProjectOptions()
            : this(new DocumentsOptions(), new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase),
                new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase), false, new ErrorReportingOptions(),
                TSortOrder.eAcrossThenDown, TSortLocation.aslDesignator, TPackageCompletion.ePackageCompletion_None, TReplaceSubparts.eReplaceSubparts_Off,
                Array.Empty<(string, bool)>(), string.Empty, TSortOrder.eAcrossThenDown, TSortLocation.aslDesignator)
        {
        }

        /// <summary>
        /// Stores every argument exactly as given, with no null checks or copies, so a collection
        /// the caller changes later changes here too.
        /// </summary>
        public HarnessProjectOptions(DocumentsOptions documentsOptions, IReadOnlyDictionary<string, string> parameters,
            IReadOnlyDictionary<string, string> managedParameters, bool reportSuppressedErrorsInMessages,
            ErrorReportingOptions errorReportingOptions, TSortOrder annotationSortOrder, TSortLocation annotationSortLocation,
            TPackageCompletion annotationPackageCompletion, TReplaceSubparts annotationReplaceSubparts,
            IReadOnlyList<(string Name, bool State)> annotationMatchParameters, string physicalNamingFormat,
            TSortOrder globalIndexSortOrder, TSortLocation globalIndexSortLocation)
        {
            DocumentsOptions = documentsOptions;
            Parameters = parameters;
            ManagedParameters = managedParameters;
            ReportSuppressedErrorsInMessages = reportSuppressedErrorsInMessages;
            ErrorReportingOptions = errorReportingOptions;
            AnnotationSortOrder = annotationSortOrder;
            AnnotationSortLocation = annotationSortLocation;
            AnnotationPackageCompletion = annotationPackageCompletion;
            AnnotationReplaceSubparts = annotationReplaceSubparts;
            AnnotationMatchParameters = annotationMatchParameters;
            PhysicalNamingFormat = physicalNamingFormat;
            GlobalIndexSortOrder = globalIndexSortOrder;
            GlobalIndexSortLocation = globalIndexSortLocation;
        }
    }
}
