/*
 * Models the library records of a Dratatia DBO stream: views with their pins and graphics, parts
 * and their pins, packages with their views, part info, components and package directory entries.
 * Each class reads and writes its fields in one fixed order through TDboIStream, and Load and Save
 * mirror each other field for field. Classes with a large header compute its size in
 * GetHeaderRecord. Each level there first recurses to the level below, then adds its own fields.
 * List classes build their elements in ConstructObjectForLoading and expose them through indexers
 * and small struct wrappers. Every object receives the same TDboBaseDesign, whose SourceLib seeds
 * the library path fields until Load overwrites them.
 */
using System;
using System.Collections.Generic;
using static Melnotro.Importers.Dratatia.AsciiWriter;
using Basic;
using static Melnotro.Importers.Dratatia.DboBaseObjects;
using static Melnotro.Importers.Dratatia.DboFileIO;
using static Melnotro.Importers.Dratatia.DboObjects;
using static Melnotro.Importers.Dratatia.DboGraphicObjects;
using Melnotro.Importers.Common;
using Melnotro.Importers.Common.Utils;

namespace Melnotro.Importers.Dratatia {
    /// <summary>
    /// Static container for the library record classes and their type IDs, brought into scope
    /// elsewhere with using static.
    /// </summary>
    public static class DboLibObjects {
        /// <summary>
        /// Type ID that TDboLibBaseView.Initialize stores in ID.
        /// </summary>
        public const sbyte DBO_LIB_VIEW = 24;
        /// <summary>
        /// Shared part of a library view. Loading reads the header, then names, then colour and an
        /// unnamed word, then graphics, then the four bound words, then pins, then visible
        /// properties.
        /// </summary>
        public class TDboLibBaseView : TDboBaseObject {
            /// <summary>
            /// Created in the constructor, so it is never null once the object exists; header
            /// sizing and Load both use it directly.
            /// </summary>
            public DboGraphicObjects.TDboGraphicInstanceList GrInsts;
            public DboObjects.TDboPinList Pins;
            public ushort Color;
            /// <summary>
            /// Left, Top, Right and Bottom are read as separate 16-bit words between GrInsts and
            /// Pins, not as a rectangle.
            /// </summary>
            public ushort Left;
            public ushort Top;
            public ushort Right;
            public ushort Bottom;
            /// <summary>
            /// Neither Load, Save nor the header sizing in this class touches ViewBox.
            /// </summary>
            public Basic.TCoordRect ViewBox;
            public ushort UnknownW;
            /// <summary>
            /// Not part of the stream: Load and Save never read or write it.
            /// </summary>
            public int Duplicate;
            public string ViewName = "";
            public string LibPathStr = "";

            /// <summary>
            /// Runs at the end of the constructor, after the base constructor has set Design,
            /// because it reads Design.SourceLib; Load later replaces LibPathStr with the stored
            /// value.
            /// </summary>
            void Initialize() {
                ID = DBO_LIB_VIEW;
                LibPathStr = Design.SourceLib;
                UserPropsCount = 0;
                UnknownW = 0;
            }

            protected override THeaderType HeaderType() {
                return THeaderType.htLarge;
            }

            /// <summary>
            /// Throws on purpose, so this base view can only be sized through a subclass that
            /// states its record count; TDboLibView returns 5.
            /// </summary>
            protected override int HeaderRecordCount() {
                throw new Exception("HeaderRecordCount() must be overridden for " + GetType().Name);
            }

            /// <summary>
            /// Builds the header size cumulatively. Level n first adds everything for levels below
            /// it, then 9 bytes (sizeof(byte) + sizeof(long)), then its own fields. So level 1
            /// returns base level 0 + 9 + StringSize(ViewName) + StringSize(LibPathStr). Levels not
            /// handled here go to the base class.
            /// </summary>
            protected override void GetHeaderRecord(int aLevel, ref long aResult) {
                if (aLevel == 1) {

                    GetHeaderRecord(aLevel - 1, ref aResult);
                    aResult = aResult + sizeof(byte) + sizeof(long);
                    aResult = aResult + StringSize(ViewName);
                    aResult = aResult + StringSize(LibPathStr);

                    return;
                }

                // Six words are counted here: Color, UnknownW, Left, Top, Right and Bottom,
                // matching the words Load reads around GrInsts. Level 2 therefore adds 9 + 12 +
                // GrInsts.FullObjectSize() to level 1.
                if (aLevel == 2) {

                    GetHeaderRecord(aLevel - 1, ref aResult);
                    aResult = aResult + sizeof(byte) + sizeof(long);
                    aResult = aResult + sizeof(ushort);
                    aResult = aResult + sizeof(ushort);
                    aResult = aResult + GrInsts.FullObjectSize();
                    aResult = aResult + sizeof(ushort);
                    aResult = aResult + sizeof(ushort);
                    aResult = aResult + sizeof(ushort);
                    aResult = aResult + sizeof(ushort);

                    return;
                }

                // Level 3 covers the pin list and the visible properties, which are the last
                // things Load reads for the base view.
                if (aLevel == 3) {

                    GetHeaderRecord(aLevel - 1, ref aResult);
                    aResult = aResult + sizeof(byte) + sizeof(long);
                    aResult = aResult + Pins.FullObjectSize();
                    aResult = aResult + VisiblePropsSize();

                    return;
                }

                base.GetHeaderRecord(aLevel, ref aResult);
            }

