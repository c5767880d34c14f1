/*
 * Adapts a schematic pin's stored data object to the engine's ISch_Pin and ISchPin interfaces.
 * Nearly every getter and setter forwards to DataObject; the pin width and the virtual parameter
 * are the only state held here. The more involved methods do the following: they decode parameter
 * dictionaries into pin state, split and join the packed swap-ID string, and rotate, mirror and
 * bound the pin geometry. They also build designator, popup and find/replace text and manage
 * alternate pin functions. Before the base save runs, they temporarily add or remove contained
 * parameters. Text position and font getters return defaults unless their mode is manual.
 */
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.AlternatePinFunctions;
using Melnotro.Sch.DataModel.EngineObjects.VirtualParameters;
using Melnotro.Sch.DataModel.EngineObjects.Harness;
using Melnotro.Sch.DataModel.EngineObjects.Extensions;
using Melnotro.Sch.DataModel.Events.Interfaces;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Dxp.Classes.Util;
using Melnotro.Edp.Classes.DataSet;
using Melnotro.Edp.Classes.MD;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Sch.DataModel.FontManager;
using Melnotro.Sch.DataModel.RenderInterfaces;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces;
using Melnotro.Sch.Interfaces.Events;
using Melnotro.Sch.Interfaces.EnumDomains;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Service;
using Autofac;
using Basic;
using RT_PCBObjectCore;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using RT_Workspace;
using RT_Workspace.RenderInterfaces;
using rt_basic;
using rt_math_base;
using Rt_Schematic;
using SCHInterfaces;
using SysBasePackage;
using System.Runtime.InteropServices;
using TextItem = System.Collections.Generic.KeyValuePair<string, string>;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    /// <summary>
    /// Engine-side pin object built through Create, which runs Init after construction; instances
    /// are also produced polymorphically by the base class through CreateInstance and
    /// CreateInstanceByOwnerAnalysis.
    /// </summary>
    public class SchPin
        : SchParametrizedGroup, ISch_Pin, ISchPin, ISchVirtualParametersContainer
    {
        /// <summary>
        /// Pin width lives only on the engine object, not in DataObject; SetState_Default resets it
        /// to 1 and CopyFieldsTo carries it to copies.
        /// </summary>
        private int width;

        /// <summary>
        /// Recomputed on every access by casting the base data object; it yields null if the stored
        /// object is not a SchDataPin, and every forwarding member below would then fail.
        /// </summary>
        public SchDataPin DataObject => GetDataObject() as SchDataPin;

        /// <summary>
        /// Backing store for the ISchVirtualParametersContainer members near the end of the class,
        /// which forward to it unchanged.
        /// </summary>
        private readonly SchVirtualParameterContainerImplementation<SchPinVirtualParameter> virtualParameterImplementation = new();

        #region Construction

        /// <summary>
        /// Protected so callers go through Create, which guarantees Init runs once the base
        /// constructor has attached the data object.
        /// </summary>
        protected SchPin(SchDataPin dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Factory used by the clone paths below as well as by external callers; construction and
        /// Init are kept together so defaults are always applied.
        /// </summary>
        public static SchPin Create(SchDataPin dataObject)
        {
            var instance = new SchPin(dataObject);
            instance.Init();
            return instance;
        }


        /// <summary>
        /// Picks the concrete type for a copy from its destination owner: a harness pin owner gets
        /// a SchHarnessPin, any other owner (or none) gets a plain SchPin. Both are created with a
        /// null data object.
        /// </summary>
        protected override SchBasicContainer CreateInstanceByOwnerAnalysis(IBasicContainer dstOwner)
        {
            return dstOwner?.GetState_ObjectId() == TObjectId.eHarnessPin
                ? SchHarnessPin.Create(null)
                : Create(null);
        }

        /// <summary>
        /// A data object of another type is passed on as null because of the as-cast.
        /// </summary>
        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataPin);
        }

        /// <summary>
        /// Base initialisation must come first; SetState_Default then treats the object as new and
        /// tells it whether it was created from an existing data object.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            SetState_Default(DefaultUnitSystem, true, CreatedByDataObject);
        }

        #endregion
        #region ISch_BasicContainer

        public override TObjectId GetState_ObjectId() => TObjectId.ePin;


        /// <summary>
        /// Only width is reset here; all other pin defaults come from the base and the data object.
        /// </summary>
        public override void SetState_Default(TUnitSystem unit, bool isNewObject, bool byDataObject)
        {
            base.SetState_Default(unit, isNewObject, byDataObject);
            width = 1;
        }


        /// <summary>
        /// Only a SchPin target receives the width, so copying onto another container type silently
        /// skips it.
        /// </summary>
        protected override void CopyFieldsTo(SchBasicContainer container)
        {
            base.CopyFieldsTo(container);
            if (container is SchPin pin)
            {
                pin.width = width;
            }
        }


        /// <summary>
        /// The four text modes are copied onto the target pin before the base copy of field objects
        /// runs.
        /// </summary>
        protected override void CopyFieldObjectsTo(SchBasicContainer container)
        {
            if (container is SchPin pin)
            {
                pin.SetState_Name_PositionMode(GetState_Name_PositionMode());
                pin.SetState_Name_FontMode(GetState_Name_FontMode());
                pin.SetState_Designator_PositionMode(GetState_Designator_PositionMode());
                pin.SetState_Designator_FontMode(GetState_Designator_FontMode());
            }
            base.CopyFieldObjectsTo(container);
        }

        /// <summary>
        /// Non-short-circuit | is deliberate: every Process call runs even after one returns true,
        /// so all keys present in the dictionary are applied and the result is true if any was
        /// handled. Replacing it with || would stop at the first match. Integer values for
        /// Orientation and Electrical are cast straight to their enums without range checks.
        /// </summary>
        protected override bool SetFromParameters(Dictionary<string, string> parameters)
        {
            return base.SetFromParameters(parameters)
                | parameters.Process("Name", DataObject.SetName)
                | parameters.Process("Number", DataObject.SetDesignator)
                | parameters.Process("Orientation", (int v) => DataObject.SetOrientation((TRotationBy90)v))
                | parameters.Process("Dot")
                | parameters.Process("Clk")
                | parameters.Process("Electrical", (int v) => DataObject.SetElectrical((TPinElectrical)v))
                | parameters.Process("IsHidden", DataObject.SetIsHidden, DataObject.GetIsHidden)
                | parameters.Process("ShowName", DataObject.SetShowName, DataObject.GetShowName)
                | parameters.Process("ShowDesignator", DataObject.SetShowDesignator, DataObject.GetShowDesignator)
                | parameters.Process("PinLength", v => DataObject.SetPinLength(v))
                | parameters.Process("PinPackageLength", v => DataObject.SetPinPackageLength(v))
                | SetFromParametersAutoNameDisplay(parameters) | SetFromParametersAutoDesignatorDisplay(parameters);
        }

        /// <summary>
        /// Joins the swap-ID part and part-pin halves inside the single string held by the data
        /// object.
        /// </summary>
        private const string SwapIdPartInfoSeparator = "|&|";

        /// <summary>
        /// Splits at the first separator, ordinal match. For example, "A|&amp;|3" gives part "A"
        /// and part-pin "3". "A" alone gives part "A" and an empty part-pin. Null is treated as
        /// empty, so both outputs are empty.
        /// </summary>
        private static void ParseSwapIdPartAndSwapIdPartPin(string text, out string swapIdPart, out string swapIdPartPin)
        {
            text ??= string.Empty;
            var separatorIndex = text.IndexOf(SwapIdPartInfoSeparator, StringComparison.Ordinal);
            if (separatorIndex == -1)
            {
                swapIdPart = text;
                swapIdPartPin = string.Empty;
                return;
            }

            swapIdPart = text.Substring(0, separatorIndex);
            swapIdPartPin = text.Substring(separatorIndex + SwapIdPartInfoSeparator.Length);
        }

        /// <summary>
        /// Inverse of the parser: an empty or null part-pin yields just the part, so ("A", "")
        /// becomes "A" and ("A", "3") becomes "A|&amp;|3", and each round-trips through
        /// ParseSwapIdPartAndSwapIdPartPin.
        /// </summary>
        private static string ConcatSwapIdPartAndSwapIdPartPin(string swapIdPart, string swapIdPartPin)
        {
            return string.IsNullOrEmpty(swapIdPartPin) ? swapIdPart : swapIdPart + SwapIdPartInfoSeparator + swapIdPartPin;
        }

        /// <summary>
        /// The position mode is applied first and then read back, so the margin and rotation keys
        /// in the same dictionary are honoured only when the resulting mode is manual. Any value
        /// other than exactly "Default" selects manual. Font keys follow the same gate using the
        /// font mode.
        /// </summary>
        private bool SetFromParametersAutoNameDisplay(Dictionary<string, string> parameters)
        {
            var ret = parameters.Process("PinName_PositionMode",
                v => SetState_Name_PositionMode(
                    "Default".Equals(v, StringComparison.Ordinal)
                        ? TPinItemMode.ePinItemMode_Default
                        : TPinItemMode.eManual));

            if (GetState_Name_PositionMode() == TPinItemMode.eManual)
            {
                ret |= parameters.Process("PinName_CustomPosition_Margin", SetState_Name_CustomPosition_HorizontalMargin);
                ret |= parameters.Process("PinName_CustomPosition_VerticalMargin", SetState_Name_CustomPosition_VerticalMargin);
                ret |= parameters.Process("PinName_CustomPosition_RotationRelative",
                    (int v) => SetState_Name_CustomPosition_RotationRelative((TRotationBy90)v));

                // A rotation anchor of -1 is accepted as handled but leaves the current anchor
                // unchanged.
                ret |= parameters.Process("PinName_CustomPosition_RotationAnchor", (int v) =>
                {
                    if (v != -1)
                    {
                        SetState_Name_CustomPosition_RotationAnchor((TPinTextRotationAnchor)v);
                    }
                });
            }

            ret |= parameters.Process("PinName_FontMode", v => SetState_Name_FontMode(
                    "Default".Equals(v, StringComparison.Ordinal)
                        ? TPinItemMode.ePinItemMode_Default
                        : TPinItemMode.eManual));

            if (GetState_Name_FontMode() == TPinItemMode.eManual)
            {
                ret |= parameters.Process("PinName_CustomFontID", SetState_Name_CustomFontID);
                ret |= parameters.Process("PinName_CustomColor", SetState_Name_CustomColor);
            }

            return ret;
        }

        /// <summary>
        /// Mirrors SetFromParametersAutoNameDisplay key for key with the PinDesignator_ prefix:
        /// modes first, then custom position and font values only when the mode just read back is
        /// manual.
        /// </summary>
        private bool SetFromParametersAutoDesignatorDisplay(Dictionary<string, string> parameters)
        {
            var ret = parameters.Process("PinDesignator_PositionMode",
                v => SetState_Designator_PositionMode(
                    "Default".Equals(v, StringComparison.Ordinal)
                        ? TPinItemMode.ePinItemMode_Default
                        : TPinItemMode.eManual));

            if (GetState_Designator_PositionMode() == TPinItemMode.eManual)
            {
                ret |= parameters.Process("PinDesignator_CustomPosition_Margin", SetState_Designator_CustomPosition_HorizontalMargin);
                ret |= parameters.Process("PinDesignator_CustomPosition_VerticalMargin", SetState_Designator_CustomPosition_VerticalMargin);
                ret |= parameters.Process("PinDesignator_CustomPosition_RotationRelative",
                    (int v) => SetState_Designator_CustomPosition_RotationRelative((TRotationBy90)v));

                ret |= parameters.Process("PinDesignator_CustomPosition_RotationAnchor", (int v) =>
                {
                    if (v != -1)
                    {
                        SetState_Designator_CustomPosition_RotationAnchor((TPinTextRotationAnchor)v);
                    }
                });
            }

            ret |= parameters.Process("PinDesignator_FontMode", v => SetState_Designator_FontMode(
                    "Default".Equals(v, StringComparison.Ordinal)
                        ? TPinItemMode.ePinItemMode_Default
                        : TPinItemMode.eManual));

            if (GetState_Designator_FontMode() == TPinItemMode.eManual)
            {
                ret |= parameters.Process("PinDesignator_CustomFontID", SetState_Designator_CustomFontID);
                ret |= parameters.Process("PinDesignator_CustomColor", SetState_Designator_CustomColor);
            }

            return ret;
        }

        #endregion

        #region ISch_Pin

        /// <summary>
        /// Null is normalised to an empty string here and in the other string setters, so the data
        /// object never receives null from these paths.
        /// </summary>
        public void SetState_Name(string value)
        {
            DataObject.SetName(value ?? string.Empty);
        }

        public void SetState_Designator(string value)
        {
            DataObject.SetDesignator(value ?? string.Empty);
        }

        /// <summary>
        /// Converts an absolute orientation into a relative quarter-turn count, treating the
        /// orientations as 0 to 3 as RotateBy90 does. Then it rotates the whole pin about its own
        /// location so children move with it. Example: from eRotate270 (3) to eRotate90 (1), value
        /// is below prev, so 4 - (3 - 1) = 2, a half turn. Setting the current value gives 0.
        /// </summary>
        public void SetState_Orientation(TRotationBy90 value)
        {
            var prevOrientation = DataObject.GetOrientation();
            TRotationBy90 rotationBy;
            if (value >= prevOrientation)
            {
                rotationBy = (TRotationBy90)(value - prevOrientation);
            }
            else
            {
                rotationBy = (TRotationBy90)(4 - (prevOrientation - value));
            }

            RotateBy90(GetState_Location(), rotationBy);
        }

        /// <summary>
        /// Stored only on this object; no validation of the value.
        /// </summary>
        public void SetState_Width(int value) => width = value;

        public void SetState_FormalType(TStdLogicState value)
        {
            DataObject.SetFormalType(value);
        }

        public void SetState_DefaultValue(string value)
        {
            DataObject.SetDefaultValue(value ?? string.Empty);
        }

        public void SetState_Description(string value)
        {
            DataObject.SetDescription(value ?? string.Empty);
        }

        /// <summary>
        /// After the data change, the owning component's alternate-pin-function hover cache is
        /// cleared so it is rebuilt; with no owner component only the flag changes.
        /// </summary>
        public void SetState_ShowName(bool value)
        {
            DataObject.SetShowName(value);
            OwnerComponent()?.GetState_AlternatePinFunctionHover().ClearHoverCache();
        }

        public void SetState_ShowDesignator(bool value)
        {
            DataObject.SetShowDesignator(value);
        }

        public void SetState_Electrical(TPinElectrical value)
        {
            DataObject.SetElectrical(value);
        }

        public void SetState_PinLength(int value)
        {
            DataObject.SetPinLength(value);
        }

        public void SetState_IsHidden(bool value)
        {
            DataObject.SetIsHidden(value);
        }

        public void SetState_HiddenNetName(string value)
        {
            DataObject.SetHiddenNetName(value ?? string.Empty);
        }      

        public void SetState_Symbol_Inner(TIeeeSymbol value)
        {
            DataObject.SetSymbolInner(value);
        }

        public void SetState_Symbol_Outer(TIeeeSymbol value)
        {
            DataObject.SetSymbolOuter(value);
        }

        public void SetState_Symbol_InnerEdge(TIeeeSymbol value)
        {
            DataObject.SetSymbolInnerEdge(value);
        }

        public void SetState_Symbol_OuterEdge(TIeeeSymbol value)
        {
            DataObject.SetSymbolOuterEdge(value);
        }

        /// <summary>
        /// Replaces only the part half of this pin's packed swap ID, keeping its part-pin half. The
        /// new part is then pushed to every pin the iterator finds on the owner's sheet for this
        /// pin's part and display mode, each keeping its own part-pin half. Pins with owner part ID
        /// 0 are skipped, and so are pins not exposing an ISchDataPin.
        /// </summary>
        public void SetState_SwapIdPart(string value)
        {
            value ??= string.Empty;
            ParseSwapIdPartAndSwapIdPartPin(DataObject.GetSwapIdPartAndPartPin(), out _, out var swapIdPartPin);
            DataObject.SetSwapIdPartAndPartPin(ConcatSwapIdPartAndSwapIdPartPin(value, swapIdPartPin));
            var owner = OwnerComponent();
            if (owner != null)
            {
                // The iterator is limited to pin objects and filtered below to the primitives of
                // this pin's part in the owner's current display mode.
                var iter = new SchIterator(owner, TLookupDepth.eLookupSheet, new TObjectSet(new[] { TObjectId.ePin }));
                iter.AddFilter_PartPrimitives(GetState_OwnerPartId(), owner.GetState_DisplayMode());
                foreach (var pin in iter.GetObjects<ISchPin>())
                {
                    if(pin.GetState_OwnerPartId() == 0)
                    {
                        continue;
                    }
                    if (pin is IDataObjectOwner pinDataOwner && pinDataOwner.GetDataObject() is ISchDataPin dataPin)
                    {
                        ParseSwapIdPartAndSwapIdPartPin(dataPin.GetSwapIdPartAndPartPin(), out _, out swapIdPartPin);
                        dataPin.SetSwapIdPartAndPartPin(ConcatSwapIdPartAndSwapIdPartPin(value, swapIdPartPin));
                    }
                }
            }
        }

        public void SetState_SwapIdPin(string value)
        {
            DataObject.SetSwapIdPin(value ?? string.Empty);
        }

        /// <summary>
        /// Replaces only the part-pin half, leaving the part half and all other pins untouched,
        /// unlike SetState_SwapIdPart.
        /// </summary>
        public void SetState_SwapIdPartPin(string value)
        {
            value ??= string.Empty;
            ParseSwapIdPartAndSwapIdPartPin(DataObject.GetSwapIdPartAndPartPin(), out var swapIdPart, out _);
            DataObject.SetSwapIdPartAndPartPin(ConcatSwapIdPartAndSwapIdPartPin(swapIdPart, value));
        }

        public string GetState_Name()
        {
            return DataObject.GetName();
        }

        public string GetState_Designator()
        {
            return DataObject.GetDesignator();
        }

        public TRotationBy90 GetState_Orientation()
        {
            return DataObject.GetOrientation();
        }

        public int GetState_Width() => width;

        public TStdLogicState GetState_FormalType()
        {
            return DataObject.GetFormalType();
        }

        public string GetState_DefaultValue()
        {
            return DataObject.GetDefaultValue();
        }

        public string GetState_Description()
        {
            return DataObject.GetDescription();
        }

        public bool GetState_ShowName()
        {
            return DataObject.GetShowName();
        }

        public bool GetState_ShowDesignator()
        {
            return DataObject.GetShowDesignator();
        }

        public TPinElectrical GetState_Electrical()
        {
            return DataObject.GetElectrical();
        }

        public int GetState_PinLength()
        {
            return DataObject.GetPinLength();
        }

        public bool GetState_IsHidden()
        {
            return DataObject.GetIsHidden();
        }

        public string GetState_HiddenNetName()
        {
            return DataObject.GetHiddenNetName();
        }

        public TIeeeSymbol GetState_Symbol_Inner()
        {
            return DataObject.GetSymbolInner();
        }

        public TIeeeSymbol GetState_Symbol_Outer()
        {
            return DataObject.GetSymbolOuter();
        }

        public TIeeeSymbol GetState_Symbol_InnerEdge()
        {
            return DataObject.GetSymbolInnerEdge();
        }

        public TIeeeSymbol GetState_Symbol_OuterEdge()
        {
            return DataObject.GetSymbolOuterEdge();
        }

        /// <summary>
        /// Returns the text before the first separator, or the whole stored string if there is
        /// none.
        /// </summary>
        public string GetState_SwapIdPart()
        {
            ParseSwapIdPartAndSwapIdPartPin(DataObject.GetSwapIdPartAndPartPin(), out var swapIdPart, out _);
            return swapIdPart;
        }

        public string GetState_SwapIdPin()
        {
            return DataObject.GetSwapIdPin();
        }

        /// <summary>
        /// Returns the text after the first separator, or empty if the stored string has none.
        /// </summary>
        public string GetState_SwapIdPartPin()
        {
            ParseSwapIdPartAndSwapIdPartPin(DataObject.GetSwapIdPartAndPartPin(), out _, out var part);
            return part;
        }

        /// <summary>
        /// Prefers OwnerComponent; if that yields nothing and the direct container is a sheet, the
        /// container itself is tried as an ISch_Component, which gives null if it does not
        /// implement it.
        /// </summary>
        public ISch_Component OwnerSchComponent()
        {
            var ownerObj = OwnerComponent() as ISch_Component;
            if (ownerObj == null && Container != null && Container.GetState_ObjectId() == TObjectId.eSheet)
            {
                ownerObj = Container as ISch_Component;
            }

            return ownerObj;
        }

        /// <summary>
        /// Uses the live container, or the original container when the pin is currently detached. A
        /// component or harness pin container is returned directly. A library container yields its
        /// current component. Any other container, or none, gives null.
        /// </summary>
        public ISchComponent OwnerComponent()
        {
            IBasicContainer? container = Container != null ? Container as IBasicContainer : GetState_OriginalContainer();
            if (container != null)
            {
                var containerId = container.GetState_ObjectId();
                if (containerId == TObjectId.eSchComponent || containerId == TObjectId.eHarnessPin)
                {
                    return container as ISchComponent;
                }
                if (containerId == TObjectId.eSchLib)
                {
                    var schLib = container as ISchLib;

                    return schLib?.GetState_CurrentSchComponent();
                }
            }
            return null;
        }

        public string FullDesignator()
        {
            return FullDesignatorInternal();
        }

        /// <summary>
        /// Prefixes the part designator from the owner with a hyphen. With usePadDesignator set,
        /// the pad designator replaces the pin's own. Example: part designator "U1" and pin
        /// designator "5" give "U1-5". With no owner, or an empty part designator, just "5" is
        /// returned.
        /// </summary>
        private string FullDesignatorInternal(bool usePadDesignator = false)
        {
            var owner = OwnerComponent();

            var partDesignator = owner?.FullPartDesignator(GetState_OwnerPartId()) ?? string.Empty;

            var pinDesignator = usePadDesignator
                        ? GetState_PadDesignator()
                        : DataObject.GetDesignator();

            if (partDesignator.Length == 0)
            {
                return pinDesignator;
            }
            return $"{partDesignator}{'-'}{pinDesignator}";
        }

        /// <summary>
        /// True when the designator contains both '[' and ']' anywhere; their order and content are
        /// not checked, so "D[0..7]" and "]x[" both count.
        /// </summary>
        public bool IsBusPin()
        {
            var designator = DataObject.GetDesignator();
            var busDelimiterStartIndex = designator.IndexOf('[');
            var busDelimiterEndIndex = designator.IndexOf(']');
            return !(busDelimiterStartIndex == -1 || busDelimiterEndIndex == -1);
        }

        /// <summary>
        /// Swapping is allowed only between pins of the same part whose swap-ID pins match ignoring
        /// case and whose designators differ ignoring case; a pin never qualifies against one
        /// sharing its designator.
        /// </summary>
        public bool Allow_SwapWithPin(ISchPin pin)
        {
            return GetState_OwnerPartId() == pin.GetState_OwnerPartId() &&
                   string.Equals(DataObject.GetSwapIdPin(), pin.GetState_SwapIdPin(), StringComparison.OrdinalIgnoreCase) &&
                   !string.Equals(DataObject.GetDesignator(), pin.GetState_Designator(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Exchanges location, orientation, pin length and owner part ID between the two pins. The
        /// other pin's values are captured first because it is moved before this one. The other
        /// pin's orientation goes through SetState_Orientation, which rotates its children about
        /// its new location. This pin's orientation is written straight into the data object. Both
        /// pins are invalidated for redraw.
        /// </summary>
        public void SwapWithPin(ISchPin pin)
        {
            var pxA = pin.GetState_Location().X;
            var pyA = pin.GetState_Location().Y;
            var orientationA = pin.GetState_Orientation();
            var pinLengthA = pin.GetState_PinLength();
            var ownerPartIdA = pin.GetState_OwnerPartId();

            var px = GetState_Location().X;
            var py = GetState_Location().Y;

            pin.MoveToXY(px, py);
            pin.SetState_Orientation(DataObject.GetOrientation());
            pin.SetState_PinLength(DataObject.GetPinLength());
            pin.SetState_OwnerPartId(GetState_OwnerPartId());

            MoveToXY(pxA, pyA);
            DataObject.SetOrientation(orientationA);
            DataObject.SetPinLength(pinLengthA);
            SetState_OwnerPartId(ownerPartIdA);

            GraphicallyInvalidate();
            pin.GraphicallyInvalidate();
        }

        public string GetState_SwapIdPartAndPartPin()
        {
            return DataObject.GetSwapIdPartAndPartPin();
        }

        public void SetState_SwapIdPartAndPartPin(string value)
        {
            DataObject.SetSwapIdPartAndPartPin(value ?? string.Empty);
        }

        public void SetState_SwapIdPair(string value)
        {
            DataObject.SetSwapIdPair(value ?? string.Empty);
        }

        public string GetState_SwapIdPair()
        {
            return DataObject.GetSwapIdPair();
        }

        public TLocation GetState_EndLocation() => DataObject.GetEndLocation();

        public TPinItemMode GetState_Name_PositionMode()
        {
            return DataObject.GetNamePositionMode();
        }

        public void SetState_Name_PositionMode(TPinItemMode value)
        {
            DataObject.SetNamePositionMode(value);
        }

        public void SetState_Name_CustomPosition_RotationAnchor(TPinTextRotationAnchor value)
        {
            DataObject.SetNameCustomRotationAnchor(value);
        }

        /// <summary>
        /// This getter and the other position getters report the static defaults whenever the mode
        /// is not manual, so stored custom values are hidden but kept until the mode becomes manual
        /// again.
        /// </summary>
        public TPinTextRotationAnchor GetState_Name_CustomPosition_RotationAnchor()
        {
            if (DataObject.GetNamePositionMode() != TPinItemMode.eManual)
            {
                return defaultRotationAnchorName;
            }

            return DataObject.GetNameCustomRotationAnchor();
        }

        public void SetState_Name_CustomPosition_RotationRelative(TRotationBy90 value)
        {
            DataObject.SetNameCustomRotationRelative(value);
        }

        public TRotationBy90 GetState_Name_CustomPosition_RotationRelative()
        {
            if (DataObject.GetNamePositionMode() != TPinItemMode.eManual)
            {
                return defaultRotationRelativeName;
            }

            return DataObject.GetNameCustomRotationRelative();
        }

        /// <summary>
        /// These static readonly defaults have no initializer and so hold their type's default
        /// value.
        /// </summary>
        private static readonly TPinTextRotationAnchor defaultRotationAnchorName;
        private static readonly TRotationBy90 defaultRotationRelativeName;

        /// <summary>
        /// Margin is an alias for the horizontal margin, in both directions.
        /// </summary>
        public int GetState_Name_CustomPosition_Margin()
        {
            return GetState_Name_CustomPosition_HorizontalMargin();
        }

        public void SetState_Name_CustomPosition_Margin(int value)
        {
            SetState_Name_CustomPosition_HorizontalMargin(value);
        }

        public int GetState_Name_CustomPosition_HorizontalMargin()
        {
            if (DataObject.GetNamePositionMode() != TPinItemMode.eManual)
            {
                return defaultMarginName;
            }

            return DataObject.GetNameCustomPositionHorizontalMargin();
        }

        public void SetState_Name_CustomPosition_HorizontalMargin(int value)
        {
            DataObject.SetNameCustomPositionHorizontalMargin(value);
        }

        public int GetState_Name_CustomPosition_VerticalMargin()
        {
            if (DataObject.GetNamePositionMode() != TPinItemMode.eManual)
            {
                return defaultMarginName;
            }

            return DataObject.GetNameCustomPositionVerticalMargin();
        }

        public void SetState_Name_CustomPosition_VerticalMargin(int value)
        {
            DataObject.SetNameCustomPositionVerticalMargin(value);
        }

        private static readonly int defaultMarginName;

        public TPinItemMode GetState_Name_FontMode()
        {
            return DataObject.GetNameFontMode();
        }

        public void SetState_Name_FontMode(TPinItemMode value)
        {
            DataObject.SetNameFontMode(value);
        }

        /// <summary>
        /// In default font mode the font comes from the font manager: the horizontal system font
        /// for 0 and 180 degree pins, the vertical one for 90 and 270. Manual mode, or an
        /// orientation outside those four, returns the stored custom font.
        /// </summary>
        public int GetState_Name_CustomFontID()
        {
            if (DataObject.GetNameFontMode() == TPinItemMode.ePinItemMode_Default)
            {
                switch (GetState_Orientation())
                {
                    case TRotationBy90.eRotate0:
                    case TRotationBy90.eRotate180:
                        {
                            return SchDataFontManager.Instance.GetState_DefaultHorizontalSysFontId();
                        }
                    case TRotationBy90.eRotate90:
                    case TRotationBy90.eRotate270:
                        {
                            return SchDataFontManager.Instance.GetState_DefaultVerticalSysFontId();
                        }
                }
            }

            return DataObject.GetNameCustomFontID();
        }

        public void SetState_Name_CustomFontID(int value)
        {
            DataObject.SetNameCustomFontID(value);
        }

        /// <summary>
        /// In default font mode the name colour follows the pin's own colour rather than the stored
        /// custom colour.
        /// </summary>
        public uint GetState_Name_CustomColor()
        {
            if (DataObject.GetNameFontMode() == TPinItemMode.ePinItemMode_Default)
            {
                return GetState_Color();
            }

            return DataObject.GetNameCustomColor();
        }

        public void SetState_Name_CustomColor(uint value)
        {
            DataObject.SetNameCustomColor(value);
        }

        public TPinItemMode GetState_Designator_PositionMode()
        {
            return DataObject.GetDesignatorPositionMode();
        }

        public void SetState_Designator_PositionMode(TPinItemMode value)
        {
            DataObject.SetDesignatorPositionMode(value);
        }

        public void SetState_Designator_CustomPosition_RotationAnchor(TPinTextRotationAnchor value)
        {
            DataObject.SetDesignatorCustomRotationAnchor(value);
        }

        /// <summary>
        /// Same rule as the name getters: defaults unless the designator position mode is manual.
        /// </summary>
        public TPinTextRotationAnchor GetState_Designator_CustomPosition_RotationAnchor()
        {
            if (DataObject.GetDesignatorPositionMode() != TPinItemMode.eManual)
            {
                return defaultRotationAnchorDesignator;
            }

            return DataObject.GetDesignatorCustomRotationAnchor();
        }

        public void SetState_Designator_CustomPosition_RotationRelative(TRotationBy90 value)
        {
            DataObject.SetDesignatorCustomRotationRelative(value);
        }

        public TRotationBy90 GetState_Designator_CustomPosition_RotationRelative()
        {
            if (DataObject.GetDesignatorPositionMode() != TPinItemMode.eManual)
            {
                return defaultRotationRelativeDesignator;
            }

            return DataObject.GetDesignatorCustomRotationRelative();
        }

        private static readonly TPinTextRotationAnchor defaultRotationAnchorDesignator;
        private static readonly TRotationBy90 defaultRotationRelativeDesignator;

        /// <summary>
        /// Alias for the horizontal designator margin, in both directions.
        /// </summary>
        public int GetState_Designator_CustomPosition_Margin()
        {
            return GetState_Designator_CustomPosition_HorizontalMargin();
        }

        public void SetState_Designator_CustomPosition_Margin(int value)
        {
            SetState_Designator_CustomPosition_HorizontalMargin(value);
        }

        public int GetState_Designator_CustomPosition_HorizontalMargin()
        {
            if (DataObject.GetDesignatorPositionMode() != TPinItemMode.eManual)
            {
                return defaultMarginDesignator;
            }

            return DataObject.GetDesignatorCustomPositionHorizontalMargin();
        }

        public void SetState_Designator_CustomPosition_HorizontalMargin(int value)
        {
            DataObject.SetDesignatorCustomPositionHorizontalMargin(value);
        }

        public int GetState_Designator_CustomPosition_VerticalMargin()
        {
            if (DataObject.GetDesignatorPositionMode() != TPinItemMode.eManual)
            {
                return defaultMarginDesignator;
            }

            return DataObject.GetDesignatorCustomPositionVerticalMargin();
        }

        public void SetState_Designator_CustomPosition_VerticalMargin(int value)
        {
            DataObject.SetDesignatorCustomPositionVerticalMargin(value);
        }

        private static readonly int defaultMarginDesignator;

        public TPinItemMode GetState_Designator_FontMode()
        {
            return DataObject.GetDesignatorFontMode();
        }

        public void SetState_Designator_FontMode(TPinItemMode value)
        {
            DataObject.SetDesignatorFontMode(value);
        }

        /// <summary>
        /// Same orientation-based choice as GetState_Name_CustomFontID, applied to the designator
        /// font mode and stored designator font.
        /// </summary>
        public int GetState_Designator_CustomFontID()
        {
            if (DataObject.GetDesignatorFontMode() == TPinItemMode.ePinItemMode_Default)
            {
                switch (GetState_Orientation())
                {
                    case TRotationBy90.eRotate0:
                    case TRotationBy90.eRotate180:
                        {
                            return SchDataFontManager.Instance.GetState_DefaultHorizontalSysFontId();
                        }
                    case TRotationBy90.eRotate90:
                    case TRotationBy90.eRotate270:
                        {
                            return SchDataFontManager.Instance.GetState_DefaultVerticalSysFontId();
                        }
                }
            }

            return DataObject.GetDesignatorCustomFontID();
        }

        public void SetState_Designator_CustomFontID(int value)
        {
            DataObject.SetDesignatorCustomFontID(value);
        }

        /// <summary>
        /// Default font mode makes the designator follow the pin colour; manual mode returns the
        /// stored colour.
        /// </summary>
        public uint GetState_Designator_CustomColor()
        {
            if (DataObject.GetDesignatorFontMode() == TPinItemMode.ePinItemMode_Default)
            {
                return GetState_Color();
            }

            return DataObject.GetDesignatorCustomColor();
        }

        public void SetState_Designator_CustomColor(uint value)
        {
            DataObject.SetDesignatorCustomColor(value);
        }

        /// <summary>
        /// Looks up the owner's PCBLIB implementation and the definer keyed by this pin's
        /// designator, returning that definer's implementation designators. If any step is null, it
        /// falls back to the pin designator.
        /// </summary>
        public string GetState_PadDesignator()
        {
            var definer = OwnerComponent()?.GetState_ImplementationCurrentByModelType("PCBLIB")?.GetState_DefinerByInterfaceDesignator(GetState_Designator());
            return definer?.GetState_Designators_Implementation_AsString() ?? GetState_Designator();
        }

        /// <summary>
        /// The superscript font is derived from the effective designator font, so it follows the
        /// default or manual font mode as well.
        /// </summary>
        public int GetState_PinDesignatorSuperscriptFontID()
        {
            return GetSuperscriptFontIdInternal(GetState_Designator_CustomFontID());
        }

        public TSize GetState_Symbol_LineWidth()
        {
            return DataObject.GetSymbolLineWidth();
        }

        public void SetState_Symbol_LineWidth(TSize value)
        {
            DataObject.SetSymbolLineWidth(value);
        }

        public int GetState_PinPackageLength()
        {
            return DataObject.GetPinPackageLength();
        }

        public void SetState_PinPackageLength(int value)
        {
            DataObject.SetPinPackageLength(value);
        }

        public double GetState_PropagationDelay()
        {
            return DataObject.GetPropagationDelay();
        }

        public void SetState_PropagationDelay(double value)
        {
            DataObject.SetPropagationDelay(value);
        }

        /// <summary>
        /// The popup uses the pad designator form of the full designator, while
        /// GetState_IdentifierString uses the pin designator. A non-empty symbolic name is appended
        /// on its own line.
        /// </summary>
        public override string GetState_PopupString()
        {
            var popupString = GetPopupStringInternal(GetIdentifierStringInternal(FullDesignatorInternal(true)));

            if (!string.IsNullOrEmpty(GetState_SymbolicName()))
            {
                popupString = popupString + "\r\n" + GetState_SymbolicName() + " (Symbolic Name)";
            }
            return popupString;
        }

        /// <summary>
        /// Bus detection here relies on the shared bus-string parser instead of the simpler bracket
        /// test in IsBusPin.
        /// </summary>
        public override bool IsBusObject() => EDP.Utils.IsBusString(DataObject.GetDesignator(), out int _);

        public override void SetState_TextForFindReplace(string value)
        {
            value ??= string.Empty;
            var separatorIndex = value.IndexOf(TextForFindReplaceSeparator);
            if (separatorIndex != -1)
            {
                SetState_Designator(value.Substring(0, separatorIndex));
                SetState_Name(value.Substring(separatorIndex + 1));
            }
        }

        public override string GetState_TextForFindReplace()
        {
            return $"{GetState_Designator()}{TextForFindReplaceSeparator}{GetState_Name()}";
        }

        /// <summary>
        /// A control character is used, so designators and names typed by users are unlikely to
        /// contain it.
        /// </summary>
        private const char TextForFindReplaceSeparator = '\u0001';

        /// <summary>
        /// Custom position and font values are hashed only when their mode is manual. Two
        /// default-mode pins that differ only in stored custom values therefore hash the same. Enum
        /// values are hashed as integers.
        /// </summary>
        public override void AddFieldsToHash(IList<string> parameters)
        {
            base.AddFieldsToHash(parameters);
            this.AddFieldToHash(parameters, "Orientation", (int)DataObject.GetOrientation());
            this.AddFieldToHash(parameters, "PinLength", DataObject.GetPinLength());
            this.AddFieldToHash(parameters, "Name", DataObject.GetName());
            this.AddFieldToHash(parameters, "ShowName", DataObject.GetShowName());
            this.AddFieldToHash(parameters, "Designator", DataObject.GetDesignator());
            this.AddFieldToHash(parameters, "ShowDesignator", DataObject.GetShowDesignator());
            this.AddFieldToHash(parameters, "Electrical", (int)DataObject.GetElectrical());
            this.AddFieldToHash(parameters, "Description", DataObject.GetDescription());
            this.AddFieldToHash(parameters, "IsHidden", DataObject.GetIsHidden());
            this.AddFieldToHash(parameters, "HiddenNetName", DataObject.GetHiddenNetName());
            this.AddFieldToHash(parameters, "OwnerPartId", GetState_OwnerPartId());
            this.AddFieldToHash(parameters, "SymbolInner", (int)DataObject.GetSymbolInner());
            this.AddFieldToHash(parameters, "SymbolInnerEdge", (int)DataObject.GetSymbolInnerEdge());
            this.AddFieldToHash(parameters, "SymbolOuter", (int)DataObject.GetSymbolOuter());
            this.AddFieldToHash(parameters, "SymbolOuterEdge", (int)DataObject.GetSymbolOuterEdge());
            this.AddFieldToHash(parameters, "SymbolLineWidth", (int)DataObject.GetSymbolLineWidth());

            var namePositionMode = DataObject.GetNamePositionMode();
            this.AddFieldToHash(parameters, "NamePositionMode", (int)namePositionMode);
            if (namePositionMode == TPinItemMode.eManual)
            {
                this.AddFieldToHash(parameters, "NamePosition.Margin", DataObject.GetNameCustomPositionHorizontalMargin());
                this.AddFieldToHash(parameters, "NamePosition.VerticalMargin", DataObject.GetNameCustomPositionVerticalMargin());
                this.AddFieldToHash(parameters, "NamePosition.RotationRelative", (int)DataObject.GetNameCustomRotationRelative());
                this.AddFieldToHash(parameters, "NamePosition.RotationAnchor", (int)DataObject.GetNameCustomRotationAnchor());
            }

            var nameFontMode = DataObject.GetNameFontMode();
            this.AddFieldToHash(parameters, "NameFontMode", (int)nameFontMode);
            if (nameFontMode == TPinItemMode.eManual)
            {
                this.AddFieldToHash(parameters, "NameFont.FontID", DataObject.GetNameCustomFontID());
                this.AddFieldToHash(parameters, "NameFont.Color", DataObject.GetNameCustomColor());
            }

            var designatorPositionMode = DataObject.GetDesignatorPositionMode();
            this.AddFieldToHash(parameters, "DesignatorPositionMode", (int)designatorPositionMode);
            if (designatorPositionMode == TPinItemMode.eManual)
            {
                this.AddFieldToHash(parameters, "DesignatorPosition.Margin", DataObject.GetDesignatorCustomPositionHorizontalMargin());
                this.AddFieldToHash(parameters, "DesignatorPosition.VerticalMargin", DataObject.GetDesignatorCustomPositionVerticalMargin());
                this.AddFieldToHash(parameters, "DesignatorPosition.RotationRelative", (int)DataObject.GetDesignatorCustomRotationRelative());
                this.AddFieldToHash(parameters, "DesignatorPosition.RotationAnchor", (int)DataObject.GetDesignatorCustomRotationAnchor());
            }

            var designatorFontMode = DataObject.GetDesignatorFontMode();
            this.AddFieldToHash(parameters, "DesignatorFontMode", (int)designatorFontMode);
            if (designatorFontMode == TPinItemMode.eManual)
            {
                this.AddFieldToHash(parameters, "DesignatorFont.FontID", DataObject.GetDesignatorCustomFontID());
                this.AddFieldToHash(parameters, "DesignatorFont.Color", DataObject.GetDesignatorCustomColor());
            }

            this.AddFieldToHash(parameters, "DefaultValue", DataObject.GetDefaultValue());
            this.AddFieldToHash(parameters, "PinPackageLength", DataObject.GetPinPackageLength());
            this.AddFieldToHash(parameters, "PinDefinedFunctions", DataObject.GetDefinedFunctions().GetFunctionsAsString());
            this.AddFieldToHash(parameters, "PinSelectedFunctions", DataObject.GetSelectedFunctions().GetFunctionsAsString());
        }

        public override TLocation GetState_CenterLocation()
        {
            return GetState_Location();
        }

        /// <summary>
        /// A pin counts as locked if it is locked itself or if its owning component (found through
        /// OwnerSchComponent) is locked.
        /// </summary>
        public override bool GetState_GraphicallyLocked()
        {
            var locked = base.GetState_GraphicallyLocked();
            if (!locked)
            {
                if (OwnerSchComponent() is { } section)
                {
                    locked = section.GetState_GraphicallyLocked();
                }
            }

            return locked;
        }

        /// <summary>
        /// Rotates the child graphical objects about the same centre, then advances the
        /// orientation, then rotates the pin location. The sum of two values 0 to 3 is at most 6,
        /// so a single subtraction of 4 wraps it. Example: 3 + 2 = 5 becomes 1.
        /// </summary>
        public override void RotateBy90(TLocation center, TRotationBy90 rotateBy)
        {
            var display = GetSpatialIterator(0);
            foreach (IGraphicalObject obj in display.GetObjects<IGraphicalObject>())
            {
                obj.RotateBy90(center, rotateBy);
            }

            var orientation = DataObject.GetOrientation();

            var orientationInt = (int)orientation + (int)rotateBy;
            if (orientationInt > 3)
            {
                orientationInt -= 4;
            }

            var o1 = (TRotationBy90)orientationInt;
            DataObject.SetOrientation(o1);

            var loc = GeometryUtils.RotateLocation(center, rotateBy, GetState_Location());
            SetState_Location(loc);
        }

        /// <summary>
        /// Builds a box from the location along the pin's direction of length, padded by a fixed
        /// 200000 on every side. Across the pin it extends by a half-thickness taken from the large
        /// bus line width for bus pins, or 100000 otherwise. Example: a non-bus eRotate0 pin at
        /// (0,0) with length 1000000 gives left -200000, bottom -300000, right 1200000, top 300000.
        /// </summary>
        public override TCoordRect GetState_OwnBoundingRectangle()
        {
            var designator = IsBusPin() ? Rt_Schematic.Consts.BusLineWidthArrayC[TSize.eLarge] : 100000;

            var location = GetState_Location();
            var orientation = DataObject.GetOrientation();

            switch (orientation)
            {
                case TRotationBy90.eRotate0:
                    {
                        return new TCoordRect
                        {
                            Left = location.X - 200000,
                            Bottom = location.Y - designator - 200000,
                            Right = location.X + DataObject.GetPinLength() + 200000,
                            Top = location.Y + designator + 200000
                        };
                    }
                case TRotationBy90.eRotate90:
                    {
                        return new TCoordRect
                        {
                            Left = location.X - designator - 200000,
                            Bottom = location.Y - 200000,
                            Right = location.X + designator + 200000,
                            Top = location.Y + DataObject.GetPinLength() + 200000
                        };
                    }
                case TRotationBy90.eRotate180:
                    {
                        return new TCoordRect
                        {
                            Left = location.X - DataObject.GetPinLength() - 200000,
                            Bottom = location.Y - designator - 200000,
                            Right = location.X + 200000,
                            Top = location.Y + designator + 200000
                        };
                    }
                case TRotationBy90.eRotate270:
                    {
                        return new TCoordRect
                        {
                            Left = location.X - designator - 200000,
                            Bottom = location.Y - DataObject.GetPinLength() - 200000,
                            Right = location.X + designator + 200000,
                            Top = location.Y + 200000
                        };
                    }
                // Reached only if the stored orientation is not one of the four quarter turns.
                default:
                    throw new ArgumentOutOfRangeException($"Unhandled value for pin orientation: {DataObject.GetOrientation()}");
            }
        }

        /// <summary>
        /// After the base mirror, only horizontal orientations are flipped (0 and 180 swap); 90 and
        /// 270 stay as they are.
        /// </summary>
        public override void Mirror(TLocation axisLocation)
        {
            base.Mirror(axisLocation);
            switch (DataObject.GetOrientation())
            {
                case TRotationBy90.eRotate0:
                    {
                        DataObject.SetOrientation(TRotationBy90.eRotate180);
                        break;
                    }
                case TRotationBy90.eRotate180:
                    {
                        DataObject.SetOrientation(TRotationBy90.eRotate0);
                        break;
                    }
            }
        }

        public override string GetState_IdentifierString()
        {
            return GetIdentifierStringInternal(FullDesignatorInternal(false));
        }

        /// <summary>
        /// Appends the name in parentheses when present, a hidden marker when hidden, and the
        /// electrical type text. Example: "U1-5" named "CLK" on a hidden pin gives "U1-5 (CLK)
        /// (Hidden)" followed by the electrical string.
        /// </summary>
        private string GetIdentifierStringInternal(string s)
        {
            var name = DataObject.GetName();

            if (!string.IsNullOrEmpty(name))
            {
                s = s + " (" + name + ")";
            }

            if (DataObject.GetIsHidden())
            {
                s += " (Hidden)";
            }

            return s + " " + Rt_Schematic.Consts.ElectricalStrings[DataObject.GetElectrical()];
        }

        /// <summary>
        /// The designator is incremented with the first step string and the name with the second;
        /// null steps become empty strings first.
        /// </summary>
        public override void IncrementString(string incStringA, string incStringB, bool removeLeadingZero)
        {
            incStringA ??= string.Empty;
            incStringB ??= string.Empty;

            var designator = DataObject.GetDesignator();
            RtUtilEx.GeneralStringInc(ref designator, incStringA, removeLeadingZero);
            DataObject.SetDesignator(designator);

            var name = DataObject.GetName();
            RtUtilEx.GeneralStringInc(ref name, incStringB, removeLeadingZero);
            DataObject.SetName(name);
        }

        /// <summary>
        /// Before delegating to the base save, the method adds contained parameters so they are
        /// written with the pin. It adds selection memory flags when non-zero and a hidden net name
        /// when non-empty. On document types, it also adds a hidden unique ID parameter placed at
        /// the pin location. None is added during a Layer1 engine import.
        /// </summary>
        public override void AddAllToListForSave(ISafeInterfaceList oldObjectsList, ISafeInterfaceList newObjectsList)
        {
            var document = GetOwnerDocumentExt();

            var docType = document?.GetState_ObjectId() ?? TObjectId.eFirstObjectID;

            var isLib2Engine = document != null && document.GetState_Layer1EngineImportActive();
            if (!isLib2Engine && DocumentUtils.IsDocumentObjectId(docType))
            {
                // The pattern captures the flags and proceeds only when they are non-zero.
                if (GetState_SelectionMemoryFlags() is var selectionMemoryFlags and not 0)
                {
                    var selectionMemoryParameter = SchParameter.Create();
                    selectionMemoryParameter.SetState_Name("PinSelectionMemory");
                    selectionMemoryParameter.SetState_Text(selectionMemoryFlags.ToString());
                    AddContainedObject(selectionMemoryParameter);
                }
            }

            var hiddenNetName = DataObject.GetHiddenNetName();
            if (!isLib2Engine && hiddenNetName.Length != 0)
            {
                var parameter = SchParameter.Create();
                parameter.SetState_Name("HiddenNetName");
                parameter.SetState_Text(hiddenNetName);
                AddContainedObject(parameter);
            }

            if (!isLib2Engine && DocumentUtils.IsDocumentObjectId(docType))
            {
                var uniqueId = GetState_UniqueId();
                // A unique ID equal to "$$$" is not written as a parameter.
                if (!string.Equals("$$$", uniqueId))
                {
                    var parameter = SchParameter.Create();

                    parameter.SetState_Name("PinUniqueId");
                    parameter.SetState_Text(uniqueId);
                    parameter.SetState_IsHidden(true);
                    parameter.SetState_Location(GetState_Location());
                    AddContainedObject(parameter);
                }
            }

            // The harness entry parameter is detached for the duration of the base save and
            // reattached afterwards, so it stays on the pin in memory but is left out of what the
            // base adds to the save lists.
            var parameterHarnessEntry = GetState_ParameterByName("OPENBUS~HarnessEntry");
            if (parameterHarnessEntry != null)
            {
                RemoveContainedObject(parameterHarnessEntry);
            }

            base.AddAllToListForSave(oldObjectsList, newObjectsList);

            if (parameterHarnessEntry != null)
            {
                AddContainedObject(parameterHarnessEntry);
            }
        }

        public override bool CanDragWires()
        {
            return true;
        }

        public bool GetState_HidePinNameAsFunction()
        {
            return DataObject.GetHidePinNameAsFunction();
        }

        public void SetState_HidePinNameAsFunction(bool value) => DataObject.SetHidePinNameAsFunction(value);

        public string GetState_SymbolicName()
        {
            return DataObject.SymbolicName;
        }

        public void SetState_SymbolicName(string value)
        {
            DataObject.SymbolicName = value;
        }

        public bool GetState_ShowSymbolicNameAsFunction()
        {
            return DataObject.ShowSymbolicNameAsFunction;
        }

        public void SetState_ShowSymbolicNameAsFunction(bool value)
        {
            DataObject.ShowSymbolicNameAsFunction = value;
        }

        public string GetSelectedFunction(int index)
        {
            return DataObject.GetSelectedFunctions().GetFunction(index);
        }

        public int GetSelectedFunctionsCount() => DataObject.GetSelectedFunctions().GetFunctionCount();

        public void AddSelectedFunction(string functionName)
        {
            DataObject.GetSelectedFunctions().AddFunction(functionName);
        }

        public void RemoveSelectedFunction(int index)
        {
            DataObject.GetSelectedFunctions().RemoveFunction(index);
        }

        public void RemoveSelectedFunctionByName(string functionName)
        {
            DataObject.GetSelectedFunctions().RemoveFunctionByName(functionName);
        }

        public void ClearSelectedFunctions()
        {
            DataObject.GetSelectedFunctions().Clear();
        }

        public string GetSelectedFunctionsAsString()
        {
            return DataObject.GetSelectedFunctions().GetFunctionsAsString();
        }

        public string GetDefinedFunction(int index)
        {
            return DataObject.GetDefinedFunctions().GetFunction(index);
        }

        public int GetDefinedFunctionsCount() => DataObject.GetDefinedFunctions().GetFunctionCount();

        public void AddDefinedFunction(string functionName)
        {
            DataObject.GetDefinedFunctions().AddFunction(functionName ?? string.Empty);
        }

        public void RemoveDefinedFunction(int index)
        {
            DataObject.GetDefinedFunctions().RemoveFunction(index);
        }

        public void RemoveDefinedFunctionByName(string functionName)
        {
            DataObject.GetDefinedFunctions().RemoveFunctionByName(functionName);
        }

        public void ClearDefinedFunctions()
        {
            DataObject.GetDefinedFunctions().Clear();
        }

        public string GetDefinedFunctionsAsString()
        {
            return DataObject.GetDefinedFunctions().GetFunctionsAsString();
        }

        /// <summary>
        /// Replaces the defined functions with those extracted from the pin name; a null result
        /// leaves the existing list untouched.
        /// </summary>
        public void SetState_FunctionsFromName()
        {
            var functions = AlternatePinFunctionUtils.ExtractAlternatePinFunctions(GetState_Name());
            if (functions != null)
            {
                ClearDefinedFunctions();
                functions.ForEach(AddDefinedFunction);
            }
        }

        /// <summary>
        /// Virtual parameter members delegate to the shared implementation object held in
        /// virtualParameterImplementation.
        /// </summary>
        public void AddOrModifyVirtualParameter(ISch_BasicContainer container, string text, uint color, bool isHidden)
            => virtualParameterImplementation.AddOrModifyVirtualParameter(container, text, color, isHidden);

        public void ClearVirtualParameter() => virtualParameterImplementation.ClearVirtualParameter();

        public ISchVirtualParameter GetVirtualParameter() => virtualParameterImplementation.GetVirtualParameter();

        /// <summary>
        /// Joins, with "/", the name unless hidden as a function, the symbolic name if shown as a
        /// function, and the selected functions. The loop passes indices 1 through the count to
        /// GetSelectedFunction. Example: name "PA0", symbolic name not shown, one selected function
        /// "TX" gives "PA0/TX".
        /// </summary>
        public string GetAlternatePinFunctionsName()
        {
            var functions = new List<string>();
            if (!GetState_HidePinNameAsFunction())
            {
                functions.Add(GetState_Name());
            }

            if (GetState_ShowSymbolicNameAsFunction())
            {
                functions.Add(GetState_SymbolicName());
            }

            var selectedPinFunctionsCount = GetSelectedFunctionsCount();
            for (var i = 1; i <= selectedPinFunctionsCount; ++i)
            {
                functions.Add(GetSelectedFunction(i));
            }

            return string.Join("/", functions);
        }

        /// <summary>
        /// Runs extra handling only for the ffv1 file format: on sheets older than 13, the
        /// schematic block flag is copied from the owner container to the pin data object; it is
        /// never cleared here.
        /// </summary>
        public override void HandleAfterImportEvent(ISchDataImportExportEvent schDataEvent)
        {
            base.HandleAfterImportEvent(schDataEvent);

            if (schDataEvent.GetVersion() != TFileFormatVersion.ffv1)
            {
                return;
            }

            if (GetDocument().IsSheetOlderThan(13))
            {
                var ownerContainer = DataObject.GetOwnerContainer();
                if (ownerContainer != null && ownerContainer.GetIsSchematicBlockObject())
                {
                    DataObject.SetIsSchematicBlockObject(true);
                }
            }
        }

        #endregion
    }

}
