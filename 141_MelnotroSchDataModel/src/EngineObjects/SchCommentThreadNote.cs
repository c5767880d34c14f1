/*
 * Comment thread note as a schematic object: a box spanned by its Location and by a Corner that is
 * kept in the data object, with its own text and color-set index. Bounds reorder the two points
 * before building the rect, and the collapse button is offset inward from the bounds' Left and
 * Top. String parameters can set the corner coordinates, the collapsed state and the text.
 * GetState_Reference returns the containing comment thread.
 */
using System.Collections.Generic;
using Melnotro.Sch.DataModel.Objects;
using Basic;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    public class SchCommentThreadNote : SchGraphicalObject, ICommentThreadNote
    {
        #region Fields

        private bool collapsed;
        private string text;
        private int colorSetIndex;

        #endregion

        #region Properties

        private SchDataCommentThreadNote DataObject { get; }

        #endregion

        #region Constructors

        protected SchCommentThreadNote(SchDataCommentThreadNote dataObject)
            : base(dataObject)
        {
            // A null argument falls back to the base container's data object.
            DataObject = dataObject ?? ((SchContainer)this).DataObject as SchDataCommentThreadNote;
        }

        /// <summary>
        /// The only public way to build a note; Init runs after construction.
        /// </summary>
        public static SchCommentThreadNote Create(SchDataCommentThreadNote dataObject)
        {
            SchCommentThreadNote objSchCommentThreadNote = new(dataObject);
            objSchCommentThreadNote.Init();
            return objSchCommentThreadNote;
        }

        protected override SchBasicContainer CreateInstance(object dataObject) => Create(dataObject as SchDataCommentThreadNote);

        protected override void Init()
        {
            base.Init();

            SetState_Default(DefaultUnitSystem, true, CreatedByDataObject);
        }

        #endregion

        public override TObjectId GetState_ObjectId() => TObjectId.eCommentThreadNote;

        public void SetState_Corner(rt_basic.TLocation value) => DataObject.SetCorner(value);

        public rt_basic.TLocation GetState_Corner() => DataObject.GetCorner();

        public bool GetState_Collapsed() => collapsed;

        public void SetState_Collapsed(bool value)
        {
            // Do nothing, collapsing doesn't work for comment thread notes.
        }

        public override string GetState_Text() => text;

        /// <summary>
        /// Null is stored as empty; the ICommentThreadNote setter below behaves the same and shares
        /// the same field.
        /// </summary>
        public override void SetState_Text(string value) => text = value ?? string.Empty;

        public string GetState_Text_ICommentThreadNote() => text;

        public void SetState_Text_ICommentThreadNote(string value) => text = value ?? string.Empty;

        /// <summary>
        /// Example: own bounds Left 0 and Top 5000000 give Left 100000, Top 4900000, Right 900000,
        /// Bottom 4100000.
        /// </summary>
        public TCoordRect GetState_CollapseButtonRectangle()
        {
            TCoordRect result = GetState_OwnBoundingRectangle();

            result.Left += CTNCollapseButtonOffset;
            result.Top -= CTNCollapseButtonOffset;
            result.Right = result.Left + CTNCollapseButtonSize;
            result.Bottom = result.Top - CTNCollapseButtonSize;

            return result;
        }

        public int GetState_ColorSetIndex() => colorSetIndex;

        public void SetState_ColorSetIndex(int value) => colorSetIndex = value;

        /// <summary>
        /// Null when the container is not a comment thread.
        /// </summary>
        public ICommentThread GetState_Reference() => Container as ICommentThread;

        public override void SetState_Selection(bool b)
        {
            base.SetState_Selection(b);
        }

        public override bool Import_FromUser()
        {
            // Do nothing!
            return false;
        }

        public override TCoordRect GetState_OwnBoundingRectangle()
        {
            rt_basic.TLocation location = GetState_Location();
            rt_basic.TLocation cornerLocation = GetState_Corner();
            Utils.GeometryUtils.ConvertToPositiveSlope(ref location, ref cornerLocation);
            // When collapsed, the box has a fixed size, anchored at Location's X and Corner's Y.
            return collapsed
                ? new TCoordRect { Left = location.X, Top = cornerLocation.Y, Right = location.X + CTNCollapsedSize, Bottom = cornerLocation.Y - CTNCollapsedSize }
                : new TCoordRect { Location1 = location, Location2 = cornerLocation };
        }

        /// <summary>
        /// Resets only this class's fields; the base defaults are not touched here.
        /// </summary>
        public override void SetState_Default(TUnitSystem unit)
        {
            collapsed = false;
            text = string.Empty;
            colorSetIndex = 0;
        }

        protected override void CopyFieldsTo(SchBasicContainer container)
        {
            base.CopyFieldsTo(container);

            if (container is SchCommentThreadNote schCommentThreadNote)
            {
                schCommentThreadNote.collapsed = collapsed;
                schCommentThreadNote.text = text;
                schCommentThreadNote.colorSetIndex = colorSetIndex;
            }
        }

        protected override bool SetFromParameters(Dictionary<string, string> parameters)
        {
            // The non-short-circuit | runs every Process call and returns true if any of them
            // does. Each corner axis keeps the other axis's current value.
            return base.SetFromParameters(parameters)
                | Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "Corner.X", (int v) => DataObject.SetCorner(new rt_basic.TLocation { X = v, Y = DataObject.GetCorner().Y }))
                | Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "Corner.Y", (int v) => DataObject.SetCorner(new rt_basic.TLocation { X = DataObject.GetCorner().X, Y = v }))
                | Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "Collapsed", SetState_Collapsed, GetState_Collapsed)
                | Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "Text", SetState_Text);
        }

        public override void SetState_xSizeySize()
        {
            rt_basic.TLocation location = GetState_Location();
            rt_basic.TLocation cornerLocation = GetState_Corner();
            // Writes the reordered Location and Corner back, so the stored points match the order
            // that the bounds use.
            Utils.GeometryUtils.ConvertToPositiveSlope(ref location, ref cornerLocation);
            SetState_Location(location);
            SetState_Corner(cornerLocation);
        }

        #region Constants

        private const int CTNCollapsedSize = 1000000;
        private const int CTNCollapseButtonOffset = 100000;
        private const int CTNCollapseButtonSize = 800000;

        #endregion
    }
}
