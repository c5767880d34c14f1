using System.Collections.Generic;

namespace Melnotro.BOM.Schema
{
    internal static class BomParameterDefinitionComparer
    {
        private static readonly System.Lazy<IComparer<IBomParameterDefinition>> NameComparer =
            new System.Lazy<IComparer<IBomParameterDefinition>>(() => Comparer<IBomParameterDefinition>.Create(CompareByNames));
        private static readonly System.Lazy<IComparer<IBomParameterDefinition>> SourceComparer =
            new System.Lazy<IComparer<IBomParameterDefinition>>(() => Comparer<IBomParameterDefinition>.Create(CompareBySource));

        /// <summary>
        /// A lower number sorts first, for example System (1) before Design (6). A source missing
        /// from this table throws when compared.
        /// </summary>
        private static readonly Dictionary<BomParameterSource, int> SourcePriorities =
            new Dictionary<BomParameterSource, int>
            {
                { BomParameterSource.System, 1 },
                { BomParameterSource.Header, 2 },
                { BomParameterSource.Custom, 3 },
                { BomParameterSource.VariationSystem, 4 },
                { BomParameterSource.Variation, 5 },
                { BomParameterSource.Design, 6 },
                { BomParameterSource.None, 7 },
                { BomParameterSource.Sources, 8 },
            };

        public static IComparer<IBomParameterDefinition> Default => NameComparer.Value;

        public static IComparer<IBomParameterDefinition> Source => SourceComparer.Value;

        /// <summary>
        /// Names compare without regard to case, matching the name-keyed dictionary. Null sorts
        /// before any definition.
        /// </summary>
        private static int CompareByNames(IBomParameterDefinition x, IBomParameterDefinition y)
        {
            if (x == y)
            {
                // return 0 without further performing a null check
                return 0;
            }

            if (x == null)
            {
                return -1;
            }

            if (y == null)
            {
                return 1;
            }

            return System.StringComparer.OrdinalIgnoreCase.Compare(x.Name, y.Name);
        }

        private static int CompareBySource(IBomParameterDefinition x, IBomParameterDefinition y)
        {
            if (x == y)
            {
                // return 0 without further performing a null check
                return 0;
            }

            if (x == null)
            {
                return -1;
            }

            if (y == null)
            {
                return 1;
            }

            // Equal sources return 0 before any lookup, so two equal unknown sources compare
            // without throwing.
            if (x.Source == y.Source)
            {
                return 0;
            }

            // The subtraction cannot overflow because priorities range from 1 to 8. For example,
            // Header minus Design is 2 - 6 = -4.
            return GetSourcePriority(x.Source) - GetSourcePriority(y.Source);
        }

        private static int GetSourcePriority(BomParameterSource source)
        {
            if (!SourcePriorities.TryGetValue(source, out var result))
            {
                throw new Melnotro.BOM.BomException($"Unknown parameter source: {source}");
            }

            return result;
        }
    }
}
