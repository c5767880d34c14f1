/*
 * Adds drawing properties to the carrier adapter. The color and line size getters and setters read
 * and write the wrapped CommentDrawingItemCarrier directly, so every change lands on the object
 * that other holders of the same carrier also see.
 */
using Melnotro.Comments.ServerModule.IppIntegration;
using Rt_Comments.Interfaces;

namespace Melnotro.Comments.ServerModule.Adapters
{
    internal abstract class CommentDrawingItemCarrierAdapter<T> : CommentCarrierAdapter<T>, ICommentDrawingItemCarrier where T : CommentDrawingItemCarrier
    {
        public CommentDrawingItemCarrierAdapter(T adaptedObject)
            : base(adaptedObject)
        {
        }

        /// <summary>
        /// Color is a raw uint value; CommentServiceAdapter fills it from
        /// CommonHelper.ToDelphiColor when it creates a carrier.
        /// </summary>
        public uint GetColor()
        {
            return AdaptedObject.Color;
        }

        public void SetColor(uint value)
        {
            AdaptedObject.Color = value;
        }

        public TDrawingLineSize GetLineSize()
        {
            return AdaptedObject.LineSize;
        }

        public void SetLineSize(TDrawingLineSize value)
        {
            AdaptedObject.LineSize = value;
        }
    }
}
