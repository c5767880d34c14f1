using DevExpress.Data;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Grid;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.LocalEntities
{
   /// <summary>
   /// Enables sorting of local folder contents: folders are sorted above files.
   /// </summary>
   public class LocalEntitySortingBehavior : Behavior<GridControl>
   {
      #region Methods

      protected override void OnAttached()
      {
         base.OnAttached();

         AssociatedObject.CustomColumnSort += OnCustomColumnSort;
      }

      protected override void OnDetaching()
      {
         AssociatedObject.CustomColumnSort -= OnCustomColumnSort;

         base.OnDetaching();
      }

      private void OnCustomColumnSort(object sender, CustomColumnSortEventArgs e)
      {
         // Assumes ItemsSource is this collection type; any other source makes the cast throw.
         var items = ((Melnotro.Controls.Wpf.ObservableCollectionEx<LocalEntityViewModel>)AssociatedObject.ItemsSource);
         // Only mixed folder and project pairs are handled here. Pairs of the same kind are left
         // unhandled, so the grid sorts them by the column as usual and folders stay above files
         // in either direction.
         if (items[e.ListSourceRowIndex1] is LocalFolderViewModel
             && items[e.ListSourceRowIndex2] is LocalProjectViewModel)
         {
            // e1 Is a folder and e2 is a file; this means that e1 should appear before e2.
            // The grid inverts the result for descending order, so it is pre-inverted here.
            e.Result = e.SortOrder == ColumnSortOrder.Descending ? 1 : -1; // e1 < e2
            e.Handled = true;
         }

         if (items[e.ListSourceRowIndex1] is LocalProjectViewModel
             && items[e.ListSourceRowIndex2] is LocalFolderViewModel)
         {
            // e1 Is a file and e2 is a folder; this means that e2 should appear before e1.
            e.Result = e.SortOrder == ColumnSortOrder.Descending ? -1 : 1; // e1 > e2
            e.Handled = true;
         }
      }

      #endregion
   }
}
