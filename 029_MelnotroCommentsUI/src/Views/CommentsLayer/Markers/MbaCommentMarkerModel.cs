/*
 * A marker model that also keeps the document point the factory parsed from the thread's
 * MbaDocumentPoint property.
 */
using Rt_Comments.Interfaces;
using RT_MBA;

namespace Melnotro.Comments.UI.Views.CommentsLayer.Markers
{
   public class MbaCommentMarkerModel : CommentMarkerModel
   {
      public MbaCommentMarkerModel(ICommentThread commentThread, IDocumentPoint documentPoint)
         : base(commentThread)
      {
          DocumentPoint = documentPoint;
      }

      public IDocumentPoint DocumentPoint { get; }
      
   }
}
