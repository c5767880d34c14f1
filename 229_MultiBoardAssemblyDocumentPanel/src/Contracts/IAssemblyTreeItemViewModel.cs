using Melnotro.Controls.Wpf;
using Melnotro.Designer.MultiBoardAssembly.Contracts;
using RT_MBA.Controller;
using RT_MBA.DataModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace MultiBoardAssembly.DocumentPanel.Contracts
{
    /// <summary>
    /// Represents an entry in MBA tree
    /// </summary>
    public interface IAssemblyTreeItemViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets underlying data object represented by the tree item.
        /// </summary>
        IDataObject DataObject { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the tree item is expanded or collapsed.
        /// </summary>
        bool IsExpanded { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the tree item is selected or unselected.
        /// </summary>
        bool IsSelected { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the tree item is visible or not.
        /// Tree items are hidden/filtered out if not relevant to current selection. 
        /// </summary>
        bool IsVisible { get; set; }

        /// <summary>
        /// Gets or sets caption text displayed by the item. 
        /// </summary>
        string Caption { get; set; }

        /// <summary>
        /// Gets guid of the object represented by the item.
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// Gets guid of the parent object.
        /// </summary>
        Guid ParentId { get; }

        /// <summary>
        /// Gets collection of child tree items.
        /// </summary>
        IEnumerable<IAssemblyTreeItemViewModel> ChildrenCollection { get; }

        /// <summary>
        /// Gets a child items view of the <see cref="ChildrenCollection"/>.
        /// Allows to work with the tree items collection using standard .NET API.
        /// </summary>
        /// <remarks>
        /// Use ICollectionView to work with sorting, filtering, grouping data, 
        /// and for processing the current item in record.
        /// 
        /// For more information see https://learn.microsoft.com/en-us/dotnet/desktop/wpf/data/view-models-collectionview
        /// </remarks>
        ICollectionView ChildrenView { get; }

        /// <summary>
        /// Clears collection of child tree items and
        /// sets new items.
        /// </summary>
        /// <param name="children">Child tree items.</param>
        /// <param name="isFilter">Whether filtering is active.</param>
        void SetChildren(IEnumerable<IAssemblyTreeItemViewModel> children, bool isFilter);

        /// <summary>
        /// Updates MBA object state.
        /// </summary>
        /// <param name="stateKind">MBA object state.</param>
        void UpdateObjectState(TMBAObjectStateKind stateKind);

        /// <summary>
        /// Duplicates MBA object state.
        /// </summary>
        /// <param name="source">The source object to duplicate state from.</param>
        void UpdateObjectState(IMBA_CoreObjectDataModel source);

        /// <summary>
        /// Updates given property from parent view models (like Tree View Editor)
        /// </summary>
        /// <param name="propertyName">Property that need update.</param>
        void RaisePropertyChanged(string propertyName);
    }
}
