/*
 * Wraps a sheet entry's data object as a schematic engine object. It adds the entry's side, arrow
 * style, arrow kind, IO type, harness color and an optional "CrossRef" parameter on top of the
 * basic entry behaviour. The data object holds side, style, arrow kind and IO type, while harness
 * color lives only on this wrapper. Whenever the entry is repositioned, the cross-reference
 * parameter is either recomputed or shifted with it, and then every parameter label is restacked
 * next to the name. A cached auto-calculated location is shared between these steps so the code
 * can tell whether the cross reference still sits where it was placed automatically.
 */
#region

using System;
using System.Collections.Generic;
using rt_basic;
using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;
using SCHNetlistUpdater.Collections;
using Melnotro.Sch.DataModel.Builders.SheetEntries;
using Melnotro.Sch.DataModel.Compare;
using Melnotro.Sch.DataModel.Defaults.GlobalEngineObjects;
using Melnotro.Sch.DataModel.Defaults.GlobalObjectsTranslations;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.SheetEntries;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Objects;
using static Rt_Schematic.Consts;
using Basic;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Base.Utils.OldMemento;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.TextOperators;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Base.Connections;
using Melnotro.Sch.Interfaces;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Utils;
using Melnotro.Sch.Interfaces.Utils.Bom;
using Melnotro.Sch.Interfaces.Utils.Classes;
using Melnotro.Sch.Interfaces.Utils.Pcb;

#endregion

namespace Melnotro.Sch.DataModel.EngineObjects
{
    public class SchSheetEntry : SchBasicEntry, ISchSheetEntry, ISch_SheetEntry, ISchCrossReferenceObject, ISch_CrossReferenceObject
    {
        /// <summary>
        /// Kept on the wrapper, not on the data object; reset to the same default value by both
        /// SetState_Default and ClearScrapCompileChanges.
        /// </summary>
        private uint harnessColor;
        /// <summary>
        /// Last position computed next to the name for the cross reference. It is null until
        /// IsDefaultCrossRefPosition or CalculateCrossRefPosition fills it, and it is compared
        /// against the parameter's real location to detect manual moves.
        /// </summary>
        private TLocation? autoCalculatedLocation;
        /// <summary>
        /// While true, AdjustLabelsPosition returns at once; set only for the duration of
        /// SetState_xSizeySize.
        /// </summary>
        private bool skipLabelsMove;
                                                            
        public new SchDataSheetEntry DataObject
        {
            get { return GetDataObject() as SchDataSheetEntry; }
        }

        protected SchSheetEntry(SchDataSheetEntry dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Construction and Init go through this factory, so a new entry always passes through Init
        /// before it is used.
        /// </summary>
        public static SchSheetEntry Create(SchDataSheetEntry dataObject)
        {
            SchSheetEntry entry = new SchSheetEntry(dataObject);
            entry.Init();
            return entry;
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataSheetEntry);
        }

        public override void SetState_Default(TUnitSystem unit, bool isNewObject, bool byDataObject)
        {
            base.SetState_Default(unit, isNewObject, byDataObject);

            harnessColor = 15187117u;
        }

        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eSheetEntry;
        }

        protected override bool SetFromParameters(Dictionary<string, string> parameters)
        {
            // Uses |= rather than || so every key is processed even after an earlier one reports a
            // change; integer values are cast directly to the enum types.
            bool changed = base.SetFromParameters(parameters);

            changed |= parameters.Process("IOType", (int v) => DataObject.SetIOType((TPortIO)v));
            changed |= parameters.Process("Style", (int v) => DataObject.SetStyle((TPortArrowStyle)v));
            changed |= parameters.Process("Side", (int v) => DataObject.SetSide((TLeftRightSide)v));
            changed |= parameters.Process("ArrowKind", (int v) => DataObject.SetArrowKind((TArrowKind)v));

            return changed;
        }

