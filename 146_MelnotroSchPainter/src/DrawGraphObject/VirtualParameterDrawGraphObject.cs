/*
 * Draws a virtual parameter by drawing its first-level spatial children through the screen export
 * path, each converted to draw info. Nothing is drawn when the output is a metafile or the object
 * is not a virtual parameter.
 */
using System.Drawing;

using Melnotro.Edp.Interfaces;
using Melnotro.GeometryMaker;
using rt_basic;
using RT_Doc;
using RT_ImageFile;
using RT_Workspace;
using SCHInterfaces;
using TPoint = System.Drawing.Point;
using TRect = System.Drawing.Rectangle;
using Rt_Schematic;
using Melnotro.Sch.Painter.Extensions;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
    public class VirtualParameterDrawGraphObject : DrawGraphObjectBase
    {
        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            if (context.Settings.IsMetaFile)
            {
                return;
            }
            if (!(graphicalObject.DrawObj is ISchVirtualParameter vp))
            {
                return;
            }
            IterateContainer(vp as ISch_BasicContainer, x => Export_ToScreen_Show(context, DrawObjectInfo.GetObjectInfo(context, x as IGraphicalObject), false, false, false, false, null), SchematicConstants.SpatialObjectsSet, TIterationDepth.eIterateFirstLevel, false);
        }
    }
}
