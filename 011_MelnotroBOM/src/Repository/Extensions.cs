using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.BOM.Repository
{
    /// <summary>
    /// Extension methods for Repository namespace types.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Determines whether this component is linked to Vault, by checking in when the VaultGuid, ItemGuid and RevisionGuid properties are all set.
        /// </summary>
        /// <param name="component">The component to check.</param>
        /// <returns><c>true</c> if the component is linked to Vault; otherwise <c>false</c>.</returns>
        public static bool LinkedToVault(this IBomRepositoryComponent component)
        {
            // All three identifiers must be non-blank; any one missing means the component is
            // treated as not linked.
            return       !string.IsNullOrWhiteSpace(component.VaultGuid)
                      && !string.IsNullOrWhiteSpace(component.ItemGuid)
                      && !string.IsNullOrWhiteSpace(component.RevisionGuid);
        }

        /// <summary>
        /// Gets the parameter by its name.
        /// </summary>
        /// <param name="parameters">This (source) collection of parameters.</param>
        /// <param name="name">The name of the parameter.</param>
        /// <returns>The parameter if the name exists, otherwise <c>null</c>.</returns>
        public static IBomRepositoryParameter GetParameter(this IEnumerable<IBomRepositoryParameter> parameters, string name)
        {
            // Case-insensitive; with duplicate names the first parameter wins, and a null Name
            // throws.
            return parameters.FirstOrDefault(parameter => parameter.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Filters this sequence of repository parameters, returning only the ones with specified names.
        /// </summary>
        /// <param name="parameters">The source sequence to filter.</param>
        /// <param name="names">The collection of parameter names to include in the returned sequence.</param>
        /// <returns>An <see cref="IEnumerable{IBomRepositoryParameter}"/> that contains the parameters from the input sequence that have names that are contained in the input collection of names.</returns>
        public static IEnumerable<IBomRepositoryParameter> WithNames(this IEnumerable<IBomRepositoryParameter> parameters, IEnumerable<string> names)
        {
            // The names sequence is searched linearly for every parameter, so large name lists are
            // slow; convert to a case-insensitive set if that matters.
            return parameters.Where(parameter => names.Contains(parameter.Name, StringComparer.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Gets the value of a repository parameter by its name.
        /// </summary>
        /// <param name="parameters">This (source) collection of parameters.</param>
        /// <param name="name">The name of the parameter.</param>
        /// <param name="defaultValue">The default value returned if the parameter does not exist. Can be omitted, defaults to an empty string.</param>
        /// <returns>The value of a parameter if it exists, otherwise <paramref name="defaultValue"/>.</returns>
        public static string GetParameterValue(this IEnumerable<IBomRepositoryParameter> parameters, string name, string defaultValue = "")
        {
            string value;
            // A parameter that exists with a null value returns null, not defaultValue.
            return parameters.TryGetParameterValue(name, out value)
                ? value
                : defaultValue;
        }

        /// <summary>
        /// Gets the value of a repository parameter by its name.
        /// </summary>
        /// <param name="parameters">This (source) collection of parameters.</param>
        /// <param name="name">The name of the parameter.</param>
        /// <param name="value">If this collection contains parameter with given name, upon function return this parameter will be initialized with this parameter value. Otherwise it is set to a <c>null</c> reference.</param>
        /// <returns><c>true</c> if a repository parameter with given <paramref name="name">name</paramref> exists, otherwise <c>false</c>.</returns>
        public static bool TryGetParameterValue(this IEnumerable<IBomRepositoryParameter> parameters, string name, out string value)
        {
            var parameter = parameters.GetParameter(name);
            // Found-ness is based on the parameter, not its value, so true can come with a null
            // value.
            value = parameter?.Value;
            return parameter != null;
        }
    }
}
