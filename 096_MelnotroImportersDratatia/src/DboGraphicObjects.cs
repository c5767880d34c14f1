/*
 * Reads and writes graphic objects to and from a TDboIStream, one field after another in a fixed
 * order. The objects are lines, arcs, boxes, ellipses, polylines, Béziers, filled shapes, comment
 * text, bitmaps, symbol groups and embedded OLE data. Most shapes have two layers: a Lib object
 * that holds the shape's own fields, and a TDboGraphicInstance subclass that handles placement and
 * version-dependent fields, then calls its embedded Lib object, then an optional footer.
 * TDboGraphicInstanceList picks the concrete class from the one-byte type ID at the current stream
 * position. Each class sets that same ID, so a saved object reads back as the same class.
 * GetHeaderRecord overrides compute header sizes by adding up the bytes of every field the
 * matching Save writes.
 */
using Melnotro.Importers.Common.Utils;
using Melnotro.Importers.Dratatia.Base;
using static Melnotro.Importers.Dratatia.DboBaseObjects;
using static Melnotro.Importers.Dratatia.DboFileIO;
using System;
using System.IO;
using System.Text;

#pragma warning disable CA2211 // Non-constant fields should not be visible
#pragma warning disable IDE1006 // Naming Styles

namespace Melnotro.Importers.Dratatia
{
    public static class DboGraphicObjects
    {
        /// <summary>
        /// A pair of 16-bit coordinates serialised Y first, then X; Load and Save must keep this
        /// order or coordinates swap on a round trip.
        /// </summary>
        public class TDboVertex : TDboStorableObject
        {
            public ushort Y;
            public ushort X;

            public override long FullObjectSize()
            {
                // Byte count of the two words Save writes: 2 + 2 = 4, which list size calculations
                // rely on.
                return 0 + 2 + 2;
            }

            public override int Load(TDboIStream aStream)
            {
                int result = 0;
                aStream.ReadWord("Y", ref Y);
                aStream.ReadWord("X", ref X);

                return result;
            }

            public override int Save(TDboIStream aStream)
            {
                int result = 0;
                aStream.WriteWord("Y", Y);
                aStream.WriteWord("X", X);

                return result;
            }

            public TDboVertex(TDboBaseDesign aDesign) :
                base(aDesign)
            { }
        }

        /// <summary>
        /// Ordered list of vertices; the factory handed to the base constructor builds an empty
        /// TDboVertex on the same design for every entry that is loaded.
        /// </summary>
        public class TDboVertices : TDboSimpleObjectList<TDboVertex>
        {
            /// <summary>
            /// Indexer wrapper returned by Vertices; it is built once in TDboVerticesInit and keeps
            /// a reference back to this list.
            /// </summary>
            private _Vertices vertices;

            protected void TDboVerticesInit()
            {
                vertices = new _Vertices(this);
            }

            public TDboVertices(TDboBaseDesign aDesign) :
                base(aDesign, new DboObjectFactory<TDboVertex>(design => new TDboVertex(design)))
            {
                TDboVerticesInit();
            }

            /// <summary>
            /// Takes (x, y) although the vertex stores and writes Y before X; the new vertex is
            /// passed to Add and then belongs to this list.
            /// </summary>
            public void AddVertex(ushort x, ushort y)
            {
                var AVertex = new TDboVertex(Design)
                {
                    X = x,
                    Y = y
                };
                Add(AVertex);
            }

            /// <summary>
            /// Returns the wrapper by reference so callers write Vertices[i] without copying the
            /// struct; the wrapper only forwards to GetVertices.
            /// </summary>
            public ref _Vertices Vertices => ref vertices;

            private TDboVertex GetVertices(int index) => Items[index];

            /// <summary>
            /// Holds a reference to the owning list and exposes a read-only indexer; a
            /// default-constructed wrapper has a null outer, so TDboVerticesInit must run first or
            /// indexing throws NullReferenceException.
            /// </summary>
            public struct _Vertices(TDboVertices outer)
            {
                private readonly TDboVertices outer = outer;

                public TDboVertex this[int index] => outer.GetVertices(index);
            }

            /// <summary>
            /// Same result as Vertices[index], reached directly on the list.
            /// </summary>
            public TDboVertex this[int index] => GetVertices(index);
        }

        /// <summary>
        /// Record with type ID 2 whose body is only a large header of three records;
        /// TDboGraphicInstance reads it in newer versions when its ID_02 byte equals 2.
        /// </summary>
        public class TDboUnknown_02 : TDboStorableObject
        {
            private void Initialize()
            {
                ID = 2;
            }

            protected override THeaderType HeaderType()
            {
                return THeaderType.htLarge;
            }

            protected override int HeaderRecordCount()
            {
                return 3;
            }

            public override int Load(TDboIStream aStream)
            {
                // ReadBegin and ReadEnd bracket the header under the name DboUnknown_02; Save
                // writes only the header and no such markers.
                aStream.ReadBegin("DboUnknown_02");
                int result = 0;

                LoadHeader(aStream);

                aStream.ReadEnd("DboUnknown_02");
                return result;
            }

            public override int Save(TDboIStream aStream)
            {
                int result = 0;

                SaveHeader(aStream);
                return result;
            }

            public TDboUnknown_02(TDboBaseDesign aDesign) : base(aDesign)
            {
                Initialize();
            }
        }

        /// <summary>
        /// Common part of every placed graphic: identifier, bounding box, location, type bytes and
        /// version-dependent blocks. Subclasses read this part first, then their embedded Lib
        /// object, then the footer.
        /// </summary>
        public class TDboGraphicInstance : TDboObject
        {
            /// <summary>
            /// New objects take the next value of the shared static counter cID; Load replaces it
            /// with the stored value.
            /// </summary>
            public int GR_ID;

            public ushort BoundingBoxLeft;
            public ushort BoundingBoxTop;
            public ushort BoundingBoxRight;
            public ushort BoundingBoxBottom;
            public ushort LocationX;
            public ushort LocationY;

            public byte ObjectType;

            public byte ID_02;   // TDboUnknown_02.ID

            /// <summary>
            /// Newer versions read this byte three times in a row, each read overwriting the last,
            /// so only the final value is kept; Save writes that one value three times.
            /// </summary>
            public byte UnknownB;
            /// <summary>
            /// In the legacy layout Count words are read into this one field, so it keeps only the
            /// last of them.
            /// </summary>
            public ushort UnknownW;

            //  Begin of Normal Version
            public int Name;
            /// <summary>
            /// Fields of the legacy layout, read and written only when the version is outside the
            /// newer set; Initialize gives new objects nonzero defaults for Name, Owner and
            /// UsrData1.
            /// </summary>
            public int Owner;
            public int DefiningGraphicObject;
            public int HatchStyle;
            public byte UsrData1;
            public byte UsrData2;
            //  End of Normal Version

            //  Begin of BF_2_0_2 Version
            public TDboUnknown_02 Unknown_02;
            //  End of BF_2_0_2 Version


            public byte ObjectType2;

            /// <summary>
            /// Newer-version records begin with a large header; LoadHeader and SaveHeader use this
            /// type and the record count below.
            /// </summary>
            protected override THeaderType HeaderType()
            {
                return THeaderType.htLarge;
            }

            protected override int HeaderRecordCount()
            {
                return 2;
            }

            /// <summary>
            /// Reads the 8 trailing bytes into UnknownB8 only for the four listed version values;
            /// other versions have no footer. Subclasses call this after their Lib part, so it must
            /// stay last in their Load.
            /// </summary>
            protected int LoadFooter(TDboIStream aStream)
            {
                int result = 0;

                if (VersionIn([2, 65538, 131075, 196611]))
                {
                    aStream.ReadData<byte>("UnknownB8", ref UnknownB8, UnknownB8.Length);
                }

                return result;
            }