        public override string GetState_IdentifierString()
        {
            // For a name "CLK", a harness entry of type "Bus" yields "CLK {Bus}", while a plain
            // entry yields "CLK (" plus the IO type's state string plus ")".
            return GetState_IsHarnessObject()
                ? GetState_Name() + " {" + GetState_HarnessType() + "}"
                : GetState_Name() + " (" + DataObject.GetIOType().GetStateStringPortIO() + ")";
        }

        public override void SetState_Side(TLeftRightSide value)
        {
            DataObject.SetSide(value);
        }

        public void SetState_Style(TPortArrowStyle value)
        {
            DataObject.SetStyle(value);
        }

        public void SetState_IOType(TPortIO value)
        {
            // Harness entries ignore IO type changes, matching GetState_IOType, which reports them
            // as unspecified.
            if (!GetState_IsHarnessObject())
            {
                DataObject.SetIOType(value);
            }
        }

        public void SetState_ArrowKind(TArrowKind value)
        {
            DataObject.SetArrowKind(value);
        }

        public override TLeftRightSide GetState_Side()
        {
            return DataObject.GetSide();
        }

        public TPortArrowStyle GetState_Style()
        {
            return DataObject.GetStyle();
        }

        public void SetState_HarnessColor(uint value)
        {
            harnessColor = value;
        }

        public TArrowKind GetState_ArrowKind()
        {
            return DataObject.GetArrowKind();
        }

        public TPortIO GetState_IOType()
        {
            return GetState_IsHarnessObject() ? TPortIO.ePortUnspecified : DataObject.GetIOType();
        }

        public ISchSheetSymbol GetState_OwnerSheetSymbol()
        {
            // Falls back to the original container when the entry is currently detached; the
            // result is null if the owner is not a sheet symbol.
            return (Container != null ? Container as IBasicContainer : GetState_OriginalContainer()) as ISchSheetSymbol;
        }

        public uint GetState_HarnessColor()
        {
            return harnessColor;
        }

        public override void SetState_xSizeySize()
        {
            // Any AdjustLabelsPosition reached during the base resize returns early; the finally
            // block clears the flag even if the base call throws.
            skipLabelsMove = true;
            try
            {
                base.SetState_xSizeySize();
            }
            finally
            {
                skipLabelsMove = false;
            }
        }

        public override void SetLocationFromSideAndDistanceFromTop(IRectangularEntryContainer entriesContainer)
        {
            // Captures the cross reference and the entry's location before the base move, so the
            // move offset and the "was it still at its automatic spot" test both refer to the
            // pre-move state.
            var crossRef = GetState_ParameterByName("CrossRef");
            var startingPosition = DataObject.GetLocation();
            var wasDefaultBeforeMove = IsDefaultCrossRefPosition(crossRef);

            base.SetLocationFromSideAndDistanceFromTop(entriesContainer);
            // If no automatic position was ever cached (for example, the entry sat at the origin
            // before the move), the cross reference is left where it is.
            if (crossRef != null && autoCalculatedLocation is not null)
            {
                if (wasDefaultBeforeMove)
                {
                   // An untouched cross reference is re-anchored next to the name at the new
                   // location, with its justification and orientation recomputed for the possibly
                   // new side.
                   CalculateCrossRefPosition(crossRef);
                }
                else
                {
                    // A manually placed cross reference keeps its relative offset: an entry moved
                    // from (1000000, 2000000) to (1000000, 5000000) shifts it by (0, 3000000).
                    var offset = DataObject.GetLocation().Subtract(startingPosition);
                    crossRef.MoveByXY(offset.X, offset.Y);
                }
            }

            // Runs on every move, whether or not a cross reference exists, unless skipLabelsMove
            // is set.
            AdjustLabelsPosition();
        }

