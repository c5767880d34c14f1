/*
 * Reports components that share a non-empty value of one named parameter, but only in board-level
 * view. Non-alternate items are expanded into their components when CheckWay is ForComponent and
 * are taken as-is otherwise. Each is paired with its parameter value and, in multiboard projects,
 * its module designator. Every member of a group holding more than one entry yields an issue.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.ActiveBOM;
using Melnotro.BOM;
using Melnotro.BOM.Schema;
using Melnotro.BOM.Validation;

namespace Melnotro.ActiveBOM.Validation
{
    public class DuplicateParameterValueCheck : BomCheck, IParameterDependedCheck
    {
        public string ParameterName { get; }
        public UniquenessSeverity CheckWay { get; }

        /// <summary>
        /// The check id is "Duplicate_" followed by the parameter name, so each parameter gets its
        /// own check.
        /// </summary>
        public DuplicateParameterValueCheck(string parameterName, UniquenessSeverity checkWay, IssueLevel level)
            : base($"Duplicate_{parameterName}", BomChecks.Group.ItemRelated, $"Duplicate {parameterName}", level)
        {
            ParameterName = parameterName;
            CheckWay = checkWay;
        }

        public IEnumerable<ComponentIssue> GetIssues(IBomSchema schema, IBomValidationSettings settingsSource)
        {
            var settings = settingsSource.GetSettings(this);
            // When the check is ignored, or the view is not BoardLevel, no issues are produced.
            if (settings.IgnoreCheck() || schema.Manager.AsActiveBom().Options.ViewMode != ActiveBomViewMode.BoardLevel)
            {
                return Enumerable.Empty<ComponentIssue>();
            }

            // In multiboard projects the module designator joins the grouping key, so one value
            // used on two different modules is not a duplicate.
            var isMultiboardProject = schema.Manager.Repository.IsMultiboardProject;

            // With values "A", "A" and "" on three components, the empty value is dropped and the
            // two "A" entries each get an issue. Severity comes from the settings, falling back to
            // Warning.
            return schema.Components
                .Where(item => !item.IsAlternate())
                .SelectMany(
                    item => CheckWay == UniquenessSeverity.ForComponent ? item.AsFlatten() : item.Yield(),
                    (item, component) => new { component, item })
                .Select(a => new
                {
                    a.component,
                    parameterValue = GetValue(a.component.Parameters, ParameterName, "")
                })    
                .Select(a => new
                {
                    a.component,
                    a.parameterValue,
                    moduleId = isMultiboardProject ? GetModuleId(a.component) : null
                })
                .Where(a => !string.IsNullOrEmpty(a.parameterValue))
                .GroupBy(a => new { ParamValue = a.parameterValue, ModuleId = a.moduleId }, a => a.component)
                .Select(g => new { g, g.Key.ParamValue })
                .Where(a => !string.IsNullOrEmpty(a.ParamValue))
                .Select(a => new { a.g, a.ParamValue, components = a.g.ToList() })
                .Where(a => a.components.Count > 1)
                .SelectMany(a => a.components, (a, item) => new ComponentIssue(this, item, settings.Level ?? IssueLevel.Warning, $"{this.ParameterName} '{a.ParamValue}' is duplicate"));
        }

        /// <summary>
        /// A parameter that TryGet cannot supply yields the default, which makes a missing value
        /// count as empty and excludes it.
        /// </summary>
        private T GetValue<T>(IBomParameterDictionary parameters, string name, T defaultValue)
        {
            T value;
            if (!parameters.TryGet(name, out value))
            {
                return defaultValue;
            }
            return value;
        }

        private string GetModuleId(IBomComponent component)
        {
            // Outside multiboard projects this is not called and the module key stays null.
            return GetValue(component.Parameters, "ModuleDesignator", "");
        }
    }
}