            /// <summary>
            /// Mirror of LoadFooter; both version lists must stay identical, or a saved record
            /// gains or loses 8 bytes compared with what Load expects.
            /// </summary>
            protected int SaveFooter(TDboIStream aStream)
            {
                int result = 0;

                if (VersionIn([2, 65538, 131075, 196611]))
                {
                    aStream.WriteData<byte>("UnknownB8", UnknownB8, UnknownB8.Length);
                }

                return result;
            }

            /// <summary>
            /// Defaults for a freshly created instance. cID++ is a post-increment, so the first
            /// instance created in the process gets 1 and leaves the counter at 2; every subclass
            /// draws from the same counter.
            /// </summary>
            private void Initialize()
            {
                Name = 0x02020000;
                UsrData1 = 1;
                Owner = 0xffff;
                GR_ID = cID++;

                Array.Fill<byte>(UnknownB8, 0);
            }

            /// <summary>
            /// Fixed-size opaque blocks copied verbatim between Load and Save; their array lengths
            /// set how many bytes each ReadData and WriteData call moves, so resizing one changes
            /// the record layout.
            /// </summary>
            public byte[] UnknownB8 = new byte[8];
            public byte[] UnknownB11 = new byte[11];
            public byte[] UnknownB12 = new byte[12];
            public byte[] UnknownB13 = new byte[13];

            /// <summary>
            /// Unknown_02 is created here so the newer-version Save can always write it, even for
            /// an object that was built in code and never loaded.
            /// </summary>
            public TDboGraphicInstance(TDboBaseDesign aDesign) : base(aDesign)
            {
                Unknown_02 = new TDboUnknown_02(aDesign);
                Initialize();
            }

            /// <summary>
            /// Reads the identification part, which differs by version, then the fields shared by
            /// all versions, then a version-dependent tail. The stream must be positioned at this
            /// object's first byte.
            /// </summary>
            public override int Load(TDboIStream aStream)
            {
                ushort ALen = 0;

                int result = 0;

                // Newer versions start with a large header and an 11-byte block. Older versions
                // start with an ID byte and a word count that chooses between two layouts.
                if (VersionIn([131075, 196611]))
                {
                    LoadHeader(aStream);
                    aStream.ReadData<byte>("UnknownB11", ref UnknownB11, UnknownB11.Length);
                }
                else
                {
                    aStream.ReadByte("ID", ref ID);
                    aStream.ReadWord("Count", ref ALen);
                    // When Count > 0, Count words and then 13 bytes follow; when Count is 0, only
                    // 11 bytes follow. Example: Count 3 consumes 3 × 2 + 13 = 19 bytes after the
                    // count word.
                    if (ALen > 0)
                    {
                        for (int i = 0, loopTo = ALen; i < loopTo; i++)
                        {
                            aStream.ReadWord("UnknownWord", ref UnknownW);
                        }
                        aStream.ReadData<byte>("UnknownB13", ref UnknownB13, UnknownB13.Length);
                    }
                    else
                    {
                        aStream.ReadData<byte>("UnknownB11", ref UnknownB11, UnknownB11.Length);
                    }
                }

                // Fields present in every version, in fixed order: identifier, four bounding-box
                // words, two location words, the inherited RotColMirr word, the object type byte
                // and one UnknownB byte.
                aStream.ReadInt("GR_ID", ref GR_ID);
                aStream.ReadWord("BoundingBoxLeft", ref BoundingBoxLeft);
                aStream.ReadWord("BoundingBoxTop", ref BoundingBoxTop);
                aStream.ReadWord("BoundingBoxRight", ref BoundingBoxRight);
                aStream.ReadWord("BoundingBoxBottom", ref BoundingBoxBottom);
                aStream.ReadWord("LocationX", ref LocationX);
                aStream.ReadWord("LocationY", ref LocationY);
                aStream.ReadWord("RotColMirr", ref RotColMirr);
                aStream.ReadByte("ObjectType", ref ObjectType);
                aStream.ReadByte("UnknownB", ref UnknownB);

                if (VersionIn([131075, 196611]))
                {
                    aStream.ReadByte("UnknownB", ref UnknownB);     // 0
                    aStream.ReadByte("UnknownB", ref UnknownB);     // 0
                    aStream.ReadByte("ID_02", ref ID_02);           // 2
                    // A value of 2 means a TDboUnknown_02 record follows. Any other value is
                    // passed over by two SkipTo calls using cEndBlockMask, each labelled with this
                    // object's ID.
                    if (ID_02 == 2)
                    {
                        Unknown_02.Load(aStream);
                    }
                    else
                    {
                        aStream.SkipTo($"UserProps for {ID}", cEndBlockMask);
                        aStream.SkipTo($"UserProps for {ID}", cEndBlockMask);
                    }
                    // Both branches end with the 12-byte block that closes the newer-version part.
                    aStream.ReadData<byte>("UnknownB12", ref UnknownB12, UnknownB12.Length);
                }
                else
                {
                    // Legacy tail: four 32-bit ints and two bytes, in the same order Save writes
                    // them.
                    aStream.ReadInt("Name", ref Name);
                    aStream.ReadInt("Owner", ref Owner);
                    aStream.ReadInt("DefiningGraphicObject", ref DefiningGraphicObject);
                    aStream.ReadInt("HatchStyle", ref HatchStyle);
                    aStream.ReadByte("UsrData1", ref UsrData1);
                    aStream.ReadByte("UsrData2", ref UsrData2);
                }

                return result;
            }

            /// <summary>
            /// Writes the same sequence Load reads, chosen by the same version test. The legacy
            /// branch always writes Count 1 with one word and the 13-byte block, which is the Count
            /// &gt; 0 layout that Load accepts.
            /// </summary>
            public override int Save(TDboIStream aStream)
            {
                int result = 0;

                if (VersionIn([131075, 196611]))
                {
                    SaveHeader(aStream);
                    aStream.WriteData<byte>("UnknownB11", UnknownB11, UnknownB11.Length);
                }
                else
                {
                    aStream.WriteByte("ID", ID);
                    aStream.WriteWord("Count", (ushort)1);
                    aStream.WriteWord("UnknownWord", UnknownW);
                    aStream.WriteData<byte>("UnknownB13", UnknownB13, UnknownB13.Length);
                }

                aStream.WriteInt("GR_ID", GR_ID);
                aStream.WriteWord("BoundingBoxLeft", BoundingBoxLeft);
                aStream.WriteWord("BoundingBoxTop", BoundingBoxTop);
                aStream.WriteWord("BoundingBoxRight", BoundingBoxRight);
                aStream.WriteWord("BoundingBoxBottom", BoundingBoxBottom);
                aStream.WriteWord("LocationX", LocationX);
                aStream.WriteWord("LocationY", LocationY);
                aStream.WriteWord("RotColMirr", RotColMirr);
                aStream.WriteByte("ObjectType", ObjectType);
                aStream.WriteByte("UnknownB", UnknownB);

                if (VersionIn([131075, 196611]))
                {
                    aStream.WriteByte("UnknownB", UnknownB);     // 0
                    aStream.WriteByte("UnknownB", UnknownB);     // 0
                    // ID_02 and then Unknown_02's header are written in the order Load reads them
                    // when ID_02 is 2.
                    aStream.WriteByte("ID_02", ID_02);           // 2
                    Unknown_02.Save(aStream);
                    aStream.WriteData<byte>("UnknownB12", UnknownB12, UnknownB12.Length);
                }
                else
                {
                    aStream.WriteInt("Name", Name);
                    aStream.WriteInt("Owner", Owner);
                    aStream.WriteInt("DefiningGraphicObject", DefiningGraphicObject);
                    aStream.WriteInt("HatchStyle", HatchStyle);
                    aStream.WriteByte("UsrData1", UsrData1);
                    aStream.WriteByte("UsrData2", UsrData2);
                }

                return result;
            }

