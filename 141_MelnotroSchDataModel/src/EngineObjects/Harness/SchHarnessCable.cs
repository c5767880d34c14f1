/*
 * Wraps a harness cable data object as a schematic engine object that owns a designator, a comment
 * parameter and a description parameter. Most state getters and setters read or write that data
 * object directly. Instances come only from Create, which builds the field wrappers in the
 * constructor and then calls Init. Rotation and mirroring first move the cable through the base
 * class, then move its labels. They finish with ResetDesignatorAndCommentPosition, which places
 * any auto-positioned labels against the cable's bounding rectangle.
 */
using System.Collections.Generic;

using Melnotro.Edp.Interfaces;
using Melnotro.Sch.Base;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Objects.Harness;
using Melnotro.Sch.DataModel.Utils;

using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Harness
{
    public sealed class SchHarnessCable : SchHarnessLibraryConnectivity, Rt_Schematic.ISch_HarnessCable, ISchHarnessCable, IHarnessAreaObject, IDesignatorOwner, Rt_Schematic.ISch_HarnessDesignatorAndCommentOwner, Rt_Schematic.ISupplierLinksOwner
    {
        private readonly SchDesignator designator;
        private readonly SchParameter comment;
        private readonly SchParameter description;
        private readonly DesignatorOwnerImplementation designatorOwnerImplementation;
        private readonly SupplierLinksKeywordsImplementation supplierLinksKeywordsImplementation;

        /// <summary>
        /// Typed view of the data object, assigned once in the constructor and used by every state
        /// accessor below.
        /// </summary>
        private SchDataHarnessCable DataObject
        {
            get;
        }

        /// <summary>
        /// Private so that callers go through Create, which runs Init only after every field here
        /// has been assigned.
        /// </summary>
        private SchHarnessCable(SchDataHarnessCable dataObject)
            : base(dataObject)
        {
            // A null argument falls back to the base class's data object, cast to the harness
            // cable type.
            DataObject = dataObject ?? base.DataObject as SchDataHarnessCable;
            // If the data object's designator already has a SchDesignator owner, that wrapper is
            // reused rather than creating a second one; the comment and description below follow
            // the same rule.
            designator = DataObject.GetDesignator().GetOwner() as SchDesignator ?? SchDesignator.Create(DataObject.GetDesignator());
            comment = DataObject.GetComment().GetOwner() as SchParameter ?? SchParameter.Create(DataObject.GetComment());
            description = DataObject.GetDescription().GetOwner() as SchParameter ?? SchParameter.Create(DataObject.GetDescription());
            designatorOwnerImplementation = new DesignatorOwnerImplementation(this);
            supplierLinksKeywordsImplementation = new SupplierLinksKeywordsImplementation(this);
        }

        public static SchHarnessCable Create(SchDataHarnessCable dataObject)
        {
            SchHarnessCable schHarnessCable = new SchHarnessCable(dataObject);
            schHarnessCable.Init();
            return schHarnessCable;
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            // The `as` cast turns a data object of another type into null, which the constructor
            // then replaces with the base data object.
            return Create(dataObject as SchDataHarnessCable);
        }

        public override Rt_Schematic.TObjectId GetState_ObjectId()
        {
            return Rt_Schematic.TObjectId.eHarnessCable;
        }

        protected override bool SetFromParameters(Dictionary<string, string> parameters)
        {
            // The non-short-circuit `|` makes the base call and both Process calls run every time,
            // and the result is true if any of them handled a parameter. Rotation and
            // ComponentKind arrive as integers and are cast to their enums.
            return base.SetFromParameters(parameters) |
                   Melnotro.Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "Rotation", (int v) => DataObject.Orientation = (Rt_Schematic.TRotationBy90)v) |
                   Melnotro.Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "ComponentKind", (int v) => DataObject.SetComponentKind((RT_Workspace.TComponentKind)v));
        }

        public override void SetState_Default(Rt_Schematic.TUnitSystem unit, bool isNewObject, bool byDataObject)
        {
            base.SetState_Default(unit, isNewObject, byDataObject);
            // When defaults come from the data object, the designator and comment keep their
            // stored state and nothing is repositioned.
            if (byDataObject)
            {
                return;
            }

            designator.SetState_Default(unit, false, false);
            comment.SetState_Default(unit, false, false);
            comment.SetState_Name("Comment");
            SetOwnerContainerForFieldObjects();
            // Positioning runs last, so it uses the label defaults and owner container set just
            // above.
            ResetDesignatorAndCommentPosition();
        }

        public void SetState_Orientation(Rt_Schematic.TRotationBy90 orientation)
        {
            DataObject.Orientation = orientation;
        }

        public void SetState_DesignatorLocked(bool value)
        {
            DataObject.DesignatorLocked = value;
        }

        public void SetState_ComponentKind(RT_Workspace.TComponentKind value)
        {
            DataObject.SetComponentKind(value);
        }

        public RT_Workspace.TComponentKind GetState_ComponentKind()
        {
            return DataObject.GetComponentKind();
        } 

        public Rt_Schematic.TRotationBy90 GetState_Orientation()
        {
            return DataObject.Orientation;
        }

        public string SuggestedSearchKeywords()
        {
            // The callback maps "Comment" to the comment's display string and "Name" to the
            // library reference, ignoring case. Every other parameter name yields null.
            return supplierLinksKeywordsImplementation.SuggestSearchKeywords(parameterName =>
            {
                if (parameterName.EqualsIgnoreCase("Comment"))
                {
                    return GetState_Comment()?.GetState_DisplayString();
                }

                if (parameterName.EqualsIgnoreCase("Name"))
                {
                    return GetState_LibReference();
                }

                return null;
            });
        }

        public bool InLibrary()
        {
            // A harness cable handled by this class always reports that it is not in a library.
            return false;
        }

        public string GetState_LibReference()
        {
            return DataObject.GetLibReference();
        }

        public Rt_Schematic.ISch_Parameter AddSchParameter()
        {
            return (Rt_Schematic.ISch_Parameter)AddParameter();
        }

        public Rt_Schematic.ISch_Designator GetState_SchDesignator()
        {
            return designator;
        }

        public Rt_Schematic.ISch_Parameter GetState_SchComment()
        {
            return comment;
        }

        public Rt_Schematic.ISch_Parameter GetState_SchDescription()
        {
            return description;
        }

        public bool GetState_DesignatorLocked()
        {
            return DataObject.DesignatorLocked;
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

        public IDesignator GetState_Designator()
        {
            return designator;
        }

        public void ResetDesignator()
        {
            designatorOwnerImplementation.ResetDesignator(designator);
        }

        public override ISchParameter GetState_Comment()
        {
            return comment;
        }

        public ISchParameter GetState_Description()
        {
            return description;
        }

        public int GetState_CombinedConnectedWiresUniqueIdsCount()
        {
            return DataObject.CombinedConnectedWiresUniqueIdsCount();
        }

        public string GetState_CombinedConnectedWireUniqueId(int index)
        {
            return DataObject.CombinedConnectedWireUniqueId(index);
        }

        public void ResetDesignatorAndCommentPosition()
        {
            // If neither label is auto-positioned, nothing moves and the bounding rectangle is not
            // computed.
            if (!designator.GetState_Autoposition() && !comment.GetState_Autoposition())
            {
                return;
            }

            // Designators, parameters and hidden objects are left out of the rectangle, so the
            // labels being placed cannot enlarge the area they are placed against.
            Basic.TCoordRect boundingRect = new BrExcludeObjectSetAndHiddenObjects(this, new Rt_Schematic.TObjectSet(Rt_Schematic.TObjectId.eDesignator, Rt_Schematic.TObjectId.eParameter)).Calculate();
            if (designator.GetState_Autoposition())
            {
                // The designator is anchored at the rectangle's left and top edges, and its
                // rotation is forced to 0 whatever the cable's orientation.
                designator.MoveToXY(boundingRect.Left, boundingRect.Top);
                designator.SetState_Orientation(Rt_Schematic.TRotationBy90.eRotate0);
                designator.UpDateFontFromOrientation();
            }

            if (comment.GetState_Autoposition())
            {
                // The comment is offset by its own height from the bottom edge. For example, with
                // Left 100, Bottom 200 and a comment YSize of 30, it moves to (100, 170).
                comment.MoveToXY(boundingRect.Left, boundingRect.Bottom - comment.GetState_YSize());
                comment.SetState_Orientation(Rt_Schematic.TRotationBy90.eRotate0);
                comment.UpDateFontFromOrientation();
            }
        }

        public override string GetState_IdentifierString()
        {
            // The designator's text serves as the cable's identifier.
            return designator.GetState_Text();
        }

        public override void IncrementString(string incStringA, string incStringB, bool removeLeadingZero)
        {
            // A null increment string is treated as empty. The designator text is then incremented
            // in place and written back.
            incStringA = incStringA ?? string.Empty;
            string designatorValue = designator.GetState_Text();
            RtUtilEx.GeneralStringInc(ref designatorValue, incStringA, removeLeadingZero);
            designator.SetState_Text(designatorValue);
            // The text rectangle is invalidated because the designator text has just changed.
            InvalidateTextRect();
        }

        public override void RotateBy90(rt_basic.TLocation centerLocation, Rt_Schematic.TRotationBy90 rotateBy)
        {
            base.RotateBy90(centerLocation, rotateBy);
            // The stored orientation is turned by the same step that the base class applied to the
            // geometry.
            DataObject.Orientation = DataObject.Orientation.RotateLeft(rotateBy);

            // Only auto-positioned labels are rotated about the centre; manually placed labels
            // keep their location.
            if (designator.GetState_Autoposition())
            {
                rt_basic.TLocation designatorLocation = designator.GetState_Location();
                designatorLocation = GeometryUtils.RotateLocation(centerLocation, rotateBy, designatorLocation);
                designator.SetState_Location(designatorLocation);
            }

            if (comment.GetState_Autoposition())
            {
                rt_basic.TLocation commentLocation = comment.GetState_Location();
                commentLocation = GeometryUtils.RotateLocation(centerLocation, rotateBy, commentLocation);
                comment.SetState_Location(commentLocation);
            }

            // Auto-positioned labels are then placed again from the rotated bounding rectangle.
            ResetDesignatorAndCommentPosition();
        }

        public override void Mirror(rt_basic.TLocation axisLocation)
        {
            base.Mirror(axisLocation);
            // Unlike rotation, mirroring moves both labels whether or not they are
            // auto-positioned.
            designator.Mirror(axisLocation);
            comment.Mirror(axisLocation);
            ResetDesignatorAndCommentPosition();
        }

        protected override void GetFieldObjects(ICollection<SchBasicContainer> list)
        {
            // Only the designator and comment count as field objects; the description is not
            // added.
            list.Add(designator);
            list.Add(comment);
        }

        protected override bool HasFieldObjects()
        {
            return true;
        }

        public override void SetState_xSizeySize()
        {
            base.SetState_xSizeySize();
            designator.SetState_xSizeySize();
            comment.SetState_xSizeySize();
        }

        public override void InvalidateTextRect()
        {
            // The labels are invalidated before the base class invalidates the cable's own text
            // rectangle.
            designator.InvalidateTextRect();
            comment.InvalidateTextRect();
            base.InvalidateTextRect();
        }

        public IEnumerable<string> ConnectedObjectsUniqueIds => DataObject.CombinedConnectedWiresUniqueIds;

        public override void ClearScrapCompileChanges()
        {
            // Connected wire ids are replaced with the shared empty list before the base class
            // clears its own compile changes.
            DataObject.ConnectedWiresUniqueIds = ListUtils.EmptyStringList;
            base.ClearScrapCompileChanges();
        }

        protected override void ApplyResizingRatio(TSizeChangeDirection sizeChangeDirection, ref int width, ref int height)
        {
            // The cable resizes with a fixed ratio of 0.5 passed to ApplyRatio.
            ApplyRatio(sizeChangeDirection, ref width, ref height, 0.5);
        }

        public override void RegisterDefaultParameters()
        {
            base.RegisterDefaultParameters();
            // For each default name, an existing parameter is kept with its value. A missing one
            // is added with the default value and hidden.
            foreach (KeyValuePair<string, string> keyValuePair in HarnessCableParametersNames.DefaultParametersName)
            {
                Rt_Schematic.ISch_Parameter parameter = (Rt_Schematic.ISch_Parameter)GetState_ParameterByName(keyValuePair.Key);
                if (parameter is null)
                {
                    Add_Parameter(keyValuePair.Key, keyValuePair.Value, out parameter);
                    parameter.SetState_IsHidden(true);
                }
                // Existing and newly added parameters alike are set to the physical read-only
                // state.
                parameter.SetState_ReadOnlyState(Rt_Schematic.TParameter_ReadOnlyState.e12LParameter_ReadOnlyStatePhysical);
            }
        }
    }
}
