/*
 * Wraps a SchDataHarnessTwist as an engine object that owns exactly one field object, a
 * designator, and passes orientation, the designator lock and connected wire ids through to the
 * data object. Callers should build it with Create, which runs Init once construction has
 * finished. Default setup, IncrementString and import from old file versions all change the
 * designator's text, visibility or position. When the designator's autoposition is on,
 * ResetDesignatorPosition places it at the top-left corner of the twist's own bounds.
 */
using System.Collections.Generic;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Extensions;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using Melnotro.Sch.DataModel.EngineObjects.Utils.Text;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Objects.Harness;
using Melnotro.Sch.DataModel.Utils;
using Basic;
using rt_basic;
using Rt_Schematic;
using RT_SchDataModel;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Harness
{
    public class SchHarnessTwist : SchHarnessLibraryConnectivity,
        ISch_HarnessTwist,
        ISchHarnessTwist,
        IHarnessAreaObject,
        ISch_HarnessDesignatorAndCommentOwner
    {
        /// <summary>
        /// Hides the base Create so a twist gets the twist type, and calls Init only after the
        /// constructor has set up the designator fields.
        /// </summary>
        public new static SchHarnessTwist Create(SchDataHarnessTwist dataObject)
        {
            SchHarnessTwist schHarnessTwist = new SchHarnessTwist(dataObject);
            schHarnessTwist.Init();
            return schHarnessTwist;
        }

        private readonly DesignatorOwnerImplementation designatorOwnerImplementation;
        private readonly SchDesignator designator;

        protected SchHarnessTwist(SchDataHarnessTwist dataObject) : base(dataObject)
        {
            designatorOwnerImplementation = new DesignatorOwnerImplementation(this);

            // Reuses the engine designator that already owns the data designator, so one data
            // designator is never wrapped twice; otherwise it builds a new one, and the explicit
            // cast fails if the data designator is not a SchDataDesignator.
            designator = DataObject.GetDesignator().GetOwner() as SchDesignator ??
                       SchDesignator.Create((SchDataDesignator)DataObject.GetDesignator());
        }

        /// <summary>
        /// The as-cast gives null when the data object is not a SchDataHarnessTwist, and every
        /// member that reads DataObject would then fail.
        /// </summary>
        private SchDataHarnessTwist DataObject => GetDataObject() as SchDataHarnessTwist;

        /// <summary>
        /// Goes through Create so that new instances also get Init; a data object of another type
        /// reaches Create as null.
        /// </summary>
        protected override SchBasicContainer CreateInstance(object dataObject) =>
            Create(dataObject as SchDataHarnessTwist);

        public override TObjectId GetState_ObjectId() => TObjectId.eHarnessTwist;

        public override void SetState_Default(TUnitSystem unit, bool isNewObject, bool byDataObject)
        {
            base.SetState_Default(unit, isNewObject, byDataObject);

            // Defaults taken from the data object keep the stored designator state, so the
            // designator reset and repositioning are skipped.
            if (byDataObject)
            {
                return;
            }

            designator.SetState_Default(unit, false /*isNewObject*/, false);

            // Runs before ResetDesignatorPosition, which places the designator from this twist's
            // bounds.
            this.SetOwnerContainerForFieldObjects();

            ResetDesignatorPosition();
        }

        public int GetState_CombinedConnectedWiresUniqueIdsCount() =>
            DataObject.CombinedConnectedWiresUniqueIdsCount();

        public string GetState_CombinedConnectedWireUniqueId(int index) =>
            DataObject.CombinedConnectedWireUniqueId(index);

        /// <summary>
        /// Reset the designator position.
        /// </summary>
        public void ResetDesignatorPosition()
        {
            // A designator placed by hand keeps its position.
            if (!designator.GetState_Autoposition())
            {
                return;
            }

            // Designator, pins and hidden objects are left out of the bounds, so the designator's
            // current spot does not affect where it goes. For example, bounds with Left 100 and
            // Top 200 move it to (100, 200) with rotation 0.
            TCoordRect instanceBoundingRect =
                new BrExcludeObjectSetAndHiddenObjects(this, new TObjectSet(TObjectId.eDesignator, TObjectId.ePin))
                    .Calculate();

            designator.MoveToXY(instanceBoundingRect.Left, instanceBoundingRect.Top);

            designator.SetState_Orientation(TRotationBy90.eRotate0);

            designator.UpDateFontFromOrientation();
        }

        /// <summary>
        /// The non-short-circuit | runs the "Rotation" handler even when the base call already
        /// returned true, and the result is true if either of them applied a value.
        /// </summary>
        protected override bool SetFromParameters(Dictionary<string, string> parameters) =>
            base.SetFromParameters(parameters) | parameters.Process(
                "Rotation", (int value) => { DataObject.Orientation = (TRotationBy90)value; });

        public void SetState_Orientation(TRotationBy90 orientation) => DataObject.Orientation = orientation;

        public TRotationBy90 GetState_Orientation() => DataObject.Orientation;


        public string GetState_ConnectedWireUniqueId(int index) =>
            DataObject.ConnectedWiresUniqueIds[index];

        public int GetState_ConnectedWiresUniqueIdsCount() =>
            DataObject.ConnectedWiresUniqueIds.Count;

        public bool GetState_IsConnectedToAnyWire() => DataObject.IsConnectedToAnyWire();

        public override void RotateBy90(TLocation centerLocation, TRotationBy90 rotateBy)
        {
            base.RotateBy90(centerLocation, rotateBy);
            // The base call moves the geometry, and the stored orientation is then turned by the
            // same step.
            DataObject.Orientation = DataObject.Orientation.RotateLeft(rotateBy);
        }

        public IEnumerable<string> ConnectedObjectsUniqueIds => DataObject.CombinedConnectedWiresUniqueIds;

        public override void ClearScrapCompileChanges()
        {
            // Only the direct wire id list is cleared here; the combined ids come from the data
            // object's own methods.
            DataObject.ConnectedWiresUniqueIds = ListUtils.EmptyStringList;

            base.ClearScrapCompileChanges();
        }

        protected override void ApplyResizingRatio(TSizeChangeDirection sizeChangeDirection, ref int width,
            ref int height)
        {
            ApplyRatio(sizeChangeDirection, ref width, ref height, 1);
        }

        public ISch_Designator GetState_SchDesignator() => designator;

        /// <summary>
        /// A twist has no comment parameter, so this always returns null.
        /// </summary>
        public ISch_Parameter GetState_SchComment() => null;

        public IDesignator GetState_Designator() => designator;

        public bool GetState_DesignatorLocked() => DataObject.DesignatorLocked;

        public void SetState_DesignatorLocked(bool value) => DataObject.DesignatorLocked = value;

        /// <summary>
        ///   Reset Designator to be from DesignatorManager.
        /// </summary>
        public void ResetDesignator() => designatorOwnerImplementation.ResetDesignator(designator);

        /// <summary>
        /// The designator is the only field object, which is also why HasFieldObjects returns true.
        /// </summary>
        protected override void GetFieldObjects(ICollection<SchBasicContainer> list)
        {
            list.Add(designator);
        }

        protected override bool HasFieldObjects()
        {
            return true;
        }
        /// <summary>
        /// Only incStringA is used to step the designator text, and null counts as an empty string.
        /// </summary>
        public override void IncrementString(string incStringA, string incStringB, bool removeLeadingZero)
        {
            incStringA = incStringA ?? string.Empty;
            string designatorText = designator.GetState_Text();
            RtUtilEx.GeneralStringInc(ref designatorText, incStringA, removeLeadingZero);
            designator.SetState_Text(designatorText);

            // The new text can have a different size, so the cached text rectangle is invalidated.
            InvalidateTextRect();
        }

        public override void HandleAfterImportEvent(Events.Interfaces.ISchDataImportExportEvent schDataEvent)
        {
            base.HandleAfterImportEvent(schDataEvent);
            // Twists imported from this format version, when the document's harness wiring diagram
            // or library version is older than 10, get a hidden "Twist?" designator that is then
            // auto-positioned.
            if (schDataEvent.GetVersion() == TFileFormatVersion.eAD176OrEarlier)
            {
                if (GetDocument().IsHarnessWiringDiagramOlderThan(10) ||
                    GetDocument().IsHarnessLibraryOlderThan(10))
                {
                    this.SetOwnerContainerForFieldObjects();
                    designator.SetState_Text("Twist?");
                    designator.SetState_IsHidden(true);
                    ResetDesignatorPosition();
                }
            }
        }
    }
}