            /// <summary>
            /// Static, so one counter is shared by all TDboGraphicInstance objects and subclasses
            /// in the process; it only grows.
            /// </summary>
            private static int cID = 1;   // The same for all instances of this class
        }

        /// <summary>
        /// List of graphic instances and Lib objects whose element class is chosen per item from
        /// the type ID byte at the stream position.
        /// </summary>
        public class TDboGraphicInstanceList : TDboStorableList<TDboObject>
        {
            private _Instances instances;

            /// <summary>
            /// Uses LookAhead to get the type byte and maps it to a class. The chosen object's own
            /// Load then reads its ID byte as part of its record in the legacy and Lib layouts.
            /// </summary>
            protected override TDboObject ConstructObjectForLoading(TDboIStream aStream)
            {
                byte AID = aStream.LookAhead();
                return ConstructObject(Design, AID);
            }

            /// <summary>
            /// Maps a type ID to a new object: IDs 55–62, 88 and 89 build placed instances, and
            /// 40–48 and 87 build Lib objects. A null design raises an exception before the switch,
            /// and an unknown ID raises ArgumentException. Example: byte 56 yields a TDboLine whose
            /// embedded TDboLibLine carries 41. A new type needs a case here and the same ID in its
            /// Initialize.
            /// </summary>
            public static TDboObject ConstructObject(TDboBaseDesign aDesign, byte aObjectID)
            {
                if (aDesign == null)
                {
                    throw new Exception("Design should be assigned.");
                }

                switch (aObjectID)
                {
                    case 60:
                        {
                            var temp = new TDboPolyLine(aDesign);
                            return temp;
                        }
                    case 88:
                        {
                            var temp = new TDboBezier(aDesign);
                            return temp;
                        }
                    case 59:
                        {
                            var temp = new TDboFilledGraphic(aDesign);
                            return temp;
                        }
                    case 56:
                        {
                            var temp = new TDboLine(aDesign);
                            return temp;
                        }
                    case 55:
                        {
                            var temp = new TDboBox(aDesign);
                            return temp;
                        }
                    case 58:
                        {
                            var temp = new TDboEllipse(aDesign);
                            return temp;
                        }
                    case 57:
                        {
                            var temp = new TDboArc(aDesign);
                            return temp;
                        }
                    case 61:
                        {
                            var temp = new TDboCommentText(aDesign);
                            return temp;
                        }
                    case 62:
                        {
                            var temp = new TDboBitmap(aDesign);
                            return temp;
                        }
                    case 89:
                        {
                            var temp = new TDboOleObject(aDesign);
                            return temp;
                        }
                    case 45:
                        {
                            var temp = new TDboLibPolyLine(aDesign);
                            return temp;
                        }
                    case 87:
                        {
                            var temp = new TDboLibBezier(aDesign);
                            return temp;
                        }
                    case 41:
                        {
                            var temp = new TDboLibLine(aDesign);
                            return temp;
                        }
                    case 44:
                        {
                            var temp = new TDboLibFilledGraphic(aDesign);
                            return temp;
                        }
                    case 40:
                        {
                            var temp = new TDboLibBox(aDesign);
                            return temp;
                        }
                    case 43:
                        {
                            var temp = new TDboLibEllipse(aDesign);
                            return temp;
                        }
                    case 42:
                        {
                            var temp = new TDboLibArc(aDesign);
                            return temp;
                        }
                    case 46:
                        {
                            var temp = new TDboLibCommentText(aDesign);
                            return temp;
                        }
                    case 48:
                        {
                            var temp = new TDboLibIEEE(aDesign);
                            return temp;
                        }
                    case 47:
                        {
                            var temp = new TDboLibBitmap(aDesign);
                            return temp;
                        }
                    default:
                        {
                            throw new ArgumentException($"Unknown object type: {aObjectID}.", nameof(aObjectID));
                        }
                }
            }

            /// <summary>
            /// Same ref-returned wrapper pattern as TDboVertices.Vertices, forwarding to
            /// GetInstances.
            /// </summary>
            public ref _Instances Instances => ref instances;

            private TDboObject GetInstances(int index) => Items[index];

            public struct _Instances(TDboGraphicInstanceList outer)
            {
                private readonly TDboGraphicInstanceList outer = outer;

                public TDboObject this[int index] => outer.GetInstances(index);
            }

            /// <summary>
            /// TDboGraphicInstanceListInit builds the _Instances wrapper; without it, Instances[i]
            /// would dereference a null outer.
            /// </summary>
            public TDboGraphicInstanceList(TDboBaseDesign aDesign) : base(aDesign)
            {
                TDboGraphicInstanceListInit();
            }

            public TDboObject this[int index] => GetInstances(index);

            protected void TDboGraphicInstanceListInit()
            {
                instances = new _Instances(this);
            }
        }

        /// <summary>
        /// Shape data that can stand alone or sit inside a TDboGraphicInstance.
        /// IsInGraphicInstanceIncluded turns off saving the extra-data block and leaves it out of
        /// the size.
        /// </summary>
        public class TDboLibObject : TDboObject
        {
            public bool IsInGraphicInstanceIncluded;

            protected override THeaderType HeaderType()
            {
                return THeaderType.htSmall;
            }

            /// <summary>
            /// Level 0 yields extra-data size (only when standalone) plus the field bytes that
            /// subclass overrides add. The level equal to HeaderRecordCount() calls
            /// GetHeaderRecord(0) again through virtual dispatch, so the subclass's field bytes are
            /// counted, then adds 1 and 1 + 8. Other levels yield 0. Example: an embedded
            /// TDboLibLine gives 24 at level 0 and 24 + 10 = 34 at the top level.
            /// </summary>
            protected override void GetHeaderRecord(int aLevel, ref long aResult)
            {
                aResult = 0;
                if (aLevel == 0)
                {
                    if (!IsInGraphicInstanceIncluded)
                    {
                        aResult += ExtraDataSize();
                    }
                }
                else
                {
                    if (aLevel == HeaderRecordCount())
                    {
                        GetHeaderRecord(0, ref aResult);
                        aResult += 1;
                        aResult += 1 + 8;
                    }
                }
            }

            protected override int LoadExtraData(TDboIStream aStream)
            {
                int result = base.LoadExtraData(aStream);
                return result;
            }

            /// <summary>
            /// Embedded objects write no extra data, matching the size left out in GetHeaderRecord;
            /// standalone ones write the base block. The result is 0 either way.
            /// </summary>
            protected override int SaveExtraData(TDboIStream aStream)
            {
                int result = 0;
                if (!IsInGraphicInstanceIncluded)
                {
                    base.SaveExtraData(aStream);
                }

                return result;
            }

            public TDboLibObject(TDboBaseDesign aDesign) : base(aDesign)
            {
                IsInGraphicInstanceIncluded = false;
            }

            /// <summary>
            /// A Lib record starts with its ID byte and then the small header; subclasses call this
            /// first and append their own fields.
            /// </summary>
            public override int Load(TDboIStream aStream)
            {
                int result = 0;
                aStream.ReadByte("ID", ref ID);
                LoadHeader(aStream);
                return result;
            }

            public override int Save(TDboIStream aStream)
            {
                int result = 0;
                aStream.WriteByte("ID", ID);
                SaveHeader(aStream);
                return result;
            }
        }

        /// <summary>
        /// Arc data stored as ten 32-bit ints: bounding box, start point, end point, line style and
        /// line width.
        /// </summary>
        public class TDboLibArc : TDboLibObject
        {
            public int BoundBoxLeft;
            public int BoundBoxTop;
            public int BoundBoxRight;
            public int BoundBoxBott;

            public int StartX;
            public int StartY;
            public int EndX;
            public int EndY;

            public int LineStyle;
            public int LineWidth;

