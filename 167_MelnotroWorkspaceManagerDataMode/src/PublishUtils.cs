/*
 * Geometry helpers for publishing on TRect values in which Top is the larger Y value, as
 * PointInRectangle and AnisotropicScale assume. They grow a rectangle toward a clip rectangle,
 * scale between coordinate spaces using width and height ratios, flip the Y axis and shift
 * rectangles by an offset. The scaling, flip and shift functions can be chained: scale from
 * logical to window space, then to the viewport, flip, and move so the viewport origin becomes
 * zero.
 */
using System;
using rt_basic;
using Basic;
using DXP;

namespace Melnotro.WorkspaceManager.DataModel;

///<summary>
///  PublishUtils provides functions which allow scaling and reflecting of rectangles.
///</summary>
internal static class PublishUtils
{
    /// <summary>
    /// Grows aRectangle toward aClipRect, using the larger distance between their edges on each
    /// axis. Zoom 100 or more gives factor 0 (no growth), and 0 or less gives factor 1. Example:
    /// rect 20..60, clip 0..100, zoom 50 gives factor 0.5; the distances are 20 and 40, so xDelta
    /// is 20, and the result is 0..80.
    /// </summary>
    public static TRect ZoomRectangle(TRect aRectangle, int aZoomFactor, TRect aClipRect)
    {
        TRect zoomedRect;
        zoomedRect = default (TRect);
        double zoomFactor;
        if (aZoomFactor >= 100)
            zoomFactor = 0.0;
        else if (aZoomFactor <= 0)
            zoomFactor = 1.0;
        else
            zoomFactor = (100 - aZoomFactor) / (double)100.0;
        // Math.Round uses banker's rounding by default, so a delta of 2.5 becomes 2.
        int xDelta = (int)Math.Round (Math.Max (Math.Abs(aClipRect.Left - aRectangle.Left),
                                                Math.Abs (aClipRect.Right - aRectangle.Right)) * zoomFactor);
        int yDelta = (int)Math.Round (Math.Max (Math.Abs(aClipRect.Top - aRectangle.Top),
                                                Math.Abs (aClipRect.Bottom - aRectangle.Bottom)) * zoomFactor);

        //left and right
        if (aRectangle.Left < aRectangle.Right)
        {
            zoomedRect.Left = aRectangle.Left - xDelta;
            zoomedRect.Right = aRectangle.Right + xDelta;
            if (zoomedRect.Left < aClipRect.Left) 
                zoomedRect.Left = aClipRect.Left;
            if (zoomedRect.Right > aClipRect.Right) 
                zoomedRect.Right = aClipRect.Right;
        }
        else
        {
            // For a reversed rectangle (Left not below Right), it grows the other way. The clamps
            // then compare against the clip's edges with the opposite signs.
            zoomedRect.Left = aRectangle.Left + xDelta;
            zoomedRect.Right = aRectangle.Right - xDelta;
            if (zoomedRect.Left > aClipRect.Left) 
                zoomedRect.Left = aClipRect.Left;
            if (zoomedRect.Right < aClipRect.Right) 
                zoomedRect.Right = aClipRect.Right;
        }

        //top and bottom
        if (aRectangle.Top < aRectangle.Bottom)
        {
            zoomedRect.Top = aRectangle.Top - yDelta;
            zoomedRect.Bottom = aRectangle.Bottom + yDelta;
            if (zoomedRect.Top < aClipRect.Top) 
                zoomedRect.Top = aClipRect.Top;
            if (zoomedRect.Bottom > aClipRect.Bottom) 
                zoomedRect.Bottom = aClipRect.Bottom;
        }
        else
        {
            zoomedRect.Top = aRectangle.Top + yDelta;
            zoomedRect.Bottom = aRectangle.Bottom - yDelta;
            if (zoomedRect.Top > aClipRect.Top) 
                zoomedRect.Top = aClipRect.Top;
            if (zoomedRect.Bottom < aClipRect.Bottom) 
                zoomedRect.Bottom = aClipRect.Bottom;
        }
        return zoomedRect;
    }

    public static TRect BoundingRectToWindowRect(TRect aCoordRect, TRect aLogicalRect, TRect aPrintingRect)
    {
        // Scales the rectangle by the ratio of the printing rectangle's size to the logical
        // rectangle's size. X and Y are scaled separately, so the aspect ratio can change.
        return ScaleRectangle (aCoordRect, AnisotropicScale (aLogicalRect, aPrintingRect));
    }

    public static TRect BoundingRectToWindowRect(TCoordRect aCoordRect, TRect aLogicalSheetRect, TRect aPrintingSheetRect)
    {
        return ScaleRectangle (CoordRectToRect (aCoordRect), AnisotropicScale (aLogicalSheetRect, aPrintingSheetRect));
    }

