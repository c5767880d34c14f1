/*
 * Draws a harness component into its own graphics group. When its main physical model is visible,
 * the model is drawn into a nested group whose name is built from the component's id. During
 * DrawGraphics, child physical models are redirected to that nested group, while other children
 * draw into the current group. When a visible physical model exists, its bounding rectangle
 * replaces the base bounds for non-accessible children.
 */
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro.GeometryMaker;
using System.Collections.Generic;
using System.Drawing;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Painter.DrawGraphObject.Harness
{
    public class HarnessComponentDrawGraphObject : SchComponentDrawGraphObject
    {
        /// <summary>
        /// Builds the nested physical-model group name; both Draw and DrawGraphics use it to find
        /// that group.
        /// </summary>
        private string GetPhysicalModelGroup(string id)
        {
            return "PhysicalModelGroupPrefix_" + id;
        }

        /// <summary>
        /// Does nothing when the object is not a harness component, or when CreateOrFindEmptyGroup
        /// returns false for its id. The physical model is drawn before the component itself, with
        /// a context cloned from the incoming one and pointed at the nested group.
        /// </summary>
        public override void Draw(DrawObjectInfo graphicalObject, ISchPainterContext context, bool allowHandles, bool allowGuideLines, bool ignoreEnableDraw)
        {
            var harnessComponent = graphicalObject.DrawObj as ISchHarnessComponent;

            if (harnessComponent == null)
                return;
            var id = graphicalObject.GetUniqueIdentifier(context);
            IGeometryGroupContext group;
            if (context.Graphics.CreateOrFindEmptyGroup(context.DrawGroup, id, out group))
            {
                ISchPainterContext newContext = context.CloneWithNewGroup(group);
                if (HasVisiblePhysicalModel(harnessComponent))
                {
                    var ownerOfPhysicalModels = harnessComponent as ISchPhysicalModelsOwner;
                    IGeometryGroupContext physicalModelGroup;
                    if (ownerOfPhysicalModels != null
                        && newContext.Graphics.CreateOrFindEmptyGroup(newContext.DrawGroup, GetPhysicalModelGroup(id), out physicalModelGroup))
                    {
                        ISchPainterContext physicalModelContext = context.CloneWithNewGroup(physicalModelGroup);
                        var physicalModel = ownerOfPhysicalModels.GetMainPhysicalModel();
                        // The model is wrapped in a DrawObjectInfo from the same context before it
                        // is passed to Export_ToScreen_Show.
                        var physicalModelDrawGraphObject = DrawObjectInfo.GetObjectInfo(context, physicalModel as IGraphicalObject);
                        Export_ToScreen_Show(physicalModelContext, physicalModelDrawGraphObject, allowHandles, allowGuideLines, ignoreEnableDraw, false, null);
                    }
                }
                InternalDraw(graphicalObject, newContext, allowHandles, allowGuideLines, ignoreEnableDraw);
            }
        }

        /// <summary>
        /// Draws children in list order. Only those whose ObjectId is eSchPhysicalModel switch to
        /// the nested group, which is found or created by name from the current draw group's id.
        /// </summary>
        protected override void DrawGraphics(ISchPainterContext context, List<DrawObjectInfo> objects, bool allowHandles, bool allowGuideLines, bool ignoreEnableDraw, ISchDocument ownerDocOverride = null)
        {
            for (int i = 0; i < objects.Count; i++)
            {
                var objectInfo = objects[i];
                if (objectInfo.ObjectId == TObjectId.eSchPhysicalModel)
                {
                    // Physical models gets drawn with HarnessComponent's DrawGroup
                    var drawGroup = context.Graphics.CreateOrFindGroup(context.DrawGroup, GetPhysicalModelGroup(context.DrawGroup.Group.GroupId));
                    Export_ToScreen_Show(context.CloneWithNewGroup(drawGroup), objectInfo, allowHandles, allowGuideLines, ignoreEnableDraw, false, ownerDocOverride);
                }
                else
                {
                    Export_ToScreen_Show(context, objectInfo, allowHandles, allowGuideLines, ignoreEnableDraw, false, ownerDocOverride);
                }
            }
        }

        /// <summary>
        /// The main physical model's bounds are used only when it exists and is not hidden;
        /// otherwise the base bounds apply.
        /// </summary>
        protected override Rectangle GetNonAccessibleChildrenBounds(DrawObjectInfo graphicalObject)
        {
            if (graphicalObject.DrawObj is ISchHarnessComponent harnessComponent && HasVisiblePhysicalModel(harnessComponent))
            {
                var ownerOfPhysicalModels = harnessComponent as ISchPhysicalModelsOwner;
                if (ownerOfPhysicalModels != null)
                {
                    return ownerOfPhysicalModels.GetMainPhysicalModel().BoundingRectangle().ToRectangle();
                }
            }
            return base.GetNonAccessibleChildrenBounds(graphicalObject);
        }

        /// <summary>
        /// True only when the component's main physical model exists and is not hidden.
        /// </summary>
        private bool HasVisiblePhysicalModel(ISchHarnessComponent harnessComponent)
        {
            var physicalModel = (harnessComponent as ISchPhysicalModelsOwner).GetMainPhysicalModel();
            return physicalModel != null && physicalModel.GetState_IsHidden() == false;
        }
    }
}
