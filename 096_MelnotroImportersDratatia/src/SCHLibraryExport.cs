/*
 * Converts a schematic library into Dratatia library objects. TSCHLibraryExporter walks every
 * component in the library and makes each one current. It records the component's aliases and
 * hands it to a symbol exporter or a component exporter. It then keeps each exported name and
 * finally exports the fonts. Both per-component exporters share TSCHCommonLibraryExporter, whose
 * ExportView sizes the view from a bounding box and then writes primitives, IEEE symbols and pins.
 * The static Create methods run Initialize after construction, and the component exporter needs
 * this to fill its view box before RunExport.
 */
using System;
using System.Collections.Generic;
using Melnotro.Importers.Allegro.Utils;
using Melnotro.Importers.Common.Utils;
using static Melnotro.Importers.Dratatia.DboBaseObjects;
using static Melnotro.Importers.Dratatia.DboDesign;
using static Melnotro.Importers.Dratatia.DboGraphicObjects;
using static Melnotro.Importers.Dratatia.DboLibObjects;
using static Melnotro.Importers.Dratatia.DboObjects;
using static Melnotro.Importers.Dratatia.DboSymbolObjects;

namespace Melnotro.Importers.Dratatia;

public static class SCHLibraryExport
{
    /// <summary>
    /// Base for the per-component exporters: it supplies the graphic-list mapping, the bounding-box
    /// pass and the ordered view export, and subclasses override the sizing and coordinate hooks.
    /// </summary>
    public abstract class TSCHCommonLibraryExporter : SCHExport.TSCHCommonExporter
    {
        /// <summary>
        /// Subtracted from every converted X coordinate; both offsets start at zero and nothing
        /// here changes them, so the adjustment leaves the base result unchanged.
        /// </summary>
        private int fComponentOffsetX;

        private int fComponentOffsetY;

        /// <summary>
        /// Returns the name recorded in the library exporter's ExportedComponents list once
        /// RunExport has finished.
        /// </summary>
        public abstract string ComponentName();

        /// <summary>
        /// Maps each schematic object kind to a graphic instance list built with a fixed list code;
        /// several kinds share a code (8 and 9 both give 42), and any unmapped kind yields null.
        /// </summary>
        protected override TDboObject CreateDboObjectForKind(Rt_Schematic.TObjectId aKind)
        {
            DboBaseObjects.TDboObject result = aKind switch
            {
                (Rt_Schematic.TObjectId)22 => TDboGraphicInstanceList.ConstructObject(Design, 46),
                (Rt_Schematic.TObjectId)8 => TDboGraphicInstanceList.ConstructObject(Design, 42),
                (Rt_Schematic.TObjectId)21 => TDboGraphicInstanceList.ConstructObject(Design, 87),
                (Rt_Schematic.TObjectId)15 => TDboGraphicInstanceList.ConstructObject(Design, 43),
                (Rt_Schematic.TObjectId)9 => TDboGraphicInstanceList.ConstructObject(Design, 42),
                (Rt_Schematic.TObjectId)11 => TDboGraphicInstanceList.ConstructObject(Design, 47),
                (Rt_Schematic.TObjectId)5 => TDboGraphicInstanceList.ConstructObject(Design, 41),
                (Rt_Schematic.TObjectId)12 => TDboGraphicInstanceList.ConstructObject(Design, 44),
                (Rt_Schematic.TObjectId)17 => TDboGraphicInstanceList.ConstructObject(Design, 44),
                (Rt_Schematic.TObjectId)18 => TDboGraphicInstanceList.ConstructObject(Design, 45),
                (Rt_Schematic.TObjectId)4 => TDboGraphicInstanceList.ConstructObject(Design, 40),
                (Rt_Schematic.TObjectId)10 => TDboGraphicInstanceList.ConstructObject(Design, 40),
                (Rt_Schematic.TObjectId)34 => TDboGraphicInstanceList.ConstructObject(Design, 45),
                (Rt_Schematic.TObjectId)13 => TDboGraphicInstanceList.ConstructObject(Design, 46),
                _ => null,
            };
            return result;
        }

