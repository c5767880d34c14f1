/*
 * Edits a power object's text in place by laying a temporary label over it, running the in-place
 * text edit on that label and copying the result back. The label belongs to the owner document
 * only for the duration of the edit. The finally block removes it, announces its deletion and
 * makes the power object drawable again, whether the edit succeeds, is cancelled or throws.
 */
namespace Melnotro.Sch.Commands.Editors
{
    using System;
    using SCHInterfaces;
    using Rt_Schematic;
    using Basic;
    using rt_basic;
    using System.Threading.Tasks;
    public class EditorPowerObject : EditorGraphicalObject
    {
        public override bool CanEditTextInPlace(IGraphicalObject graphicalObject)
        {
            return CanEditTextInPlaceBase(graphicalObject);
        }
        protected override async Task<bool> EditObjectTextInPlaceAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view)
        {
            var result = false;
            var powerObject = graphicalObject as ISchPowerObject;
            if (powerObject == null) return false;
            // The label to "edit in place" is a copy of the power object's name
            var owner = powerObject.GetOwnerDocumentExt();
            if (owner == null) return false;
            var bbox = (TCoordRect)powerObject.GetState_OwnBoundingRectangle();
            var labelIntf = (ILabel)Melnotro.Sch.DataModel.EngineObjects.BaseObjects.ObjectsFactory.Instance.CreateObjectById(TObjectId.eLabel);
            owner.AddContainedObject(labelIntf);
            // The label starts at the box's left edge and vertical centre: Left 100, Right 300,
            // Top 40, Bottom 20 gives X = 50 + 150 - 100 = 100 and Y = 30.
            var location = new TLocation
            {
                X = bbox.Left / 2 + bbox.Right / 2 - Math.Abs(bbox.Right - bbox.Left) / 2,
                Y = bbox.Top / 2 + bbox.Bottom / 2
            };
            labelIntf.SetState_Location(location);
            labelIntf.SetState_FontId(powerObject.GetState_FontId());
            labelIntf.SetState_Color(powerObject.GetState_Color());
            labelIntf.SetState_Text(powerObject.GetState_Text());
            // Both the label and the power object are set not to draw during the edit, and the
            // power object is invalidated so its area is repainted without it.
            labelIntf.SetState_EnableDraw(false);
            powerObject.SetState_EnableDraw(false);
            powerObject.GraphicallyInvalidate();
            var cmd = ProcessFactory.GetProcessGraphicallyInPlaceEditCmd(view, labelIntf);
            try
            {
                var edited = await RunModalInteractiveProcessAsync(cmd, view);
                if (edited)
                {
                    result = true;
                    // Harness wire breaks take the new text through SetState_NameWithColorSync;
                    // every other power object takes it through plain SetState_Text.
                    if (powerObject is ISch_HarnessWireBreak)
                    {
                        (powerObject as ISch_HarnessWireBreak).SetState_NameWithColorSync(labelIntf.GetState_Text());
                    }
                    else
                    {
                        powerObject.SetState_Text(labelIntf.GetState_Text());
                    }
                }
            }
            finally
            {
                owner.RemoveContainedObject(labelIntf);
                owner.GetState_ViewNotifier().Notify_DeleteGrafObject(labelIntf);
                powerObject.SetState_EnableDraw(true);
                powerObject.GraphicallyInvalidate();
                view.Redraw();
            }
            return result;
        }
    }
}
