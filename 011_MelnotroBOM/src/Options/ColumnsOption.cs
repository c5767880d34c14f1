/*
 * Turns parameter names into column headers and headers back into parameter names. GetHeader tries
 * the alias, then the display name, then falls back to the name itself; GetParameterNameByHeader
 * tries the alias, then the display name, then the schema's parameter definitions. The
 * display-name, provider, icon and detail hooks are virtual and return neutral values here, for
 * derived classes to fill in. With no manager, every alias or schema lookup yields null.
 */
using Melnotro.BOM.Schema;
using System;
using System.Linq;

namespace Melnotro.BOM.Options
{
    public class ColumnsOption : IColumnsOption
    {
        public ColumnsOption(IBomManager manager)
        {
            Manager = manager;
        }
        protected IBomManager Manager { get; }

        public string GetAlias(string name)
        {
            // The name is matched with a case-sensitive ordinal comparison, while the reverse
            // lookup below ignores case; the first matching pair wins when names repeat.
            return Manager?.Options.ColumnsAliases.FirstOrDefault(a => string.Equals(a.Item1, name))?.Item2;
        }

        private string GetParameterNameByAlias(string alias)
        {
            return Manager?.Options.ColumnsAliases.FirstOrDefault(a => string.Equals(a.Item2, alias, StringComparison.OrdinalIgnoreCase))?.Item1;
        }

        public virtual string GetDisplayName(string name)
        {
            return name;
        }

        protected virtual string GetParameterNameByDisplayName(string displayName)
        {
            return null;
        }

        public virtual string GetProviderName(string name)
        {
            return null;
        }

        public virtual Uri GetColumnIconSource(string name)
        {
            return null;
        }

        public virtual string GetExtraDetails(string name)
        {
            return null;
        }

        public string GetHeader(string parameterName)
        {
            // With the default aliases, "Comment" yields "Name"; a parameter with no alias and no
            // display name is returned unchanged.
            string result = GetAlias(parameterName);
            if (!string.IsNullOrEmpty(result))
                return result;
            result = GetDisplayName(parameterName);
            if (!string.IsNullOrEmpty(result))
                return result;
            return parameterName;
        }

        public string GetParameterNameByHeader(string header)
        {
            var result = GetParameterNameByAlias(header);
            if (!string.IsNullOrEmpty(result))
                return result;
            result = GetParameterNameByDisplayName(header);
            if (!string.IsNullOrEmpty(result))
                return result;
            // Last resort: a case-insensitive match against the schema's parameter names, so a
            // header of "value" returns the defined spelling such as "Value", or null if no
            // parameter matches.
            return Manager?.Schema.ParameterDefinitions.FirstOrDefault(p => string.Equals(p.Name, header, StringComparison.OrdinalIgnoreCase))?.Name;
        }
    }
}
