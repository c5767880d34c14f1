/*
 * Runs an action either directly or on the WPF application's dispatcher thread; when already on
 * that thread it runs inline, otherwise Dispatcher.Invoke blocks the caller until the action
 * completes.
 */
using System;
using System.Windows;

namespace Melnotro.Comments.Utils
{
  public static class CallbackUtils
  {
    public static void Invoke(Action action, bool ensureInvokeInMainThread)
    {
      if (!ensureInvokeInMainThread)
      {
        action.Invoke();
      }
      else
      {
        EnsureInvokeInMainThread(action);
      }
    }

    private static void EnsureInvokeInMainThread(Action action)
    {
      var current = Application.Current;
      if (current.Dispatcher.CheckAccess())
      {
        action();
      }
      else
      {
        current.Dispatcher.Invoke(new Action(action));
      }
    }
  }
}
