/*
 * Lazily yields special-string name/value pairs that parameter evaluation can resolve. It yields
 * the application build number, then each EDM special string, then version-control values, but
 * only when some parameter value mentions "VersionControl_". Because this is an iterator, nothing
 * is computed until it is enumerated. A project that is not a HarnessProject yields nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Har.Core.Design;
using Melnotro.Sch.Layer2Base.Utils.SpecialStrings;
using Melnotro.Sch.Interfaces.Core.Harness;
using Rt_EDMS;

namespace Melnotro.Har.Core.Utils
{
	internal class ParameterUtils
	{
		public static IEnumerable<KeyValuePair<string, string>> CollectSpecialStringsParameters(
			IHarnessProject project,
			Base.Design.HarnessDocument document, 
			IReadOnlyDictionary<string, string> parameters)
		{
			if (project is not HarnessProject harnessProject)
				yield break;

			yield return new KeyValuePair<string, string>("Application_BuildNumber",
				SpecialApplicationParameters.GetApplicationBuildNumber(harnessProject.SpecialStringResolver));

			foreach (var edmsSpecialString in Consts.cEDM_SpecialStrings.Values)
			{
				yield return new KeyValuePair<string, string>(edmsSpecialString, SpecialApplicationParameters.GetEDMSpecialStringValue(edmsSpecialString, harnessProject.SpecialStringResolver));
			}

			// The match ignores case and skips null values. Version-control values are fetched
			// only when needed, using the document and project file paths.
			if (parameters.Values.Any(paramValue => paramValue is not null && paramValue.Contains("VersionControl_", StringComparison.OrdinalIgnoreCase)))
			{
				foreach (var stringValue in SpecialVcsParameters.GetVcsParameters(document.FilePath, project.ProjectFilePath, harnessProject.SpecialStringResolver))
				{
					yield return stringValue;
				}
			}
		}
	}
}