            /// <summary>
            /// Both lists are created before Initialize so that they exist even when Initialize is
            /// the only setup done; ViewName is set again here even though the field initializer
            /// already gives "".
            /// </summary>
            public TDboLibBaseView(TDboBaseDesign aDesign) : base(aDesign) {
                GrInsts = new DboGraphicObjects.TDboGraphicInstanceList(Design);
                Pins = new DboObjects.TDboPinList(Design);
                ViewName = "";  // Initialize to empty string to avoid null refs
                Initialize();
            }

            /// <summary>
            /// The order here must match Save and the header levels, since the stream has no
            /// per-field lookup; reading one field out of turn shifts every later field.
            /// </summary>
            public override int Load(TDboIStream aStream) {
                int result = 0;
                // The large header is consumed before any named field, mirroring SaveHeader in
                // Save.
                LoadHeader(aStream);
                aStream.ReadStr("ViewName", ref ViewName);
                aStream.ReadStr("LibPathStr", ref LibPathStr);
                aStream.ReadWord("Color", ref Color);
                aStream.ReadWord("UnknownW", ref UnknownW);
                GrInsts.Load(aStream);
                aStream.ReadWord("Left", ref Left);
                aStream.ReadWord("Top", ref Top);
                aStream.ReadWord("Right", ref Right);
                aStream.ReadWord("Bottom", ref Bottom);
                Pins.Load(aStream);
                // Visible properties come last, so subclasses that read more fields after
                // base.Load find them after these.
                LoadVisibleProps(aStream);
                return result;
            }
            /// <summary>
            /// Writes exactly what Load reads, in the same order, so a saved view can be read back
            /// by Load.
            /// </summary>
            public override int Save(TDboIStream aStream) {
                int result = 0;
                SaveHeader(aStream);
                aStream.WriteStr("ViewName", ViewName);
                aStream.WriteStr("LibPathStr", LibPathStr);
                aStream.WriteWord("Color", Color);
                aStream.WriteWord("UnknownW", UnknownW);
                GrInsts.Save(aStream);
                aStream.WriteWord("Left", Left);
                aStream.WriteWord("Top", Top);
                aStream.WriteWord("Right", Right);
                aStream.WriteWord("Bottom", Bottom);
                Pins.Save(aStream);
                SaveVisibleProps(aStream);
                return result;
            }
            /// <summary>
            /// Only the view name goes to the ASCII dump; pins, graphics and bounds are not written
            /// here.
            /// </summary>
            public override void WriteAscii(TAsciiWriter writer) {
                writer.WriteLine("<ViewName>" + ViewName + "</ViewName>");
            }
            /// <summary>
            /// Returns the X offset of the first pin, or 0 when the view has no pins. Three pins
            /// with X offsets 40, 10 and 25 give 40, not the smallest.
            /// </summary>
            public int PinX() {
                int result;

                if (Pins.Count > 0) {
                    result = Pins[0].OffsetX;
                }
                else {
                    result = 0;
                }
                return result;
            }
            /// <summary>
            /// Same rule as PinX for the Y offset: first pin only, 0 when Pins is empty.
            /// </summary>
            public int PinY() {
                int result;
                if (Pins.Count > 0) {
                    result = Pins[0].OffsetY;
                }
                else {
                    result = 0;
                }
                return result;
            }
        }
        /// <summary>
        /// Library view with the fields stored after the base view: path, implementation,
        /// reference, value and a packed flag word.
        /// </summary>
        public class TDboLibView : TDboLibBaseView {
            public string Path = "";
            public string Implement = "";
            public string Ref = "";
            public string Value = "";
            /// <summary>
            /// Packed bits: bits 3 to 5 hold the implementation type, bit 2 hides pin numbers, bit
            /// 1 rotates pin names and bit 0 shows pin names.
            /// </summary>
            public ushort IType_PinBit;
            /// <summary>
            /// Masks bits 3 to 5 and shifts them down, giving 0 to 7. For 0x002C, 0x002C &amp;
            /// 0x0038 = 0x0028, and shifted right by 3 that is 5.
            /// </summary>
            int GetImplementationType() {
                return (IType_PinBit & 0x038) >> 3;
            }
            /// <summary>
            /// Inverted flag: a set bit 2 means pin numbers are hidden. So 0x002C reports false and
            /// 0x0028 reports true.
            /// </summary>
            bool GetPinNumbersVisible() {
                return (IType_PinBit & 0x0004) == 0;
            }
            /// <summary>
            /// Each setter changes one bit and keeps the rest. For example, 0x0005 with true clears
            /// bit 2 to 0x0001, and 0x0001 with false sets it back to 0x0005.
            /// </summary>
            void SetPinNumbersVisible(bool aValue) {
                if (aValue) {
                    IType_PinBit &= 0xFFFB;
                }
                else {
                    IType_PinBit |= 0x0004;
                }
            }
            bool GetPinNamesRotate() {
                return (IType_PinBit & 0x0002) != 0;
            }
            void SetPinNamesRotate(bool aValue) {
                if (aValue) {
                    IType_PinBit |= 0x0002;
                }
                else {
                    IType_PinBit &= 0xFFFD;
                }
            }
            bool GetPinNamesVisible() {
                return (IType_PinBit & 0x0001) != 0;
            }
            void SetPinNamesVisible(bool aValue) {
                if (aValue) {
                    IType_PinBit |= 0x0001;
                }
                else {
                    IType_PinBit &= 0xFFFE;
                }
            }