            /// <summary>
            /// Ten 4-byte fields, 40 bytes at level 0, matching what Save writes between the header
            /// and the extra data.
            /// </summary>
            protected override void GetHeaderRecord(int aLevel, ref long aResult)
            {
                base.GetHeaderRecord(aLevel, ref aResult);
                if (aLevel == 0)
                {
                    aResult += 4;
                    aResult += 4;
                    aResult += 4;
                    aResult += 4;
                    aResult += 4;
                    aResult += 4;
                    aResult += 4;
                    aResult += 4;
                    aResult += 4;
                    aResult += 4;
                }
            }

            public override int Load(TDboIStream aStream)
            {
                int result = 0;

                // The base reads the ID byte and header first, then the ten ints follow in Save's
                // order, then the extra data.
                base.Load(aStream);
                aStream.ReadInt("BoundBoxLeft", ref BoundBoxLeft);
                aStream.ReadInt("BoundBoxTop", ref BoundBoxTop);
                aStream.ReadInt("BoundBoxRight", ref BoundBoxRight);
                aStream.ReadInt("BoundBoxBott", ref BoundBoxBott);
                aStream.ReadInt("StartX", ref StartX);
                aStream.ReadInt("StartY", ref StartY);
                aStream.ReadInt("EndX", ref EndX);
                aStream.ReadInt("EndY", ref EndY);
                aStream.ReadInt("LineStyle", ref LineStyle);
                aStream.ReadInt("LineWidth", ref LineWidth);
                LoadExtraData(aStream);
                return result;
            }

            public override int Save(TDboIStream aStream)
            {
                int result = 0;

                base.Save(aStream);
                aStream.WriteInt("BoundBoxLeft", BoundBoxLeft);
                aStream.WriteInt("BoundBoxTop", BoundBoxTop);
                aStream.WriteInt("BoundBoxRight", BoundBoxRight);
                aStream.WriteInt("BoundBoxBott", BoundBoxBott);
                aStream.WriteInt("StartX", StartX);
                aStream.WriteInt("StartY", StartY);
                aStream.WriteInt("EndX", EndX);
                aStream.WriteInt("EndY", EndY);
                aStream.WriteInt("LineStyle", LineStyle);
                aStream.WriteInt("LineWidth", LineWidth);
                SaveExtraData(aStream);
                return result;
            }

            public TDboLibArc(TDboBaseDesign aDesign) : base(aDesign)
            {
                Initialize();
            }

            private void Initialize()
            {
                // Must equal the ConstructObject case (42) so a saved standalone arc reads back as
                // TDboLibArc.
                ID = 42;
            }
        }

        /// <summary>
        /// Placed arc: common instance fields, then the embedded TDboLibArc, then the footer.
        /// </summary>
        public class TDboArc : TDboGraphicInstance
        {
            public TDboLibArc LibArc;

            public TDboArc(TDboBaseDesign aDesign) : base(aDesign)
            {
                LibArc = new TDboLibArc(aDesign);
                // Marks the Lib part as embedded so it neither writes nor counts its extra-data
                // block.
                LibArc.IsInGraphicInstanceIncluded = true;
                Initialize();
            }

            public override int Load(TDboIStream aStream)
            {
                int result = 0;

                // The order must match Save exactly: instance fields, Lib payload, footer.
                base.Load(aStream);
                LibArc.Load(aStream);
                LoadFooter(aStream);
                return result;
            }

            public override int Save(TDboIStream aStream)
            {
                int result = 0;

                base.Save(aStream);
                LibArc.Save(aStream);
                SaveFooter(aStream);
                return result;
            }

            private void Initialize()
            {
                ID = 57;
            }
        }

        /// <summary>
        /// Polyline data: line style, line width and a vertex list, read in that order after the
        /// Lib header.
        /// </summary>
        public class TDboLibPolyLine : TDboLibObject
        {
            public TDboVertices Vertices;
            public int LineStyle;
            public int LineWidth;

            protected override void GetHeaderRecord(int aLevel, ref long aResult)
            {
                base.GetHeaderRecord(aLevel, ref aResult);
                if (aLevel == 0)
                {
                    aResult += 4;
                    aResult += 4;
                    // Two 4-byte ints plus whatever the vertex list reports through
                    // FullObjectSize; each vertex entry itself accounts for 4 bytes.
                    aResult += Vertices.FullObjectSize();
                }
            }

            public TDboLibPolyLine(TDboBaseDesign aDesign) : base(aDesign)
            {
                Vertices = new TDboVertices(Design);
                Initialize();
            }

            public override int Load(TDboIStream aStream)
            {
                int result = 0;

                base.Load(aStream);
                aStream.ReadInt("LineStyle", ref LineStyle);
                aStream.ReadInt("LineWidth", ref LineWidth);
                // The vertex list loads after the two ints, the same order Save writes, and before
                // the extra data.
                Vertices.Load(aStream);
                LoadExtraData(aStream);
                return result;
            }

            public override int Save(TDboIStream aStream)
            {
                int result = 0;

                base.Save(aStream);
                aStream.WriteInt("LineStyle", LineStyle);
                aStream.WriteInt("LineWidth", LineWidth);
                Vertices.Save(aStream);
                SaveExtraData(aStream);
                return result;
            }

            private void Initialize()
            {
                ID = 45;
            }
        }

        /// <summary>
        /// Placed polyline: common instance fields, embedded TDboLibPolyLine (marked as embedded),
        /// then the footer.
        /// </summary>
        public class TDboPolyLine : TDboGraphicInstance
        {
            public TDboLibPolyLine LibPolyLine;

            public TDboPolyLine(TDboBaseDesign aDesign) : base(aDesign)
            {
                LibPolyLine = new TDboLibPolyLine(aDesign);
                LibPolyLine.IsInGraphicInstanceIncluded = true;
                Initialize();
            }

            public override int Load(TDboIStream aStream)
            {
                int result = 0;

                base.Load(aStream);
                LibPolyLine.Load(aStream);
                LoadFooter(aStream);
                return result;
            }

            public override int Save(TDboIStream aStream)
            {
                int result = 0;

                base.Save(aStream);
                LibPolyLine.Save(aStream);
                SaveFooter(aStream);
                return result;
            }

            private void Initialize()
            {
                ID = 60;
            }
        }

        /// <summary>
        /// Same layout as TDboLibPolyLine (line style, line width, vertex list), told apart only by
        /// ID 87.
        /// </summary>
        public class TDboLibBezier : TDboLibObject
        {
            public TDboVertices Vertices;
            public int LineStyle;
            public int LineWidth;

            protected override void GetHeaderRecord(int aLevel, ref long aResult)
            {
                base.GetHeaderRecord(aLevel, ref aResult);
                if (aLevel == 0)
                {
                    aResult += 4;
                    aResult += 4;
                    aResult += Vertices.FullObjectSize();
                }
            }

            public TDboLibBezier(TDboBaseDesign aDesign) : base(aDesign)
            {
                Vertices = new TDboVertices(Design);
                Initialize();
            }

            public override int Load(TDboIStream aStream)
            {
                int result = 0;

                base.Load(aStream);
                aStream.ReadInt("LineStyle", ref LineStyle);
                aStream.ReadInt("LineWidth", ref LineWidth);
                Vertices.Load(aStream);
                LoadExtraData(aStream);
                return result;
            }

            public override int Save(TDboIStream aStream)
            {
                int result = 0;

                base.Save(aStream);
                aStream.WriteInt("LineStyle", LineStyle);
                aStream.WriteInt("LineWidth", LineWidth);
                Vertices.Save(aStream);
                SaveExtraData(aStream);
                return result;
            }

            private void Initialize()
            {
                ID = 87;
            }
        }

        /// <summary>
        /// Placed Bézier: common instance fields, embedded TDboLibBezier, then the footer.
        /// </summary>
        public class TDboBezier : TDboGraphicInstance
        {
            public TDboLibBezier LibBezier;

