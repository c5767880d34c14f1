/*
 * Holds a view drawn as a list of line segments, each a TCoordRect with two x and two y
 * coordinates, plus an orientation. Moving rebuilds the list with every coordinate offset, and
 * copying gives the target a list of its own.
 */
using System.Collections.Generic;
using Melnotro.Sch.DataModel.Types;
using Melnotro.Sch.Interfaces.Objects;
using Basic;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataLineView : SchDataGraphicalObject, ISchDataLineView
    {
        public SchDataLineView(ISch_BasicContainer owner, TObjectId objectId)
            : base(owner, objectId)
        {
        }
        
	    public TRotationBy90 Orientation { get; set; }
        public List<TCoordRect> Lines { get; set; } = new List<TCoordRect>();

        public override void CopyFieldsTo(RT_SchDataModel.ISchDataObject dataObject)
        {
            base.CopyFieldsTo(dataObject);

            // The cast uses the concrete class, so only another SchDataLineView receives the lines
            // and orientation.
            var view = dataObject as SchDataLineView;
            if (view == null)
            {
                return;
            }

            // A new list is built here, so adding or removing lines on one view doesn't change the
            // other's list.
            view.Lines = new List<TCoordRect>(this.Lines);
            view.Orientation = this.Orientation;
        }

        public override void MoveByXY(int x, int y)
        {
            base.MoveByXY(x, y);
            // Example: a line from (0, 0) to (10, 0) moved by (2, 3) becomes (2, 3) to (12, 3).
            // Only x1, x2, y1 and y2 are carried into the new entries.
            var newLines = new List<TCoordRect>();
            this.Lines.ForEach(line =>
            {
                newLines.Add(new TCoordRect
                {
                    x1 = line.x1 + x,
                    x2 = line.x2 + x,
                    y1 = line.y1 + y,
                    y2 = line.y2 + y,
                });
            });

            this.Lines = newLines;
        }
    }
}
