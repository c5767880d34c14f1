/*
 * Moves a graphical object interactively inside a command-manager transaction. Init creates the
 * manager for the document and begins a free-editing transaction on the object. It then runs base
 * setup, sets the movable margin and applies the current cursor location. Mouse moves snap to the
 * grid when it is on and, unless the view is mouse-zooming, shift the object by the offset from
 * LastLocation; rotate and flip act around LastLocation. Finish re-enables robots and stores or
 * reverts the transaction depending on success.
 */
using SCHInterfaces;

using Melnotro.Sch.DataModel.DrawableObjects;
using Basic;
using rt_basic;

namespace Melnotro.Sch.Commands.Interactive
{
    //--------------------------------------------------------------------------------------------------
    public class GraphicallyEditLocationCmd : GraphicallyEditObjectNotifyViewsCmd
    {
        /// <summary>
        /// Both constructors shown set this to true, which turns on hot-spot refreshing.
        /// </summary>
        private readonly bool drawHotSpotsInMouseMove;

        /// <summary>
        /// Remembers the component's orientation so that DrawInverted refreshes hot spots only
        /// after a rotation or flip.
        /// </summary>
        private Rt_Schematic.TRotationBy90 oldOrientation;
        private Melnotro.Sch.DataModel.Editor.BaseCommandManager commandManager;

        public GraphicallyEditLocationCmd(ISCH_GraphicalViewInterface schView, IGraphicalObject handleToObject)
            : base(schView, handleToObject)
        {
            drawHotSpotsInMouseMove = true;
        }

        public GraphicallyEditLocationCmd(ISCH_GraphicalViewInterface schView) : base(schView)
        {
            drawHotSpotsInMouseMove = true;
        }

        public override void Init()
        {
            // Without a document no manager is created, and every later edit call becomes a no-op
            // through the null-conditional calls.
            if (SchDocument == null)
            {
                return;
            }

            // The as-cast leaves commandManager null when the created manager is not a
            // BaseCommandManager, and then moves, rotations and the store or revert step do
            // nothing.
            commandManager = Melnotro.Sch.Base.Utils.IoCProvider.Resolve<Melnotro.Sch.Interfaces.Compilation.ISchDynamicCompilatorExt>().CreateCommandManager(null, SchDocument.GetState_DocumentName(), false) as Melnotro.Sch.DataModel.Editor.BaseCommandManager;
            commandManager?.BeginTransaction(Rt_Schematic.TSchCommandType.eCommand_FreeEditing);

            commandManager?.SetObject(ObjectHandle);

            base.Init();
            SetMovableAreaMarginRect();
            // Applying the last cursor location at once moves the object by the offset from
            // LastLocation before the first real mouse move.
            OnMouseMove(LastCursorLocation);

            if (ObjectHandle is ISchComponent schComponent)
            {
                oldOrientation = schComponent.GetState_Orientation();
            }
        }

        protected override void DrawInverted()
        {
            if (drawHotSpotsInMouseMove && ObjectHandle is ISchComponent schComponent)
            {
                var orientation = schComponent.GetState_Orientation();

                if (orientation != oldOrientation)
                {
                    schComponent.UpdateHighlightedSpots();
                    oldOrientation = orientation;
                }
            }

            base.DrawInverted();
        }

        protected override void InitHandlers()
        {
            base.InitHandlers();
            AddHandler("@PLSCH:InteractiveXFlip", HandleXFlip);
            AddHandler("@PLSCH:InteractiveYFlip", HandleYFlip);
            AddHandler("@PLSCH:InteractiveRotate", HandleRotate);
            AddHandler("@PLSCH:InteractiveRotateCW", HandleRotateCW);
        }

        void UpdateAfterEdit()
        {
            SetMovableAreaMarginRect();

            if (drawHotSpotsInMouseMove)
            {
                ObjectHandle?.UpdateHighlightedSpots();
            }
        }

        protected virtual void HandleRotateCW()
        {
            commandManager?.Rotate(LastLocation, Rt_Schematic.TRotationBy90.eRotate90Clockwise);
            commandManager?.UpdateSchData();

            UpdateAfterEdit();
        }

        protected virtual void HandleRotate()
        {
            commandManager?.Rotate(LastLocation, Rt_Schematic.TRotationBy90.eRotate90AntiClockwise);
            commandManager?.UpdateSchData();

            UpdateAfterEdit();
        }

        /// <summary>
        /// A Y flip is a 180-degree rotation followed by a mirror, while an X flip is the mirror
        /// alone.
        /// </summary>
        protected virtual void HandleYFlip()
        {
            commandManager?.Rotate(LastLocation, Rt_Schematic.TRotationBy90.eRotate180);
            commandManager?.Mirror(LastLocation);
            commandManager?.UpdateSchData();

            UpdateAfterEdit();
        }

        protected virtual void HandleXFlip()
        {
            commandManager?.Mirror(LastLocation);
            commandManager?.UpdateSchData();

            UpdateAfterEdit();
        }

        public override void OnMouseMove(TLocation point)
        {
            if (SchDocument?.GetState_SnapGridOn() ?? false)
            {
                // The point is snapped in place before the base and TransformObject see it.
                DataModel.EngineObjects.Utils.GeometryUtils.SnapToGrid(ref point, SchDocument.GetState_SnapGridSize());
            }

            base.OnMouseMove(point);

            // The object does not move while the view is mouse-zooming.
            if (!SchView.InMouseZoom())
            {
                TransformObject(point);
            }

            if (drawHotSpotsInMouseMove)
            {
                ObjectHandle?.UpdateHighlightedSpots();
            }
        }

        protected override void GetHotSpotsOfInterest(IHotSpotArray hotSpotArray)
        {
            hotSpotArray.Reset();

            if (ObjectHandle == null)
            {
                return;
            }

            hotSpotArray.AddObjectHotSpots(ObjectHandle);

            // An object without hot spots still offers its own location as one spot.
            if (hotSpotArray.GetState_Count() == 0)
            {
                hotSpotArray.AddSingleLocation(ObjectHandle.GetState_Location());
            }
        }

        protected override void TransformObject(TLocation location)
        {
            // Moves by the offset from the previous location: from LastLocation (100,200) to
            // (130,190) gives Move(30,-10). Updating LastLocation then makes the next move
            // relative to (130,190).
            commandManager?.Move(location.X - LastLocation.X, location.Y - LastLocation.Y);
            commandManager?.UpdateSchData();
            LastLocation = location;
        }

        public override void Finish()
        {
            base.Finish();

            // Robots are re-enabled on both paths before the transaction is kept or undone.
            commandManager?.EnableRobots(true);

            if (FinishedSuccessfully())
            {
                commandManager?.StoreChanges();
            }
            else
            {
                commandManager?.RevertChanges();
            }
        }
    }
}
