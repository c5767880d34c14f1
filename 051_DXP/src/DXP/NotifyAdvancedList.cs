/*
 * Adds item-added notification to AdvancedList: Add defers to the base list, then passes the item
 * to the optional OnNotify handler.
 */
using static DXP.Generics;
using static DXP.GlobalMembers;
using static DXP.Types;

namespace DXP
{
   public class NotifyAdvancedList : AdvancedList
   {
      public NotifyAdvancedList() : base()
      {
      }

      public NotifyAdvancedList(int aCapacity, int aDelta) : base(aCapacity, aDelta)
      {
      }

      public NotifyAdvancedList(CompareFunction aCompareFunction, TDuplicates aDuplicates, int aCapacity, int aDelta) : base(aCompareFunction, aDuplicates, aCapacity, aDelta)
      {
      }


      public delegate void TNotifyEvent(object ptr, ListNotification action);

      public enum ListNotification
      {
         lnAdded = 0,
         lnExtracted = 1,
         lnDeleted = 2
      }

      public TNotifyEvent OnNotify { get; set; }

      /// <summary>
      /// Does nothing when no handler is assigned.
      /// </summary>
      protected void Notify(object ptr, ListNotification action) => OnNotify?.Invoke(ptr, action);

      public override int Add(object item)
      {
         var v = base.Add(item);
         // Runs after base.Add returns, so the handler is called whatever index or result the base
         // produced.
         Notify(item, ListNotification.lnAdded);
         return v;
      }
   }
}