            public TDboBezier(TDboBaseDesign aDesign) : base(aDesign)
            {
                LibBezier = new TDboLibBezier(aDesign);
                LibBezier.IsInGraphicInstanceIncluded = true;
                Initialize();
            }

            public override int Load(TDboIStream aStream)
            {
                int result = 0;

                base.Load(aStream);
                LibBezier.Load(aStream);
                LoadFooter(aStream);
                return result;
            }

            public override int Save(TDboIStream aStream)
            {
                int result = 0;

                base.Save(aStream);
                LibBezier.Save(aStream);
                SaveFooter(aStream);
                return result;
            }

            private void Initialize()
            {
                ID = 88;
            }
        }

        /// <summary>
        /// Filled shape data: four ints (line style, line width, fill style, hatch style) followed
        /// by a vertex list.
        /// </summary>
        public class TDboLibFilledGraphic : TDboLibObject
        {
            public TDboVertices Vertices;
            public int LineStyle;
            public int LineWidth;
            public int FillStyle;
            public int HatchStyle;

            /// <summary>
            /// Four 4-byte ints (16 bytes) plus the vertex list's FullObjectSize.
            /// </summary>
            protected override void GetHeaderRecord(int aLevel, ref long aResult)
            {
                base.GetHeaderRecord(aLevel, ref aResult);
                if (aLevel == 0)
                {
                    aResult += 4;
                    aResult += 4;
                    aResult += 4;
                    aResult += 4;
                    aResult += Vertices.FullObjectSize();
                }
            }

            public TDboLibFilledGraphic(TDboBaseDesign aDesign) : base(aDesign)
            {
                Vertices = new TDboVertices(Design);
                Initialize();
            }

            public override int Load(TDboIStream aStream)
            {
                int result = 0;

                base.Load(aStream);
                aStream.ReadInt("LineStyle", ref LineStyle);
                aStream.ReadInt("LineWidth", ref LineWidth);
                aStream.ReadInt("FillStyle", ref FillStyle);
                aStream.ReadInt("HatchStyle", ref HatchStyle);
                Vertices.Load(aStream);
                LoadExtraData(aStream);
                return result;
            }

            public override int Save(TDboIStream aStream)
            {
                int result = 0;

                base.Save(aStream);
                aStream.WriteInt("LineStyle", LineStyle);
                aStream.WriteInt("LineWidth", LineWidth);
                aStream.WriteInt("FillStyle", FillStyle);
                aStream.WriteInt("HatchStyle", HatchStyle);
                Vertices.Save(aStream);
                SaveExtraData(aStream);
                return result;
            }

            private void Initialize()
            {
                ID = 44;
            }
        }

        /// <summary>
        /// Style codes in the range 0–2; the last three reuse the same numbers as the line-style
        /// group above them, so a value alone doesn't say which group it belongs to.
        /// </summary>
        public const sbyte DBO_FILL_STYLE_SOLID = 0;
        public const sbyte DBO_FILL_STYLE_NONE = 1;
        public const sbyte DBO_LINE_STYLE_SOLID = 0;
        public const sbyte DBO_LINE_STYLE_DASHED = 1;
        public const sbyte DBO_LINE_STYLE_DOTTED = 2;
        public const sbyte DBO_LINE_STYLE_SMALL = 0;
        public const sbyte DBO_LINE_STYLE_MEDIUM = 1;
        public const sbyte DBO_LINE_STYLE_LARGE = 2;

        /// <summary>
        /// Placed filled shape: common instance fields, embedded TDboLibFilledGraphic, then the
        /// footer.
        /// </summary>
        public class TDboFilledGraphic : TDboGraphicInstance
        {
            public TDboLibFilledGraphic LibFilledGraphic;

            public TDboFilledGraphic(TDboBaseDesign aDesign) : base(aDesign)
            {
                LibFilledGraphic = new TDboLibFilledGraphic(aDesign);
                LibFilledGraphic.IsInGraphicInstanceIncluded = true;
                Initialize();
            }

            public override int Load(TDboIStream aStream)
            {
                int result = 0;

                // Two statements per line, still in the required order: instance fields, Lib
                // payload, then footer.
                base.Load(aStream); LibFilledGraphic.Load(aStream);
                LoadFooter(aStream); return result;
            }

            public override int Save(TDboIStream aStream)
            {
                int result = 0;

                base.Save(aStream); LibFilledGraphic.Save(aStream);
                SaveFooter(aStream); return result;
            }

            private void Initialize()
            {
                ID = 59;
            }
        }

        /// <summary>
        /// Line data: start point, end point, line style and width as six 32-bit ints.
        /// </summary>
        public class TDboLibLine : TDboLibObject
        {
            public int StartX;
            public int StartY;

            public int EndX;
            public int EndY;

            public int LineStyle;
            public int LineWidth;

            /// <summary>
            /// Six 4-byte fields, so 24 bytes at level 0.
            /// </summary>
            protected override void GetHeaderRecord(int aLevel, ref long aResult)
            {
                base.GetHeaderRecord(aLevel, ref aResult);
                if (aLevel == 0)
                {
                    aResult += 4;
                    aResult += 4;
                    aResult += 4;
                    aResult += 4;
                    aResult += 4;
                    aResult += 4;
                }
            }

            public override int Load(TDboIStream aStream)
            {
                int result = 0;

                base.Load(aStream);
                aStream.ReadInt("StartX", ref StartX);
                aStream.ReadInt("StartY", ref StartY);
                aStream.ReadInt("EndX", ref EndX);
                aStream.ReadInt("EndY", ref EndY);
                aStream.ReadInt("LineStyle", ref LineStyle);
                aStream.ReadInt("LineWidth", ref LineWidth);
                LoadExtraData(aStream);
                return result;
            }

            public override int Save(TDboIStream aStream)
            {
                int result = 0;

                base.Save(aStream);
                aStream.WriteInt("StartX", StartX);
                aStream.WriteInt("StartY", StartY);
                aStream.WriteInt("EndX", EndX);
                aStream.WriteInt("EndY", EndY);
                aStream.WriteInt("LineStyle", LineStyle);
                aStream.WriteInt("LineWidth", LineWidth);
                SaveExtraData(aStream);
                return result;
            }

            public TDboLibLine(TDboBaseDesign aDesign) : base(aDesign)
            {
                Initialize();
            }

            private void Initialize()
            {
                ID = 41;
            }
        }

        /// <summary>
        /// Placed line: common instance fields, embedded TDboLibLine, then the footer.
        /// </summary>
        public class TDboLine : TDboGraphicInstance
        {
            public TDboLibLine LibLine;

            public TDboLine(TDboBaseDesign aDesign) : base(aDesign)
            {
                LibLine = new TDboLibLine(aDesign);
                LibLine.IsInGraphicInstanceIncluded = true;
                Initialize();
            }

            public override int Load(TDboIStream aStream)
            {
                int result = 0;

                base.Load(aStream); LibLine.Load(aStream);
                LoadFooter(aStream); return result;
            }

            public override int Save(TDboIStream aStream)
            {
                int result = 0;

                base.Save(aStream); LibLine.Save(aStream);
                SaveFooter(aStream); return result;
            }

            private void Initialize()
            {
                ID = 56;
            }
        }

        /// <summary>
        /// Box data: two corner points, line style and width, fill style and hatch style as eight
        /// 32-bit ints.
        /// </summary>
        public class TDboLibBox : TDboLibObject
        {
            public int UpperLeftX;
            public int UpperLeftY;

            public int LowerRightX;
            public int LowerRightY;

            public int LineStyle;
            public int LineWidth;

            public int FillStyle;
            public int BoxHatchStyle;