            /// <summary>
            /// Gives the base view a record count; the base version would throw.
            /// </summary>
            protected override int HeaderRecordCount() {
                return 5;
            }

            /// <summary>
            /// Level 4 holds the four strings and the flag word, adding 9 + four StringSize values
            /// + 2 to the running total from levels 1 to 3. Lower levels are reached through the
            /// virtual call and end in TDboLibBaseView.
            /// </summary>
            protected override void GetHeaderRecord(int aLevel, ref long aResult) {
                if (aLevel == 4) {

                    GetHeaderRecord(aLevel - 1, ref aResult);
                    aResult = aResult + sizeof(byte) + sizeof(long);
                    aResult = aResult + StringSize(Path);
                    aResult = aResult + StringSize(Implement);
                    aResult = aResult + StringSize(Ref);
                    aResult = aResult + StringSize(Value);
                    aResult = aResult + sizeof(ushort);

                    return;
                }

                base.GetHeaderRecord(aLevel, ref aResult);
            }

            /// <summary>
            /// The base constructor has already run Initialize and created both lists by the time
            /// this body runs.
            /// </summary>
            public TDboLibView(TDboBaseDesign aDesign) : base(aDesign) {
                Value = "";
            }


            /// <summary>
            /// The base fields, visible properties included, are read first; the five extra fields
            /// follow them in the stream.
            /// </summary>
            public override int Load(TDboIStream aStream) {
                int result = 0;
                base.Load(aStream);
                aStream.ReadStr("Path", ref Path);
                aStream.ReadStr("Implement", ref Implement);
                aStream.ReadStr("Ref", ref Ref);
                aStream.ReadStr("Value", ref Value);
                aStream.ReadWord("IType_PinBit", ref IType_PinBit);
                return result;
            }
            public override int Save(TDboIStream aStream) {
                int result = 0;
                base.Save(aStream);
                aStream.WriteStr("Path", Path);
                aStream.WriteStr("Implement", Implement);
                aStream.WriteStr("Ref", Ref);
                aStream.WriteStr("Value", Value);
                aStream.WriteWord("IType_PinBit", IType_PinBit);
                return result;
            }

            /// <summary>
            /// The wrapped get and set methods are private, so these properties are the only
            /// outside access to the individual bits.
            /// </summary>
            public bool PinNumbersVisible {
                get { return GetPinNumbersVisible(); }
                set { SetPinNumbersVisible(value); }
            }

            public bool PinNamesRotate {
                get { return GetPinNamesRotate(); }
                set { SetPinNamesRotate(value); }
            }

            public bool PinNamesVisible {
                get { return GetPinNamesVisible(); }
                set { SetPinNamesVisible(value); }
            }

            /// <summary>
            /// Read-only: nothing in this class writes bits 3 to 5 except Load, which sets the
            /// whole word.
            /// </summary>
            public int ImplementationType {
                get { return GetImplementationType(); }
            }
        }
        /// <summary>
        /// Type ID assigned by TDboLibBasePackage.Initialize.
        /// </summary>
        public const sbyte DBO_LIB_PACKAGE = 6;
        /// <summary>
        /// List of TDboLibView elements that get their contents from the base list's Load and Save.
        /// </summary>
        public class TDboLibViewList : TDboStorableList<TDboLibView> {

            /// <summary>
            /// Wrapper set up in the constructor so Views[i] reads through to this list.
            /// </summary>
            _Views    views;

            /// <summary>
            /// Passes the index straight to Items. TDboLibPartList and TDboLibPackageList instead
            /// return null at or past Count.
            /// </summary>
            TDboLibView GetViews(int index) {                                         
                return Items[index];
            }

            /// <summary>
            /// Every element is created as a TDboLibView without peeking at the stream, unlike the
            /// part pin list.
            /// </summary>
            protected override TDboLibView ConstructObjectForLoading(TDboIStream aStream) {
                return new TDboLibView(Design);
            }
                        
            /// <summary>
            /// Returns the wrapper field by reference, so callers index the live wrapper rather
            /// than a copy made at that moment.
            /// </summary>
            public ref _Views Views                    { get { return ref views; } }

            public struct _Views                       {
                readonly TDboLibViewList outer;
                public _Views(TDboLibViewList outer)   { this.outer = outer; }
                public TDboLibView this [int index]    { get { return outer.GetViews(index); } }
                             }
                        
            public TDboLibView this [int index]        { get { return GetViews(index); } }
                        
            public TDboLibViewList(TDboBaseDesign aDesign) : base(aDesign)
                                                       { TDboLibViewListInit();  }
            protected void TDboLibViewListInit()       {
                views = new _Views(this);
                                                       }
        }
        /// <summary>
        /// Pin of a library part, with no header: FullObjectSize is just the string plus one byte.
        /// </summary>
        public class TDboLibPartPin : TDboBaseObject {
            public string PinNumber = "";
            public byte UnknownB;

