/*
 * A virtual parameter drawn as a text label on a rounded background, joined by a dotted snap line
 * to an anchor on its owner. Subclasses supply two pieces: the anchor, through GetBeginSnapPoint,
 * and the label origin, through CalculateLocation. CalculatePosition moves the label and
 * background to that origin and then redraws the snap line, which ends at whichever background
 * corner is nearest the anchor. Text and font changes resize the background. The calls run in the
 * order Create, constructor, Init, SetState_Default; Init links the data object back to this
 * wrapper.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using Melnotro.Sch.DataModel.Objects;
using rt_basic;
using Rt_Schematic;
using RT_Workspace;
using SCHInterfaces;
using Basic;
using RT_SchDataModel;
using Melnotro.Sch.Base;

namespace Melnotro.Sch.DataModel.EngineObjects.VirtualParameters
{
    /// <summary>
    /// A basic virtual parameter for map mode.
    /// </summary>
    /// <remarks>
    /// This class is the base class for virtual parameter for map mode. It
    /// provides basic attributes of map model any some useful function.
    /// </remarks>
    public abstract class SchVirtualParameter : SchGraphicalObject, ISchVirtualParameter
    {
        /// <summary>
        /// The owner object of current virtual parameter, maybe null.
        /// </summary>
        protected SchBasicContainer Owner { get; private set; }

        /// <summary>
        /// Gets a value indicating size between parameter text and  background rectangle.
        /// </summary>
        protected int GapSize { get; private set; }

        /// <summary>
        /// The label's size drives the background size and the subclasses' placement offsets.
        /// </summary>
        protected readonly SchLabel TextLabel;

        private readonly SchRoundRectangle backgroundRectangle;

        private readonly SchPolyline snapLine;

        /// <summary>
        /// Margin between the label and the background edge, set per unit system in
        /// SetState_Default.
        /// </summary>
        private int borderSize;

        protected abstract TLocation GetBeginSnapPoint();
        protected abstract TLocation CalculateLocation();

        /// <summary>
        /// Gets current virtual parameter data model object.
        /// </summary>
        public SchDataVirtualParameter DataObject => GetDataObject() as SchDataVirtualParameter;

        public SchBasicContainer GetOwner()
        {
            return Owner;
        }

        /// <summary>
        /// Each child data object that already has an engine object reuses that object; otherwise a
        /// new one is created around it, so one data child maps to one wrapper.
        /// </summary>
        protected SchVirtualParameter(SchBasicContainer owner, SchDataVirtualParameter dataObject) : base(dataObject)
        {
            Owner = owner;
            TextLabel = ((ISchDataObject)DataObject.GetText()).GetOwner() as SchLabel ?? SchLabel.Create((SchDataLabel)DataObject.GetText());
            backgroundRectangle = ((ISchDataObject)DataObject.GetBackground()).GetOwner() as SchRoundRectangle ?? SchRoundRectangle.Create((SchDataRoundRectangle)DataObject.GetBackground());
            snapLine = ((ISchDataObject)DataObject.GetSnapLine()).GetOwner() as SchPolyline ?? SchPolyline.Create((SchDataPolyline)DataObject.GetSnapLine());
        }

        /// <summary>
        /// Owner is copied before the base copy. Its setter is private, so only this class can
        /// assign it.
        /// </summary>
        protected override void CopyFieldsTo(SchBasicContainer container)
        {
            if (container is SchVirtualParameter virtualParameter)
            {
                virtualParameter.Owner = Owner;
            }

            base.CopyFieldsTo(container);
        }

        protected override void Init()
        {
            base.Init();
            // The data object is pointed back at this wrapper before the defaults are applied.
            DataObject.SetOwner(this);
            SetState_Default(DefaultUnitSystem, true, CreatedByDataObject);
        }

        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eVirtualParameter;
        }

        public override void SetState_Default(TUnitSystem unit, bool isNewObject, bool byDataObject)
        {
            base.SetState_Default(unit, isNewObject, byDataObject);
            SetState_Text(string.Empty);
            SetState_FontId(1);
            SetState_Color(16777215u);
            SetState_BackgroundColor(16711680u);
            backgroundRectangle.SetState_CornerXRadius(Rt_Schematic.Consts.cDefafultVirtualParameterCornerRadius[unit]);
            backgroundRectangle.SetState_CornerYRadius(Rt_Schematic.Consts.cDefafultVirtualParameterCornerRadius[unit]);
            backgroundRectangle.SetState_IsSolid(true);
            snapLine.SetState_LineStyle(TLineStyle.eLineStyleDotted);
            snapLine.SetState_LineWidth(TSize.eSmall);
            // The snap line is collapsed to a zero-length line at the origin until the first
            // CalculateSnapLines. The vertex count is synchronised after all four coordinates are
            // set.
            snapLine.X1 = 0;
            snapLine.Y1 = 0;
            snapLine.X2 = 0;
            snapLine.Y2 = 0;
            snapLine.SynchronizeLocationCountFromInner();
            // Border and gap sizes come from per-unit-system constant tables.
            borderSize = Rt_Schematic.Consts.cDefafultVirtualParameterBorderSize[unit];
            GapSize = Rt_Schematic.Consts.cDefafultVirtualParameterGapSize[DefaultUnitSystem];
        }

        protected override void GetFieldObjects(ICollection<SchBasicContainer> list)
        {
            // The label, background and snap line are reported as this object's field objects.
            list.Add(TextLabel);
            list.Add(backgroundRectangle);
            list.Add(snapLine);
        }

        /// <summary>
        /// Gets x-size of the virtual parameter according to current unit system.
        /// </summary>
        public int GetState_XSize()
        {
            // Example: a label 200 wide with border 10 gives 220.
            return TextLabel.GetState_XSize() + borderSize * 2;
        }

        /// <summary>
        /// Gets y-size of the virtual parameter according to current unit system.
        /// </summary>
        public int GetState_YSize()
        {
            return TextLabel.GetState_YSize() + borderSize * 2;
        }

        public uint GetState_BackgroundColor()
        {
            return backgroundRectangle.GetState_Color();
        }

        public bool GetState_IsHidden()
        {
            return DataObject.GetIsHidden();
        }

        public override void SetEnableDraw(bool b)
        {
            base.SetEnableDraw(b);
            TextLabel.SetEnableDraw(true);
            backgroundRectangle.SetEnableDraw(true);
            snapLine.SetEnableDraw(true);
        }

        public override void SetState_Text(string text)
        {
            // Equal text returns early, with no recolouring and no resize.
            if (string.Equals(TextLabel.GetState_Text(), text))
            {
                return;
            }

            TextLabel.SetState_Text(text);
            // The label takes the parameter's own color, then the background is resized to fit the
            // new text.
            TextLabel.SetState_Color(GetState_Color());
            SetSize();
        }

        public override string GetState_Text()
        {
            return TextLabel.GetState_Text();
        }

        public void SetState_FontId(int fontId)
        {
            if (TextLabel.GetState_FontId() == fontId)
            {
                return;
            }

            TextLabel.SetState_FontId(fontId);
            SetSize();
        }

        public override void SetState_Color(uint color)
        {
            base.SetState_Color(color);
            TextLabel.SetState_Color(color);
        }

        public void SetState_BackgroundColor(uint color)
        {
            // The background outline, its fill and the snap line all share this one color.
            backgroundRectangle.SetState_Color(color);
            backgroundRectangle.SetState_AreaColor(color);
            snapLine.SetState_Color(color);
        }

        /// <summary>
        /// Sets one snap line point of begin.
        /// </summary>
        public void SetState_SnapLineBegin(TLocation point)
        {
            // Only the start point is set here; the end point is recomputed in CalculateSnapLines.
            snapLine.X1 = point.X;
            snapLine.Y1 = point.Y;
        }

        private void SetState_SnapLineEnd(TLocation point)
        {
            snapLine.X2 = point.X;
            snapLine.Y2 = point.Y;
        }

        /// <summary>
        /// Sets the style of snap line.
        /// </summary>
        public void SetState_SnapLineStyle(TLineStyle lineStyle)
        {
            snapLine.SetState_LineStyle(lineStyle);
        }

        public void SetState_IsHidden(bool isHidden)
        {
            DataObject.SetIsHidden(isHidden);
        }

        public override void SetState_xSizeySize()
        {
            SetSize();
        }

        private void SetSize()
        {
            // The label size is refreshed first. The background's far corner is then placed at the
            // label location plus the label size plus twice the border.
            TextLabel.SetState_xSizeySize();
            TLocation corner = TextLabel.GetState_Location();
            corner.X += TextLabel.GetState_XSize() + borderSize * 2;
            corner.Y += TextLabel.GetState_YSize() + borderSize * 2;
            backgroundRectangle.SetState_Corner(corner);
        }

        private TLocation GetEndSnapPoint()
        {
            TLocation state_BottomLeftCorner = backgroundRectangle.GetState_Location();
            TLocation state_Corner = backgroundRectangle.GetState_Corner();
            // The corners are listed bottom-left, top-left, top-right, bottom-right, taking the
            // background location as the lower-left corner.
            TLocation[] corners = new TLocation[4]
            {
                state_BottomLeftCorner,
                new TLocation
                {
                    X = state_BottomLeftCorner.X,
                    Y = state_Corner.Y
                },
                state_Corner,
                new TLocation
                {
                    X = state_Corner.X,
                    Y = state_BottomLeftCorner.Y
                }
            };
            double shortestDistance = double.MaxValue;
            TLocation beginPoint = new TLocation
            {
                X = snapLine.X1,
                Y = snapLine.Y1
            };
            TLocation result = default(TLocation);
            // With strict <, the first of several equal distances wins. Example: with begin (0,0)
            // and background (10,10)-(50,30), the corner (10,10) is chosen.
            for (int i = 0; i < corners.Length; i++)
            {
                TLocation corner = corners[i];
                double distance = GeomUtils.CalculateDistance(beginPoint, corner);
                if (distance < shortestDistance)
                {
                    shortestDistance = distance;
                    result = corner;
                }
            }

            return result;
        }

        /// <summary>
        /// Calculates the position of the virtual parameter and updates the relevant information.
        /// </summary>
        public void CalculatePosition()
        {
            // The label moves to the computed origin, and the background starts borderSize below
            // and to the left of it.
            TLocation tLocation = CalculateLocation();
            TextLabel.MoveToXY(tLocation.X, tLocation.Y);
            backgroundRectangle.MoveToXY(tLocation.X - borderSize, tLocation.Y - borderSize);
            CalculateSnapLines();
        }

        /// <summary>
        /// Calculates the snap line of the virtual parameter.
        /// </summary>
        public void CalculateSnapLines()
        {
            // The begin point must be set first, because GetEndSnapPoint measures from the snap
            // line's current start.
            SetState_SnapLineBegin(GetBeginSnapPoint());
            SetState_SnapLineEnd(GetEndSnapPoint());
        }

        public override TCoordRect GetState_OwnBoundingRectangle()
        {
            // The reported bounds extend borderSize beyond the background on every side.
            return GeometryUtils.InflateRect(backgroundRectangle.GetState_OwnBoundingRectangle(), borderSize, borderSize);
        }

        public override void MoveByXY(int x, int y)
        {
            // The label and background move together, but the snap line start is re-read from the
            // owner, so the line stretches back to its anchor. Redraw is requested only for a
            // non-zero move.
            TextLabel.MoveByXY(x, y);
            backgroundRectangle.MoveByXY(x, y);
            CalculateSnapLines();
            if (x != 0 || y != 0)
            {
                InvalidateTextRect();
            }
        }
    }
}
