/*
 * Wraps a ComponentTypeInfo as a tree node whose children are built recursively from its
 * SubValues.
 */
using System.Collections.Generic;
using System.Linq;

using VaultExplorer.Common.Data.AfsDataProvider;

namespace Plugins.FolderProperties.Wpf.ViewModels
{
    public class ComponentTypeTreeItemViewModel
    {
        public ComponentTypeTreeItemViewModel(ComponentTypeInfo model)
        {
            this.Model = model;
            this.DisplayValue = model.Value;
            // Select is lazy, so child view models are rebuilt each time Children is enumerated.
            this.Children = this.Model.SubValues.Select(x => new ComponentTypeTreeItemViewModel(x));
        }

        public ComponentTypeInfo Model { get; }

        public string DisplayValue { get; }

        public IEnumerable<ComponentTypeTreeItemViewModel> Children { get; }
    }
}