        /// <summary>
        /// Builds the union of the bounding rectangles of the container's graphical objects. It
        /// leaves the ref values untouched when there is no container.
        /// </summary>
        protected virtual void CalculateBoundingRectangle(ref int aLeft, ref int aTop, ref int aRight, ref int aBottom)
        {
            Rt_Schematic.ISch_BasicContainer container = Container;
            if (container != null)
            {
                // Sentinels one short of the int limits, so the first object always replaces them.
                // Top starts low and grows with Max, and Bottom starts high and shrinks with Min.
                aLeft = 2147483646;
                aTop = -2147483646;
                aRight = -2147483646;
                aBottom = 2147483646;
                Rt_Schematic.ISch_Iterator iSch_Iterator = container.SchIterator_Create();
                try
                {
                    Rt_Schematic.TObjectSet aObjectSet = SCHExport.cGraphicalObjectKinds;
                    iSch_Iterator.AddFilter_ObjectSet(ref aObjectSet);
                    Rt_Schematic.ISch_GraphicalObject? iSch_GraphicalObject = (Rt_Schematic.ISch_GraphicalObject)iSch_Iterator.FirstSchObject();
                    while (iSch_GraphicalObject != null)
                    {
                        Rt_Schematic.ISch_GraphicalObject? iSch_GraphicalObject2 = iSch_GraphicalObject;
                        if (iSch_GraphicalObject2 != null)
                        {
                            Rt_Schematic.ISch_GraphicalObject iSch_GraphicalObject3 = iSch_GraphicalObject2;
                            Basic.TCoordRect tCoordRect = iSch_GraphicalObject3.BoundingRectangle();
                            Rt_Schematic.TObjectId state_ObjectId = iSch_GraphicalObject3.GetState_ObjectId();
                            // Pins and kind 27 are left out, so pins sticking out of the body do
                            // not widen the box.
                            if (state_ObjectId != (Rt_Schematic.TObjectId)27 && state_ObjectId != Rt_Schematic.TObjectId.eSchPin)
                            {
                                // Example: rects (L10,T50,R30,B20) and (L0,T40,R25,B5) give Left
                                // 0, Top 50, Right 30, Bottom 5.
                                aLeft = Math.Min(aLeft, tCoordRect.Left);
                                aTop = Math.Max(aTop, tCoordRect.Top);
                                aRight = Math.Max(aRight, tCoordRect.Right);
                                aBottom = Math.Min(aBottom, tCoordRect.Bottom);
                            }
                        }
                        iSch_GraphicalObject = (Rt_Schematic.ISch_GraphicalObject)iSch_Iterator.NextSchObject();
                    }
                }
                finally
                {
                    // Runs in finally so the iterator is released even if reading an object
                    // throws.
                    container.SchIterator_Destroy(ref iSch_Iterator);
                }
                // Swaps the edges so Left ≤ Right and Top ≤ Bottom; the example above becomes Top
                // 5, Bottom 50. With no qualifying objects the sentinels survive as Left/Top
                // -2147483646 and Right/Bottom 2147483646.
                int num = Math.Min(aLeft, aRight);
                int num2 = Math.Min(aTop, aBottom);
                int num3 = Math.Max(aLeft, aRight);
                int num4 = Math.Max(aTop, aBottom);
                aLeft = num;
                aTop = num2;
                aRight = num3;
                aBottom = num4;
            }
        }

        /// <summary>
        /// Writes the container's IEEE symbols into the given graphic list through a separate
        /// exporter that shares this exporter's design and container.
        /// </summary>
        protected void ExportIeeeSymbols(TDboGraphicInstanceList aList)
        {
            new SchIEEEExporter.TSCHIeeeExporter(Design, Container, aList).RunExport();
        }