        public void SetState_CrossRef(string value)
        {
            // Null is stored as empty text, so GetState_CrossRef never returns null.
            value = value ?? string.Empty;
            var parameterObject = GetState_ParameterByName("CrossRef");

            if (parameterObject != null)
            {
                // An existing parameter only gets new text; its position, visibility and read-only
                // state are left unchanged.
                parameterObject.SetState_Text(value);
            }
            else
            {
                // The hidden default is looked up for the owner document's unit system, or
                // DefaultUnitSystem when there is no owner document.
                var unitSystem = GetOwnerDocumentExt()?.GetState_UnitSystem() ?? DefaultUnitSystem;

                parameterObject = AddParameter(TParameterType.eConstantParameter, "CrossRef", value);
                parameterObject.SetState_ShowName(false);
                // The name and position are locked for editing, so the parameter's placement is
                // normally driven by CalculateCrossRefPosition and
                // SetLocationFromSideAndDistanceFromTop.
                parameterObject.SetState_ReadOnlyState(TParameter_ReadOnlyState.eNameAndPosition);
                parameterObject.SetState_IsHidden(GetState_DefaultCrossRefHidden(unitSystem));
                CalculateCrossRefPosition(parameterObject);
            }
        }

        public string GetState_CrossRef()
        {
            return GetState_ParameterByName("CrossRef")?.GetState_Text() ?? string.Empty;
        }

        public string GetState_CrossRefObjectsInfo()
        {
            return CrossReferenceObjectUtils.GetCrossRefObjectsInfo(this);
        }

        public void DeleteCrossRef()
        {
            var parameterObject = GetState_ParameterByName("CrossRef");
            if (parameterObject != null)
            {
                RemoveParameter(parameterObject);
            }
        }

        public virtual void SetState_DefaultCrossRefHidden(TUnitSystem argUnitSystem, bool value)
        {
            // The setting lives on the shared global object for sheet entries and this unit
            // system, so it affects every entry rather than only this one; it does nothing if no
            // such global object exists.
            var globalObject = ObjectsFactory.Instance.GetGlobalObject(GetState_ObjectId(), argUnitSystem) as GlobalSchSheetEntry;
            globalObject?.SetState_DefaultCrossRefHidden(argUnitSystem, value);
        }

        public virtual bool GetState_DefaultCrossRefHidden(TUnitSystem argUnitSystem)
        {
            // Returns false when no global sheet entry object exists for the unit system.
            return (ObjectsFactory.Instance.GetGlobalObject(GetState_ObjectId(), argUnitSystem) as GlobalSchSheetEntry)?.GetState_DefaultCrossRefHidden(argUnitSystem) ?? false;
        }

        public override int GetState_SymbolWidth()
        {
            // The symbol width depends only on the arrow kind, through a constant lookup table.
            return cSheetEntrySymbolWidths[GetState_ArrowKind()];
        }

        /// <summary>
        /// The entry's symbol and its name, written 500000 past the symbol (the painter's layout),
        /// measured inward from the entry's location; at least the symbol's height (800000) across.
        /// </summary>
        public TCoordRect CalculateBoundingRectangle(ISchDocument schDoc)
        {
            var location = GetState_Location();
            var stringBounds = IoCProvider.Resolve<IStringSizeCalculator>().GetStringBounds(location, GetState_DisplayString(), GetState_TextFontID());
            var length = GetState_SymbolWidth() + 500000 + Math.Abs(stringBounds.Right - stringBounds.Left);
            var halfHeight = Math.Max(400000, Math.Abs(stringBounds.Top - stringBounds.Bottom) / 2);
            // Left and right entries extend horizontally inward (rightward from a left-side entry,
            // leftward from a right-side one). Top entries extend downward, and any other side,
            // including bottom, extends upward.
            switch (GetState_Side())
            {
                case TLeftRightSide.eLeftSide:
                    return new TCoordRect { Left = location.X, Right = location.X + length, Bottom = location.Y - halfHeight, Top = location.Y + halfHeight };
                case TLeftRightSide.eRightSide:
                    return new TCoordRect { Left = location.X - length, Right = location.X, Bottom = location.Y - halfHeight, Top = location.Y + halfHeight };
                case TLeftRightSide.eTopSide:
                    return new TCoordRect { Left = location.X - halfHeight, Right = location.X + halfHeight, Bottom = location.Y - length, Top = location.Y };
                default:
                    return new TCoordRect { Left = location.X - halfHeight, Right = location.X + halfHeight, Bottom = location.Y, Top = location.Y + length };
            }
        }

