/*
 * Tells LayerPainted handlers whether a marker drag was in progress during that paint.
 */
using System;

namespace Melnotro.Comments.UI.Views.CommentsLayer.Events
{
   public class LayerPaintedEventArgs : EventArgs
   {
      public LayerPaintedEventArgs(bool isDragging)
      {
         IsDragging = isDragging;
      }

      public bool IsDragging { get; }
   }
}
