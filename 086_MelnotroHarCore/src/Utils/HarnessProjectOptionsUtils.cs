/*
 * Reads a project's settings through its interface and packs them into one HarnessProjectOptions.
 * That covers per-document annotation settings, project and managed parameters, error levels per
 * error kind, and project-wide annotation sorting, matching and naming choices. COM objects
 * fetched while enumerating are wrapped in ComWrapperExt with using, so each wrapper is disposed
 * as soon as its iteration or block ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Har.Core.Project;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces;
using Melnotro.Sch.Interfaces.Project;
using Melnotro.Sch.Interfaces.Validation;
using Melnotro.Sch.Layer2Base.Validation;
using RT_Workspace;

namespace Melnotro.Har.Core.Utils
{
	public class HarnessProjectOptionsUtils
	{
		public static HarnessProjectOptions GetProjectOptions(IProject project)
		{
			var documentsOptions = CollectDocumentsOptions(project);
			IReadOnlyDictionary<string, string> projectParameters = CollectParameters(project,
				project.DM_ParameterCount, project.DM_Parameters);
			IReadOnlyDictionary<string, string> managedParameters = CollectParameters(project,
				project.DM_ManagedParameterCount, project.DM_ManagedParameters);
			bool reportSuppressedErrorsInMessages = project.DM_ReportSuppressedErrorsInMessages();
			ErrorReportingOptions errorReportingOptions = GetErrorReportingOptions(project);
			var annotationOptions = project.DM_GetAnnotationOptions();
			var sortOrder = annotationOptions.GetSortOrder();
			var sortLocation = annotationOptions.GetSortLocation();
			var packageCompletion = annotationOptions.GetPackageCompletion();
			var replaceSubparts = annotationOptions.GetReplaceSubparts();
			var matchParams = new List<(string Id, bool Enabled)>();
			// The count is read once. A match parameter is kept only when GetMatchParam returns
			// true, so the list can be shorter than the count.
			for (int i = 0, paramsCount = annotationOptions.GetMatchParamsCount(); i < paramsCount; i++)
			{
				if (annotationOptions.GetMatchParam(i, out string id, out bool enabled))
					matchParams.Add((id, enabled));
			}

			var physicalDesignatorNamingFormat = annotationOptions.GetPhysicalNamingFormat();
			var globalIndexingOrder = annotationOptions.GetGlobalIndexSortOrder();
			var globalIndexSortLocation = annotationOptions.GetGlobalIndexSortLocation();
			var projectOptions = new HarnessProjectOptions(
				documentsOptions,
				projectParameters,
				managedParameters,
				reportSuppressedErrorsInMessages,
				errorReportingOptions,
				sortOrder,
				sortLocation,
				packageCompletion,
				replaceSubparts,
				matchParams,
				physicalDesignatorNamingFormat,
				globalIndexingOrder,
				globalIndexSortLocation);
			return projectOptions;
		}

		/// <summary>
		/// Documents are keyed by full path without regard to case. A later duplicate path
		/// overwrites the earlier entry, and a null path is stored under an empty key. A project
		/// that is not IProjectProperties yields an empty set.
		/// </summary>
		private static DocumentsOptions CollectDocumentsOptions(IProject project)
		{
			// When a document has no annotation options, only its path and unique id are set, and
			// the annotation fields keep their defaults.
			DocumentOptions CreateDocumentOptions(IDocument document, string documentFullPath)
			{
				var documentOptions = new DocumentOptions { DocumentFullPath = documentFullPath, DocumentUniqueId = document.DM_DocumentID() };
				var annotationOptions = document.DM_AnnotationOptions();
				if (annotationOptions is not null)
				{
					// The wrapper lives until the end of this if block, so all reads below happen
					// while it is still held.
					using var annotationOptionsWrapper = new ComWrapperExt<RT_Annotation.IDocumentAnnotationOptions>(annotationOptions, document);
					documentOptions.AnnotationEnabled = annotationOptions.GetAnnotationEnabled();
					documentOptions.AnnotateStartValue = annotationOptions.GetAnnotationStartValue();
					documentOptions.AnnotationIndexControlEnabled = annotationOptions.GetAnnotationIndexControlEnabled();
					documentOptions.AnnotateSuffix = annotationOptions.GetAnnotationSuffix();
					documentOptions.AnnotateOrder = annotationOptions.GetAnnotationOrder();
					documentOptions.AnnotateScope = annotationOptions.GetAnnotationScope();
				}
				return documentOptions;
			}

			var documentOptionsDict = new Dictionary<string, DocumentOptions>(StringComparer.OrdinalIgnoreCase);
			if (project is IProjectProperties projectProperties)
			{
				for (int index = 0, docCount = projectProperties.DM_ProjectDocumentCount(); index < docCount; index++)
				{
					using var documentWrapper = new ComWrapperExt<IDocument>(projectProperties.DM_ProjectDocuments(index), projectProperties);
					var docFileFullPath = documentWrapper.Value.DM_FullPath() ?? string.Empty;
					documentOptionsDict[docFileFullPath] = CreateDocumentOptions(documentWrapper.Value, docFileFullPath);
				}
			}
			return new DocumentsOptions(documentOptionsDict);
		}

		/// <summary>
		/// The provider delegates let one loop serve both the normal and the managed parameter
		/// lists. Null entries are skipped, and null names or values become empty strings. For
		/// names equal without case, the last one wins.
		/// </summary>
		private static IReadOnlyDictionary<string, string> CollectParameters(IProject project, Func<int> countProvider, Func<int, IParameter> getterProvider)
		{
			var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			for (int index = 0, count = countProvider(); index < count; index++)
			{
				using var parameterWrapper = new ComWrapperExt<IParameter>(getterProvider(index), project);
				if (parameterWrapper.Value is null)
					continue;

				result[parameterWrapper.Value.DM_Name() ?? string.Empty] = parameterWrapper.Value.DM_Value() ?? string.Empty;
			}
			return result;
		}

		private static ErrorReportingOptions GetErrorReportingOptions(IProject project)
		{
			var errorReportingOptions = new ErrorReportingOptions();
			// Every TErrorKind value is queried, so the options hold a level for each kind that
			// the project reports.
			foreach (TErrorKind kind in Enum.GetValues(typeof(TErrorKind)).Cast<TErrorKind>())
			{
				errorReportingOptions.SetErrorLevel(kind, project.DM_ErrorLevels(kind));
			}
			return errorReportingOptions;
		}
	}
}
