/*
 * Draws an image parameter by drawing the object it models. The model is rendered into a draw
 * group keyed by this parameter's unique identifier, through a cloned context aimed at that group.
 * Hidden parameters draw nothing. Hit testing is delegated to the hit tester for the parameter
 * itself.
 */
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
    public class ImageParameterDrawGraphObject : SchParameterDrawGraphObject
    {
        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            ISchImageParameter imgParam = graphicalObject.DrawObj as ISchImageParameter;
            if (imgParam == null)
                return;

            if (imgParam.GetState_IsHidden())
                return;

            IGraphicalObject model = imgParam.GetState_Model();
            DrawObjectInfo imgParamInfo = DrawObjectInfo.GetObjectInfo(context, model);

            string uniqueIdentifier = graphicalObject.GetUniqueIdentifier(context);
            // The model is drawn only when CreateOrFindEmptyGroup returns true; the context clone
            // makes its output land in that group instead of the current one.
            if (context.Graphics.CreateOrFindEmptyGroup(context.DrawGroup, uniqueIdentifier, out var drawGroup))
                Export_ToScreen_Show(context.CloneWithNewGroup(drawGroup), imgParamInfo);
        }

        public override THitTestResult HitTest(ISchPainterContext context, DrawObjectInfo graphObject, ISCHHitTester hitTester, int x, int y)
        {
            ISchImageParameter imageParameter = graphObject.DrawObj as ISchImageParameter;
            if (imageParameter == null)
                return THitTestResult.eHitTest_Fail;

            // The hit is tested on the parameter, not on its model.
            return hitTester.GetState_HitTestResult(imageParameter, x, y);
        }
    }
}
