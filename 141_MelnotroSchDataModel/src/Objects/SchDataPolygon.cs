/*
 * Keeps a polygon's drawing attributes (fill, line style, line width, transparency) and its vertex
 * list on top of the graphical object base. SetDefault sets the attributes, CopyFieldsTo copies
 * only those attributes, and CopyAdditionalFieldsTo copies the vertices. SaveVertices takes a
 * snapshot that RestoreVertices later copies back. MoveByXY shifts both the live list and the
 * snapshot, so a restore after a move keeps the moved position. When saving, a polygon with 50 or
 * more vertices adds itself to the list, followed by replicas that each carry a window of its
 * vertices.
 */
using Melnotro.Dxp.Interfaces;
using Melnotro.Sch.Interfaces.Objects;
using rt_basic;
using RT_SchDataModel;
using Rt_Schematic;
using System;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataPolygon : SchDataGraphicalObject, ISchDataPolygon, ISchDataObject
    {
        private bool isSolid;

        private TLineStyle lineStyle;

        private TSize lineWidth;

        private bool transparent;

        /// <summary>
        /// Readonly: the list object is never replaced, so the reference GetVertices hands out
        /// stays valid, and RestoreVertices copies into it rather than swapping it.
        /// </summary>
        private readonly SchDataVertices vertices = new SchDataVertices();

        /// <summary>
        /// Null means no snapshot is held; RestoreVertices sets it back to null after use.
        /// </summary>
        private SchDataVertices savedVertices;

        public SchDataPolygon(ISch_BasicContainer owner, TObjectId objectId) : base(owner, objectId)
        {
        }

        public bool GetIsSolid() => isSolid;

        public TLineStyle GetLineStyle() => lineStyle;

        public TSize GetLineWidth() => lineWidth;

        public bool GetTransparent() => transparent;

        /// <summary>
        /// Returns the live list itself, so edits made through it change this polygon directly.
        /// </summary>
        public ISchDataVertices GetVertices() => vertices;

        public void SetIsSolid(bool argValue)
        {
            isSolid = argValue;
        }

        public void SetLineStyle(TLineStyle argValue)
        {
            lineStyle = argValue;
        }

        public void SetLineWidth(TSize argValue)
        {
            lineWidth = argValue;
        }

        public void SetTransparent(bool argValue)
        {
            transparent = argValue;
        }

        /// <summary>
        /// Below 50 vertices the base save path is used unchanged; from 50 upward, this polygon is
        /// added as a whole and then replicas follow.
        /// </summary>
        public override void AddToListForSave(ISchDataObjectList argBaseList, ISchDataObjectList argAdditionalList)
        {
            if (vertices.Count() < 50)
            {
                base.AddToListForSave(argBaseList, argAdditionalList);
                return;
            }

            argBaseList.Add(this);

            // Vertex indices are 1-based, and the step of 49 makes each window start on the last
            // vertex the previous window asked for. With 120 vertices, i takes 50 and 99, so two
            // replicas request 50 vertices each, starting at 50 and at 99; the next value, 148,
            // exceeds the count and the loop ends.
            for (int i = 50; i < vertices.Count(); i += (50 - 1))
            {
                var newPolygon = Replicate() as ISchDataPolygon;
                // Each replica is a copy made by Replicate and is flagged so it is ignored on
                // load; its vertex list is then overwritten with the window.
                newPolygon.SetIgnoreOnLoad(true);
                newPolygon.GetVertices().CopyFrom(vertices, i, 50);
                argBaseList.Add(newPolygon);
            }
        }

        /// <summary>
        /// The base move runs first; then every vertex is shifted by the same offset.
        /// </summary>
        public override void MoveByXY(int argX, int argY)
        {
            base.MoveByXY(argX, argY);

            TLocation location;

            for (int i = 1; i <= vertices.Count(); i++)
            {
                location = vertices.GetLocation(i);
                location.X += argX;
                location.Y += argY;
                // TLocation is a value type (SchDataRectangle fills one field by field), so the
                // shifted copy must be written back or the move is lost.
                vertices.SetLocation(i, location);
            }

            // Shifting the snapshot as well means RestoreVertices after a move does not jump the
            // shape back to where it stood before the move.
            if (savedVertices != null)
            {
                for (int i = 1; i <= savedVertices.Count(); i++)
                {
                    location = savedVertices.GetLocation(i);
                    location.X += argX;
                    location.Y += argY;
                    savedVertices.SetLocation(i, location);
                }
            }
        }

        /// <summary>
        /// Copies attributes only; a destination that is not a polygon receives just the base
        /// fields. The vertices travel through CopyAdditionalFieldsTo.
        /// </summary>
        public override void CopyFieldsTo(ISchDataObject argDataObject)
        {
            base.CopyFieldsTo(argDataObject);

            var polygon = argDataObject as ISchDataPolygon;
            if (polygon == null)
            {
                return;
            }

            polygon.SetIsSolid(isSolid);
            polygon.SetLineStyle(lineStyle);
            polygon.SetLineWidth(lineWidth);
            polygon.SetTransparent(transparent);
        }

        /// <summary>
        /// Base defaults are applied first, then the polygon defaults of a large solid line, a
        /// solid fill and no transparency.
        /// </summary>
        public override void SetDefault(TUnitSystem argUnit)
        {
            base.SetDefault(argUnit);

            lineWidth = TSize.eLarge;
            lineStyle = TLineStyle.eLineStyleSolid;
            isSolid = true;
            transparent = false;
        }

        public void ReverseVertices()
        {
            vertices.Reverse();
        }

        /// <summary>
        /// Assign gives the destination this polygon's vertex list after the base additional fields
        /// are copied.
        /// </summary>
        public override void CopyAdditionalFieldsTo(ISchDataObject destination)
        {
            base.CopyAdditionalFieldsTo(destination);

            if (destination is not ISchDataPolygon newPolygon)
            {
                return;
            }

            newPolygon.GetVertices().Assign(vertices);
        }

        /// <summary>
        /// Each call replaces any earlier snapshot with a fresh copy of vertices 1 through Count.
        /// </summary>
        public void SaveVertices()
        {
            savedVertices = new SchDataVertices();
            savedVertices.CopyFrom(vertices, 1, vertices.Count());
        }

        /// <summary>
        /// Does nothing if no snapshot exists. The snapshot is used once: it is cleared after
        /// copying, so a second call makes no change.
        /// </summary>
        public void RestoreVertices()
        {
            if (savedVertices == null)
            {
                return;
            }

            vertices.CopyFrom(savedVertices, 1, savedVertices.Count());
            savedVertices = null;
        }
    }
}
