/*
 * Validates the inputs for creating a new project in two ways. The local checks run project names,
 * repository folders and server folder paths through regular expressions and return a fixed
 * message when a value fails. ValidateOnServer turns property enums into the server's constant
 * names, sends them all in one call through the client provider, and maps each result back to enum
 * form. Both directions of that translation use the same static map, so a property that is missing
 * from it can neither be sent nor recognised in a reply.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Melnotro.ProjectDialogs.SYRINEX.Clients;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Enums;
using Melnotro.Sdk.DxpAppServer.Common.Constants;
using Melnotro.Sdk.DxpAppServer.ProjectsProxy;

namespace Melnotro.ProjectDialogs.SYRINEX
{
    internal class NewProjectValidator : INewProjectValidator
    {
        /// <summary>
        /// Pairs each property with the constant name the server uses. Sending reads this map by
        /// key, while replies are matched back to keys by value without regard to case.
        /// </summary>
        private static IReadOnlyDictionary<ProjectPropertyName, string> ProjectPropertyNameEnumToConstant { get; } = new Dictionary<ProjectPropertyName, string>
        {
            { ProjectPropertyName.Hrid, ProjectsConstants.Hrid },
            { ProjectPropertyName.RepositoryGuid, ProjectsConstants.RepositoryGuid },
            { ProjectPropertyName.RepositoryPath, ProjectsConstants.RepositoryPath },
            { ProjectPropertyName.RepositoryFolderPath, ProjectsConstants.VaultFolderPathParam }
        };

        private readonly ProjectsClientProvider clientProvider;
        private readonly Regex regexProjectName;
        private readonly Regex regexRepositoryFolder;
        private readonly Regex regexServerFolder;

        public NewProjectValidator(ProjectsClientProvider clientProvider)
        {
            this.clientProvider = clientProvider;

            // The lookaheads reject a value that is exactly CON, AUX, NUL, PRN, COM1-COM9 or
            // LPT1-LPT9, with optional surrounding whitespace. The body needs a first character
            // outside the forbidden set and allows dashes or whitespace only when another allowed
            // character follows, so "My Project" passes while " Project" and "Project " fail.
            regexProjectName = new Regex(@"(?![\s]*[C|c][O|o][N|n][\s]*$)(?![\s]*[A|a][U|u][X|x][\s]*$)(?![\s]*[N|n][U|u][L|l][\s]*$)(?![\s]*[P|p][R|r][N|n][\s]*$)(?![\s]*[C|c][O|o][M|m][1-9][\s]*$)(?![\s]*[L|l][P|p][T|t][1-9][\s]*$)^[^ \\\/?%*:|<>""]([-\s]*[^ \\\/?%*:|<>""])*$", RegexOptions.Singleline);
            // Uses the same reserved-name lookaheads, but the first character must be an ASCII
            // letter or digit. Later characters may be letters, digits, underscore or backslash,
            // each optionally preceded by dashes or whitespace, so "Repo_1" and "Repo-Data" pass
            // while "_Repo" and "Repo-" fail.
            regexRepositoryFolder = new Regex(@"(?![\s]*[C|c][O|o][N|n][\s]*$)(?![\s]*[A|a][U|u][X|x][\s]*$)(?![\s]*[N|n][U|u][L|l][\s]*$)(?![\s]*[P|p][R|r][N|n][\s]*$)(?![\s]*[C|c][O|o][M|m][1-9][\s]*$)(?![\s]*[L|l][P|p][T|t][1-9][\s]*$)^[a-zA-Z0-9]([-\s]*[_a-zA-Z0-9\\])*$", RegexOptions.Singleline);
            // The lookaheads run before every character. The value may not start with whitespace
            // or a slash, end in whitespace, have whitespace beside a slash, or contain two
            // slashes in a row, so "Projects\Team A" passes and "Projects \Team" fails. An empty
            // string matches.
            regexServerFolder = new Regex(@"^((?!^[\s\/\\])(?!\s$)(?!\s[\/\\])(?![\/\\]\s)(?![\/\\]{2}).)*$", RegexOptions.Singleline);
        }

        public virtual IList<ProjectPropertyResultValidation> ValidateOnServer(
            IDictionary<ProjectPropertyName, string> paramsToCheck)
        {
            // The indexer throws KeyNotFoundException for a property that is not in the map,
            // before any server call is made.
            var validationParameters = paramsToCheck
                .Select(param => new ProjectValidationParameter { Name = ProjectPropertyNameEnumToConstant[param.Key], Value = param.Value })
                .ToArray();
            // The server fills validationResult, and each entry carries a constant name, an error
            // code and a suggested value.
            clientProvider.GetClient().AddProjectValidation(validationParameters,
                out ProjectValidationParameter[] validationResult);

            // An unknown name comes back as the enum's default value, and an unknown error code
            // comes back as None.
            return validationResult.Select(param => new ProjectPropertyResultValidation(GetPropertyNameByConst(param.Name), GetPropertyErrorTypeByName(param.ErrorCode), param.SuggestedValue)).ToList();
        }

        public bool ValidateProjectName(string projectName, out string error)
        {
            return ValidateRegex(projectName, regexProjectName, "Project name can't contain any of the following characters: \\ / ? % * : | \" < >\nYou can not use the words: AUX, COM1-COM9, LPT1-LPT9, CON, NUL, PRN. \nSpaces are allowed to be used in the middle of the name", out error);
        }

        public bool ValidateRepositoryFolder(string folderName, out string error)
        {
            return ValidateRegex(folderName, regexRepositoryFolder, "Repository Folder should start with A-Z a-z 0-9 symbol and may contain numbers, A-Z a-z letters and underscore symbols.\nDashes and spaces are allowed to be used in the middle of the name. \nYou can not use the words: AUX, COM1-COM9, LPT1-LPT9, CON, NUL, PRN", out error);
        }

        public bool ValidateServerFolder(string folderName, out string error)
        {
            return ValidateRegex(folderName, regexServerFolder, "Server folder path should start with any symbol except space or slash and contain any symbol except space at the ending.\nSpaces are allowed to be used in the middle of folder name.", out error);
        }

        private bool ValidateRegex(string input, Regex regex, string message, out string error)
        {
            var match = regex.Match(input);
            // Comparing the matched text with the whole input makes this a full-string check, so a
            // match that covers only part of the input counts as invalid.
            bool valid = match.Success && match.Value.Equals(input);
            // Callers get a null error on success and the fixed message on failure.
            error = valid ? null : message;
            return valid;
        }

        /// <summary>
        /// FirstOrDefault on a key-value pair yields a default pair when nothing matches, so its
        /// Key is the enum's default value.
        /// </summary>
        private ProjectPropertyName GetPropertyNameByConst(string constName) =>
            ProjectPropertyNameEnumToConstant.FirstOrDefault(f => string.Equals(f.Value, constName, System.StringComparison.OrdinalIgnoreCase)).Key;

        private ProjectPropertyErrorType GetPropertyErrorTypeByName(string errorName)
        {
            // This is an ordinal comparison that is case-sensitive, unlike the property-name
            // lookup.
            if (string.Equals(errorName, Sdk.DxpAppServer.Common.Constants.ProjectsConstants.Validation.AlreadyExists))
            {
                return ProjectPropertyErrorType.AlreadyExists;
            }

            if (string.Equals(errorName, Sdk.DxpAppServer.Common.Constants.ProjectsConstants.Validation.IncorrectValue))
            {
                return ProjectPropertyErrorType.IncorrectValue;
            }

            return ProjectPropertyErrorType.None;
        }
    }
}
