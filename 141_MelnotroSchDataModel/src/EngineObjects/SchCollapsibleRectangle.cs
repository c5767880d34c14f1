using Melnotro.Dxp.Classes.Utils;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.Objects;
using Basic;
using rt_basic;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    /// <summary>
    /// Represents the sheet object which defines standard rectangle creation that can be collapsed instead of hidden.
    /// </summary>
    public class SchCollapsibleRectangle : SchRectangle, ISch_CollapsibleRectangle, SCHInterfaces.ICollapsibleRectangle
    {
        private SchDataCollapsibleRectangle DataObject { get; }

        protected SchCollapsibleRectangle(SchDataCollapsibleRectangle dataObject) : base(dataObject)
        {
            DataObject = dataObject != null ? dataObject : DataObject as SchDataCollapsibleRectangle;
        }

        /// <summary>
        /// Unlike the other factories, Create does not call Init.
        /// </summary>
        public static SchCollapsibleRectangle Create(SchDataCollapsibleRectangle dataObject)
        {
            return new SchCollapsibleRectangle(dataObject);
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataCollapsibleRectangle);
        }

        /// <summary>
        /// Always reports nothing set, so string parameters never change this object.
        /// </summary>
        public override bool SetState_FromParameters(string parameters)
        {
            return false;
        }

        /// <summary>
        /// Sets whether the rectangle is collapsed.
        /// </summary>
        /// <param name="collapsed"></param>
        public void SetState_Collapsed(bool collapsed)
        {
            DataObject.SetCollapsed(collapsed);
        }

        /// <summary>
        /// Gets whether the rectangle is collapsed.
        /// </summary>
        public bool GetState_Collapsed()
        {
            return DataObject.GetCollapsed();
        }

        /// <summary>
        /// Returns the object's name prefixed by its collapsed state.
        /// </summary>
        public override string GetState_PopupString()
        {
            return ((DataObject.GetCollapsed() ? "Collapsed " : "Active ") + Rt_Schematic.Consts.cStringForObjectId[GetState_ObjectId()]);
        }

        public override TCoordRect GetState_OwnBoundingRectangle()
        {
            if (!DataObject.GetCollapsed())
            {
                return base.GetState_OwnBoundingRectangle();
            }

            var loc = GetState_Location();
            var cor = GetState_Corner();

            // Orders the two corners so loc is left and cor is top before the collapsed box is
            // built from them.
            GeometryUtils.ConvertToPositiveSlope(ref loc, ref cor);

            // Collapsed box is a fixed 1000000 square hanging from the top-left corner.
            return new TCoordRect
            {
                Left = loc.X,
                Bottom = cor.Y - 1000000,
                Right = loc.X + 1000000,
                Top = cor.Y
            };
        }

        /// <summary>
        /// The rectangle occupied by the collapse button,
        /// placed at the top left corner of the bounding rectangle.
        /// </summary>
        public TCoordRect GetState_CollapseButtonRectangle()
        {
            // Based on the current bounding rectangle, so the button follows the collapsed box
            // when collapsed.
            var bbox = GetState_OwnBoundingRectangle();

            // 800000 square inset 100000 from the left and top edges; for a collapsed 1000000 box
            // that leaves 100000 of margin on every side.
            return new TCoordRect
            {
                Left = bbox.Left + 100000,
                Bottom = bbox.Top - 100000 - 800000,
                Right = bbox.Left + 100000 + 800000,
                Top = bbox.Top - 100000
            };
        }
    }
}
