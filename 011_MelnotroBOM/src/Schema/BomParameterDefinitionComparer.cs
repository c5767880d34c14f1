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
        /// A lower number sorts first, for example System (1) before Design (6). The sources of the
        /// older version (which the repositories and the engine give) rank with the source of the
        /// same meaning: what the BOM works out with System, document values with Header, values
        /// entered by hand with Custom, a variant's values with Variation, the design's and
        /// libraries' values with Design, defaults with None, supplier and cloud data with Sources.
        /// A source missing from this table throws when compared.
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
                { BomParameterSource.BOM, 1 },
                { BomParameterSource.Calculated, 1 },
                { BomParameterSource.Generated, 1 },
                { BomParameterSource.Document, 2 },
                { BomParameterSource.Manual, 3 },
                { BomParameterSource.ForVariant, 5 },
                { BomParameterSource.AlternateItem, 5 },
                { BomParameterSource.SCH, 6 },
                { BomParameterSource.PCB, 6 },
                { BomParameterSource.DB, 6 },
                { BomParameterSource.Vault, 6 },
                { BomParameterSource.Database, 6 },
                { BomParameterSource.Server, 6 },
                { BomParameterSource.Schematic, 6 },
                { BomParameterSource.Parameter, 6 },
                { BomParameterSource.ParameterOptional, 6 },
                { BomParameterSource.OwnerComponent, 6 },
                { BomParameterSource.PcbParameter, 6 },
                { BomParameterSource.MelnotroLibrary, 6 },
                { BomParameterSource.DBLib, 6 },
                { BomParameterSource.ComponentImported, 6 },
                { BomParameterSource.Default, 7 },
                { BomParameterSource.AddedByFilter, 7 },
                { BomParameterSource.Cloud, 8 },
                { BomParameterSource.ExtraData, 8 },
                { BomParameterSource.SupplierData, 8 },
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