            void Initialize() {
                // Default for the byte stored after the pin number when the pin is created in code
                // rather than loaded.
                UnknownB = 0x7F;
            }

            /// <summary>
            /// Size is StringSize(PinNumber) + 1; the leading 0 adds nothing.
            /// </summary>
            public override long FullObjectSize() {
                return 0 + StringSize(PinNumber) + sizeof(byte);
            }

            /// <summary>
            /// The pin number string comes first, then the single byte, mirrored by Save.
            /// </summary>
            public override int Load(TDboIStream aStream) {
                int result = 0;
                aStream.ReadStr("PinNumber", ref PinNumber);
                aStream.ReadByte("UnknownB", ref UnknownB);
                return result;
            }
            public override int Save(TDboIStream aStream) {
                int result = 0;
                aStream.WriteStr("PinNumber", PinNumber);
                aStream.WriteByte("UnknownB", UnknownB);
                return result;
            }
            public override void WriteAscii(TAsciiWriter writer) {
                writer.WriteLine("<pin_number>" + PinNumber + "</pin_number>");
            }
            public TDboLibPartPin(TDboBaseDesign aDesign) : base(aDesign) {
                Initialize();
            }
        }
        /// <summary>
        /// List of part pins whose element construction depends on the next byte in the stream.
        /// </summary>
        public class TDboLibPartPinList : TDboStorableList<TDboLibPartPin> {

            _Pins    pins;

            TDboLibPartPin GetPins(int index) {                                         
                return Items[index];
            }

            /// <summary>
            /// Peeks at the next byte. If it is 0xFF, a 16-bit word is read into tmp and discarded,
            /// and no pin is built (null). Otherwise a new pin is created and loaded from the
            /// current position.
            /// </summary>
            protected override TDboLibPartPin ConstructObjectForLoading(TDboIStream aStream) {
                ushort tmp = 0;
                if (aStream.LookAhead() == 0xFF) {
                    aStream.ReadWord("UnknownW", ref tmp);
                    return null;
                }
                else {
                    return new TDboLibPartPin(Design);
                }
            }
                        
            public ref _Pins Pins                { get { return ref pins; } }

            public struct _Pins                       {
                readonly TDboLibPartPinList outer;
                public _Pins(TDboLibPartPinList outer)   { this.outer = outer; }
                public TDboLibPartPin this [int index]    { get { return outer.GetPins(index); } }
                            }
                        
            public TDboLibPartPin this [int index]   { get { return GetPins(index); } }
                        
            public TDboLibPartPinList(TDboBaseDesign aDesign) : base(aDesign)
                                                       { TDboLibPartPinListInit();  }
            protected void TDboLibPartPinListInit()  {
                pins = new _Pins(this);
                                                     }
        }
        /// <summary>
        /// Type ID set by TDboLibPart.Initialize.
        /// </summary>
        public const sbyte DBO_LIB_PART = 32;
        /// <summary>
        /// Library part: part number, package name and its pins, stored behind a large header with
        /// two records.
        /// </summary>
        public class TDboLibPart : TDboObject {
            public string PartNumber = "";
            public string PkgName = "";
            public TDboLibPartPinList PartPins;

            void Initialize() {
                ID = DBO_LIB_PART;
            }
            protected override THeaderType HeaderType() {
                return THeaderType.htLarge;
            }
            protected override int HeaderRecordCount() {
                return 2;
            }
            /// <summary>
            /// Level 1 covers both strings and the whole pin list: 9 + StringSize(PartNumber) +
            /// StringSize(PkgName) + PartPins.FullObjectSize().
            /// </summary>
            protected override void GetHeaderRecord(int aLevel, ref long aResult) {
                if (aLevel == 1) {

                    GetHeaderRecord(aLevel - 1, ref aResult);
                    aResult = aResult + sizeof(byte) + sizeof(long);
                    aResult = aResult + StringSize(PartNumber);
                    aResult = aResult + StringSize(PkgName);
                    aResult = aResult + PartPins.FullObjectSize();

                    return;
                }

                base.GetHeaderRecord(aLevel, ref aResult);
            }


            /// <summary>
            /// PartPins is created before Initialize so header sizing and Load can use it at once.
            /// </summary>
            public TDboLibPart(TDboBaseDesign aDesign) : base(aDesign) {
                PartPins = new TDboLibPartPinList(Design);
                Initialize();
            }

