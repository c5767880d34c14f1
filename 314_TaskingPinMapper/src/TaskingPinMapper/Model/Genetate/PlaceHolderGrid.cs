using System;
using System.Collections.Generic;

namespace TaskingPinMapper.Model.Genetate
{
    /// <summary>
    /// The generated sheet laid out in columns from its top left corner: each place holder is a new
    /// column to the right of the ones made before it.
    /// </summary>
    public class PlaceHolderGrid
    {
        private readonly Rt_Schematic.ISch_Document document;
        private readonly List<PlaceHolder> placeHolders = new List<PlaceHolder>();

        public PlaceHolderGrid(Rt_Schematic.ISch_Document document)
        {
            this.document = document;
        }

        public PlaceHolder CreatePlaceHolder()
        {
            int left = placeHolders.Count == 0 ? 0 : placeHolders[placeHolders.Count - 1].Right;
            var placeHolder = new PlaceHolder(left, document.GetState_SheetSizeY());
            placeHolders.Add(placeHolder);
            return placeHolder;
        }
    }

    /// <summary>
    /// A column of the sheet: each slot asked of it lies below the one before, at the column's left;
    /// the column is as wide as its widest slot.
    /// </summary>
    public class PlaceHolder
    {
        private readonly int left;
        private int top;

        public PlaceHolder(int left, int top)
        {
            this.left = left;
            this.top = top;
        }

        public int Right => left + Width;

        public int Width { get; private set; }

        /// <summary>The top left corner of the next slot of this size.</summary>
        public rt_basic.TLocation GetPoint(int width, int height)
        {
            var point = new rt_basic.TLocation { X = left, Y = top };
            top -= height;
            Width = Math.Max(Width, width);
            return point;
        }
    }
}
