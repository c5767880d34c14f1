/*
 * An abstract wire over a SchDataHarnessDesignatedCord that owns three field objects: a
 * designator, a comment and a description that starts out hidden. Parameter handling is passed to
 * ParametrizedWireImplementation, and designator reset to DesignatorOwnerImplementation. The
 * constructor reuses wrappers already owning the data object's designator, comment and
 * description, or creates new ones. Default state, rotation and import in electronics system
 * design documents each re-run auto-placement, which puts autopositioned designator and comment
 * labels at the wire's midpoint. Highlight state lives on this wrapper and is copied to clones.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Freedoms;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Events;
using Melnotro.Sch.DataModel.Events.Interfaces;
using Melnotro.Sch.DataModel.Freedoms;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Objects.Harness;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces;
using Melnotro.Sch.Interfaces.Document.OrderedTree;
using Melnotro.Sch.Interfaces.Editor;
using Melnotro.Sch.Interfaces.Utils;
using Basic;
using Rt_Schematic;
using RT_SafeInterfaceList;
using RT_SchData;
using RT_SchDataModel;
using rt_basic;
using SCHInterfaces;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    public abstract class SchParametrizedWire : SchWire,
        ISch_ParametrizedGroup,
        ISchHarnessDesignatedLine,
        IHarnessHighlightObject,
        IDesignatorOwner
    {
        #region Fields
        /// <summary>
        /// Setting IsHighlighted resets UseCustomHighlightColor to false, so a custom colour has to
        /// be enabled after highlighting.
        /// </summary>
        public uint CustomHighlightColor { get; set; }
        public bool UseCustomHighlightColor { get; set; }

        private bool isHighlighted;

        private readonly ParametrizedWireImplementation parametrizedImplementation;

        private readonly SchDesignator designator;
        private readonly SchParameter comment;
        private readonly SchParameter description;

        private readonly DesignatorOwnerImplementation designatorOwnerImplementation;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the data object in its original type.
        /// This is type-safer than accessing the proxy DataObject
        /// and casting it to SchDataHarnessDesignatedCord.
        /// </summary>
        private SchDataHarnessDesignatedCord DataObject { get; }

        public bool IsHighlighted
        {
            get => isHighlighted;
            set
            {
                isHighlighted = value;
                UseCustomHighlightColor = false;
            }
        }
        #endregion

        #region Ctor
        protected SchParametrizedWire(SchDataHarnessDesignatedCord dataObject) : base(dataObject)
        {
            DataObject = dataObject ?? base.DataObject as SchDataHarnessDesignatedCord;

            // If the designator data already has a SchDesignator owner, that instance is reused
            // rather than wrapped a second time. The comment and description below follow the same
            // rule.
            designator = (DataObject.GetDesignator()?.GetOwner() as SchDesignator)
                         ?? SchDesignator.Create(DataObject.GetDesignator());
            comment = (DataObject.GetComment()?.GetOwner() as SchParameter)
                      ?? SchParameter.Create(DataObject.GetComment());
            description = (DataObject.GetDescription()?.GetOwner() as SchParameter)
                          ?? SchParameter.Create(DataObject.GetDescription());

            // Both helpers receive this after the three field objects have been assigned.
            designatorOwnerImplementation = new DesignatorOwnerImplementation(this);
            parametrizedImplementation = new ParametrizedWireImplementation(this);
        }
        #endregion

        #region Init
        public override void SetState_Default(TUnitSystem unit, bool isNewObject, bool byDataObject)
        {
            base.SetState_Default(unit, isNewObject, byDataObject);
            // When byDataObject is true, the field objects keep the state loaded from the data
            // object and are not re-defaulted or repositioned.
            if (!byDataObject)
            {
                designator.SetState_Default(unit, false, false);
                
                comment.SetState_Default(unit, false, false);
                comment.SetState_Name("Comment");

                description.SetState_Default(unit, false, false);
                description.SetState_Name("Description");
                description.SetState_IsHidden(true);

                UseCustomHighlightColor = false;

                // Owners are set before auto-placement runs on the designator and comment.
                SetOwnerContainerForFieldObjects();
                ResetDesignatorAndCommentPosition();
            }
        }
        #endregion

        #region Geometry
        public override void Mirror(TLocation axisLocation)
        {
            base.Mirror(axisLocation);
            // The base mirrors the wire first, then the implementation mirrors the parameters.
            parametrizedImplementation.Mirror(axisLocation);
        }
        #endregion

        #region Parameter
        protected override ISchParameter DoAddParameter()
        {
            // The base creates the parameter and the implementation then processes it and returns
            // it.
            return parametrizedImplementation.DoAddParameter(base.DoAddParameter());
        }

        public bool Import_FromUser_Parameters()
        {
            return parametrizedImplementation.Import_FromUser_Parameters();
        }

        public void ResetAllSchParametersPosition()
        {
            parametrizedImplementation.ResetAllSchParametersPosition();
        }

        public void ResetParameterPosition(ISchParameter parameter)
        {
            parametrizedImplementation.ResetParameterPosition(parameter);
        }

        public virtual bool Add_Parameter(string name, string value, out ISch_Parameter parameter)
        {
            return parametrizedImplementation.Add_Parameter(name, value, out parameter);
        }

        public bool Remove_Parameter(ISch_Parameter parameter)
        {
            return parametrizedImplementation.Remove_Parameter(parameter);
        }

        public void RemoveAllParameters()
        {
            parametrizedImplementation.RemoveAllParameters();
        }

        public void GetState_AllParameters(ISafeInterfaceList list)
        {
            parametrizedImplementation.GetState_AllParameters(list);
        }

        public void OffsetParameters_Default()
        {
            parametrizedImplementation.OffsetParameters_Default();
        }

        [ExcludeFromCodeCoverage]
        public void SetState_DesignatorLocked(bool value)
        {
            DataObject.DesignatorLocked = value;
        }

        [ExcludeFromCodeCoverage]
        public void SetState_ShouldSetDesignatorVisible()
        {
            // This call only ever sets the flag to true.
            DataObject.ShouldSetDesignatorVisible = true;
        }
        #endregion

        #region State
        public bool GetState_IsHighlighted()
        {
            return IsHighlighted;
        }

        public uint GetState_CustomHighlightColor()
        {
            return CustomHighlightColor;
        }

        public bool GetState_UseCustomHighlightColor()
        {
            return UseCustomHighlightColor;
        }

        public bool GetState_DesignatorLocked()
        {
            return DataObject.DesignatorLocked;
        }

        public IDesignator GetState_Designator()
        {
            return designator;
        }

        public ISchParameter GetState_Comment()
        {
            return comment;
        }

        public ISchParameter GetState_Description()
        {
            return description;
        }

        public ISch_Designator GetState_SchDesignator()
        {
            return designator;
        }

        public ISch_Parameter GetState_SchComment()
        {
            return comment;
        }

        public ISch_Parameter GetState_SchDescription()
        {
            return description;
        }

        /// <summary>
        /// A wire is identified by its designator text.
        /// </summary>
        public override string GetState_IdentifierString()
        {
            return designator.GetState_Text();
        }
        #endregion

        #region Designator
        public void ResetDesignator()
        {
            designatorOwnerImplementation.ResetDesignator(designator);
        }

        /// <summary>
        /// Returns early when neither label is autopositioned. Otherwise the designator goes to the
        /// wire's midpoint and the comment one Y size below it, both at orientation 0. For example,
        /// midpoint (1000000, 500000) with a comment Y size of 100000 puts the comment at (1000000,
        /// 400000).
        /// </summary>
        public void ResetDesignatorAndCommentPosition()
        {
            if (!designator.GetState_Autoposition() && !comment.GetState_Autoposition())
            {
                return;
            }

            var mid = ParametrizedWireUtils.GetLocationInTheMiddleOfWire(this);
            if (designator.GetState_Autoposition())
            {
                designator.MoveToXY(mid.X, mid.Y);
                designator.SetState_Orientation(TRotationBy90.eRotate0);
                designator.UpDateFontFromOrientation();
            }

            if (comment.GetState_Autoposition())
            {
                comment.MoveToXY(mid.X, mid.Y - comment.GetState_YSize());
                comment.SetState_Orientation(TRotationBy90.eRotate0);
                comment.UpDateFontFromOrientation();
            }
        }
        #endregion

        #region Field Objects
        protected override bool HasFieldObjects() => true;

        /// <summary>
        /// The designator, comment and description are added in that order.
        /// </summary>
        protected override void GetFieldObjects(ICollection<SchBasicContainer> list)
        {
            list.Add(designator);
            list.Add(comment);
            list.Add(description);
        }
        #endregion

        #region Update
        public override void SetState_xSizeySize()
        {
            // Only the designator and comment are resized here, not the description.
            base.SetState_xSizeySize();
            designator.SetState_xSizeySize();
            comment.SetState_xSizeySize();
        }

        public override void InvalidateTextRect()
        {
            // The label rectangles are invalidated before the wire's own.
            designator.InvalidateTextRect();
            comment.InvalidateTextRect();
            base.InvalidateTextRect();
        }
        #endregion

        #region Geometry
        public override void RotateBy90(TLocation centerLocation, TRotationBy90 rotateBy)
        {
            base.RotateBy90(centerLocation, rotateBy);
            parametrizedImplementation.RotateBy90(centerLocation, rotateBy);

            // Only autopositioned labels are rotated. The final ResetDesignatorAndCommentPosition
            // then places them at the rotated wire's midpoint with orientation 0.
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
        #endregion

        #region Iteral support
        public override void IncrementString(string incStringA, string incStringB, bool removeLeadingZero)
        {
            // A null increment is treated as "". Only the designator text is incremented in place
            // by GeneralStringInc, and the text rectangles are then invalidated.
            incStringA = incStringA ?? string.Empty;
            var designatorText = designator.GetState_Text();
            RtUtilEx.GeneralStringInc(ref designatorText, incStringA, removeLeadingZero);
            designator.SetState_Text(designatorText);
            InvalidateTextRect();
        }

        protected override void CopyFieldsTo(SchBasicContainer container)
        {
            base.CopyFieldsTo(container);
            if (container is SchParametrizedWire net)
            {
                // This goes through the setter, so the copy also ends up with
                // UseCustomHighlightColor set to false.
                net.IsHighlighted = IsHighlighted;
            }
        }
        #endregion

        #region Events
        public override void HandleAfterImportEvent(ISchDataImportExportEvent schDataEvent)
        {
            base.HandleAfterImportEvent(schDataEvent);

            // Labels are re-placed after import only in electronics system design documents.
            if (GetDocument() is ISchElectronicsSystemDesignDocument)
            {
                ResetDesignatorAndCommentPosition();
            }
        }
        #endregion
    }
}
