/*
 * Defines component resource keys owned by EntityGrid. Each key is named after its own field
 * through nameof, so theme resources can supply a template under each key.
 */
using System.Windows;

namespace Melnotro.ExtensibleLibraries.Wpf
{
    /// <summary>The keys of the templates an entity grid looks up in its resources.</summary>
    public static class EntityGridResourceKeys
    {
        public static readonly ComponentResourceKey DefaultColumnTemplate = new ComponentResourceKey(typeof(EntityGrid), nameof(DefaultColumnTemplate));

        public static readonly ComponentResourceKey RowNumberColumnTemplate = new ComponentResourceKey(typeof(EntityGrid), nameof(RowNumberColumnTemplate));

        public static readonly ComponentResourceKey SourceNameColumnTemplate = new ComponentResourceKey(typeof(EntityGrid), nameof(SourceNameColumnTemplate));

        public static readonly ComponentResourceKey CellEditorTemplate = new ComponentResourceKey(typeof(EntityGrid), nameof(CellEditorTemplate));
    }
}