            /// <summary>
            /// Eight 4-byte fields, 32 bytes at level 0.
            /// </summary>
            protected override void GetHeaderRecord(int aLevel, ref long aResult)
            {
                base.GetHeaderRecord(aLevel, ref aResult);
                if (aLevel == 0)
                {
                    aResult += 4;
                    aResult += 4;
                    aResult += 4;
                    aResult += 4;
                    aResult += 4;
                    aResult += 4;
                    aResult += 4;
                    aResult += 4;
                }
            }

            public override int Load(TDboIStream aStream)
            {
                int result = 0;

                base.Load(aStream);
                aStream.ReadInt("UpperLeftX", ref UpperLeftX);
                aStream.ReadInt("UpperLeftY", ref UpperLeftY);
                aStream.ReadInt("LowerRightX", ref LowerRightX);
                aStream.ReadInt("LowerRightY", ref LowerRightY);
                aStream.ReadInt("LineStyle", ref LineStyle);
                aStream.ReadInt("LineWidth", ref LineWidth);
                aStream.ReadInt("FillStyle", ref FillStyle);
                aStream.ReadInt("BoxHatchStyle", ref BoxHatchStyle);
                LoadExtraData(aStream);
                return result;
            }

            public override int Save(TDboIStream aStream)
            {
                int result = 0;

                base.Save(aStream);
                aStream.WriteInt("UpperLeftX", UpperLeftX);
                aStream.WriteInt("UpperLeftY", UpperLeftY);
                aStream.WriteInt("LowerRightX", LowerRightX);
                aStream.WriteInt("LowerRightY", LowerRightY);
                aStream.WriteInt("LineStyle", LineStyle);
                aStream.WriteInt("LineWidth", LineWidth);
                aStream.WriteInt("FillStyle", FillStyle);
                aStream.WriteInt("BoxHatchStyle", BoxHatchStyle);
                SaveExtraData(aStream);
                return result;
            }

            public TDboLibBox(TDboBaseDesign aDesign) : base(aDesign)
            {
                Initialize();
            }

            private void Initialize()
            {
                ID = 40;
            }
        }

        /// <summary>
        /// Placed box: common instance fields, embedded TDboLibBox, then the footer.
        /// </summary>
        public class TDboBox : TDboGraphicInstance
        {
            public TDboLibBox LibBox;

            public TDboBox(TDboBaseDesign aDesign) : base(aDesign)
            {
                LibBox = new TDboLibBox(aDesign);
                LibBox.IsInGraphicInstanceIncluded = true;
                Initialize();
            }

            public override int Load(TDboIStream aStream)
            {
                int result = 0;
                base.Load(aStream);
                LibBox.Load(aStream);
                LoadFooter(aStream);
                return result;
            }

            public override int Save(TDboIStream aStream)
            {
                int result = 0;
                base.Save(aStream);
                LibBox.Save(aStream);
                SaveFooter(aStream);
                return result;
            }

            private void Initialize()
            {
                ID = 55;
            }
        }

        /// <summary>
        /// Ellipse data: bounding box, line style and width, fill style and hatch style as eight
        /// 32-bit ints.
        /// </summary>
        public class TDboLibEllipse : TDboLibObject
        {
            public int BoundBoxLeft;
            public int BoundBoxTop;
            public int BoundBoxRight;
            public int BoundBoxBott;

            public int LineStyle;
            public int LineWidth;

            public int FillStyle;
            public int EllipseHatchStyle;

            /// <summary>
            /// Eight 4-byte fields, 32 bytes at level 0, the same count as TDboLibBox.
            /// </summary>
            protected override void GetHeaderRecord(int aLevel, ref long aResult)
            {
                base.GetHeaderRecord(aLevel, ref aResult);
                if (aLevel == 0)
                {
                    aResult += 4;
                    aResult += 4;
                    aResult += 4;
                    aResult += 4;
                    aResult += 4;
                    aResult += 4;
                    aResult += 4;
                    aResult += 4;
                }
            }

            public override int Load(TDboIStream aStream)
            {
                int result = 0;

                base.Load(aStream);
                aStream.ReadInt("BoundBoxLeft", ref BoundBoxLeft);
                aStream.ReadInt("BoundBoxTop", ref BoundBoxTop);
                aStream.ReadInt("BoundBoxRight", ref BoundBoxRight);
                aStream.ReadInt("BoundBoxBott", ref BoundBoxBott);
                aStream.ReadInt("LineStyle", ref LineStyle);
                aStream.ReadInt("LineWidth", ref LineWidth);
                aStream.ReadInt("FillStyle", ref FillStyle);
                aStream.ReadInt("EllipseHatchStyle", ref EllipseHatchStyle);
                LoadExtraData(aStream);
                return result;
            }

            public override int Save(TDboIStream aStream)
            {
                int result = 0;

                base.Save(aStream);
                aStream.WriteInt("BoundBoxLeft", BoundBoxLeft);
                aStream.WriteInt("BoundBoxTop", BoundBoxTop);
                aStream.WriteInt("BoundBoxRight", BoundBoxRight);
                aStream.WriteInt("BoundBoxBott", BoundBoxBott);
                aStream.WriteInt("LineStyle", LineStyle);
                aStream.WriteInt("LineWidth", LineWidth);
                aStream.WriteInt("FillStyle", FillStyle);
                aStream.WriteInt("EllipseHatchStyle", EllipseHatchStyle);
                SaveExtraData(aStream);
                return result;
            }

            public TDboLibEllipse(TDboBaseDesign aDesign) : base(aDesign)
            {
                Initialize();
            }

            private void Initialize()
            {
                ID = 43;
            }
        }

        /// <summary>
        /// Placed ellipse: common instance fields, embedded TDboLibEllipse, then the footer.
        /// </summary>
        public class TDboEllipse : TDboGraphicInstance
        {
            public TDboLibEllipse LibEllipse;

            public TDboEllipse(TDboBaseDesign aDesign) : base(aDesign)
            {
                LibEllipse = new TDboLibEllipse(aDesign);
                LibEllipse.IsInGraphicInstanceIncluded = true;
                Initialize();
            }

            public override int Load(TDboIStream aStream)
            {
                int result = 0;

                base.Load(aStream);
                LibEllipse.Load(aStream);
                LoadFooter(aStream);
                return result;
            }

            public override int Save(TDboIStream aStream)
            {
                int result = 0;

                base.Save(aStream);
                LibEllipse.Save(aStream);
                SaveFooter(aStream);
                return result;
            }

            private void Initialize()
            {
                ID = 58;
            }
        }

        /// <summary>
        /// Text data: bounding box, text location, font identifier and the text string.
        /// </summary>
        public class TDboLibCommentText : TDboLibObject
        {
            public int BoundBoxLeft;
            public int BoundBoxTop;
            public int BoundBoxRight;
            public int BoundBoxBott;

            public int TxtLocationX;
            public int TxtLocationY;

            public int FontID;
            public string Txt = "";

            /// <summary>
            /// Seven 4-byte fields (28 bytes) plus the size StringSize reports for Txt, which Save
            /// writes right after FontID.
            /// </summary>
            protected override void GetHeaderRecord(int aLevel, ref long aResult)
            {
                base.GetHeaderRecord(aLevel, ref aResult);
                if (aLevel == 0)
                {
                    aResult += 4;
                    aResult += 4;
                    aResult += 4;
                    aResult += 4;
                    aResult += 4;
                    aResult += 4;
                    aResult += 4;
                    aResult += StringSize(Txt);
                }
            }

