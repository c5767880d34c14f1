/*
 * Holds one thread's marker state: the drawn badge bounds used for hit tests, the pin position,
 * the commented area and the selection, all set by the painter and the drawing code. The label
 * prefers the thread's LwTaskHrid property and falls back to the thread number.
 */
using Melnotro.Comments.Helpers;
using Rt_Comments.Interfaces;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Melnotro.Comments.UI.Views.CommentsLayer.Markers
{
   public class CommentMarkerModel
   {
      public CommentMarkerModel(ICommentThread commentThread)
      {
         CommentThread = commentThread;
         DisplayText = CommonHelper.AsNullIfEmpty(CommentThread.GetExtraProperty("LwTaskHrid")) ?? CommentThread.GetNumber();
      }

      public ICommentThread CommentThread { get; }
      public Rectangle Rect { get; set; }
      public Point CommentPinLocation { get; set; }
      public Rectangle CommentedAreaRect { get; set; }
      public string DisplayText { get; set; }
      public bool IsSelected { get; set; }
      public bool IsCustomPinLocation { get; set; }

      public bool HitTest(Point point)
      {
         return Rect.Contains(point);
      }

      /// <summary>
      /// For graphical threads this collapses the text box to the single point (x, y); other thread
      /// kinds ignore it.
      /// </summary>
      public void DragTo(int x, int y)
      {
         if (CommentThread is ICommentThreadGraphical graphicalThread)
         {
            graphicalThread.SetTextLeft(x);
            graphicalThread.SetTextRight(x);
            graphicalThread.SetTextTop(y);
            graphicalThread.SetTextBottom(y);
         }
      }

      /// <summary>
      /// Items are yielded lazily, so the count is read only when enumeration starts. Non-graphical
      /// threads give an empty sequence.
      /// </summary>
      public IEnumerable<IDrawingItem> GetFreehandDrawingItems()
      {
         var commentThread = CommentThread;
         if (commentThread is ICommentThreadGraphical graphicalThread)
         {
            var itemsCount = graphicalThread.GetDrawingItemCount();
            for (int i = 0; i < itemsCount; i++)
            {
               yield return graphicalThread.GetDrawingItem(i);
            }
         }
      }
   }
}