        public ISch_SheetSymbol GetState_OwnerSchSheetSymbol()
        {
            return GetState_OwnerSheetSymbol() as ISch_SheetSymbol;
        }

        public override bool IsVertical()
        {
            // Relies on the enum ordering top and bottom after left and right; any value past
            // eRightSide counts as vertical.
            return DataObject.GetSide() > TLeftRightSide.eRightSide;
        }

        public override void SwapSide()
        {
            var nextSide = GetState_Side() switch
            {
                TLeftRightSide.eLeftSide => TLeftRightSide.eRightSide,
                TLeftRightSide.eRightSide => TLeftRightSide.eLeftSide,
                TLeftRightSide.eTopSide => TLeftRightSide.eBottomSide,
                TLeftRightSide.eBottomSide => TLeftRightSide.eTopSide,
                _ => throw new ArgumentOutOfRangeException($"Unhandled value for sheet entry side: {GetState_Side()}")
            };
            
            SetState_Side(nextSide);
        }

        public override void ToggleIOType()
        {
            // Harness entries always read as unspecified here, so toggling never changes them;
            // bidirectional and unspecified entries are also left as they are.
            switch (GetState_IOType())
            {
                case TPortIO.ePortInput:
                    SetState_IOType(TPortIO.ePortOutput);
                    break;
                case TPortIO.ePortOutput:
                    SetState_IOType(TPortIO.ePortInput);
                    break;
                case TPortIO.ePortUnspecified:
                case TPortIO.ePortBidirectional:
                    break;
                default:
                    throw new ArgumentOutOfRangeException($"Unhandled value for sheet entry IO type: {GetState_IOType()}");
            }
        }

        public override void ClearScrapCompileChanges()
        {
            // Restores the same harness color default that SetState_Default assigns, before the
            // base class clears its own changes.
            SetState_HarnessColor(15187117u);
            base.ClearScrapCompileChanges();
        }

        private bool IsDefaultCrossRefPosition(ISchParameter crossRefParam)
        {
            if (crossRefParam is not null)
            {
                var location = GetState_Location();
                // An entry at exactly (0, 0) is treated as not yet placed. It returns false
                // without filling the cache, so a later move cannot treat the cross reference as
                // being in its default position.
                if (location.X == 0 && location.Y == 0)
                {
                    return false;
                }

                // The cache is filled lazily from the current location; once set, it is only
                // replaced by CalculateCrossRefPosition.
                if (!autoCalculatedLocation.HasValue)
                {
                    var (calculatedLocation, _, _) = CalculatePositionNextToName();
                    autoCalculatedLocation = calculatedLocation;
                }

                // Any difference between the cached spot and the parameter's location means it was
                // moved by hand.
                return autoCalculatedLocation.Value.LocationsEqual(crossRefParam.GetState_Location());
            }

            return false;
        }

        private void CalculateCrossRefPosition(ISchParameter crossRefParam)
        {
            if (crossRefParam is not null)
            {
                var (location, justification, orientation) = CalculatePositionNextToName();
                crossRefParam.SetState_Location(location);
                crossRefParam.SetState_Justification(justification);
                crossRefParam.SetState_Orientation(orientation);
                // Caches the spot that was used, so the next move can recognise that the parameter
                // has not been touched since.
                autoCalculatedLocation = location;
            }
        }