            public override int Load(TDboIStream aStream)
            {
                int result = 0;

                // ReadBegin and ReadEnd bracket the whole record, including the base header and
                // extra data; Save writes no such markers.
                aStream.ReadBegin("TDboLibCommentText");
                base.Load(aStream);
                aStream.ReadInt("BoundBoxLeft", ref BoundBoxLeft);
                aStream.ReadInt("BoundBoxTop", ref BoundBoxTop);
                aStream.ReadInt("BoundBoxRight", ref BoundBoxRight);
                aStream.ReadInt("BoundBoxBott", ref BoundBoxBott);
                aStream.ReadInt("TxtLocationX", ref TxtLocationX);
                aStream.ReadInt("TxtLocationY", ref TxtLocationY);
                aStream.ReadInt("FontID", ref FontID);
                // Keeps only the low 14 bits. For example, a stored 0x4005 becomes 5, and Save
                // then writes 5, so higher bits read from a file don't survive a round trip.
                FontID = FontID & 0x3fff;
                aStream.ReadStr("Txt", ref Txt);
                LoadExtraData(aStream);
                aStream.ReadEnd("TDboLibCommentText");
                return result;
            }

            public override int Save(TDboIStream aStream)
            {
                int result = 0;

                base.Save(aStream);
                aStream.WriteInt("BoundBoxLeft", BoundBoxLeft);
                aStream.WriteInt("BoundBoxTop", BoundBoxTop);
                aStream.WriteInt("BoundBoxRight", BoundBoxRight);
                aStream.WriteInt("BoundBoxBott", BoundBoxBott);
                aStream.WriteInt("TxtLocationX", TxtLocationX);
                aStream.WriteInt("TxtLocationY", TxtLocationY);
                aStream.WriteInt("FontID", FontID);
                aStream.WriteStr("Txt", Txt);
                SaveExtraData(aStream);
                return result;
            }

            /// <summary>
            /// True when Txt contains a carriage return or line feed, or is longer than 255
            /// characters; IndexOf + 1 &gt; 0 is the same as IndexOf &gt;= 0. A 256-character
            /// single line counts as multiline.
            /// </summary>
            public bool IsMultiline()
            {
                return (Txt.IndexOf('\r') + 1 > 0) || (Txt.IndexOf('\n') + 1 > 0) || (Txt.Length > 255);
            }

            public TDboLibCommentText(TDboBaseDesign aDesign) : base(aDesign)
            {
                // Keeps Txt non-null so IsMultiline and StringSize can call into it without a null
                // check.
                Txt = "";
                Initialize();
            }

            private void Initialize()
            {
                ID = 46;
            }
        }

        /// <summary>
        /// Placed comment text: common instance fields, embedded TDboLibCommentText, then the
        /// footer.
        /// </summary>
        public class TDboCommentText : TDboGraphicInstance
        {
            public TDboLibCommentText LibCommentText;

            public TDboCommentText(TDboBaseDesign aDesign) : base(aDesign)
            {
                LibCommentText = new TDboLibCommentText(aDesign);
                LibCommentText.IsInGraphicInstanceIncluded = true;
                Initialize();
            }

            public override int Load(TDboIStream aStream)
            {
                int result = 0;

                base.Load(aStream);
                LibCommentText.Load(aStream);
                LoadFooter(aStream);
                return result;
            }

            public override int Save(TDboIStream aStream)
            {
                int result = 0;

                base.Save(aStream);
                LibCommentText.Save(aStream);
                SaveFooter(aStream);
                return result;
            }

            private void Initialize()
            {
                ID = 61;
            }
        }

        /// <summary>
        /// Raw image data kept as BmpLen bytes in Bmp, with bounding box, offset and size fields
        /// stored before it.
        /// </summary>
        public class TDboLibBitmap : TDboLibObject
        {
            public byte[] Bmp;
            public int BmpLen;
            public int BoundBoxLeft;
            public int BoundBoxTop;
            public int BoundBoxRight;
            public int BoundBoxBott;

            public int OffsetX;
            public int OffsetY;
            public int Width;
            public int Height;

            /// <summary>
            /// Nine 4-byte fields (36 bytes, the BmpLen field included) plus BmpLen payload bytes.
            /// Example: BmpLen 1000 gives 1036 at level 0 before extra data.
            /// </summary>
            protected override void GetHeaderRecord(int aLevel, ref long aResult)
            {
                base.GetHeaderRecord(aLevel, ref aResult);
                if (aLevel == 0)
                {
                    aResult += 4;
                    aResult += 4;
                    aResult += 4;
                    aResult += 4;
                    aResult += 4;
                    aResult += 4;
                    aResult += 4;
                    aResult += 4;
                    aResult += 4;
                    aResult += BmpLen;
                }
            }

            public TDboLibBitmap(TDboBaseDesign aDesign) : base(aDesign)
            {
                Bmp = [];
                Initialize();
            }

            public override int Load(TDboIStream aStream)
            {
                int result = 0;

                base.Load(aStream);
                aStream.ReadInt("BoundBoxLeft", ref BoundBoxLeft);
                aStream.ReadInt("BoundBoxTop", ref BoundBoxTop);
                aStream.ReadInt("BoundBoxRight", ref BoundBoxRight);
                aStream.ReadInt("BoundBoxBott", ref BoundBoxBott);

                aStream.ReadInt("OffsetX", ref OffsetX);
                aStream.ReadInt("OffsetY", ref OffsetY);
                aStream.ReadInt("Width", ref Width);
                aStream.ReadInt("Height", ref Height);
                aStream.ReadInt("BmpLen", ref BmpLen);

                // The buffer is sized from the stored length before reading; a length of 0 gives
                // an empty array, and a negative length makes the allocation throw.
                Bmp = new byte[BmpLen];
                aStream.ReadData<byte>("Bmp", ref Bmp, BmpLen);

                LoadExtraData(aStream);
                return result;
            }

            public override int Save(TDboIStream aStream)
            {
                int result = 0;

                base.Save(aStream);
                aStream.WriteInt("BoundBoxLeft", BoundBoxLeft);
                aStream.WriteInt("BoundBoxTop", BoundBoxTop);
                aStream.WriteInt("BoundBoxRight", BoundBoxRight);
                aStream.WriteInt("BoundBoxBott", BoundBoxBott);

                aStream.WriteInt("OffsetX", OffsetX);
                aStream.WriteInt("OffsetY", OffsetY);
                aStream.WriteInt("Width", Width);
                aStream.WriteInt("Height", Height);
                aStream.WriteInt("BmpLen", BmpLen);

                // Writes BmpLen bytes from Bmp, so code that sets Bmp by hand must set BmpLen to
                // match.
                aStream.WriteData<byte>("Bmp", Bmp, BmpLen);
                SaveExtraData(aStream);
                return result;
            }

            /// <summary>
            /// Resets to an empty bitmap, keeping Bmp and BmpLen consistent for GetHeaderRecord and
            /// Save.
            /// </summary>
            public void AssignBitmap()
            {
                Bmp = [];
                BmpLen = 0;
            }

            /// <summary>
            /// Writes Bmp to aFileName after a 14-byte BMP file header: the signature word, a
            /// 4-byte size field written as 0, two reserved zero words and the offset of the pixel
            /// data. FileMode.Create replaces any existing file; a null Bmp writes nothing.
            /// </summary>
            public void ExtractBitmap(string aFileName)
            {
                const uint Offset = 0;

                if (Bmp is null)
                {
                    return;
                }

                using var fileStream = new FileStream(aFileName, FileMode.Create);
                using var writer = new BinaryWriter(fileStream);
                var wordVal = (ushort)19778; ;       // this should be 'BM'
                writer.Write(wordVal);
                writer.Write(Offset);            // file size
                wordVal = 0;
                writer.Write(wordVal);           // 0
                writer.Write(wordVal);           // 0
                // Offset to pixel data is 14 plus the info-header size stored in Bmp's first four
                // bytes; for example, a header that starts with 40 gives 54.
                var dblVal = 14u + GetHeaderBiSize(); ;
                writer.Write(dblVal);
                writer.Write(Bmp);
            }

            /// <summary>
            /// Reads Bmp's first four bytes as a uint through BitConverter, so Bmp must hold at
            /// least 4 bytes.
            /// </summary>
            private uint GetHeaderBiSize()
            {
                uint AResult = BitConverter.ToUInt32(Bmp, 0);
                return AResult;
            }

