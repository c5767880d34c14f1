/*
 * Presents a harness shield as a schematic engine object. It wraps a SchDataHarnessShield and
 * forwards style, orientation, component kind, shield-pin location and connected-wire queries to
 * that data object. It also owns two field objects, a designator and a comment parameter, which it
 * reports through GetFieldObjects. Defaulting, rotating, mirroring and importing older harness
 * documents all end in ResetDesignatorAndCommentPosition. That method places each autopositioned
 * field against the shield's own bounds, leaving out parameters, designators and hidden objects.
 */
using System.Collections.Generic;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Extensions;
using Melnotro.Sch.DataModel.EngineObjects.Harness.Extensions;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using Melnotro.Sch.DataModel.Events;
using Melnotro.Sch.DataModel.Events.EventArgs;
using Melnotro.Sch.DataModel.Events.Interfaces;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Objects.Harness;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces;
using Rt_Schematic;
using RT_SchDataModel;
using RT_Workspace;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Harness
{
    public class SchHarnessShield : SchHarnessLibraryConnectivity, ISch_HarnessShield, ISch_Rectangle
    {
        private readonly DesignatorOwnerImplementation designatorOwnerImplementation;
        private readonly SchDesignator designator;
        private readonly SchParameter comment;

        /// <summary>
        /// Re-casts the base data object on every access, so it always reflects whatever
        /// GetDataObject currently returns.
        /// </summary>
        private SchDataHarnessShield DataObject => GetDataObject() as SchDataHarnessShield;

        protected SchHarnessShield(SchDataHarnessShield dataObject) 
            : base(dataObject)
        {
            designatorOwnerImplementation = new DesignatorOwnerImplementation(this);
            // An engine wrapper already attached to the data object's designator is reused, so
            // only one SchDesignator exists per data designator; a new one is created only when
            // none is attached. The comment follows the same rule.
            designator = DataObject.GetDesignator().GetOwner() as SchDesignator ?? SchDesignator.Create(DataObject.GetDesignator());
            comment = DataObject.GetComment().GetOwner() as SchParameter ?? SchParameter.Create(DataObject.GetComment());
        }

        /// <summary>
        /// Init runs only after the constructor has built both field objects, so anything Init
        /// triggers can already reach the designator and comment.
        /// </summary>
        public static SchHarnessShield Create(SchDataHarnessShield dataObject)
        {
            var schEngineObject = new SchHarnessShield(dataObject);
            schEngineObject.Init();
            return schEngineObject;
        }

        /// <summary>
        /// The base class builds copies through this hook; a data object of another type casts to
        /// null before reaching Create.
        /// </summary>
        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataHarnessShield);
        }
 
        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eHarnessShield;
        }

        /// <summary>
        /// With byDataObject true the fields keep the values they carry from the data object.
        /// Otherwise both are reset to defaults, the comment is named "Comment" and both are linked
        /// to this container before they are positioned.
        /// </summary>
        public override void SetState_Default(TUnitSystem unit, bool isNewObject, bool byDataObject)
        {
            base.SetState_Default(unit, isNewObject, byDataObject);

            if (!byDataObject)
            {
                designator.SetState_Default(unit, false, false);
                comment.SetState_Default(unit, false, false);

                comment.SetState_Name("Comment");

                SetOwnerContainerForFieldObjects();

                ResetDesignatorAndCommentPosition();
            }
        }

        /// <summary>
        /// Reads one combined list kept by the data object, separate from the plain and pin-wire
        /// lists below.
        /// </summary>
        public int GetState_CombinedConnectedWiresUniqueIdsCount()
        {
            return DataObject.CombinedConnectedWiresUniqueIdsCount();
        }

        public string GetState_CombinedConnectedWireUniqueId(int index)
        {
            return DataObject.CombinedConnectedWireUniqueId(index);
        }

        /// <summary>
        /// Returns before computing bounds when neither field is autopositioned. The bounds exclude
        /// parameters and designators so the fields' own extents do not shift their placement. The
        /// designator goes to (Left, Top). The comment goes to (Left, Bottom − its YSize): with
        /// Bottom 100 and YSize 30 it lands at Y = 70. Both are reset to rotation 0 and their fonts
        /// updated to match.
        /// </summary>
        public void ResetDesignatorAndCommentPosition()
        {
            bool isDesignatorAutoposition = designator.GetState_Autoposition();
            bool isCommentAutoposition = comment.GetState_Autoposition();

            if (!isDesignatorAutoposition && !isCommentAutoposition)
            {
                return;
            }
            var bounds = new BrExcludeObjectSetAndHiddenObjects(this, new TObjectSet(new[] { TObjectId.eParameter, TObjectId.eDesignator })).Calculate();

            if (isDesignatorAutoposition)
            {
                designator.MoveToXY(bounds.Left, bounds.Top);
                designator.SetState_Orientation(TRotationBy90.eRotate0);
                designator.UpDateFontFromOrientation();
            }

            if (isCommentAutoposition)
            {
                comment.MoveToXY(bounds.Left, bounds.Bottom - comment.GetState_YSize());
                comment.SetState_Orientation(TRotationBy90.eRotate0);
                comment.UpDateFontFromOrientation();
            }
        }

        /// <summary>
        /// The result is true if the base or any of the Style, Rotation or ComponentKind keys
        /// applied. Integer values are cast to the enums without range checks. Whenever Process
        /// reports the "Repeat" key, the result is forced to false whatever else applied.
        /// </summary>
        protected override bool SetFromParameters(Dictionary<string, string> parameters)
        {
            bool result = base.SetFromParameters(parameters);
            result |= parameters.Process("Style", (int v) => DataObject.Style = (THarnessShieldStyle)v);
            result |= parameters.Process("Rotation", (int v) => DataObject.Orientation = (TRotationBy90)v);
            result |= parameters.Process("ComponentKind", (int v) => DataObject.SetComponentKind((TComponentKind)v));

            if (parameters.Process("Repeat"))
            {
                result = false;
            }

            return result;
        }

        public void SetState_Style(THarnessShieldStyle style)
        {
            DataObject.Style = style;
        }

        public void SetState_ComponentKind(TComponentKind value)
        {
            DataObject.SetComponentKind(value);
        }

        public THarnessShieldStyle GetState_Style()
        {
            return DataObject.Style;
        }

        public void SetState_Orientation(TRotationBy90 orientation)
        {
            DataObject.Orientation = orientation;
        }
        

        public TRotationBy90 GetState_Orientation()
        {
            return DataObject.Orientation;
        }

        public TComponentKind GetState_ComponentKind()
        {
            return DataObject.GetComponentKind();
        }

        public rt_basic.TLocation GetState_ShieldPinLocation()
        {
            return DataObject.GetShieldPinLocation();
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

        public string GetState_ConnectedPinWireUniqueId(int index)
        {
            return DataObject.ConnectedPinWiresUniqueIds[index];
        }

        public int GetState_ConnectedPinWiresUniqueIdsCount()
        {
            return DataObject.ConnectedPinWiresUniqueIds.Count;
        }

        public bool GetState_IsConnectedToAnyPinWire()
        {
            return DataObject.IsConnectedToAnyPinWire();
        }

        /// <summary>
        /// Autopositioned fields are first turned about the same center as the shield and then
        /// re-placed by ResetDesignatorAndCommentPosition. Fields that are not autopositioned are
        /// left where they are by this method.
        /// </summary>
        public override void RotateBy90(rt_basic.TLocation centerLocation, TRotationBy90 rotateBy)
        {
            base.RotateBy90(centerLocation, rotateBy);

            // RotateLeft combines the current orientation with the rotation step, keeping the
            // stored orientation in the four TRotationBy90 values.
            DataObject.Orientation = DataObject.Orientation.RotateLeft(rotateBy);

            if (designator.GetState_Autoposition())
            {
                var designatorLocation = designator.GetState_Location();
                designatorLocation = GeometryUtils.RotateLocation(centerLocation, rotateBy, designatorLocation);
                designator.SetState_Location(designatorLocation);
            }

            if (comment.GetState_Autoposition())
            {
                var commentLocation = comment.GetState_Location();
                commentLocation = GeometryUtils.RotateLocation(centerLocation, rotateBy, commentLocation);
                comment.SetState_Location(commentLocation);
            }

            ResetDesignatorAndCommentPosition();
        }

        /// <summary>
        /// Both fields are mirrored whether autopositioned or not; only the autopositioned ones are
        /// then re-placed.
        /// </summary>
        public override void Mirror(rt_basic.TLocation axisLocation)
        {
            base.Mirror(axisLocation);

            designator.Mirror(axisLocation);
            comment.Mirror(axisLocation);

            ResetDesignatorAndCommentPosition();
        }
        
        public IEnumerable<string> ConnectedObjectsUniqueIds => DataObject.CombinedConnectedWiresUniqueIds;

        /// <summary>
        /// Empties both wire lists before the base clears its own state.
        /// </summary>
        public override void ClearScrapCompileChanges()
        {
            DataObject.ConnectedWiresUniqueIds = ListUtils.EmptyStringList;
            DataObject.ConnectedPinWiresUniqueIds = ListUtils.EmptyStringList;

            base.ClearScrapCompileChanges();
        }

        /// <summary>
        /// The ratio is 2 for the 90 and 270 orientations and 0.5 for 0 and 180. For example, a
        /// shield at eRotate0 passes 1 / 2 = 0.5 to ApplyRatio.
        /// </summary>
        protected override void ApplyResizingRatio(TSizeChangeDirection sizeChangeDirection, ref int width, ref int height)
        {
            double ratio = 2;

            if (DataObject.Orientation == TRotationBy90.eRotate0 || DataObject.Orientation == TRotationBy90.eRotate180)
            {
                ratio = 1 / ratio;
            }

            ApplyRatio(sizeChangeDirection, ref width, ref height, ratio);
        }

        public ISch_Designator GetState_SchDesignator()
        {
            return designator;
        }

        public ISch_Parameter GetState_SchComment()
        {
            return comment;
        }

        /// <summary>
        /// Returns the same comment object as GetState_SchComment.
        /// </summary>
        public override ISchParameter GetState_Comment()
        {
            return comment;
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

        public void ResetDesignator()
        {
            designatorOwnerImplementation.ResetDesignator(designator);
        }

        /// <summary>
        /// Lists the designator first and then the comment, and HasFieldObjects reports true to
        /// match.
        /// </summary>
        protected override void GetFieldObjects(ICollection<SchBasicContainer> list)
        {
            list.Add(designator);
            list.Add(comment);
        }

        protected override bool HasFieldObjects()
        {
            return true;
        }

        /// <summary>
        /// Only the designator text is incremented, with incStringA (null becomes empty). The text
        /// rectangles are then invalidated so the new text is measured.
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
        /// The shield's own size is recalculated first, then each field's.
        /// </summary>
        public override void SetState_xSizeySize()
        {
            base.SetState_xSizeySize();

            designator.SetState_xSizeySize();
            comment.SetState_xSizeySize();
        }

        /// <summary>
        /// The fields are invalidated before the base.
        /// </summary>
        public override void InvalidateTextRect()
        {
            designator.InvalidateTextRect();
            comment.InvalidateTextRect();

            base.InvalidateTextRect();
        }

        /// <summary>
        /// The base import handling runs first. Both upgrades apply only to eEDFileVersion_1 files
        /// and run in order. A document older than 10 meets both conditions: the designator first
        /// becomes a hidden "SH?" placed by ResetDesignatorAndCommentPosition, and the second block
        /// then also fixes the comment.
        /// </summary>
        public override void HandleAfterImportEvent(ISchDataImportExportEvent schDataEvent)
        {
            base.HandleAfterImportEvent(schDataEvent);

            TFileFormatVersion version = schDataEvent.GetVersion();
            if (version == TFileFormatVersion.eEDFileVersion_1)
            {
                if (GetDocument().IsHarnessWiringDiagramOlderThan(10) || GetDocument().IsHarnessLibraryOlderThan(10))
                {
                    SetOwnerContainerForFieldObjects();

                    designator.SetState_Text("SH?");
                    designator.SetState_IsHidden(true);

                    ResetDesignatorAndCommentPosition();
                }
            }

            if (version == TFileFormatVersion.eEDFileVersion_1)
            {
                if (GetDocument().IsHarnessWiringDiagramOlderThan(11) || GetDocument().IsHarnessLibraryOlderThan(11))
                {
                    // This placement ignores the comment's Autoposition flag. It uses the same
                    // bounds rule and bottom-left position as ResetDesignatorAndCommentPosition,
                    // and then hides the comment.
                    var bounds = new BrExcludeObjectSetAndHiddenObjects(this, new TObjectSet(new[] { TObjectId.eParameter, TObjectId.eDesignator })).Calculate();

                    comment.MoveToXY(bounds.Left, bounds.Bottom - comment.GetState_YSize());
                    comment.SetState_Orientation(TRotationBy90.eRotate0);
                    comment.UpDateFontFromOrientation();
                    comment.SetState_IsHidden(true);
                }
            }
        }
    }
}
