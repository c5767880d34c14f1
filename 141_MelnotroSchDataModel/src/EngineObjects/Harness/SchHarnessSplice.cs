/*
 * Presents a harness splice as a schematic engine object with a single designator field and no
 * comment; GetState_SchComment returns null. The splice's text and identifier string come from
 * that designator. Its bounding rectangle is computed from location, style and orientation rather
 * than from drawn primitives. Defaulting, rotating, mirroring and upgrading older documents
 * re-place an autopositioned designator through ResetDesignatorPosition.
 */
using System;
using System.Collections.Generic;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Extensions;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using Melnotro.Sch.DataModel.Events.EventArgs;
using Melnotro.Sch.DataModel.Events.Interfaces;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Objects.Harness;
using Melnotro.Sch.DataModel.Objects.Util;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces;
using Basic;
using Rt_Schematic;
using RT_SchDataModel;
using RT_Workspace;
using SCHInterfaces;
using static Melnotro.Sch.DataModel.Objects.Harness.SchDataHarnessSplice;
using IRectangle = SCHInterfaces.IRectangle;

namespace Melnotro.Sch.DataModel.EngineObjects.Harness
{
    public class SchHarnessSplice : SchHarnessAssociatedPartsOwner, ISch_HarnessSplice, ISch_Label
    {
        private readonly DesignatorOwnerImplementation designatorOwnerImplementation;
        private readonly SchDesignator designator;

        private SchDataHarnessSplice DataObject { get; }

        protected SchHarnessSplice(SchDataHarnessSplice dataObject)
            : base(dataObject)
        {
            // When the argument is null, it falls back to the base class's data object cast to
            // this type.
            DataObject = dataObject ?? base.DataObject as SchDataHarnessSplice;
            designatorOwnerImplementation = new DesignatorOwnerImplementation(this);
            // An existing SchDesignator attached to the data designator is reused; a new one is
            // created only when none is attached.
            designator = (DataObject.GetDesignator().GetOwner() as SchDesignator) ??
                         SchDesignator.Create(DataObject.GetDesignator());
        }

