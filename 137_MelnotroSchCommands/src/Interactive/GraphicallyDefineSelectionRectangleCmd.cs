/*
 * Lets the user drag out a selection rectangle. Init creates a free rectangle and styles it as a
 * thin, hollow outline spanning the initial rectangle. Each mouse move sets its corner to the
 * cursor and, if mode changes are allowed, picks the selection mode from the drag direction and
 * recolors it. SelectionRect orders the two corners into bounds, and Finish destroys the preview
 * object.
 */
using Basic;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;

using SCHInterfaces;

using rt_basic;

using Rt_Schematic;

namespace Melnotro.Sch.Commands.Interactive
{
    public class GraphicallyDefineSelectionRectangleCmd : GraphicallyDefineCustomGraphicalObjectCmd<IRectangle>
    {
        public enum RectangleSelectionMode : byte
        {
            RsmInside = 0,
            RsmTouching = 1
        }

        public TCoordRect StartLocation { get; }
        public RectangleSelectionMode SelectionMode { get; private set; }

        /// <summary>
        /// Orders the corners whatever the drag direction: location (10,50) and corner (30,20) give
        /// Left 10, Right 30, Bottom 20, Top 50.
        /// </summary>
        public TCoordRect SelectionRect
        {
            get
            {
                TLocation l1 = GraphicalObject.GetState_Location();
                TLocation l2 = GraphicalObject.GetState_Corner();

                return new TCoordRect
                {
                    Left = l1.X < l2.X ? l1.X : l2.X,
                    Right = l1.X < l2.X ? l2.X : l1.X,
                    Bottom = l1.Y < l2.Y ? l1.Y : l2.Y,
                    Top = l1.Y < l2.Y ? l2.Y : l1.Y
                };
            }
        }

        private bool IsModeChangeAllowed { get; }

        public GraphicallyDefineSelectionRectangleCmd(ISCH_GraphicalViewInterface schView, TCoordRect initialRectangle,
            RectangleSelectionMode initialMode, bool inIsModeChangeAllowed)
            : base(schView)
        {
            StartLocation = initialRectangle;
            SelectionMode = initialMode;
            IsModeChangeAllowed = inIsModeChangeAllowed;
        }

        public override void Init()
        {
            base.Init();
            InitRectangle();
        }

        /// <summary>
        /// A free rectangle in the document's units, not added to the document: the selection's
        /// preview.
        /// </summary>
        protected override IRectangle InternalCreateGraphicalObject()
        {
            return ObjectsFactory.Instance.GetGlobalCopy<IRectangle>(TObjectId.eRectangle,
                SchDocument?.GetState_UnitSystem() ?? TUnitSystem.eUnknownSystem);
        }

        public override void Finish()
        {
            // The null check covers a Finish without a prior Init, and the preview is destroyed
            // before base finishing.
            GraphicalObject?.DestroyObject();
            base.Finish();
        }

        public TLocation GetLocation()
        {
            return GraphicalObject.GetState_Location();
        }

        public TLocation GetCorner()
        {
            return GraphicalObject.GetState_Corner();
        }

        private void InitRectangle()
        {
            GraphicalObject.SetState_LineStyle(TLineStyle.eLineStyleSmall);
            GraphicalObject.SetState_LineWidth(Rt_Schematic.TSize.eSmall);
            GraphicalObject.SetState_IsSolid(false);

            GraphicalObject.SetState_Location(StartLocation.Location1);
            GraphicalObject.SetState_Corner(StartLocation.Location2);

            // This overload skips the mode-change check, so the initial mode's color is applied
            // even when changes are disallowed.
            UpdateMode(SelectionMode);
        }

        public override void OnMouseMove(TLocation point)
        {
            GraphicalObject.SetState_Corner(point);
            UpdateMode();
        }

        private void UpdateMode()
        {
            if (!IsModeChangeAllowed)
            {
                return;
            }

            // Dragging rightward gives Inside, and leftward or straight vertical gives Touching.
            // For example, with a start X of 100, a cursor at X 150 gives Inside, and a cursor at
            // X 80 or 100 gives Touching.
            RectangleSelectionMode actualMode = RectangleSelectionMode.RsmTouching;

            if (GraphicalObject.GetState_Corner().X > GraphicalObject.GetState_Location().X)
            {
                actualMode = RectangleSelectionMode.RsmInside;
            }

            // The rectangle is recolored only when the mode actually changes.
            if (SelectionMode != actualMode)
            {
                UpdateMode(actualMode);
            }
        }

        private void UpdateMode(RectangleSelectionMode actualMode)
        {
            SelectionMode = actualMode;

            // Each mode has one fixed color value.
            switch (actualMode)
            {
                case RectangleSelectionMode.RsmInside:
                    GraphicalObject?.SetState_Color(16748560);
                    break;
                case RectangleSelectionMode.RsmTouching:
                    GraphicalObject?.SetState_Color(65280);
                    break;
            }
        }
    }
}
