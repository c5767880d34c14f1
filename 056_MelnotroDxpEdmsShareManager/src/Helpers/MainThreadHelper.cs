/*
 * Runs a delegate on the WPF application's dispatcher thread and returns its result: directly when
 * already on that thread, otherwise by a blocking Dispatcher.Invoke.
 */
using System;
using System.Windows;

namespace Melnotro.Dxp.Edms.ShareManager.Helpers
{
   public static class MainThreadHelper
   {
      public static T Invoke<T>(Func<T> action)
      {
         if (Application.Current.Dispatcher.CheckAccess())
         {
            return action.Invoke();
         }
         else
         {
            return Application.Current.Dispatcher.Invoke(action);
         }
      }

      public static void Invoke(Action action)
      {
         Invoke<object>(() => { action.Invoke(); return null; });
      }
   }
}