    public static TRect FlipYAxisRect(TRect aRectangle, uint aMaxYExtent)
    {
        // Mirrors Y within 0..aMaxYExtent. With extent 1000, Top 200 becomes 800. The width and
        // the X values do not change.
        return new TRect {
            Left = aRectangle.Left, 
            Right = aRectangle.Right, 
            Top = (int)aMaxYExtent - aRectangle.Top,
            Bottom = (int)aMaxYExtent - aRectangle.Bottom
        };
    }

    public static TRect WindowRectToViewPortRect(TRect aWindowRect, TRect aWindow, TRect aViewPort)
    {
        return ScaleRectangle (aWindowRect, AnisotropicScale (aWindow, aViewPort));
    }

    public static TRect FlippedViewPortRectToMetaPageRect(TRect aFlippedViewPortRect, TRect aFlippedViewPort)
    {
        // Moves the rectangle so that the viewport's Left and Top become the new origin.
        return new TRect {
            Left = aFlippedViewPortRect.Left - aFlippedViewPort.Left,
            Right = aFlippedViewPortRect.Right - aFlippedViewPort.Left, 
            Top = aFlippedViewPortRect.Top - aFlippedViewPort.Top,
            Bottom = aFlippedViewPortRect.Bottom - aFlippedViewPort.Top
        };
    }


    public struct Scale
    {
        public double X;
        public double Y;
    };

    public static TRect ScaleRectangle(TRect aRectangle, Scale aScale)
    {
        // Math.Truncate rounds toward zero, so 2.7 becomes 2 and -2.7 becomes -2. Small negative
        // and positive values therefore both move toward zero.
        return new TRect {
            Left = (int)Math.Truncate (aRectangle.Left * aScale.X),
            Right = (int)Math.Truncate (aRectangle.Right * aScale.X),
            Top = (int)Math.Truncate (aRectangle.Top * aScale.Y),
            Bottom = (int)Math.Truncate (aRectangle.Bottom * aScale.Y)
        };
    }

    ///<summary>Converts a TCoordRect to a TRect</summary>
    public static TRect CoordRectToRect(TCoordRect aCoordRect)
    {
        return new TRect {
            Left = aCoordRect.Left, 
            Right = aCoordRect.Right, 
            Top = aCoordRect.Top,
            Bottom = aCoordRect.Bottom
        };
    }


    public static Scale AnisotropicScale(TRect aFromRect, TRect aToRect)
    {
        // The Y ratio is built from Top minus Bottom, so both rectangles are expected to have Top
        // above Bottom. A height of 200 mapped to 100 gives Y = 0.5.
        return new Scale{
            X = (aToRect.Right - aToRect.Left) / (double)(aFromRect.Right - aFromRect.Left), 
            Y = (aToRect.Top - aToRect.Bottom) / (double)(aFromRect.Top - aFromRect.Bottom)
        };
    }

    ///<summary>
    /// See if aPoint can be found in aRectangle, this function will return TRUE
    /// when a point lies exactly on the border of the rectangle.
    ///</summary>
    ///<param name="aPoint">a tpoint in Client reference i.e. no transformation applied</param>
    ///<param name="aRectangle">a rectangle in Client reference i.e. no transformation applied</param>
    ///<returns>true, if point can be found within the rectangle</returns>
    public static bool PointInRectangle(Basic.TPoint aPoint, TRect aRectangle)
    {
        // Top is used as the upper bound and Bottom as the lower bound. A rectangle with Top below
        // Bottom therefore contains no point.
        return ((aPoint.X >= aRectangle.Left) && (aPoint.X <= aRectangle.Right) && 
                (aPoint.Y <= aRectangle.Top) && (aPoint.Y >= aRectangle.Bottom));
    }

    public static Basic.TPoint GetRectMidPoint(TRect aRect)
    {
        Basic.TPoint result;
        result = default (Basic.TPoint);
        // These variables hold the full width and height, which are halved below with integer
        // division. For Left 0 and Right 5, X becomes 2.
        int halfWidth = (aRect.Right - aRect.Left);
        int halfHeight = (aRect.Bottom - aRect.Top);
        result.X = aRect.Left + (halfWidth / 2);
        result.Y = aRect.Top + (halfHeight / 2);
		return result;
    }
	

    public static TRect SubtractOffset(TRect aRectangle, Basic.TPoint aDelta)
    {
        return new TRect { 
            Left = aRectangle.Left - aDelta.X, 
            Right = aRectangle.Right - aDelta.X,
            Top = aRectangle.Top - aDelta.Y,
            Bottom = aRectangle.Bottom - aDelta.Y
        };
    }

    public static void HandleWebPublishErrorMessage(string aMessage)
    {
        // Shows the message through Utils.ShowInfo, with an empty string as the second argument.
        Utils.ShowInfo (aMessage, "");
    }
}
