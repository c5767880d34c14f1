/*
 * Builds VCS revision values for schematic special strings. GetVcsParameters lazily yields four
 * pairs: the full and short revision for the document, then the full and short revision for the
 * project folder. Each value comes from GetVcsRevisionStringExt, which prefers the VCS manager,
 * then a resolver entry, and finally a fixed text. Document entries use a resolver name built from
 * the key and the document's path relative to the project folder.
 */
using System.Collections.Generic;
using System.IO;
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Core;
using Melnotro.Sch.Layer2Base.Design;
using RT_VcsInterfaces;
using RT_Workspace;

namespace Melnotro.Sch.Layer2Base.Utils.SpecialStrings
{
    public static class SpecialVcsParameters
    {
        /// <summary>
        /// Being an iterator, nothing is looked up until the caller enumerates, and each
        /// enumeration repeats the lookups. Keys are the display values of the four system
        /// parameter kinds.
        /// </summary>
        public static IEnumerable<KeyValuePair<string, string>> GetVcsParameters(string documentFilePath, string projectFilePath, ProjectSpecialStringResolver stringResolver)
        {
            string vcsRevisionStringKey = TSystemParameterKind.eSystemParameter_VcsRevision.DisplayValue();
            string vcsRevisionString = GetVcsRevisionStringExt(GetDocumentRelatedParameterName(vcsRevisionStringKey, Path.GetDirectoryName(projectFilePath), documentFilePath), stringResolver, documentFilePath, false);
            yield return new KeyValuePair<string, string>(vcsRevisionStringKey, vcsRevisionString);

            string vcsShortRevisionStringKey = TSystemParameterKind.eSystemParameter_VcsRevisionShort.DisplayValue();
            string vcsShortRevisionString = GetVcsRevisionStringExt(GetDocumentRelatedParameterName(vcsShortRevisionStringKey, Path.GetDirectoryName(projectFilePath), documentFilePath), stringResolver, documentFilePath, true);
            yield return new KeyValuePair<string, string>(vcsShortRevisionStringKey, vcsShortRevisionString);

            string vcsRevisionStringProjectKey = TSystemParameterKind.eSystemParameter_PrjFolderVcsRevision.DisplayValue();
            // Project-folder entries query the VCS with the project directory and fall back to the
            // plain key in the resolver.
            string vcsRevisionStringProject = GetVcsRevisionStringExt(vcsRevisionStringProjectKey, stringResolver, Path.GetDirectoryName(projectFilePath), false);
            yield return new KeyValuePair<string, string>(vcsRevisionStringProjectKey, vcsRevisionStringProject);

            string vcsShortRevisionStringProjectKey = TSystemParameterKind.eSystemParameter_ProjFolderVcsRevisionShort.DisplayValue();
            string vcsShortRevisionStringProject = GetVcsRevisionStringExt(vcsShortRevisionStringProjectKey, stringResolver, Path.GetDirectoryName(projectFilePath), true);
            yield return new KeyValuePair<string, string>(vcsShortRevisionStringProjectKey, vcsShortRevisionStringProject);

        }

        /// <summary>
        /// Off the main thread this returns an empty string without trying anything. An empty
        /// parameterName skips the resolver, so a document outside the project folder goes straight
        /// from the VCS manager to the fixed text.
        /// </summary>
        public static string GetVcsRevisionStringExt(string parameterName, ProjectSpecialStringResolver resolver, string fileName, bool isShortFormat)
        {
            ISynchronizationContext context = IoCProvider.Resolve<ISynchronizationContext>();
            if (!context.IsMainThread())
            {
                return string.Empty;
            }
            IVcsManager vcsManager = IoCProvider.ResolveOptional<IVcsManager>();
            string vcsRevisionString;
            if (vcsManager != null && vcsManager.TryToGetVcsRevisionStringForDocument(fileName, isShortFormat, out vcsRevisionString))
            {
                return vcsRevisionString;
            }
            if (!string.IsNullOrEmpty(parameterName) && resolver.TryGet(parameterName, out vcsRevisionString))
            {
                return vcsRevisionString;
            }

            return "Not in version control";
        }

        /// <summary>
        /// Example: project folder C:\Prj and document C:\Prj\Sheets\Top.SchDoc give the relative
        /// path Sheets\Top.SchDoc and the name key_Sheets\Top.SchDoc. Empty inputs, a document
        /// outside the folder by case-insensitive prefix, or a document path equal to the folder
        /// yield an empty name.
        /// </summary>
        private static string GetDocumentRelatedParameterName(string parameterName, string projectDirectoryPath,
            string schematicFilePath)
        {
            if (string.IsNullOrEmpty(projectDirectoryPath)
                || string.IsNullOrEmpty(schematicFilePath)
                || !schematicFilePath.StartsWith(projectDirectoryPath, System.StringComparison.OrdinalIgnoreCase)
                || string.Equals(projectDirectoryPath, schematicFilePath, System.StringComparison.OrdinalIgnoreCase))
            {
                return string.Empty;
            }

            // Leading backslashes are trimmed so the relative part does not start with one after
            // the folder prefix is cut.
            string relativeSchematicDocumentPath = schematicFilePath.Substring(projectDirectoryPath.Length)
                .TrimStart('\\');
            return parameterName + "_" + relativeSchematicDocumentPath;
        }
    }
}