            /// <summary>
            /// Header, then the two strings, then the pin list; the pin list's own Load reads its
            /// elements.
            /// </summary>
            public override int Load(TDboIStream aStream) {
                int result = 0;
                LoadHeader(aStream);
                aStream.ReadStr("PartNumber", ref PartNumber);
                aStream.ReadStr("PkgName", ref PkgName);
                PartPins.Load(aStream);
                return result;
            }
            public override int Save(TDboIStream aStream) {
                int result = 0;
                SaveHeader(aStream);
                aStream.WriteStr("PartNumber", PartNumber);
                aStream.WriteStr("PkgName", PkgName);
                PartPins.Save(aStream);
                return result;
            }
            /// <summary>
            /// Nests the pin dump one tab deeper between the opening and closing list tags; the
            /// count comes from PartPins.Count at the time of writing.
            /// </summary>
            public override void WriteAscii(TAsciiWriter writer) {
                writer.WriteLine("<part_number>" + PartNumber + "</part_number>");
                writer.WriteLine("<package_name>" + PkgName + "</package_name>");
                writer.WriteLine("<part_pin_list count=\"" + PartPins.Count.ToString() + "\">");
                writer.IncrementTab();
                PartPins.WriteAscii(writer);
                writer.DecrementTab();
                writer.WriteLine("</part_pin_list>");
            }
        }
        public class TDboLibPartList : TDboStorableList<TDboLibPart> {

            _Parts    parts;

            /// <summary>
            /// Returns null when index is at or past Count, for example index 3 in a list of 3. A
            /// negative index still goes to Items.
            /// </summary>
            TDboLibPart GetParts(int index) {
                return index < Count ? Items[index] : null;
             }
                        
            protected override TDboLibPart ConstructObjectForLoading(TDboIStream aStream) {
                return new TDboLibPart(Design);
            }
                        
            public ref _Parts Parts                    { get { return ref parts; } }

            public struct _Parts                       {
                readonly TDboLibPartList outer;
                public _Parts(TDboLibPartList outer)   { this.outer = outer; }
                public TDboLibPart this [int index]    { get { return outer.GetParts(index); } }
                             }
                        
            public TDboLibPart this [int index]        { get { return GetParts(index); } }
                        
            public TDboLibPartList(TDboBaseDesign aDesign) : base(aDesign)
                                                       { TDboLibPartListInit();  }
            protected void TDboLibPartListInit()       {
                parts = new _Parts(this);
                                                       }
        }
        /// <summary>
        /// Package fields common to packages: name, library path and a count-prefixed list of view
        /// names, behind a large header with three records.
        /// </summary>
        public class TDboLibBasePackage : TDboObject {
            public string Name = "";
            public string LibPath = "";
            public List<string> ViewNames;

            /// <summary>
            /// Replaces the "" set in the constructor with the design's source library; Load later
            /// overwrites it with the stored path.
            /// </summary>
            void Initialize() {
                ID = DBO_LIB_PACKAGE;
                LibPath = Design.SourceLib;
            }
            protected override THeaderType HeaderType() {
                return THeaderType.htLarge;
            }
            protected override int HeaderRecordCount() {
                return 3;
            }
            /// <summary>
            /// Level 1 adds 9 + StringSize(Name) + StringSize(LibPath) to base level 0.
            /// </summary>
            protected override void GetHeaderRecord(int aLevel, ref long aResult) {
                if (aLevel == 1) {

                    GetHeaderRecord(aLevel - 1, ref aResult);
                    aResult = aResult + sizeof(byte) + sizeof(long);
                    aResult = aResult + StringSize(Name);
                    aResult = aResult + StringSize(LibPath);

                    return;
                }

                // Level 2 covers all view names through StringsSize, plus 9 for the record itself.
                if (aLevel == 2) {

                    GetHeaderRecord(aLevel - 1, ref aResult);
                    aResult = aResult + sizeof(byte) + sizeof(long);
                    aResult = aResult + StringsSize(ViewNames);

                    return;
                }

                base.GetHeaderRecord(aLevel, ref aResult);
            }


            /// <summary>
            /// ViewNames is created before Initialize; the LibPath assignment here is replaced by
            /// Initialize straight after.
            /// </summary>
            public TDboLibBasePackage(TDboBaseDesign aDesign) : base(aDesign) {
                ViewNames = new List<string>();
                Name = "";  // Initialize to empty string to avoid null refs
                LibPath = "";  // Initialize to empty string to avoid null refs
                Initialize();
            }

            /// <summary>
            /// Reads a 16-bit count and then that many strings. The names are appended to ViewNames
            /// without clearing it first, so loading the same object twice doubles the list.
            /// </summary>
            public override int Load(TDboIStream aStream) {
                int result = 0;
                ushort tmpCount = 0;
                string tmpViewName = "";

                LoadHeader(aStream);
                aStream.ReadStr("Name", ref Name);
                aStream.ReadStr("LibPath", ref LibPath);
                aStream.ReadWord("ViewNameCount", ref tmpCount);
                // With a count of 0 the loop body never runs and ViewNames keeps whatever it held.
                for (int i = 0, loopTo = tmpCount; i < loopTo; i++) {
                    aStream.ReadStr("ViewName", ref tmpViewName);
                    ViewNames.Add(tmpViewName);
                }
                return result;
            }
            /// <summary>
            /// Writes the count as a word, then each name in list order, matching Load.
            /// </summary>
            public override int Save(TDboIStream aStream) {
                int result = 0;
                SaveHeader(aStream);
                aStream.WriteStr("Name", Name);
                aStream.WriteStr("LibPath", LibPath);
                // The count is stored in 16 bits, so only lists of up to 65535 names round-trip
                // through Load.
                aStream.WriteWord("ViewNameCount", (ushort)ViewNames.Count);
                for (int i = 0, loopTo = ViewNames.Count; i < loopTo; i++) {
                    aStream.WriteStr("ViewName", ViewNames[i]);
                }
                return result;
            }
            /// <summary>
            /// The view names are written as numbered items from 0, one tab deeper than the
            /// surrounding tags.
            /// </summary>
            public override void WriteAscii(TAsciiWriter writer) {
                writer.WriteLine("<name>" + Name + "</name>");
                writer.WriteLine("<lib_path>" + LibPath + "</lib_path>");
                writer.WriteLine("<view_name_list count=" + ViewNames.Count.ToString() + ">");
                writer.IncrementTab();
                for (int i = 0, loopTo = ViewNames.Count - 1; i <= loopTo; i++)
                    writer.WriteLine("<item i=" + i.ToString() + ">" + ViewNames[i] + "</item>");
                writer.DecrementTab();
                writer.WriteLine("</view_name_list>");
            }
        }
        /// <summary>
        /// Package that also carries its views after the base fields.
        /// </summary>
        public class TDboLibPackage : TDboLibBasePackage {

