using Melnotro.Controls.Wpf;
using System;

namespace MultiBoardAssembly.DocumentPanel.Contracts
{
    /// <summary>
    /// Represents MBA assembly tree view model exposed to panel view.
    /// </summary>
    public interface IAssemblyTreeViewModel
    {
        /// <summary>
        /// Sets server document.
        /// </summary>
        /// <param name="serverDocument">Server document.</param>
        void SetServerDocument(RT_MBA.IMBA_ServerDocument serverDocument);

        /// <summary>
        /// Gets collection of items displayed by the tree view.
        /// </summary>
        ObservableItemsCollection<IAssemblyTreeItemViewModel> RootItems { get; }

        /// <summary>
        /// Current text used for filtering.
        /// </summary>
        string Filter { get; }

        /// <summary>
        /// Tries to find item by it's Guid
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IAssemblyTreeItemViewModel FindItem(Guid itemId);

        /// <summary>
        /// If filter is active (IsFilter), update hierarchy of <see cref="RootItems"/> 
        /// recursively to match state of MBA objects represented by the tree.
        /// </summary>
        /// <param name="isFilter">
        /// Use <see cref="IAssemblyTreeItemViewModel.IsVisible"/> to determine visibility of the tree items.
        /// True if some tree item is selected.
        /// </param>
        void UpdateHierarchy(bool isFilter);

        /// <summary>
        /// Updates the context menu items associated with the tree view items.
        /// This method should be called whenever there's a change in the underlying data model
        /// or when a DataContext is refreshed, ensuring that the context menu reflects the
        /// current state and available actions.
        /// </summary>
        void UpdateContextMenuCommands();
    }
}