            /// <summary>
            /// Scans Bmp for the Latin-1 marker ~~CI_IMAGE~~. After the marker comes one skipped
            /// byte, a length byte, that many ASCII digits giving the stream length, and then the
            /// stream, which must start with signatureStr. When found and within BmpLen, the stream
            /// bytes are written to aFileName and true is returned.
            /// </summary>
            public bool TryExtractCompressedGraphic(string aFileName, string signatureStr)
            {
                byte ALen;

                var cImageStatring = Encoding.Latin1.GetBytes("~~CI_IMAGE~~");

                int AOffset = -1;
                int AStreamLength = -1;
                bool AFound = false;
                int AIndex = 0;

                // There must be room for the marker plus three bytes; shorter data returns false
                // at once.
                if (BmpLen < (cImageStatring.Length + 3))
                {
                    return AFound;
                }

                // Any exception while scanning, such as reading the digits or signature past the
                // end of Bmp, ends the search with false.
                try       // embedded bitmap is sometimes not BMP
                {
                    // The last start index, BmpLen − 15, leaves room for the marker, the skipped
                    // byte and the length byte.
                    for (int i = 0, loopTo = BmpLen - (cImageStatring.Length + 3); i <= loopTo; i++)
                    {
                        AIndex = i;
                        if (CommonUtils.MemoryEquals(Bmp, AIndex, cImageStatring))
                        {
                            // Example: marker at i = 100 puts the length byte at 113. If it holds
                            // 4, digits such as "5000" sit at 114–117 and the signature at 118,
                            // and AOffset = 100 + 12 + 4 + 2 = 118, the same as AIndex.
                            AIndex += cImageStatring.Length + 1;
                            ALen = Bmp[AIndex];
                            if (ALen > 0)
                            {
                                AIndex += 1;
                                string AStreamLenText = Encoding.ASCII.GetString(Bmp, AIndex, ALen);
                                AIndex += ALen;
                                // Only a parsable length together with a matching signature ends
                                // the loop; otherwise the scan moves on to the next i.
                                bool res = int.TryParse(AStreamLenText, out AStreamLength);
                                if (res && CommonUtils.MemoryEquals(Bmp, AIndex, Encoding.Latin1.GetBytes(signatureStr)))
                                {
                                    AOffset = i + cImageStatring.Length + ALen + 2;
                                    break;
                                }
                            }
                        }

                        AIndex += 1;
                    }
                }
                catch
                {
                    return AFound;
                }
                // Needs a match (AOffset > 0), a positive length and a stream end inside the data;
                // in the example, 118 + 5000 must not exceed BmpLen.
                if ((AOffset > 0) && (AStreamLength > 0) && ((AStreamLength + AOffset) <= BmpLen))
                {
                    using var fileStream = new FileStream(aFileName, FileMode.Create);
                    using var writer = new BinaryWriter(fileStream);
                    // After a match AIndex equals AOffset, so the copy starts at the signature and
                    // takes AStreamLength bytes.
                    writer.Write(Bmp.AsSpan(AIndex, AStreamLength));
                    AFound = true;
                }

                return AFound;
            }

            private void Initialize()
            {
                ID = 47;
                BmpLen = 0;
            }
        }

        /// <summary>
        /// Placed bitmap: common instance fields, embedded TDboLibBitmap, then the footer.
        /// </summary>
        public class TDboBitmap : TDboGraphicInstance
        {
            public TDboLibBitmap LibBitmap;

            public TDboBitmap(TDboBaseDesign aDesign) : base(aDesign)
            {
                LibBitmap = new TDboLibBitmap(aDesign);
                LibBitmap.IsInGraphicInstanceIncluded = true;
                Initialize();
            }

            public override int Load(TDboIStream aStream)
            {
                int result = 0;

                base.Load(aStream);
                LibBitmap.Load(aStream);
                LoadFooter(aStream);
                return result;
            }

            public override int Save(TDboIStream aStream)
            {
                int result = 0;

                base.Save(aStream);
                LibBitmap.Save(aStream);
                SaveFooter(aStream);
                return result;
            }

            private void Initialize()
            {
                ID = 62;
            }
        }

        /// <summary>
        /// Object list used inside TDboLibIEEE; creation is left to the base factory, and each
        /// object built while loading is flagged with IsInIEEE.
        /// </summary>
        public class TDboLibIEEEGraphicInstanceList : TDboGraphicInstanceList
        {
            protected override TDboObject ConstructObjectForLoading(TDboIStream aStream)
            {
                var result = base.ConstructObjectForLoading(aStream);
                if (result is not null)
                {
                    result.IsInIEEE = true;
                }

                return result;
            }

            public TDboLibIEEEGraphicInstanceList(TDboBaseDesign aDesign) :
                base(aDesign)
            { }
        }

        /// <summary>
        /// Symbol built from nested objects: ID byte and large header, location words, a nested
        /// object list and a symbol string.
        /// </summary>
        public class TDboLibIEEE : TDboLibObject
        {
            public string IEEESym = "";

            public TDboLibIEEEGraphicInstanceList GrInsts;
            public ushort LocationX;
            public ushort LocationY;

            /// <summary>
            /// Unlike other Lib objects, this one uses a large header with two records.
            /// </summary>
            protected override THeaderType HeaderType()
            {
                return THeaderType.htLarge;
            }

            protected override int HeaderRecordCount()
            {
                return 2;
            }

            protected override void GetHeaderRecord(int aLevel, ref long aResult)
            {
                throw new Exception("TDboLibIEEE.GetHeaderRecord");
            }

            public TDboLibIEEE(TDboBaseDesign aDesign) : base(aDesign)
            {
                // GrInsts belongs to this symbol; its items are created during Load through
                // TDboLibIEEEGraphicInstanceList, so each one is marked IsInIEEE.
                GrInsts = new TDboLibIEEEGraphicInstanceList(Design);
                IEEESym = "";
                Initialize();
            }

            public override int Load(TDboIStream aStream)
            {
                int result = 0;

                // The nested list must be read before IEEESym, because the string follows the list
                // in the stream; Save keeps the same order.
                base.Load(aStream);
                aStream.ReadWord("LocationX", ref LocationX);
                aStream.ReadWord("LocationY", ref LocationY);
                GrInsts.Load(aStream);
                aStream.ReadStr("IEEESym", ref IEEESym);
                return result;
            }

            public override int Save(TDboIStream aStream)
            {
                int result = 0;

                base.Save(aStream);
                aStream.WriteWord("LocationX", LocationX);
                aStream.WriteWord("LocationY", LocationY);
                GrInsts.Save(aStream); aStream.WriteStr("IEEESym", IEEESym);
                return result;
            }

            private void Initialize()
            {
                ID = 48;
            }
        }

        /// <summary>
        /// OLE data stored inside a design; it skips the common instance layout and uses its own
        /// short record.
        /// </summary>
        public class TDboOleObject : TDboGraphicInstance
        {
            public override int Load(TDboIStream aStream)
            {
                int result = 0;

                // Reads the ID byte, then 8 bytes into the inherited ObjectSize, then that many
                // payload bytes, so the stream ends up just past the object.
                aStream.ReadByte("ID", ref ID);
                aStream.ReadData("ObjectSize", ref ObjectSize, 8);
                byte[] ABuffer = new byte[ObjectSize];
                aStream.ReadData<byte>("OLE OBJECT", ref ABuffer, (int)ObjectSize);
                return result;
            }

            public override int Save(TDboIStream aStream)
            {
                int result = 0;

                return result;
            }

            private void Initialize()
            {
                // Matches the ConstructObject case for 89.
                ID = 89;
            }

            public TDboOleObject(TDboBaseDesign aDesign) : base(aDesign)
            {
                Initialize();
            }
        }
    }
}

#pragma warning restore IDE1006
#pragma warning restore CA2211