            public TDboLibViewList LibViews;

            /// <summary>
            /// Set to true in the constructor. When false, Load and Save skip LibViews entirely,
            /// but ViewNames is still read and written.
            /// </summary>
            public bool LoadViews;
            public TDboLibPackage(TDboBaseDesign aDesign) : base(aDesign) {
                LibViews = new TDboLibViewList(Design);
                LoadViews = true;
            }

            /// <summary>
            /// The view list follows the base package fields in the stream and is read only while
            /// LoadViews is true.
            /// </summary>
            public override int Load(TDboIStream aStream) {
                int result = 0;
                base.Load(aStream);
                if (LoadViews) {
                    LibViews.Load(aStream);
                }
                return result;
            }
            /// <summary>
            /// Must use the same LoadViews setting as the reader; otherwise the view list is in one
            /// stream and missing from the other.
            /// </summary>
            public override int Save(TDboIStream aStream) {
                int result = 0;
                base.Save(aStream);
                if (LoadViews) {
                    LibViews.Save(aStream);
                }
                return result;
            }
            /// <summary>
            /// Base fields first, then the view list nested one tab deeper.
            /// </summary>
            public override void WriteAscii(TAsciiWriter writer) {
                base.WriteAscii(writer);
                writer.WriteLine("<lib_view_list count=\"" + LibViews.Count.ToString() + "\">");
                writer.IncrementTab();
                LibViews.WriteAscii(writer);
                writer.DecrementTab();
                writer.WriteLine("</lib_view_list>");
            }
            /// <summary>
            /// Returns 2 as soon as any view name contains ".Convert", and 1 otherwise, including
            /// when LibViews is empty. Views "Normal" and "Normal.Convert" give 2; "Normal" alone
            /// gives 1.
            /// </summary>
            public int GetViewModeCount() {
                int result = 1;
                for (int i = 0, loopTo = LibViews.Count; i < loopTo; i++) {
                    // IndexOf returns -1 when the text is absent, so IndexOf + 1 > 0 holds for any
                    // match, including one at position 0.
                    if (LibViews[i].ViewName.IndexOf(".Convert") + 1 > 0) {
                        result = 2;
                        return result;
                    }
                }
                return result;
            }
            /// <summary>
            /// Adds the view to both ViewNames and LibViews only when CommonUtils.IndexOfIgnoreCase
            /// does not find its name among ViewNames. This keeps the two in step for views added
            /// this way. It returns false either way.
            /// </summary>
            public bool AddView(TDboLibView aView) {
                bool result = false;
                if (Melnotro.Importers.Common.Utils.CommonUtils.IndexOfIgnoreCase(ViewNames, aView.ViewName) != -1) {    // prevents adding 2 similar view names in the list!
                    return result;
                }
                ViewNames.Add(aView.ViewName);
                LibViews.Add(aView);
                return result;
            }
        }
        /// <summary>
        /// List of TDboLibPackage elements that get their contents from the base list's Load and
        /// Save.
        /// </summary>
        public class TDboLibPackageList : TDboStorableList<TDboLibPackage> {

            _Packages    packages;

            /// <summary>
            /// Returns null when index is at or past Count, so Packages[0] on an empty list yields
            /// null instead of throwing.
            /// </summary>
            TDboLibPackage GetPackages(int index) {
                return index < Count ? Items[index] : null;

            }
                        
            protected override TDboLibPackage ConstructObjectForLoading(TDboIStream aStream) {
                return new TDboLibPackage(Design);
            }
                        
            public ref _Packages Packages                    { get { return ref packages; } }

            public struct _Packages                       {
                readonly TDboLibPackageList outer;
                public _Packages(TDboLibPackageList outer)   { this.outer = outer; }
                public TDboLibPackage this [int index]    { get { return outer.GetPackages(index); } }
                             }
                        
            public TDboLibPackage this [int index]        { get { return GetPackages(index); } }
                        