        public static SchHarnessSplice Create(SchDataHarnessSplice dataObject)
        {
            var schEngineObject = new SchHarnessSplice(dataObject);
            schEngineObject.Init();
            return schEngineObject;
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataHarnessSplice);
        }

        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eHarnessSplice;
        }

        /// <summary>
        /// The designator is defaulted and placed only when not initialised from a data object. It
        /// is linked to this container before it is positioned.
        /// </summary>
        public override void SetState_Default(TUnitSystem unit, bool isNewObject, bool byDataObject)
        {
            base.SetState_Default(unit, isNewObject, byDataObject);

            if (!byDataObject)
            {
                designator.SetState_Default(unit, false, false);

                SetOwnerContainerForFieldObjects();
                ResetDesignatorPosition();
            }
        }

        /// <summary>
        /// Does nothing when the designator is not autopositioned. Otherwise it puts the designator
        /// at the top-left of the bounds, excluding parameters, designators and hidden objects, at
        /// rotation 0 with its font updated.
        /// </summary>
        public void ResetDesignatorPosition()
        {
            if (!designator.GetState_Autoposition())
            {
                return;
            }
            var bounds = new BrExcludeObjectSetAndHiddenObjects(this, new TObjectSet(new[] { TObjectId.eParameter, TObjectId.eDesignator })).Calculate();
            designator.MoveToXY(bounds.Left, bounds.Top);
            designator.SetState_Orientation(TRotationBy90.eRotate0);
            designator.UpDateFontFromOrientation();
        }

        /// <summary>
        /// The result is true if the base or the Style key applied. Style is cast without a range
        /// check, and the "Repeat" key forces the result to false.
        /// </summary>
        protected override bool SetFromParameters(Dictionary<string, string> parameters)
        {
            bool result = base.SetFromParameters(parameters);

            result |= parameters.Process("Style", (int v) => DataObject.Style = (THarnessSpliceStyle)v);
            if (parameters.Process("Repeat"))
            {
                result = false;
            }

            return result;
        }

        public ISch_Designator GetState_SchDesignator()
        {
            return designator;
        }

        /// <summary>
        /// Splices carry no comment field, so callers must handle null here.
        /// </summary>
        public ISch_Parameter GetState_SchComment()
        {
            return null;
        }

        public IDesignator GetState_Designator()
        {
            return designator;
        }

        public bool GetState_DesignatorLocked()
        {
            return DataObject.DesignatorLocked;
        }

        public void SetState_DesignatorLocked(bool value)
        {
            DataObject.DesignatorLocked = value;
        }

        public void SetState_Style(THarnessSpliceStyle style)
        {
            DataObject.Style = style;
        }

        public THarnessSpliceStyle GetState_Style()
        {
            return DataObject.Style;
        }

        public void SetState_BorderColor(uint color)
        {
            DataObject.BorderColor = color;
        }

        public uint GetState_BorderColor()
        {
            return DataObject.BorderColor;
        }

        public string GetState_ConnectedWireUniqueId(int index)
        {
            return DataObject.ConnectedWiresUniqueIds[index];
        }

        public int GetState_ConnectedWiresUniqueIdsCount()
        {
            return DataObject.ConnectedWiresUniqueIds.Count;
        }

        public bool GetState_IsConnectedToAnyWire()
        {
            return DataObject.IsConnectedToAnyWire();
        }

        public string GetState_ConnectedInlineWireUniqueId()
        {
            return DataObject.ConnectedInlineWireUniqueId;
        }

        public bool GetState_IsConnectedToAnyInlineWire()
        {
            return DataObject.IsConnectedToAnyInlineWire();
        }

        /// <summary>
        /// With style eNone the bounds are a square centered on the location, 400000 out each way:
        /// at (0,0) that is −400000..400000 on both axes. Otherwise the shape extends 1500000 in
        /// the orientation's direction and 1000000 to each side.
        /// </summary>
        protected override TCoordRect CalculateBoundingRectangle()
        {
            TCoordRect bounds;
            rt_basic.TLocation location = GetState_Location();

            if (GetState_Style() == THarnessSpliceStyle.eNone)
            {
                bounds = new TCoordRect
                {
                    Left = location.X - 400000,
                    Bottom = location.Y - 400000,
                    Right = location.X + 400000,
                    Top = location.Y + 400000,
                };
            }
            else
            {
                TRotationBy90 orientation = GetState_Orientation();
                int normalSize = 1000000;
                int normalSizeHalf = normalSize / 2;
                int biggerSize = (int) Math.Round(normalSize * 1.5);

                // The Min/Max in each case choose the location coordinate itself unless adding or
                // subtracting 500000 overflows. So at (0,0), eRotate0 gives Left 0, Right 1500000,
                // Bottom −1000000, Top 1000000. eRotate180 mirrors that to Left −1500000, Right 0.
                // eRotate90 gives Bottom 0, Top 1500000, and eRotate270 gives Bottom −1500000, Top
                // 0.
                switch (orientation)
                {
                    case TRotationBy90.eRotate180:
                        bounds = new TCoordRect
                        {
                            Left = location.X - biggerSize,
                            Bottom = location.Y - normalSize,
                            Right = Math.Max(location.X - normalSizeHalf, location.X),
                            Top = location.Y + normalSize,
                        };
                        break;

                    case TRotationBy90.eRotate270:
                        bounds = new TCoordRect
                        {
                            Left = location.X - normalSize,
                            Bottom = location.Y - biggerSize,
                            Right = location.X + normalSize,
                            Top = Math.Max(location.Y - normalSizeHalf, location.Y),
                        };
                        break;

                    case TRotationBy90.eRotate90:
                        bounds = new TCoordRect
                        {
                            Left = location.X - normalSize,
                            Bottom = Math.Min(location.Y + normalSizeHalf, location.Y),
                            Right = location.X + normalSize,
                            Top = location.Y + biggerSize,
                        };
                        break;

                    // Covers eRotate0 and any other orientation value.
                    default:
                        bounds = new TCoordRect
                        {
                            Left = Math.Min(location.X + normalSizeHalf, location.X),
                            Bottom = location.Y - normalSize,
                            Right = location.X + biggerSize,
                            Top = location.Y + normalSize,
                        };
                        break;
                }
            }

            return bounds;
        }

        public override bool CanDragWires()
        {
            return true;
        }

        /// <summary>
        /// Only the designator text is incremented, with a null incStringA treated as empty, and
        /// then the text rectangles are invalidated.
        /// </summary>
        public override void IncrementString(string incStringA, string incStringB, bool removeLeadingZero)
        {
            incStringA = incStringA ?? string.Empty;

            var curTxt = designator.GetState_Text();
            RtUtilEx.GeneralStringInc(ref curTxt, incStringA, removeLeadingZero);
            designator.SetState_Text(curTxt);

            InvalidateTextRect();
        }

        /// <summary>
        /// Clears both the wire list and the single inline wire ID.
        /// </summary>
        public override void ClearScrapCompileChanges()
        {
            DataObject.ConnectedWiresUniqueIds = ListUtils.EmptyStringList;
            DataObject.ConnectedInlineWireUniqueId = string.Empty;

            base.ClearScrapCompileChanges();
        }

        /// <summary>
        /// Aliases the plain connected-wire list; the inline wire is not included in this index or
        /// its count.
        /// </summary>
        public string GetState_ConnectedUniqueId(int index)
        {
            return GetState_ConnectedWireUniqueId(index);
        }

        public int GetState_ConnectedUniqueIdsCount()
        {
            return GetState_ConnectedWiresUniqueIdsCount();
        }

        public void ResetDesignator()
        {
            designatorOwnerImplementation.ResetDesignator(designator);
        }

        /// <summary>
        /// The base rotation is not called. The orientation and own location are rotated here,
        /// about centerLocation. The designator is rotated, and its location is rotated again when
        /// autopositioned. ResetDesignatorPosition then settles its final place.
        /// </summary>
        public override void RotateBy90(rt_basic.TLocation centerLocation, TRotationBy90 rotateBy)
        {
            TRotationBy90 orientation = DataObject.GetOrientation();
            DataObject.SetOrientation(orientation.RotateLeft(rotateBy));
            SetState_Location(GeometryUtils.RotateLocation(centerLocation, rotateBy, GetState_Location()));

            designator.RotateBy90(centerLocation, rotateBy);
            if (designator.GetState_Autoposition())
            {
                var designatorLocation = designator.GetState_Location();
                designatorLocation = GeometryUtils.RotateLocation(centerLocation, rotateBy, designatorLocation);
                designator.SetState_Location(designatorLocation);
            }

            ResetDesignatorPosition();
        }

        /// <summary>
        /// The designator is always mirrored; only an autopositioned one is then re-placed.
        /// </summary>
        public override void Mirror(rt_basic.TLocation axisLocation)
        {
            base.Mirror(axisLocation);

            designator.Mirror(axisLocation);

            ResetDesignatorPosition();
        }

        protected override void GetFieldObjects(ICollection<SchBasicContainer> list)
        {
            list.Add(designator);
        }

        protected override bool HasFieldObjects()
        {
            return true;
        }

        /// <summary>
        /// The splice's own size is recalculated first, then the designator's.
        /// </summary>
        public override void SetState_xSizeySize()
        {
            base.SetState_xSizeySize();
            designator.SetState_xSizeySize();
        }

        public override void InvalidateTextRect()
        {
            designator.InvalidateTextRect();
            base.InvalidateTextRect();
        }

        /// <summary>
        /// The splice has no text of its own; reads and writes go to the designator.
        /// </summary>
        public override string GetState_Text()
        {
            return designator.GetState_Text();
        }

        /// <summary>
        /// A null value is stored as an empty string.
        /// </summary>
        public override void SetState_Text(string value)
        {
            value = value ?? string.Empty;
            designator.SetState_Text(value);
        }

        public override string GetState_IdentifierString()
        {
            return designator.GetState_DisplayString();
        }

        /// <summary>
        /// No base import handling runs here. Only eEDFileVersion_1 wiring diagrams older than 9
        /// are upgraded. The data object's text is copied into the designator, which is hidden when
        /// ShowName is false and then placed by ResetDesignatorPosition.
        /// </summary>
        public override void HandleAfterImportEvent(ISchDataImportExportEvent schDataEvent)
        {
            if (schDataEvent.GetVersion() == TFileFormatVersion.eEDFileVersion_1)
            {
                if (GetDocument().IsHarnessWiringDiagramOlderThan(9))
                {
                    SetOwnerContainerForFieldObjects();
                    designator.SetState_Text(DataObject.GetText());
                    designator.SetState_IsHidden(!DataObject.ShowName);
                    ResetDesignatorPosition();
                }
            }
        }
    }
}
