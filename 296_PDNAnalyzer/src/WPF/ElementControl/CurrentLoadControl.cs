/*
 * Current-load element control whose symbol depends on the sign of ElementValue. A value starting
 * with "-" switches to the "CurrentSourceDrawing" resource and turns it 180 degrees; otherwise it
 * draws "CurrentDrawing" with the base transform. Its failure rectangle is adjusted with the same
 * -6 and 4 as the battery control.
 */
using System.Windows;
using System.Windows.Media;

namespace PDNAnalyzer.WPF.ElementControl
{
    class CurrentLoadControl : SourceLoadBaseControl
    {
        public CurrentLoadControl()
            : base()
        {
        }

        protected override Rect GetFailureRect()
        {
            return GetExpandedRect(base.GetFailureRect(), -6, 4);
        }

        /// <summary>
        /// Sign is judged from the text alone: "-0.5" counts as negative, "0.5" does not, and a
        /// null value gives false.
        /// </summary>
        private bool IsNegativeCurrent()
        {
            return (ElementValue != null) && ElementValue.StartsWith("-");
        }

        protected override Drawing GetDrawingSymbol()
        {
            if (IsNegativeCurrent())
            {
                return GetGlobalResourceDictionary()["CurrentSourceDrawing"] as Drawing;
            }
            else
            {
                return GetGlobalResourceDictionary()["CurrentDrawing"] as Drawing;
            }
        }

        /// <summary>
        /// Turns about the centre of the image render rectangle, so the symbol flips in place
        /// without moving.
        /// </summary>
        protected override Transform GetRectRenderTransform()
        {
            if (IsNegativeCurrent())
            {
                Rect imageRenderRect = GetImageRenderRect();
                return new RotateTransform(180, imageRenderRect.Width / 2, imageRenderRect.Height / 2);
            }
            else
            {
                return base.GetRectRenderTransform();
            }
        }
    }
}