            public TDboLibPackageList(TDboBaseDesign aDesign) : base(aDesign)
                                                       { TDboLibPackageListInit();  }
            protected void TDboLibPackageListInit()       {
                packages = new _Packages(this);
                                                       }
        }
        /// <summary>
        /// Type ID set by TDboLibPartInfo.Initialize.
        /// </summary>
        public const sbyte DBO_LIB_PARTINFO = 31;
        /// <summary>
        /// Component-level part information: names, library path, footprint and the list of parts,
        /// behind a large header with three records.
        /// </summary>
        public class TDboLibPartInfo : TDboBaseObject {
            /// <summary>
            /// Not stored in the stream; it appears only in the ASCII dump as duplicate_index.
            /// </summary>
            public int Duplicate;
            private string fCompName = "";
            public string LibPath = "";
            public string CompRefName = "";
            public string UnknownStr = "";
            public string CompFootprint = "";
            public TDboLibPartList Parts;
            /// <summary>
            /// Setting goes through SetCompName, but Load writes the backing field directly.
            /// </summary>
            public string CompName {
                get { 
                    return fCompName;                
                }
                set {
                    SetCompName(value);                
                }
            }
            private void SetCompName(string aValue) {
                fCompName = aValue;                            
            }
            /// <summary>
            /// Runs last in the constructor, after Design is available, and replaces the "" given
            /// to LibPath there with the design's source library.
            /// </summary>
            void Initialize() {
                ID = DBO_LIB_PARTINFO;
                LibPath = Design.SourceLib;
                UnknownStr = "";
            }
            protected override THeaderType HeaderType() {
                return THeaderType.htLarge;
            }
            protected override int HeaderRecordCount() {
                return 3;
            }
            /// <summary>
            /// Level 1 adds 9 + the name and path strings. Level 2 adds 9 + the three remaining
            /// strings + Parts.FullObjectSize(). Other levels go to the base.
            /// </summary>
            protected override void GetHeaderRecord(int aLevel, ref long aResult) {
                if (aLevel == 1) {

                    GetHeaderRecord(aLevel - 1, ref aResult);
                    aResult = aResult + sizeof(byte) + sizeof(long);
                    aResult = aResult + StringSize(CompName);
                    aResult = aResult + StringSize(LibPath);

                    return;
                }

                if (aLevel == 2) {

                    GetHeaderRecord(aLevel - 1, ref aResult);
                    aResult = aResult + sizeof(byte) + sizeof(long);
                    aResult = aResult + StringSize(CompRefName);
                    aResult = aResult + StringSize(UnknownStr);
                    aResult = aResult + StringSize(CompFootprint);
                    aResult = aResult + Parts.FullObjectSize();

                    return;
                }

                base.GetHeaderRecord(aLevel, ref aResult);
            }

            /// <summary>
            /// Parts is built from aDesign before Initialize; Duplicate starts at 0.
            /// </summary>
            public TDboLibPartInfo(TDboBaseDesign aDesign) : base(aDesign) {
                Parts = new TDboLibPartList(aDesign);
                Duplicate = 0;
                UnknownStr = "";
                CompFootprint = "";
                CompRefName = "";
                LibPath = "";
                Initialize();
            }


            /// <summary>
            /// Reads into fCompName by reference, so SetCompName is not run during loading.
            /// </summary>
            public override int Load(TDboIStream aStream) {
                int result = 0;
                LoadHeader(aStream);
                aStream.ReadStr("CompName", ref fCompName);
                aStream.ReadStr("LibPath", ref LibPath);
                aStream.ReadStr("CompRefName", ref CompRefName);
                aStream.ReadStr("UnknownStr", ref UnknownStr);
                aStream.ReadStr("CompFootprint", ref CompFootprint);
                Parts.Load(aStream);
                return result;
            }
                        
            public override int Save(TDboIStream aStream) {
                int result = 0;
                SaveHeader(aStream);
                aStream.WriteStr("CompName", CompName);
                aStream.WriteStr("LibPath", LibPath);
                aStream.WriteStr("CompRefName", CompRefName);
                aStream.WriteStr("UnknownStr", UnknownStr);
                aStream.WriteStr("CompFootprint", CompFootprint);
                Parts.Save(aStream);
                return result;
            }
                        
            /// <summary>
            /// Parts are written at the same tab level as their list tags, unlike the part pin
            /// list, which is indented.
            /// </summary>
            public override void WriteAscii(TAsciiWriter writer) {
                writer.WriteLine("<comp_name>" + CompName + "</comp_name>");
                writer.WriteLine("<lib_path>" + LibPath + "</lib_path>");
                writer.WriteLine("<comp_ref_name>" + CompRefName + "</comp_ref_name>");
                writer.WriteLine("<comp_footprint>" + CompFootprint + "</comp_footprint>");
                writer.WriteLine("<part_list count=\"" + Parts.Count.ToString() + "\">");
                Parts.WriteAscii(writer);
                writer.WriteLine("</part_list>");
                writer.WriteLine("<duplicate_index>" + Duplicate.ToString() + "</duplicate_index>");
            }
            public int CalcPkgCount() {
                // Checks the part list for unique Package names
                // Eg. U1 quadpack has 4 parts, but only one package: QUADDECPT002-2000EVM44X
                // Package names are compared case-insensitively

                System.Collections.Generic.HashSet<string> namesSet = new System.Collections.Generic.HashSet<string>(System.StringComparer.InvariantCultureIgnoreCase);

                // Each part adds its package name once; a name already present in any letter case
                // is ignored. Parts with "SO8", "so8" and "DIP8" give 2, and an empty part list
                // gives 0.
                for (int i = 0, loopTo = Parts.Count; i < loopTo; i++) {
                    namesSet.Add(Parts[i].PkgName);
                }

                return namesSet.Count;
            }
            /// <summary>
            /// Appends without checking for duplicates and always returns true.
            /// </summary>
            public bool AddPart(TDboLibPart aPart) {
                bool result = true;
                Parts.Add(aPart);
                return result;
            }
        }
        /// <summary>
        /// Library component: a package list followed by one part info. It writes no header of its
        /// own around them.
        /// </summary>
        public class TDboLibComponent : TDboBaseObject {
            public TDboLibPackageList Packages;

