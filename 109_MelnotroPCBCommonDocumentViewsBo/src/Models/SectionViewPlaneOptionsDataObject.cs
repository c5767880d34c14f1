/*
 * Exposes one section view axis, chosen by the index given to the constructor, as bindable
 * properties that read and write the board's section view configuration. Each setter refreshes the
 * view and marks the board modified, and does nothing when no board model was given. Name and
 * CanDisable are plain values kept here and never sent to the board.
 */
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models
{
    public class SectionViewPlaneOptionsDataObject
    {
        private readonly BoardModel boardModel;
        /// <summary>
        /// Axis index passed to every section view configuration call.
        /// </summary>
        private readonly int axis;

        public SectionViewPlaneOptionsDataObject(BoardModel model, int num)
        {
            boardModel = model;
            axis = num;
        }

        public bool IsEnabled
        {
            get
            {
                // Null-conditional calls make a missing board or section view configuration read
                // as disabled.
                return boardModel?.SectionViewConfiguration?.GetState_SectionViewAxisEnabled(axis) ?? false;
            }
            set
            {
                if (boardModel != null)
                {
                    boardModel.SectionViewConfiguration.SetState_SectionViewAxisEnabled(axis, value);
                    boardModel.RefreshViewAndSetModified(false);
                } 
            }
        }

		public string Name { get; set; }

		public bool CanDisable { get; set; }

		public bool IsFlipped
        {
            get
            {
                return boardModel?.SectionViewConfiguration.GetState_SectionViewAxisInverted(axis) ?? false;
            }
            set
            {
                if (boardModel != null)
                {
                    boardModel.SectionViewConfiguration.SetState_SectionViewAxisInverted(axis, value);
                    boardModel.RefreshViewAndSetModified(false);
                } 
            }
        }

        public uint AxisColor
        {
            get
            {
                return boardModel.SectionViewConfiguration.GetState_SectionViewAxisColor(axis);
            }
            set
            {
                if (boardModel != null)
                {
                    boardModel.SectionViewConfiguration.SetState_SectionViewAxisColor(axis, value);
                    boardModel.RefreshViewAndSetModified(false);
                } 
            }
        }
    }
}