        /// <summary>
        /// The view box is set up first because the later steps write into the view's lists through
        /// the coordinate conversions. For a TDboLibView it then sets the pin display flags.
        /// </summary>
        protected virtual void ExportView(TDboLibBaseView aView)
        {
            SetupViewBox(aView);
            ExportGraphicalPrimitives(aView.GrInsts);
            ExportIeeeSymbols(aView.GrInsts);
            ExportPins(aView.Pins);
            if (aView is TDboLibView aDboLibView)
            {
                // Both visibility flags start false and are only switched on below, so one visible
                // pin that shows a name or designator is enough to turn the flag on for the whole
                // view.
                aDboLibView.PinNamesRotate = true;
                aDboLibView.PinNumbersVisible = false;
                aDboLibView.PinNamesVisible = false;
                List<Rt_Schematic.ISch_BasicContainer> list = new List<Rt_Schematic.ISch_BasicContainer>();
                GetAllObjects(list, new Rt_Schematic.TObjectSet(Rt_Schematic.TObjectId.eSchPin), Rt_Schematic.TIterationDepth.eImmediateChildren);
                for (int i = 0; i < list.Count; i++)
                {
                    Rt_Schematic.ISch_Pin? iSch_Pin = list[i] as Rt_Schematic.ISch_Pin;
                    // Hidden pins do not count, so a view whose pins are all hidden keeps names
                    // and numbers off.
                    if (iSch_Pin != null && !iSch_Pin.GetState_IsHidden())
                    {
                        if (iSch_Pin.GetState_ShowName())
                        {
                            aDboLibView.PinNamesVisible = true;
                        }
                        if (iSch_Pin.GetState_ShowDesignator())
                        {
                            aDboLibView.PinNumbersVisible = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sizes the view from a fresh bounding box, with the origin pinned at (0,0).
        /// </summary>
        protected virtual void SetupViewBox(TDboLibBaseView aView)
        {
            rt_basic.TRect aRect = default(rt_basic.TRect);
            CalculateBoundingRectangle(ref aRect.Left, ref aRect.Top, ref aRect.Right, ref aRect.Bottom);
            aView.Left = 0;
            aView.Top = 0;
            // Width is Right plus the absolute Left, e.g. Left -10 and Right 30 give 40 before the
            // length conversion. The ushort cast keeps only the low 16 bits of the converted
            // value.
            aView.Right = (ushort)SchToDboAdjustLength(aRect.Right + Math.Abs(aRect.Left));
            aView.Bottom = (ushort)SchToDboAdjustLength(aRect.Bottom + Math.Abs(aRect.Top));
        }

        /// <summary>
        /// Applies the base conversion first, then subtracts the offset in Dbo units.
        /// </summary>
        protected override int SchToDboAdjustX(int x)
        {
            return base.SchToDboAdjustX(x) - fComponentOffsetX;
        }

        protected override int SchToDboAdjustY(int y)
        {
            return base.SchToDboAdjustY(y) - fComponentOffsetY;
        }

        /// <summary>
        /// Offsets are zeroed here; the bounding box is computed later in Initialize, which the
        /// static Create methods call.
        /// </summary>
        protected TSCHCommonLibraryExporter(TDboBaseDesign aDesign, Rt_Schematic.ISch_BasicContainer aContainer)
            : base(aDesign, aContainer)
        {
            fComponentOffsetX = 0;
            fComponentOffsetY = 0;
        }

        /// <summary>
        /// Computes a bounding box into locals, which are then dropped; the component exporter
        /// overrides this to keep the box.
        /// </summary>
        protected virtual void Initialize()
        {
            int Left = 0;
            int Top = 0;
            int Right = 0;
            int Bottom = 0;
            CalculateBoundingRectangle(ref Left, ref Top, ref Right, ref Bottom);
        }
    }
    
    /// <summary>
    /// Exports a component treated as a graphical symbol into a single TDboLibSymbol view.
    /// </summary>
    public class TSCHLibrarySymbolExporter : TSCHCommonLibraryExporter
    {
        private Rt_Schematic.ISch_Component? fSchComponent;

        private TDboLibSymbol? fDboSymbol;

        /// <summary>
        /// The symbol is created up front from the type byte, so RunExport only has to fill in its
        /// name and view.
        /// </summary>
        public TSCHLibrarySymbolExporter(TDboBaseDesign aDboLibrary, Rt_Schematic.ISch_BasicContainer aSchContainer, Rt_Schematic.ISch_Component aSchComponent, byte aType)
            : base(aDboLibrary, aSchContainer)
        {
            fDboSymbol = TDboLibSymbol.CreateSymbol(Design, aType);
            fSchComponent = aSchComponent;
        }

        public static TSCHLibrarySymbolExporter Create(TDboBaseDesign aDboLibrary, Rt_Schematic.ISch_BasicContainer aSchContainer, Rt_Schematic.ISch_Component aSchComponent, byte aType)
        {
            TSCHLibrarySymbolExporter result = new TSCHLibrarySymbolExporter(aDboLibrary, aSchContainer, aSchComponent, aType);
            result.Initialize();
            return result;
        }

        /// <summary>
        /// Order matters: ViewName is set before ExportView so the symbol is named when it is added
        /// to the design.
        /// </summary>
        public override void RunExport()
        {
            if (fDboSymbol == null)
            {
                throw new InvalidOperationException("fDboSymbol is not initialized");
            }
            // Throws if fSchComponent is null; the constructor always sets it from its argument.
            fDboSymbol.ViewName = SCHExport.NormalizeComponentName(fSchComponent.GetState_LibReference());
            ExportView(fDboSymbol);
            ((TDboDesign)Design).AddSymbol(fDboSymbol);
        }

        /// <summary>
        /// Returns an empty string when no symbol was created.
        /// </summary>
        public override string ComponentName()
        {
            return fDboSymbol?.ViewName ?? "";
        }
    }

    /// <summary>
    /// Exports a normal component as a TDboLibComponent with one package and one part per schematic
    /// part. Each package holds a view for each of the first two display modes.
    /// </summary>
    public class TSCHLibraryComponentExporter : TSCHCommonLibraryExporter
    {
        private Rt_Schematic.ISch_Component? fSchComponent;

        private TDboLibComponent? fDboComponent;

        /// <summary>
        /// Box of the component's graphics in schematic units, filled by Initialize. It serves as
        /// the view box and as the origin for coordinate conversion.
        /// </summary>
        private Basic.TCoordRect fViewBox;

        /// <summary>
        /// Suffix for a view name from a display mode: 0 gives ".Normal", 1 gives ".Convert", and 3
        /// would give ".View3".
        /// </summary>
        private string GetDratatiaViewPostfix(int aDisplayMode)
        {
            return aDisplayMode switch
            {
                0 => ".Normal", 
                1 => ".Convert", 
                _ => ".View" + aDisplayMode, 
            };
        }

        /// <summary>
        /// Adds one part record per schematic part and fills it with that part's pin numbers.
        /// </summary>
        protected void ExportParts()
        {
            // A component that reports zero parts is still exported as one part.
            int num = Math.Max(fSchComponent.GetState_PartCountNoPart0(), 1);
            for (int i = 1; i <= num; i++)
            {
                // The part is made current before its pins are collected, so each part record gets
                // that part's pins.
                fSchComponent.SetState_CurrentPartID(i);
                TDboLibPart tDboLibPart = new TDboLibPart(Design);
                if (num > 1)
                {
                    // Parts are lettered from 1: part 1 is "A", part 2 is "B". Single-part
                    // components get no letter.
                    tDboLibPart.PartNumber = char.ToString((char)(65 + i - 1));
                }
                if (num > 1)
                {
                    // Package names use the same letter, e.g. reference "NAND" with two parts
                    // gives "NANDA" and "NANDB". These match the names ExportPackages gives its
                    // packages.
                    tDboLibPart.PkgName = SCHExport.NormalizeComponentName(fSchComponent.GetState_LibReference()) + char.ToString((char)(65 + i - 1));
                }
                else
                {
                    tDboLibPart.PkgName = SCHExport.NormalizeComponentName(fSchComponent.GetState_LibReference());
                }
                fDboComponent.PartInfo.AddPart(tDboLibPart);
                ExportPartPins(tDboLibPart.PartPins);
            }
        }

        /// <summary>
        /// Creates one package per part, named like the part records. It selects the part before
        /// exporting its views so the views draw that part.
        /// </summary>
        protected void ExportPackages()
        {
            int num = Math.Max(fSchComponent.GetState_PartCountNoPart0(), 1);
            for (int i = 1; i <= num; i++)
            {
                TDboLibPackage tDboLibPackage = new TDboLibPackage(Design);
                if (num > 1)
                {
                    tDboLibPackage.Name = SCHExport.NormalizeComponentName(fSchComponent.GetState_LibReference()) + char.ToString((char)(65 + i - 1));
                }
                else
                {
                    tDboLibPackage.Name = SCHExport.NormalizeComponentName(fSchComponent.GetState_LibReference());
                }
                fDboComponent.Packages.Add(tDboLibPackage);
                fSchComponent.SetState_CurrentPartID(i);
                ExportViews(tDboLibPackage);
            }
        }

        /// <summary>
        /// Loops over the display modes but stops after mode 1, so a package gets at most the
        /// ".Normal" and ".Convert" views.
        /// </summary>
        protected void ExportViews(TDboLibPackage aPackage)
        {
            int num = 0;
            int state_DisplayModeCount = fSchComponent.GetState_DisplayModeCount();
            while (num < state_DisplayModeCount)
            {
                if (num > 1)
                {
                    break;
                }
                // Sets the display mode before ExportView so the view's geometry comes from that
                // mode.
                fSchComponent.SetState_DisplayMode((byte)num);
                TDboLibView tDboLibView = new TDboLibView(Design);
                tDboLibView.ViewName = aPackage.Name + GetDratatiaViewPostfix(num);
                // Uses the reference prefix RunExport stores before calling ExportPackages; any
                // other call order would leave it unset here.
                tDboLibView.Ref = fDboComponent.PartInfo.CompRefName;
                ExportView(tDboLibView);
                aPackage.AddView(tDboLibView);
                num++;
            }
        }

        /// <summary>
        /// Adds a part pin for each pin that is an immediate child and copies the pin's designator
        /// as its number. Entries that are null or not pins are skipped.
        /// </summary>
        protected void ExportPartPins(TDboLibPartPinList aPartPins)
        {
            List<Rt_Schematic.ISch_BasicContainer> list = new List<Rt_Schematic.ISch_BasicContainer>();
            GetAllObjects(list, new Rt_Schematic.TObjectSet(Rt_Schematic.TObjectId.eSchPin), Rt_Schematic.TIterationDepth.eImmediateChildren);
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] != null)
                {
                    Rt_Schematic.ISch_Pin? iSch_Pin = list[i] as Rt_Schematic.ISch_Pin;
                    if (iSch_Pin != null)
                    {
                        TDboLibPartPin tDboLibPartPin = new TDboLibPartPin(Design);
                        aPartPins.Add(tDboLibPartPin);
                        tDboLibPartPin.PinNumber = iSch_Pin.GetState_Designator();
                    }
                }
            }
        }

        /// <summary>
        /// Same union as the base version, minus the final edge swap, so the edges keep the
        /// schematic orientation: Top is the larger Y and Bottom the smaller.
        /// </summary>
        protected override void CalculateBoundingRectangle(ref int aLeft, ref int aTop, ref int aRight, ref int aBottom)
        {
            Rt_Schematic.ISch_BasicContainer container = Container;
            if (container != null)
            {
                // Same sentinels as the base version; if nothing qualifies they stay in fViewBox
                // unchanged.
                aLeft = 2147483646;
                aTop = -2147483646;
                aRight = -2147483646;
                aBottom = 2147483646;
                Rt_Schematic.ISch_Iterator iSch_Iterator = container.SchIterator_Create();
                try
                {
                    Rt_Schematic.TObjectSet aObjectSet = SCHExport.cGraphicalObjectKinds;
                    iSch_Iterator.AddFilter_ObjectSet(ref aObjectSet);
                    Rt_Schematic.ISch_GraphicalObject? iSch_GraphicalObject = (Rt_Schematic.ISch_GraphicalObject)iSch_Iterator.FirstSchObject();
                    while (iSch_GraphicalObject != null)
                    {
                        Rt_Schematic.ISch_GraphicalObject? iSch_GraphicalObject2 = iSch_GraphicalObject;
                        if (iSch_GraphicalObject2 != null)
                        {
                            Rt_Schematic.ISch_GraphicalObject iSch_GraphicalObject3 = iSch_GraphicalObject2;
                            Basic.TCoordRect tCoordRect = iSch_GraphicalObject3.BoundingRectangle();
                            Rt_Schematic.TObjectId state_ObjectId = iSch_GraphicalObject3.GetState_ObjectId();
                            if (state_ObjectId != (Rt_Schematic.TObjectId)27 && state_ObjectId != Rt_Schematic.TObjectId.eSchPin)
                            {
                                aLeft = Math.Min(aLeft, tCoordRect.Left);
                                aTop = Math.Max(aTop, tCoordRect.Top);
                                aRight = Math.Max(aRight, tCoordRect.Right);
                                aBottom = Math.Min(aBottom, tCoordRect.Bottom);
                            }
                        }
                        iSch_GraphicalObject = (Rt_Schematic.ISch_GraphicalObject)iSch_Iterator.NextSchObject();
                    }
                }
                finally
                {
                    container.SchIterator_Destroy(ref iSch_Iterator);
                }
            }
        }

        /// <summary>
        /// Uses the stored box instead of recomputing it. Size is the absolute edge difference,
        /// e.g. Left 0 and Right 400 give a width of 400 before conversion.
        /// </summary>
        protected override void SetupViewBox(TDboLibBaseView aView)
        {
            aView.ViewBox = fViewBox;
            aView.Left = 0;
            aView.Top = 0;
            aView.Right = (ushort)SchUtils.ConvertToExternalCoord(Math.Abs(fViewBox.Right - fViewBox.Left));
            aView.Bottom = (ushort)SchUtils.ConvertToExternalCoord(Math.Abs(fViewBox.Bottom - fViewBox.Top));
        }

        /// <summary>
        /// Shifts X by the box's left edge before the base conversion, so the left edge maps to X
        /// 0.
        /// </summary>
        protected override int SchToDboAdjustX(int x)
        {
            return base.SchToDboAdjustX(x - fViewBox.Left);
        }

        /// <summary>
        /// Shifts Y by the stored Top, which is the larger Y here, so the top edge maps to Y 0
        /// before the base conversion.
        /// </summary>
        protected override int SchToDboAdjustY(int y)
        {
            return base.SchToDboAdjustY(y - fViewBox.Top);
        }

        /// <summary>
        /// The component itself is passed to the base as the container, so iteration and bounding
        /// boxes cover only its children. The new TDboLibComponent is added to the design as soon
        /// as it is constructed.
        /// </summary>
        protected TSCHLibraryComponentExporter(TDboBaseDesign aDboLibrary, Rt_Schematic.ISch_BasicContainer aSchContainer, Rt_Schematic.ISch_Component aSchComponent)
            : base(aDboLibrary, aSchComponent)
        {
            fDboComponent = new TDboLibComponent(Design);
            fSchComponent = aSchComponent;
            ((TDboDesign)Design).AddComponent(fDboComponent);
        }

        public static TSCHLibraryComponentExporter Create(TDboBaseDesign aDboLibrary, Rt_Schematic.ISch_BasicContainer aSchContainer, Rt_Schematic.ISch_Component aSchComponent)
        {
            TSCHLibraryComponentExporter result = new TSCHLibraryComponentExporter(aDboLibrary, aSchContainer, aSchComponent);
            result.Initialize();
            return result;
        }

        /// <summary>
        /// Fills fViewBox, which SetupViewBox and both coordinate overrides read.
        /// </summary>
        protected override void Initialize()
        {
            CalculateBoundingRectangle(ref fViewBox.Left, ref fViewBox.Top, ref fViewBox.Right, ref fViewBox.Bottom);
        }

        /// <summary>
        /// The component's name, reference and footprint are set before packages and parts are
        /// exported, because ExportViews copies the reference into each view.
        /// </summary>
        public override void RunExport()
        {
            fDboComponent.PartInfo.CompName = SCHExport.NormalizeComponentName(fSchComponent.GetState_LibReference());
            // Drops question marks from the designator text, so "U?" becomes "U".
            fDboComponent.PartInfo.CompRefName = fSchComponent.GetState_SchDesignator().GetState_Text().Replace("?", "", StringComparison.InvariantCulture);
            fDboComponent.PartInfo.CompFootprint = SchUtils.GetFootprintModelName(fSchComponent);
            ExportPackages();
            ExportParts();
        }

        public override string ComponentName()
        {
            return fDboComponent.PartInfo.CompName;
        }
    }
    
    /// <summary>
    /// Top-level exporter for a whole schematic library document; it holds the list of exported
    /// component names.
    /// </summary>
    public class TSCHLibraryExporter : SCHExport.TSCHCommonExporter
    {
        private Rt_Schematic.ISch_Lib? fSchLib;

        /// <summary>
        /// Gets one entry per exported component, in iteration order; symbol exporters may
        /// contribute empty strings.
        /// </summary>
        private List<string> fExportedComponents;

        /// <summary>
        /// True for a component of graphical kind, or one whose "IsSymbol" parameter matches "True"
        /// under SameText. Anything that is not a component is false.
        /// </summary>
        private bool IsSchComponentASymbol(Rt_Schematic.ISch_BasicContainer aComponent)
        {
            bool result = false;
            Rt_Schematic.ISch_Component? iSch_Component = aComponent as Rt_Schematic.ISch_Component;
            if (iSch_Component != null)
            {
                result = iSch_Component.GetState_ComponentKind() == RT_Workspace.TComponentKind.eComponentKind_Graphical || DXP.StringUtils.SameText(SchUtils.GetComponentParameterValue(iSch_Component, "IsSymbol"), "True");
            }
            return result;
        }

        /// <summary>
        /// Reads the "SymbolType" parameter as a number and defaults to 64 when there is no
        /// component or the parameter is empty.
        /// </summary>
        private byte GetSymbolTypeFromParameters(Rt_Schematic.ISch_Component? aComponent)
        {
            byte result = 64;
            Rt_Schematic.ISch_Component? iSch_Component;
            if ((iSch_Component = aComponent) == null)
            {
                return result;
            }
            try
            {
                string componentParameterValue = SchUtils.GetComponentParameterValue(iSch_Component, "SymbolType");
                if (!string.IsNullOrEmpty(componentParameterValue))
                {
                    result = (byte)int.Parse(componentParameterValue);
                }
            }
            catch
            {
                // Non-numeric text also falls back to 64 instead of stopping the export.
                result = 64;
            }
            return result;
        }

        /// <summary>
        /// Adds each alias of the component to the library's alias list, mapped to the component's
        /// normalized library reference.
        /// </summary>
        protected void ExportAliases(Rt_Schematic.ISch_Component? aSchComponent)
        {
            Rt_Schematic.ISch_Component? iSch_Component;
            if ((iSch_Component = aSchComponent) == null)
            {
                return;
            }
            int state_AliasCount = iSch_Component.GetState_AliasCount();
            for (int i = 0; i < state_AliasCount; i++)
            {
                string state_AliasAt = iSch_Component.GetState_AliasAt(i);
                ((TDboLib)Design.DboLibrary).Aliases.AddAlias(state_AliasAt, SCHExport.NormalizeComponentName(iSch_Component.GetState_LibReference()));
            }
        }

        /// <summary>
        /// Looks up the library by document path; a path that does not resolve to a schematic
        /// library gives a null library, and RunExport then does nothing.
        /// </summary>
        public TSCHLibraryExporter(TDboBaseDesign aDesign, string aDocumentName)
            : this(aDesign, GetSchLib(aDocumentName))
        {
            fExportedComponents = new List<string>();
        }

        public TSCHLibraryExporter(TDboBaseDesign aDesign, Rt_Schematic.ISch_Lib? aSchLib)
            : base(aDesign, aSchLib)
        {
            fSchLib = aSchLib;
            fExportedComponents = new List<string>();
        }

        /// <summary>
        /// Returns null when the document at that path is missing or is not a schematic library.
        /// </summary>
        public static Rt_Schematic.ISch_Lib? GetSchLib(string aDocumentName)
        {
            return SCH.GlobalVars.SchServer.GetSchDocumentByPath(aDocumentName) as Rt_Schematic.ISch_Lib;
        }

        /// <summary>
        /// Iterates every component of the library. Each one is made current and gets its aliases
        /// exported, then goes through a fresh per-component exporter.
        /// </summary>
        public override void RunExport()
        {
            // Chooses the exporter type per component; Create runs Initialize, so the returned
            // exporter is ready for RunExport.
            SCHLibraryExport.TSCHCommonLibraryExporter CreateExporter(Rt_Schematic.ISch_Lib? aSchLib, Rt_Schematic.ISch_Component aComponent)
            {
                if (IsSchComponentASymbol(aComponent))
                {
                    return TSCHLibrarySymbolExporter.Create(Design, aSchLib, aComponent, GetSymbolTypeFromParameters(aComponent));
                }
                return TSCHLibraryComponentExporter.Create(Design, aSchLib, aComponent);
            }
            Rt_Schematic.ISch_Lib? fSchLib = this.fSchLib;
            if (fSchLib != null)
            {
                // The system font is registered before any text is exported, so it is part of the
                // font list written at the end.
                Manage_FontTable.Gv_FontTableManager.AddSystemFont();
                // Locks view updates for the whole pass, since the exporters keep switching the
                // current part and display mode. The lock is released in finally.
                fSchLib.LockViewUpdate();
                try
                {
                    Rt_Schematic.ISch_Iterator iSch_Iterator = fSchLib.SchLibIterator_Create();
                    try
                    {
                        Rt_Schematic.TObjectSet aObjectSet = new Rt_Schematic.TObjectSet(Rt_Schematic.TObjectId.eSchComponent);
                        iSch_Iterator.AddFilter_ObjectSet(ref aObjectSet);
                        Rt_Schematic.ISch_Component? iSch_Component = (Rt_Schematic.ISch_Component)iSch_Iterator.FirstSchObject();
                        while (iSch_Component != null)
                        {
                            // Makes the component current before exporting, so the library's state
                            // matches the component being exported.
                            fSchLib.SetState_Current_SchComponent(iSch_Component);
                            ExportAliases(iSch_Component);
                            TSCHCommonLibraryExporter tSCHCommonLibraryExporter = CreateExporter(fSchLib, iSch_Component);
                            tSCHCommonLibraryExporter.RunExport();
                            ExportedComponents.Add(tSCHCommonLibraryExporter.ComponentName());
                            iSch_Component = (Rt_Schematic.ISch_Component)iSch_Iterator.NextSchObject();
                        }
                    }
                    finally
                    {
                        // The iterator is destroyed before the view lock is released, because the
                        // nested finally blocks unwind inner first.
                        fSchLib.SchIterator_Destroy(ref iSch_Iterator);
                    }
                }
                finally
                {
                    fSchLib.UnLockViewUpdate();
                }
                // Fonts are exported after all components, once every text element has added its
                // font.
                ExportFonts(Design.DboLibrary.FontList);
            }
        }

        public List<string> ExportedComponents => fExportedComponents;
    }
}
