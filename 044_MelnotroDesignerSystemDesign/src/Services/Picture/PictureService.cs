/*
 * Resizes picture items so that their rectangle follows the bitmap's proportions. For quarter-turn
 * rotations it swaps the bitmap's width and height. SetMaintainAspectRatio rescales the item's
 * current rectangle in place from its top-left corner. GetRectMaintainAspectRatio returns an
 * adjusted copy of a proposed rectangle that keeps a chosen corner anchored. The three private
 * corner helpers supply that anchor point and the signs of the size vector, so the adjusted
 * rectangle grows away from the fixed corner.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.Board;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Point = System.Windows.Point;
using Rect = System.Windows.Rect;

namespace Melnotro.Designer.SystemDesign.Services.Picture
{
    [Export(typeof(IPictureService))]
    internal class PictureService : IPictureService
    {
        public void SetMaintainAspectRatio(PictureDocumentItem picture)
        {
            // Only Zero and Ccw180 keep the bitmap's own orientation; any other rotation swaps
            // width and height so the ratio matches what is drawn.
            var isUpright = picture.Rotation == OrthogonalRotation.Zero || picture.Rotation == OrthogonalRotation.Ccw180;
            var imageWidth = isUpright ? picture.Bitmap.Width : picture.Bitmap.Height;
            var imageHeight = isUpright ? picture.Bitmap.Height : picture.Bitmap.Width;

            double scaleX = picture.Rect.Width / imageWidth;
            double scaleY = picture.Rect.Height / imageHeight;

            // The larger scale makes the result cover the current rectangle in both directions: a
            // 200x100 bitmap in a 100x100 rect gives scaleX 0.5 and scaleY 1, so the rect becomes
            // 200x100.
            var scale = scaleY > scaleX ? scaleY : scaleX;

            double height = imageHeight * scale;
            double width = imageWidth * scale;

            var size = new Size(width, height);
            // The top-left corner stays put; only the size changes.
            picture.Rect = new Rect(picture.Rect.TopLeft, size);
        }

        public Rect GetRectMaintainAspectRatio(PictureDocumentItem picture, Rect rect, Corner fixedCorner)
        {
            if (!picture.MaintainAspectRatio)
            {
                return rect;
            }

            var imageSize = (picture.Rotation == OrthogonalRotation.Zero || picture.Rotation == OrthogonalRotation.Ccw180)
                ? new Size(picture.Bitmap.Width, picture.Bitmap.Height)
                : new Size(picture.Bitmap.Height, picture.Bitmap.Width);

            var imageRatio = imageSize.Width / imageSize.Height;
            var aspectRatio = rect.Width / rect.Height;

            // Only an exact floating-point match returns early; any tiny difference goes on to the
            // adjustment below.
            if (imageRatio == aspectRatio)
            {
                return rect;
            }

            Rect newRect;
            // The rectangle is too wide for the image ratio, so its height is kept and its width
            // is reduced: with ratio 2 and a 300x100 rect, 300/2 = 150 > 100, so the new width is
            // 200 and the result is 200x100.
            if (rect.Width / imageRatio > rect.Height)
            {
                var newWidth = rect.Height * imageRatio;
                // Rect(Point, Vector) spans from the fixed corner to that corner plus the vector,
                // so negative multipliers for right or bottom corners make the rectangle extend
                // left or up from the anchor.
                newRect = new Rect(GetFixedCornerPoint(rect, fixedCorner),
                    new Vector(GetCornerWidthMultiplier(fixedCorner) * newWidth, GetCornerHeightMultiplier(fixedCorner) * rect.Height));
            }
            else
            {
                // Otherwise the width is kept and the height becomes width divided by the ratio:
                // ratio 2 and a 100x300 rect give a height of 50.
                var newHeight = rect.Width / imageRatio;
                newRect = new Rect(GetFixedCornerPoint(rect, fixedCorner), new Vector(GetCornerWidthMultiplier(fixedCorner) * rect.Width, GetCornerHeightMultiplier(fixedCorner) * newHeight));
            }

            return newRect;
        }

        private Point GetFixedCornerPoint(Rect rect, Corner corner)
        {
            switch (corner)
            {
                case Corner.TopLeft:
                    return rect.TopLeft;
                case Corner.BottomLeft:
                    return rect.BottomLeft;
                case Corner.TopRight:
                    return rect.TopRight;
                case Corner.BottomRight:
                    return rect.BottomRight;
                default:
                    // Any corner outside the four handled ones throws, and the two multiplier
                    // helpers behave the same way.
                    throw new Exception();
            }
        }

        /// <summary>
        /// Bottom corners yield -1 so that the vertical extent points upward from the anchor.
        /// </summary>
        private int GetCornerHeightMultiplier(Corner corner)
        {
            switch (corner)
            {
                case Corner.TopLeft:
                case Corner.TopRight:
                    return 1;
                case Corner.BottomLeft:
                case Corner.BottomRight:
                    return -1;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Right corners yield -1 so that the horizontal extent points left from the anchor.
        /// </summary>
        private int GetCornerWidthMultiplier(Corner corner)
        {
            switch (corner)
            {
                case Corner.TopLeft:
                case Corner.BottomLeft:
                    return 1;
                case Corner.TopRight:
                case Corner.BottomRight:
                    return -1;
                default:
                    throw new Exception();
            }
        }
    }
}
