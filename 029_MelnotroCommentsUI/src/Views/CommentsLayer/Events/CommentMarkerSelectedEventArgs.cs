/*
 * Carries the thread id and logical screen location of a selected comment marker, plus whether a
 * drag moved it, to selection handlers.
 */
using System;

namespace Melnotro.Comments.UI.Views.CommentsLayer.Events
{
   public class CommentMarkerSelectedEventArgs : EventArgs
   {
      public CommentMarkerSelectedEventArgs(string commentThreadId, System.Windows.Point location, bool locationChanged)
      {
         CommentThreadId = commentThreadId;
         Location = location;
         LocationChanged = locationChanged;
      }

      public string CommentThreadId { get; }
      public System.Windows.Point Location { get; }
      public bool LocationChanged { get; }
   }
}
