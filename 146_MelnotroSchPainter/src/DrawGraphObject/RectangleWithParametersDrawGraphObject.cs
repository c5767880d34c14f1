/*
 * Draws a rectangle together with the objects it contains into a graphics group keyed by the
 * object's unique identifier.
 */
using Melnotro.Sch.Painter.Extensions;
using Melnotro.Edp.Interfaces;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
	public class RectangleWithParametersDrawGraphObject : RectangleDrawGraphObject
	{
		public override void Draw(DrawObjectInfo grafObject, ISchPainterContext context, bool allowHandles, bool allowGuideLines, bool ignoreEnableDraw)
		{
			string uniqueIdentifier = grafObject.GetUniqueIdentifier(context);
			// Nothing is drawn when CreateOrFindEmptyGroup returns false. Otherwise the rectangle
			// and each spatial child from IterateContainer are drawn through a context cloned onto
			// that group, while child object info is still looked up with the outer context.
			if (context.Graphics.CreateOrFindEmptyGroup(context.DrawGroup, uniqueIdentifier, out var group))
			{
				ISchPainterContext groupContext = context.CloneWithNewGroup(group);
				base.Draw(grafObject, groupContext, allowHandles, allowGuideLines, ignoreEnableDraw);
				ISch_BasicContainer obj = grafObject.DrawObj as ISch_BasicContainer;
				if (obj != null)
				{
					DrawGraphObjectBase.IterateContainer(obj, delegate(ISch_BasicContainer x)
					{
						DrawGraphObjectBase.Export_ToScreen_Show(groupContext, DrawObjectInfo.GetObjectInfo(context, x as IGraphicalObject), allowHandles, allowGuideLines, ignoreEnableDraw);
					}, SchematicConstants.SpatialObjectsSet, TIterationDepth.__None);
				}
			}
		}
	}
}
