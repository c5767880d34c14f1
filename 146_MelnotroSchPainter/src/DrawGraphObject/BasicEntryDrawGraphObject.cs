using System.Drawing;
using Melnotro.GeometryMaker;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
    /// <summary>
    /// Painter for IBasicEntry objects: draws the guide-line rectangle, tints it from the owning
    /// container, and decides when a hit is passed over.
    /// </summary>
    public class BasicEntryDrawGraphObject : DrawGraphObjectBase
    {
        /// <summary>
        /// The custom GuideLineColor based on Component background colored(Note that its get darker for a better contrast to the background)
        /// </summary>
        protected override Color GetGuidlineColor(ISchPainterContext context, DrawObjectInfo obj)
        {
            // Objects that are not IBasicEntry fall back to the base guide-line colour.
            IBasicEntry basicEntry = obj.DrawObj as IBasicEntry;
            if (basicEntry == null)
            {
                return base.GetGuidlineColor(context, obj);
            }
            IRectangularEntryContainer entryContainer = basicEntry.GetState_OwnerEntryContainer();
            if (entryContainer != null)
            {
                // The container's area colour is darkened by 60 so the guide line shows up against
                // the filled background.
                return ColorManager.ApplyDark(ColorManager.FromDelphiColor(entryContainer.GetState_AreaColor()), 60);
            }
            return base.GetGuidlineColor(context, obj);
        }
        /// <summary>
        /// Draw the GuideLines for objects implementing the IBasicEntry Interface
        /// </summary>
        /// <param name="graphicalObject">The Object we need the GuideLines for</param>
        /// <param name="context">Defines the context in which the execution takes place. This contains smaller classes. eg: IPenCache</param>
        public override void DrawGuideLines(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            // The rectangle comes from NonAccessibleChildrenBounds even though the local variable
            // is named for accessible ones.
            System.Drawing.Rectangle accessibleChildrenBounds = graphicalObject.NonAccessibleChildrenBounds;
            PenInfo guideLinePenInfo = this.GetGuideLinePenInfo(context, graphicalObject);
            base.DrawRectangle(context, guideLinePenInfo, accessibleChildrenBounds.Left, accessibleChildrenBounds.Top, accessibleChildrenBounds.Right, accessibleChildrenBounds.Bottom);
        }
        /// <summary>
        /// Determine whether a Point is within the bounds of an IBasicEntry object
        /// </summary>
        /// <param name="context">Defines the context in which the execution takes place. This contains smaller classes. eg: IPenCache</param>
        /// <param name="graphObject">The Object that we want to check</param>
        /// <param name="hitTester">The Object that is performing the hittest</param>
        /// <param name="x">X Coordinate of point</param>
        /// <param name="y">Y Coordinate of Point</param>
        public override THitTestResult HitTest(ISchPainterContext context, DrawObjectInfo graphObject, ISCHHitTester hitTester, int x, int y)
        {
            IBasicEntry basicEntry = graphObject.DrawObj as IBasicEntry;
            if (basicEntry == null)
            {
                // Objects that are not IBasicEntry never report a hit.
                return THitTestResult.eHitTest_Fail;
            }
            THitTestResult tHitTestResult = hitTester.GetState_HitTestResult(graphObject.DrawObj, x, y);
            // A hit on an already selected entry is ignored while in-place editing runs, unless
            // the shift rule claims it. That happens when shift-to-select is on, the entry's
            // object id is in the shift set, and shift is not held.
            if (tHitTestResult != THitTestResult.eHitTest_Fail && basicEntry.GetState_Selection() && context.Preferences.Get_RunInPlaceEditing() && (!context.Preferences.Get_MustHoldShiftToSelect() || !context.Preferences.Get_HoldShiftToSelectObjectSet().ContainsValue(basicEntry.GetState_ObjectId()) || ShiftPressed()))
            {
                // htIgnore lets the click go through to something other than this entry.
                return THitTestResult.eHitTest_InPlaceEdit;
            }
            return tHitTestResult;
        }
    }
}
