/*
 * Wraps a harness-connector data object as an engine object: a rectangle with one primary
 * connection point on one side, harness entries on the opposite side, and a separate text label
 * that holds the harness type. Geometry is split between the data object (side and primary
 * connection position) and the base container (location and sizes). This class keeps arcRadius and
 * the brace highlight state itself. The size and connection-position setters each end with
 * UpdateArcRadius, so the radius follows the latest geometry. Instances come from Create, because
 * Init builds the type label and applies defaults after construction.
 */
using Melnotro.Edp.Classes.RecordParameters;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Edp.Classes.Utils;
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.Base;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.DataModel.Common;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Events.Interfaces;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces;
using Melnotro.Sch.Interfaces.Document;
using System;
using System.Collections.Generic;
using rt_basic;
using Rt_Schematic;
using RT_SchDataModel;
using RT_Workspace;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    public class SchHarnessConnector : SchRectangularEntryContainer, ISch_HarnessConnector, ISchHarnessConnector
    {
        //###############################################################################################################
        //
        //                                 CREATING AND DISPOSING OF THE OBJECT
        //
        //###############################################################################################################
        #region Creating and disposing of the object

        /// <summary>
        /// Initializes a new instance
        /// </summary>
        protected SchHarnessConnector(SchDataHarnessConnector dataObject)
            : base(dataObject)
        {
            // When no data object is passed, the one the base constructor ended up with is reused,
            // cast to the harness-connector data type.
            DataObject = dataObject ?? ((SchContainer) this).DataObject as SchDataHarnessConnector;
        }

        /// <summary>
        /// Creates a new instance of SchHarnessConnector
        /// </summary>
        public static SchHarnessConnector Create(SchDataHarnessConnector dataObject)
        {
            var result = new SchHarnessConnector(dataObject);

            // Init wires up the type label and the defaults; without it harnessConnectorType stays
            // null, and the text and hide accessors below dereference it.
            result.Init();

            return result;
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            // A data object of another type is passed on as null here, so the constructor falls
            // back to the base's data object.
            return Create(dataObject as SchDataHarnessConnector);
        }

        protected override void Init()
        {
            base.Init();

            // The engine object that already owns the data object's connector type is reused when
            // there is one; otherwise a new type label is created around it. The label must exist
            // before SetState_Default, which moves it.
            harnessConnectorType = ((RT_SchDataModel.ISchDataObject) DataObject.GetConnectorType()).GetOwner() as SchHarnessConnectorType
                ?? SchHarnessConnectorType.Create(DataObject.GetConnectorType() as SchDataHarnessConnectorType);

            // CreatedByDataObject decides whether sizes and arc radius come from the loaded data
            // or from fresh defaults; see SetState_Default.
            SetState_Default(DefaultUnitSystem, isNewObject: true, byDataObject: CreatedByDataObject);
        }

        // OnDestroy
        public override void DestroyObject()
        {
            Remove(harnessConnectorType);

            base.DestroyObject();
        }

        /// <summary>
        /// 从字典里获取变量的值,然后赋值(先将这个类的private赋值，然后用于改变其他继承的类的variable)
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        protected override bool SetFromParameters(Dictionary<string, string> parameters)
        {
            //继承于父类的东西（理解为是对于parameters中新增的形参进行操作改变）
            var result = base.SetFromParameters(parameters);

            //这个类自己的东西
            var barcode_chinaType_str = RtSchematicExt.ObjectAttributeStringsFilter[138];
            // The key at index 138 of ObjectAttributeStringsFilter is written straight to the data
            // object. This path skips the clamping and the arc-radius update that
            // SetState_PrimaryConnectionPosition does. Results are OR-ed, so the method returns
            // true if the base or either key here reports true.
            result |= parameters.Process(barcode_chinaType_str, 
                DataObject.SetPrimaryConnectionPosition);

            var barcode_chinaType_str2 = RtSchematicExt.ObjectAttributeStringsFilter[139];
            // The key at index 139 is matched case-insensitively against the state strings of the
            // four sides. A value matching none of them leaves the side unchanged.
            result |= parameters.Process(barcode_chinaType_str2, v =>
            {
                if (string.Equals(v, RtSchematicExt.GetStateString_LeftRightSide(TLeftRightSide.eLeftSide),
                        StringComparison.OrdinalIgnoreCase))
                {
                    DataObject.SetSide(TLeftRightSide.eLeftSide);
                }
                else if (string.Equals(v, RtSchematicExt.GetStateString_LeftRightSide(TLeftRightSide.eRightSide),
                             StringComparison.OrdinalIgnoreCase))
                {
                    DataObject.SetSide(TLeftRightSide.eRightSide);
                }
                else if (string.Equals(v, RtSchematicExt.GetStateString_LeftRightSide(TLeftRightSide.eTopSide),
                             StringComparison.OrdinalIgnoreCase))
                {
                    DataObject.SetSide(TLeftRightSide.eTopSide);
                }
                else if (string.Equals(v, RtSchematicExt.GetStateString_LeftRightSide(TLeftRightSide.eBottomSide),
                             StringComparison.OrdinalIgnoreCase))
                {
                    DataObject.SetSide(TLeftRightSide.eBottomSide);
                }
            });

            return result;
        }

        #endregion

        //###############################################################################################################
        //
        //                                  OBJECT FUNCTIONS
        //
        //###############################################################################################################
        #region Object functions

        public ISch_HarnessConnectorType GetState_SchHarnessConnectorType()
        {
            return harnessConnectorType;
        }

        /// <summary>
        /// 计算master端的坐标(通过 [新起点X/Y - XSize提供的偏移] 计算master端的起点坐标 and [[新起点X/Y + XSize提供的偏移] - PrimaryConnectPosition] 获取Master端的终点坐标)
        /// </summary>
        public TLocation GetState_MasterEntryLocation()//名字是Master不是Master的Id， 获取输出端口坐标
        {
            var loc = GetState_Location();//这是在根原理图中的位置

            // Location acts as the top-left corner, with Y decreasing downward, which is why the
            // bottom side subtracts YSize. The position is measured from the top on left and right
            // sides and from the left on top and bottom sides. Example: right side, location (0,
            // 0), XSize 1000000 and position 500000 give (1000000, -500000). Any other side value
            // returns the location unchanged.
            switch (DataObject.GetSide())
            {
                case TLeftRightSide.eLeftSide:
                    loc.Y -= GetState_PrimaryConnectionPosition();
                    break;
                case TLeftRightSide.eRightSide:
                    loc.X += GetState_XSize();
                    loc.Y -= GetState_PrimaryConnectionPosition();
                    break;
                case TLeftRightSide.eTopSide:
                    loc.X += GetState_PrimaryConnectionPosition();
                    break;
                case TLeftRightSide.eBottomSide:
                    loc.X += GetState_PrimaryConnectionPosition();
                    loc.Y -= GetState_YSize();

                    break;
            }
            return loc;
        }

        public bool GetState_HighlightBrace()
        {
            return highlightBrace;
        }

        public uint GetState_HighlightColor()
        {
            return highlightColor;
        }

        public int GetState_ArcRadius()
        {
            return arcRadius;
        }

        public int GetState_PrimaryConnectionPosition()
        {
            return DataObject.GetPrimaryConnectionPosition();
        }

        public void SetState_PrimaryConnectionPosition(int value)
        {
            // The position is measured along the width for top and bottom sides and along the
            // height otherwise. It is kept at least 200000 from either end. Example: with height
            // 2000000, a value of 3000000 becomes 1800000 and a value of 50000 becomes 200000.
            var maxDimension = IsVertical() ? GetState_XSize() - 200000 : GetState_YSize() - 200000;
            var newVal = Math.Min(value, maxDimension);
            // Max runs after Min, so on a side shorter than 400000 the lower bound wins. For
            // example, height 300000 gives a limit of 100000, yet the stored result is still
            // 200000.
            newVal = Math.Max(newVal, 200000);

            DataObject.SetPrimaryConnectionPosition(newVal);

            // The arc radius depends on the connection position, so it is recomputed after every
            // change.
            UpdateArcRadius();
        }

        public bool GetState_HideHarnessConnectorType()
        {
            // The hidden state belongs to the type label, not to the connector itself.
            return harnessConnectorType.GetState_IsHidden();
        }

        public IHarnessConnectorType GetState_HarnessConnectorType()
        {
            return harnessConnectorType;
        }

        /// <summary>
        /// 是否垂直摆放，右上下左
        /// </summary>
        public bool IsVertical()
        {
            var side = DataObject.GetSide();
            // Top and bottom count as vertical. This switches which dimension the setters use for
            // the connection position and for the minimum sizes.
            return side == TLeftRightSide.eTopSide || side == TLeftRightSide.eBottomSide;
        }

        public void SetState_HighlightBrace(bool value)
        {
            highlightBrace = value;

            // The connector colour is captured only when the brace is switched on; switching it
            // off keeps the last captured colour.
            if (value)
            {
                highlightColor = GetState_Color();
            }
        }


        /// <summary>
        /// 根据HarnessDefinition中的一条Harness信息，创建HarnessEntry并添加到HarnessConnector中
        /// </summary>
        /// <param name="harnessDefinition"></param>
        /// <param name="schDocument"></param>
        /// <param name="sortEntries"></param>
        public void SetState_HarnessEntriesFromHarnessDefinition(IHarnessDefinition harnessDefinition, ISchDocument schDocument, bool sortEntries)
        {
            // A null definition leaves the connector untouched; schDocument is required from here
            // on.
            if (harnessDefinition == null) return;

            //1. measure the height and get the snapGridSize
            int snapGridSize = schDocument.GetState_SnapGridSize();
            int topOffset = snapGridSize;

            List<string> entryNames = new List<string>();
            // Entry names are read by index, so placement follows definition order unless
            // sortEntries asks for ordinal case-insensitive alphabetical order.
            for (int entryCount = harnessDefinition.DM_GetState_EntryCount(), index = 0; index < entryCount; index++)
            {
                entryNames.Add(harnessDefinition.DM_GetState_Entry(index));
            }
            if (sortEntries)
            {
                entryNames.Sort(StringComparer.OrdinalIgnoreCase);
            }
            foreach (var entryName in entryNames)
            {
                var entry = ObjectsFactory.Instance.GetGlobalCopy<ISchHarnessEntry>(TObjectId.eHarnessEntry, schDocument.GetState_UnitSystem());//创建ISchHarnessEntry对象

                // A null from the factory ends the method at once. Entries added so far stay, but
                // the resizing and the connection-position update at the end are skipped.
                if (entry == null)
                {
                    return;
                }

                AddContainedObject(entry);

                entry.SetState_FromHarnessDefinitionEntry(entryName);

                // The first entry sits one grid step below the top. Each later entry moves down by
                // the larger of the grid size and the unit system's minimum entry offset. With a
                // grid of 100000 and a smaller minimum, entries land at 100000, 200000, 300000.
                entry.SetState_DistanceFromTop(topOffset);
                entry.SetLocationFromSideAndDistanceFromTop(this);
                topOffset += Math.Max(snapGridSize, Rt_Schematic.Consts.cHarnessEntryMinOffset[schDocument.GetState_UnitSystem()]); //相邻的Harness Entry之间的间隔                
            }

            // The height is first dropped toward its minimum (SetState_YSize still enforces its
            // floor), then grown to enclose the entries, then given one grid step of bottom
            // margin. The connection point goes to the grid coordinate nearest half the final
            // height; for example, a height of 500000 aims at 250000 before snapping.
            SetState_YSize(100000);
            AdjustSizeToEncloseAllSheetEntries(schDocument);
            SetState_YSize(GetState_YSize() + snapGridSize); 
            var primaryConnectionPosition = schDocument.GridCoordinateClosest(GetState_YSize() / 2);
            DataObject.SetPrimaryConnectionPosition(primaryConnectionPosition);
            UpdateArcRadius();
        }

        #endregion

        //###############################################################################################################
        //
        //                                   SET STATE METHODS
        //
        //###############################################################################################################
        #region Set state methods

        /// <summary>
        /// Arcs are radius 1m, with a center of 1m from the end
        /// except that they can't be more than 2m long
        /// and they can't be less than 0.2m long
        /// There aren't any rules covering the case where the arcs would be cut off by a top or bottom edge... yet
        /// ------ The height of HarnessConnector can be between 20cm and the length of the height between two Connection-Marker ---------
        /// </summary>
        /// <param name="value"></param>
        public void SetState_ArcRadius(int value)
        {//输入要求在100000~1000000之间
            // Clamps to 100000..1000000: 5000 becomes 100000 and 3000000 becomes 1000000. A later
            // call to the size or connection-position setters replaces this value through
            // UpdateArcRadius.
            arcRadius = Math.Min(value, 1000000);
            arcRadius = Math.Max(arcRadius, 100000);
        }

        public void SetState_HideHarnessConnectorType(bool value)
        {
            harnessConnectorType.SetState_IsHidden(value);
        }

        #endregion


        #region Sub class

        public override void SetState_Dimmed(bool b)
        {
            base.SetState_Dimmed(b);

            // Leaving the dimmed state clears the brace highlight; entries turn it back on through
            // their own SetState_Dimmed.
            if (!b)
            {
                highlightBrace = false;
            }
        }

        public override void SetState_XSize(int value)
        {
            // The dimension that carries the connection position has a floor of 400000. The other
            // has a floor of twice the arc radius held before the change. Example: on a left-side
            // connector with arcRadius 500000, an XSize of 300000 becomes 1000000.
            var minHeight = IsVertical() ? 400000 : arcRadius * 2;
            base.SetState_XSize(Math.Max(value, minHeight));
            UpdateArcRadius();
        }

        public override void SetState_YSize(int value)
        {
            // Counterpart of the XSize rule: on left and right sides the height floor is 400000,
            // on top and bottom sides it is twice the current arc radius.
            var minHeight = IsVertical() ? arcRadius * 2 : 400000;
            base.SetState_YSize(Math.Max(value, minHeight));
            UpdateArcRadius();
        }

        public override string GetState_Text()
        {
            // Connector text, identifier and harness type all read the type label's text, so
            // changing it changes all three.
            return harnessConnectorType.GetState_Text();
        }

        public override string GetState_IdentifierString()
        {
            return harnessConnectorType.GetState_Text();
        }

        public string GetState_HarnessType()
        {
            return harnessConnectorType.GetState_Text();
        }
        public void SetState_HarnessType(string value)
        {
            // Null is stored as an empty string.
            harnessConnectorType.SetState_Text(value ?? string.Empty);
        }


        /// <summary>
        /// Create and Add attached objects
        /// //创建HarnessEntry
        /// </summary>
        /// <returns></returns>
        public ISch_HarnessEntry CreateEntry()
        {
            // Falls back to the current document when the connector has no owner document. With
            // neither, the default unit system and a grid step of 0 are used.
            var schDocument = GetOwnerDocumentExt() ?? SchInterfaces.GetCurrentSchDocument();
            var unitType = schDocument?.GetState_UnitSystem() ?? DefaultUnitSystem;
            var harnessEntry = ObjectsFactory.Instance.GetGlobalCopy<SchHarnessEntry>(
                                        TObjectId.eHarnessEntry, unitType);

            if (harnessEntry == null)
            {
                return null;
            }

            int locationOffset = 0;//即将放置的heranssEntry距离harnessConnector顶端的距离
            var pAllSheetEntries = new SafeInterfaceList(null);
            GetState_AllSheetEntrys(pAllSheetEntries);

            // Finds the largest DistanceFromTop among existing harness entries, or 0 when there
            // are none, and places the new entry one grid step below it. Example: entries at
            // 100000 and 300000 with a grid of 100000 put the new entry at 400000.
            foreach (var pCheckingEntry in SafeInterfaceList.GetItems<SCHInterfaces.ISchHarnessEntry>(pAllSheetEntries))
            {
                var loc = pCheckingEntry.GetState_DistanceFromTop();

                if (locationOffset < loc)
                {
                    locationOffset = loc;
                }
            }

            var snapGridSize = schDocument?.GetState_SnapGridSize() ?? 0;
            locationOffset += snapGridSize;

            harnessEntry.SetState_DistanceFromTop(locationOffset);
            AddContainedObject(harnessEntry);

            harnessEntry.SetLocationFromSideAndDistanceFromTop(this);

            // Resizing may move the connector's location; the override below shifts the connection
            // position to match.
            AdjustSizeToEncloseAllSheetEntries(schDocument);
            return harnessEntry;
        }

        /// <summary>
        /// Deletes an Entry on this harness connector, cleaning up resources.
        /// </summary>
        public void DeleteEntry(ISch_HarnessEntry entry)
        {
            // The cast throws if the argument does not implement ISchHarnessEntry.
            RemoveContainedObject((ISchHarnessEntry) entry);
        }

        public TLeftRightSide GetState_Side()
        {
            return DataObject.GetSide();
        }

        public void SetState_Side(TLeftRightSide value)
        {
            // Only the side changes; the connection position, arc radius and entries are not
            // updated here.
            DataObject.SetSide(value);
        }

        protected override void CopyFieldsTo(SchBasicContainer container)
        {
            base.CopyFieldsTo(container);

            if (container is SchHarnessConnector target)
            {
                // Only arcRadius is copied at this level; highlightBrace and highlightColor are
                // not copied here.
                target.arcRadius = arcRadius;
            }
        }

        protected override void GetFieldObjects(ICollection<SchBasicContainer> list)
        {
            // The type label is the only field object, which is why HasFieldObjects always returns
            // true.
            list.Add(harnessConnectorType);
        }

        protected override bool HasFieldObjects()
        {
            return true;
        }

        public override void SetState_Default(TUnitSystem unit, bool isNewObject, bool byDataObject)
        {
            base.SetState_Default(unit, isNewObject, byDataObject);

            // Objects built from loaded data keep their stored sizes and only derive the arc
            // radius from them. New objects get a fixed default geometry.
            if (byDataObject)
            {
                UpdateArcRadius();
            }
            else
            {
                arcRadius = 1000000;//1m
                // Trace: arcRadius starts at 1000000, the height becomes 2000000 and the
                // connection point goes to 1000000. UpdateArcRadius then finds 1000000 to the
                // nearer end and sets arcRadius to 500000.
                SetState_YSize(2000000);//2m
                DataObject.SetPrimaryConnectionPosition(GetState_YSize() / 2);
                UpdateArcRadius();
                // Places the type label at the connector's location.
                harnessConnectorType.MoveToXY(GetState_Location().X, GetState_Location().Y);
            }

            // The brace highlight always starts off, whatever the construction path.
            highlightBrace = false;
        }

        public override void Mirror(TLocation axisLocation)
        {
            //左右翻转
            if (DataObject.GetSide() == TLeftRightSide.eLeftSide)
            {
                // Left and right sides swap; base Mirror runs only after the side or position has
                // been adjusted.
                DataObject.SetSide(TLeftRightSide.eRightSide);					
            }
            else if (DataObject.GetSide() == TLeftRightSide.eRightSide)
            {
                DataObject.SetSide(TLeftRightSide.eLeftSide);
            }
            else if(DataObject.GetSide().OneOf(TLeftRightSide.eTopSide, TLeftRightSide.eBottomSide))
            {
                // Top and bottom sides keep their side, and the connection position is reflected
                // across the width: XSize 1000000 and position 300000 become 700000.
                DataObject.SetPrimaryConnectionPosition(GetState_XSize() - DataObject.GetPrimaryConnectionPosition());
            }

            base.Mirror(axisLocation);
        }

        public override void OffsetParameters_Default()
        {
            // The type label follows the connector only while its autoposition flag is set;
            // otherwise it keeps its own position.
            if (harnessConnectorType.GetState_Autoposition())
            {
                harnessConnectorType.MoveToXY(GetState_Location().X, GetState_Location().Y);//将harnessType偏移到跟随Harness Connector的位置
            }
        }

        /// <summary>
        /// Lock the location of entrys
        /// </summary>
        public override void RotateBy90(TLocation centerLocation, TRotationBy90 rotateBy)
        {
            // A zero rotation returns before anything is read or moved.
            if (rotateBy == TRotationBy90.eRotate0)
            {
                return;
            }

            // Location, side, connection position and the entries' side are captured before the
            // base rotation and the size swap. The recomputation further down works from these
            // pre-rotation values.
            var thisLocation = GetState_Location();
            var side = GetState_Side();
            var distanceFromTop = GetState_PrimaryConnectionPosition();
            var oppositeSide = RtUtilEx.GetOppositeSide(GetState_Side());//获取翻转后的点上的属性

            base.RotateBy90(centerLocation, rotateBy);

            // The old corner is rotated about the center, then shifted by the pre-swap sizes so
            // the stored location is again the top-left corner. For 180 degrees the old top-left
            // becomes the new bottom-right, hence X minus width and Y plus height.
            thisLocation = GeometryUtils.RotateLocation(centerLocation, rotateBy, thisLocation);
            switch (rotateBy)
            {
                case TRotationBy90.eRotate90:
                    thisLocation.Y += GetState_XSize() ;
                    break;

                case TRotationBy90.eRotate180:
                    thisLocation.X -= GetState_XSize();
                    thisLocation.Y += GetState_YSize() ;
                    break;

                case TRotationBy90.eRotate270:
                    thisLocation.X -= GetState_YSize();
                    break;
            }

            SetState_Location(thisLocation);

            // Quarter turns swap width and height; half turns keep them.
            if (rotateBy.OneOf(TRotationBy90.eRotate90, TRotationBy90.eRotate270))
            {
                //This swap can' be moved up because side will use the dimensions.
                var oldx = GetState_XSize();

                SetState_XSize(GetState_YSize());
                SetState_YSize(oldx);
            }

            var xSize = GetState_XSize();
            var ySize = GetState_YSize();

            //rotate myself
            var entry = GeometryUtils.RotateEntry(side, distanceFromTop, rotateBy, xSize, ySize);

            // RotateEntry turns the pre-rotation side and position into new ones using the
            // post-swap sizes. SetState_PrimaryConnectionPosition then clamps the result against
            // those sizes.
            SetState_Side(entry.side);
            SetState_PrimaryConnectionPosition(entry.position);

            //rotate my children
            var kids = new SafeInterfaceList(null);
            GetState_AllSheetEntrys(kids);

            foreach (var m_pEntry in SafeInterfaceList.GetItems<SCHInterfaces.IBasicEntry>(kids))
            {
                //use the opposite side for the children
                entry = GeometryUtils.RotateEntry(oppositeSide, m_pEntry.GetState_DistanceFromTop(), rotateBy, xSize, ySize);

                // Entries are rotated from the side opposite the connector's original side,
                // matching SchHarnessEntry.GetState_Side. Each entry is placed again after its
                // side and distance change.
                m_pEntry.SetState_Side(entry.side);
                m_pEntry.SetState_DistanceFromTop(entry.position);
                m_pEntry.SetLocationFromSideAndDistanceFromTop(this);
            }

            // Moves the type label again if it is auto-positioned.
            OffsetParameters_Default();
        }

        public override void AdjustSizeToEncloseAllSheetEntries(ISchDocument schDocument)
        {
            TLocation startBefore = GetState_Location();

            base.AdjustSizeToEncloseAllSheetEntries(schDocument);

            TLocation startAfter = GetState_Location();

            // If the base resize moves the location vertically, the connection position shifts by
            // the same amount so the point stays put on the sheet. A top edge raised by 100000
            // moves a position of 500000 to 600000. Only the Y shift is applied, whatever the
            // side.
            int distance = startAfter.Y - startBefore.Y;

            DataObject.SetPrimaryConnectionPosition(DataObject.GetPrimaryConnectionPosition() + distance);
        }

        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eHarnessConnector;
        }

        

        public override void HandleAfterImportEvent(ISchDataImportExportEvent schDataEvent)
        {
            base.HandleAfterImportEvent(schDataEvent);

            // For format-1 files the stored position is passed back through the clamping setter.
            // This keeps it 200000 from each end and refreshes the arc radius.
            if (schDataEvent.GetVersion() == TFileFormatVersion.eFormat_1)
            {
                SetState_PrimaryConnectionPosition(DataObject.GetPrimaryConnectionPosition());
            }
        }


        private void UpdateArcRadius()
        {
            // Works from the distance between the connection point and the nearer end. At 2000000
            // or more the radius is 1000000; above 200000 it is half that distance; otherwise it
            // is 100000. Examples: height 2000000 with position 500000 gives 250000, and position
            // 150000 gives 100000.
            var dimension = IsVertical() ? GetState_XSize() : GetState_YSize();
            var position = DataObject.GetPrimaryConnectionPosition();

            var dimension2 = Math.Min(position, dimension - position);

            if (dimension2 >= 2000000)
            {
                arcRadius = 1000000; //1m
            }
            else if (dimension2 > 200000)
            {
                arcRadius = dimension2 / 2;
            }
            else
            {
                arcRadius = 100000;
            }
        }

        #endregion

        //###############################################################################################################
        //
        //                                  VARIABLES
        //
        //###############################################################################################################
        #region Variables

        private SchDataHarnessConnector DataObject { get; }

        /// <summary>
        /// The harness-type text label; null until Init runs.
        /// </summary>
        private SchHarnessConnectorType harnessConnectorType;
        /// <summary>
        /// Switched on by entries being undimmed and cleared by SetState_Dimmed(false) and
        /// SetState_Default. highlightColor holds the connector colour from the last time it was
        /// switched on.
        /// </summary>
        private bool highlightBrace;
        private uint highlightColor;
        /// <summary>
        /// Kept between 100000 and 1000000 by both SetState_ArcRadius and UpdateArcRadius.
        /// </summary>
        private int arcRadius; //everytime the size of the connector changes, the arcRadius will also be changed

        #endregion
    }
}
