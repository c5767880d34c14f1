/*
 * Wraps an untyped hit-test result object so it can travel as event data.
 */
using System;

namespace Melnotro.Comments.UI.Views.CommentsLayer.Events
{
   public class DocumentHitResultEventArgs : EventArgs
   {
      public DocumentHitResultEventArgs(object hitresult)
      {
         Hitresult = hitresult;
      }

      public object Hitresult { get; }
   }
}