        private (TLocation, TTextJustification, TRotationBy90) CalculatePositionNextToName()
        {
            var location = GetState_Location();
            var name = GetState_DisplayString();
            var fontId = GetState_TextFontID();
            var stringBounds = IoCProvider.Resolve<IStringSizeCalculator>().GetStringBounds(location, name, fontId);
            var textWidth = Math.Abs(stringBounds.Right - stringBounds.Left);
            // This is half the text height, which is used to centre the label on the entry's axis.
            var textHeight = Math.Abs(stringBounds.Top - stringBounds.Bottom) / 2;
            // The gap of 1000000 is added beyond both the symbol and the name text.
            var textClearance = 1000000;
            var symbolWidth = GetState_SymbolWidth();
            
            var side = GetState_Side();
            
            TTextJustification justification;
            TRotationBy90 orientation;
            
            if (IsVertical())
            {
                // Vertical example: a symbol width of 2000000 and a text width of 3000000 give an
                // offset of 6000000. A top entry at Y = 10000000 moves to 4000000 with eCW180
                // justification, and a bottom entry moves to 16000000.
                var offsetY = symbolWidth + textWidth + textClearance;
    
                if (side == TLeftRightSide.eTopSide)
                {
                    location.Y -= offsetY;
                    justification = TTextJustification.eCW180;
                }
                else
                {
                    location.Y += offsetY;
                    justification = TTextJustification.eNoJustification;
                }

                location.X += textHeight;
                orientation = TRotationBy90.eRotate90;
            }
            else
            {
                // Horizontal example: a left entry at (1000000, 2000000), with a symbol width of
                // 2000000, a text width of 3000000 and a text height of 800000, gets (7000000,
                // 1600000) and no justification. A right entry moves 6000000 leftward instead,
                // with eCW180 justification.
                var offsetX = symbolWidth + textWidth + textClearance;
                
                if (side == TLeftRightSide.eLeftSide)
                {
                    location.X += offsetX;
                    justification = TTextJustification.eNoJustification;
                }
                else
                {
                    location.X -= offsetX;
                    justification = TTextJustification.eCW180;
                }

                location.Y -= textHeight;
                orientation = TRotationBy90.eRotate0;
            }

            return (location, justification, orientation);
        }

        /// <summary>
        /// Stacks every parameter label below (or beside, for vertical entries) the previous one,
        /// starting from the spot next to the entry's name.
        /// </summary>
        private void AdjustLabelsPosition()
        {
            if (skipLabelsMove)
            {
                return;
            }

            // Labels are stacked in iterator order, and each one starts from the same anchor next
            // to the name that the cross reference uses.
            var stringSizeCalculator = IoCProvider.Resolve<IStringSizeCalculator>();
            var (location, justification, orientation) = CalculatePositionNextToName();
            ISch_Label lastLabel = null;
            foreach (var label in SchIterator.GetObjects<ISch_Label>(this, TLookupDepth.eLookupSheet, TObjectId.eParameter))
            {
                // The first label sits exactly on the anchor. Each later one is offset by the full
                // height of the label placed before it, so labels 800000 high end up at Y, Y −
                // 800000 and Y − 1600000 on a horizontal entry.
                if (lastLabel != null)
                {
                    var prevLabelBounds = stringSizeCalculator.GetStringBounds(
                        lastLabel.GetState_Location(),
                        lastLabel.GetState_Text(),
                        lastLabel.GetState_FontId());
                    var labelHeight = Math.Abs(prevLabelBounds.Top - prevLabelBounds.Bottom);
                    if (IsVertical())
                    {
                        // Vertical entries stack rightward along X instead of downward along Y.
                        location.X += labelHeight;
                    }
                    else
                    {
                        location.Y -= labelHeight;
                    }
                }

                label.SetState_Location(location);
                label.SetState_Justification(justification);
                label.SetState_Orientation(orientation);
                
                lastLabel = label; // following labels will be positioned after the previous label
            }
        }
    }
}
