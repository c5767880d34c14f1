/*
 * Common base for via span grid columns. It fixes the column type at construction and leaves each
 * subclass to supply a header that only it can set.
 */
namespace Melnotro.LayerStackManager.UI.ViewModels
{
   public abstract class ViaSpanColumnViewModelBase : DocumentViewChildViewModelBase
   {
      public ViaSpanColumnViewModelBase(DocumentViewChildViewModelBase parentViewModel, ViaSpanColumnType columnType) : base(parentViewModel)
      {
         ColumnType = columnType;
      }

      public ViaSpanColumnType ColumnType { get; }

      public abstract string Header { get; protected set; }
   }
}
