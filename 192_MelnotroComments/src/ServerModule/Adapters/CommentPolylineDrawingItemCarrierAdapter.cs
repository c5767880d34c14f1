/*
 * Concrete adapter for polyline carriers. It gives the wrapped polyline carrier a data object that
 * is built on first request and reused afterwards.
 */
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.ServerModule.IppIntegration;
using Rt_Comments.Interfaces;

namespace Melnotro.Comments.ServerModule.Adapters
{
    internal class CommentPolylineDrawingItemCarrierAdapter : CommentDrawingItemCarrierAdapter<CommentPolylineDrawingItemCarrier>, ICommentPolylineDrawingItemCarrier
    {
        public CommentPolylineDrawingItemCarrierAdapter(CommentPolylineDrawingItemCarrier adaptedObject)
            : base(adaptedObject)
        {
        }


        private CommentPolylineDrawingItemDataObject dataObject;


        /// <summary>
        /// The first call builds a data object around this adapter and stores it, so every later
        /// call returns that same instance.
        /// </summary>
        public override object GetDataObject()
        {
            return dataObject ?? (dataObject = new CommentPolylineDrawingItemDataObject(this));
        }
    }
}
