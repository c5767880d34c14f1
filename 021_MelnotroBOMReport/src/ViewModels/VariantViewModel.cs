using System;
using System.Collections.Generic;
using RT_Workspace;

namespace Melnotro.BOM.Report.ViewModels
{
    /// <summary>
    /// One entry of the report's variant list: a project variant, known by its description, or
    /// the project without variations. Entries are equal when they name the same variant, without
    /// regard to case.
    /// </summary>
    public class VariantViewModel : IEquatable<VariantViewModel>
    {
        public const string NoVariationsName = "[No Variations]";

        public VariantViewModel(IProjectVariant projectVariant, IVariantViewModelContext context)
        {
            Name = projectVariant?.DM_Description();
            Context = context;
        }

        public IVariantViewModelContext Context { get; }

        /// <summary>The variant's description; null without variations.</summary>
        public string Name { get; }

        public bool IsNoVariation => Name == null;

        public string DisplayName => Name ?? NoVariationsName;

        /// <summary>The project's variant of this name; null without variations or when the project has none of the name.</summary>
        public IProjectVariant GetProjectVariant(IProject project)
        {
            if (IsNoVariation)
                return null;
            for (var i = 0; i < project.DM_ProjectVariantCount(); i++)
            {
                var variant = project.DM_ProjectVariants(i);
                if (string.Equals(variant.DM_Description(), Name, StringComparison.OrdinalIgnoreCase))
                    return variant;
            }
            return null;
        }

        /// <summary>No variations first, then the project's variants in the project's order.</summary>
        public static IEnumerable<VariantViewModel> ForProject(IProject project, IVariantViewModelContext context)
        {
            yield return new VariantViewModel(null, context);
            if (project == null)
                yield break;
            for (var i = 0; i < project.DM_ProjectVariantCount(); i++)
                yield return new VariantViewModel(project.DM_ProjectVariants(i), context);
        }

        public bool Equals(VariantViewModel other) => other != null && string.Equals(Name, other.Name, StringComparison.OrdinalIgnoreCase);
        public override bool Equals(object obj) => Equals(obj as VariantViewModel);
        public override int GetHashCode() => Name == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(Name);
        public override string ToString() => DisplayName;
    }
}
