/*
 * Builds a flat list of types in depth-first order for a navigator control. Each type is followed
 * by the types that inherit it, and siblings are ordered by DefaultOrdering, then by display name.
 * Changing DataSource or RootTypeId rebuilds the list into the read-only Types property.
 * SelectedTypeId binds two-way by default, and it moves to the first type whenever its value is
 * not in the new list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Melnotro.Infrastructure.Wpf;
using Melnotro.Infrastructure.Wpf.Controls;

namespace Melnotro.ExtensibleLibraries.Wpf
{
    /// <summary>
    /// The types of a library's data source under a root type (all types for an empty root), each
    /// followed by those that inherit it; the one chosen is SelectedTypeId.
    /// </summary>
    public class TypeNavigator : DIControl
    {
        /// <summary>
        /// Setting a new data source rebuilds the list at once; RootTypeId below does the same.
        /// </summary>
        public static readonly DependencyProperty DataSourceProperty = DependencyProperty.Register("DataSource", typeof(IExtensibleLibraryDataSource), typeof(TypeNavigator),
            new PropertyMetadata(null, (d, e) => ((TypeNavigator)d).UpdateTypes()));

        public static readonly DependencyProperty RootTypeIdProperty = DependencyProperty.Register("RootTypeId", typeof(Guid), typeof(TypeNavigator),
            new PropertyMetadata(Guid.Empty, (d, e) => ((TypeNavigator)d).UpdateTypes()));

        public static readonly DependencyProperty SelectedTypeIdProperty = DependencyProperty.Register("SelectedTypeId", typeof(Guid), typeof(TypeNavigator),
            new FrameworkPropertyMetadata(Guid.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Registered read-only so only UpdateTypes can set it through the key. Before the first
        /// rebuild it reads as an empty array.
        /// </summary>
        private static readonly DependencyPropertyKey TypesPropertyKey = DependencyProperty.RegisterReadOnly("Types", typeof(IReadOnlyList<ITypeMetadata>), typeof(TypeNavigator),
            new PropertyMetadata(new ITypeMetadata[0]));

        public static readonly DependencyProperty TypesProperty = TypesPropertyKey.DependencyProperty;

        [DependencyInjection(true)]
        public IExtensibleLibraryDataSource DataSource
        {
            get { return (IExtensibleLibraryDataSource)GetValue(DataSourceProperty); }
            set { SetValue(DataSourceProperty, value); }
        }

        public Guid RootTypeId
        {
            get { return (Guid)GetValue(RootTypeIdProperty); }
            set { SetValue(RootTypeIdProperty, value); }
        }

        public Guid SelectedTypeId
        {
            get { return (Guid)GetValue(SelectedTypeIdProperty); }
            set { SetValue(SelectedTypeIdProperty, value); }
        }

        public IReadOnlyList<ITypeMetadata> Types => (IReadOnlyList<ITypeMetadata>)GetValue(TypesProperty);

        private void UpdateTypes()
        {
            var types = new List<ITypeMetadata>();
            // Recursion places each type's whole subtree before its next sibling. If root R has
            // children B (ordering 1) and A (ordering 2), and A has child C, the list is R, B, A,
            // C.
            void Add(IEnumerable<ITypeMetadata> level)
            {
                foreach (var type in level.OrderBy(t => t.DefaultOrdering).ThenBy(t => t.ActualDisplayName))
                {
                    types.Add(type);
                    Add(DataSource.GetInheritedTypes(type.Id));
                }
            }
            if (DataSource != null)
            {
                // When RootTypeId names no type, the empty root included, the walk starts from the
                // types the source returns as inheriting Guid.Empty.
                var root = DataSource.GetTypeMetadata(RootTypeId);
                Add(root != null ? new[] { root } : DataSource.GetInheritedTypes(Guid.Empty));
            }
            // Without a data source the list is empty.
            SetValue(TypesPropertyKey, types);
            // An empty list leaves the selection unchanged; otherwise a selection missing from the
            // list falls back to the first type.
            if (types.Count > 0 && types.All(t => t.Id != SelectedTypeId))
                SelectedTypeId = types[0].Id;
        }
    }
}
