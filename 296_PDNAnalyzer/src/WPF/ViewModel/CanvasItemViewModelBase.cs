/*
 * Holds the position, size and tooltip of an item drawn on a canvas, and each setter raises change
 * notification through SetProperty so bound views update. The center point is the top-left
 * position plus half the size. ApplyTransform passes only the top-left corner through a WPF
 * Transform, so Width and Height are left unchanged.
 */
using System.Windows;
using System.Windows.Media;

namespace PDNAnalyzer.WPF.ViewModel
{
    public abstract class CanvasItemViewModelBase<T> : ViewModelBase<T>, ITransformable
    {
        private double positionX;
        private double positionY;
        private double width;
        private double height;
        private TooltipViewModel tooltipViewModel;

        protected abstract void UpdateToolTip();

        #region PositionX and PositionY
        public double PositionX
        {
            get => positionX;
            set => SetProperty(ref positionX, value);
        }

        public double PositionY
        {
            get => positionY;
            set => SetProperty(ref positionY, value);
        }
        #endregion

        #region Width and Height
        public double Width
        {
            get => width;
            set => SetProperty(ref width, value);
        }

        public double Height
        {
            get => height;
            set => SetProperty(ref height, value);
        }
        #endregion

        /// <summary>
        /// Example: an item at (10, 20) that is 32 by 32 has its center at (26, 36). Subclasses may
        /// override this.
        /// </summary>
        public virtual Point GetCenterPoint() => new Point(PositionX + Width / 2, PositionY + Height / 2);

        public TooltipViewModel TooltipViewModel
        {
            get => tooltipViewModel;
            set => SetProperty(ref tooltipViewModel, value);
        }

        public virtual void ApplyTransform(Transform transform)
        {
            Point p = new(PositionX, PositionY);
            p = transform.Transform(p);
            PositionX = p.X;
            PositionY = p.Y;
        }
    }
}