            public TDboLibPartInfo PartInfo;
            /// <summary>
            /// Counts the views of the first package only, or 0 when there are no packages; other
            /// packages' views are not counted.
            /// </summary>
            int GetViewCount() {
                int result;
                if (Packages.Count > 0) {
                    result = Packages[0].LibViews.Count;
                }
                else {
                    result = 0;
                }
                return result;
            }
            int GetPartCount() {
                return PartInfo.Parts.Count;
            }
            /// <summary>
            /// True only when there is exactly one package; an empty package list gives false.
            /// </summary>
            bool GetIsHomogenous() {
                return Packages.Count == 1;
            }

            public TDboLibComponent(TDboBaseDesign aDesign) : base(aDesign) {
                Packages = new TDboLibPackageList(aDesign);
                PartInfo = new TDboLibPartInfo(aDesign);
            }

            /// <summary>
            /// Packages are read before PartInfo, and Save writes them in the same order.
            /// </summary>
            public override int Load(TDboIStream aStream) {
                int result = 0;
                Packages.Load(aStream);
                PartInfo.Load(aStream);
                return result;
            }
            public override int Save(TDboIStream aStream) {
                int result = 0;
                Packages.Save(aStream);
                PartInfo.Save(aStream);
                return result;
            }

            public int ViewCount => GetViewCount();

            public int PartCount => GetPartCount();

            public bool IsHomogenous => GetIsHomogenous();
        }
        /// <summary>
        /// Package directory entry: a name string followed by a fixed 22-byte block.
        /// </summary>
        public class TDboLibPkgDirEntry : TDboObject {
            public string EntryName = "";
            /// <summary>
            /// Fixed at 22 bytes; Load and Save both use its Length, so replacing the array with
            /// one of another size changes how many bytes are read and written.
            /// </summary>
            public byte[] UnknownB22 = new byte[22];

            public TDboLibPkgDirEntry(TDboBaseDesign aDesign) : base(aDesign) {
                EntryName = "";
            }

            /// <summary>
            /// The string is read first, then exactly UnknownB22.Length raw bytes into the existing
            /// array.
            /// </summary>
            public override int Load(TDboIStream aStream) {
                int result = 0;
                aStream.ReadStr("EntryName", ref EntryName);
                aStream.ReadData("UnknownB22", ref UnknownB22, UnknownB22.Length);
                return result;
            }
            public override int Save(TDboIStream aStream) {
                int result = 0;
                aStream.WriteStr("EntryName", EntryName);
                aStream.WriteData("UnknownB22", UnknownB22, UnknownB22.Length);
                return result;
            }
        }
        /// <summary>
        /// List of directory entries with one int stored before the elements.
        /// </summary>
        public class TDboLibPkgDirEntryList : TDboStorableList<TDboLibPkgDirEntry> {
            /// <summary>
            /// Read and written as an int ahead of the entries; this class does not interpret it.
            /// </summary>
            public int Date;

            _Entries    entries;

            TDboLibPkgDirEntry GetEntries(int index) {                                         
                return Items[index];
            }

            protected override TDboLibPkgDirEntry ConstructObjectForLoading(TDboIStream aStream) {
                return new TDboLibPkgDirEntry(Design);
            }
                        
            /// <summary>
            /// The int is read before the base list's Load, so it must come directly before the
            /// entries in the stream; Save mirrors this order.
            /// </summary>
            public override int Load(TDboIStream aStream) {
                aStream.ReadInt("Date", ref Date);
                return base.Load(aStream);
            }
            public override int Save(TDboIStream aStream) {
                aStream.WriteInt("Date", Date);
                return base.Save(aStream);
            }
            public ref _Entries Entries                { get { return ref entries; } }

            public struct _Entries                       {
                readonly TDboLibPkgDirEntryList outer;
                public _Entries(TDboLibPkgDirEntryList outer)   { this.outer = outer; }
                public TDboLibPkgDirEntry this [int index]    { get { return outer.GetEntries(index); } }
                            }
                        
            public TDboLibPkgDirEntry this [int index]   { get { return GetEntries(index); } }
                        
            public TDboLibPkgDirEntryList(TDboBaseDesign aDesign) : base(aDesign)
                                                       { TDboLibPkgDirEntryListInit();  }
            protected void TDboLibPkgDirEntryListInit()  {
                entries = new _Entries(this);
                                                     }
        }
    }
}
