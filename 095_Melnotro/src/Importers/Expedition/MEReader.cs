/*
 * Parses an ME database file into numbered sections of indexed raw data items. TMEReader.Read
 * opens the file, reads a 10-byte header and a table of section offsets, then seeks to each
 * offset. At each one a TSection reads a packed header and then blocks of items whose byte size is
 * set by the section type. All sections share one TMEFile stream, so each section read depends on
 * the stream having been positioned first. TDataItem keeps each item's bytes and decodes them on
 * demand as strings, numbers, points, rectangles, arrays or paths. FindSection treats the string
 * items of section 0 as a name table whose item indices select other sections.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;

using Melnotro.Importers.Common.Utils;
using Melnotro.Importers.Expedition.Utils.Log;
using Melnotro.Importers.Common.Utils.Geometry;

using DelphiStreams=DXP.DelphiStreams;
using CoordPolyTyp=DXP.Basic.CoordPolyTyp;
using StrUtils=DXP.StrUtils;
using Controls=DXP.Controls;
using DelphiStrings=DXP.DelphiStrings;
using FileCtrl=DXP.FileCtrl;
using FileUtils=DXP.FileUtils;
using StringUtils = DXP.StringUtils;

namespace Melnotro.Importers.Expedition;

// ---------------------------------------------------------------------------
// MEReader
//
// This unit was created to define classes and routines that can be used to
// read the binary data contained in ME database files.

public static class MEReader
{
    // parameter for Print Sections
    public static string Gv_PrintSectionsFolder = "";

    // Tag definitions.
    public const short TAG_SECTION_START = 0x1001; /* 0x2001 -> VX 1.1 */

    public const short TAG_SECTION_END = 0x2001; /* 0x4001 -> VX 1.1 */

    public const short TAG_DESGIN_DATA_START_ONE_WORD = 0x3001; /* 0x6001 -> VX 1.1 */

    public const short TAG_DESGIN_DATA_START_TWO_WORD = 0x3005; /* 0x3005 -> only used in VX 1.1, start version > 3000 */

    public const short TAG_DESIGN_DATA_HEADER_START = 0x4001; /* 0x8001 -> VX 1.1 */

    /// <summary>
    /// The TAG_...BIT, string and variable-size values double as section type codes;
    /// ReadSectionDataItems switches on them to choose how many bytes each item takes.
    /// </summary>
    public const short TAG_32BIT_DATA = 0x141; /* 0x101 -> VX 1.1 */

    public const short TAG_64BIT_DATA = 0x142; /* 0x102 -> VX 1.1 */

    public const short TAG_96BIT_DATA = 0x143; /* 0x103 -> VX 1.1 */

    public const short TAG_128BIT_DATA = 0x144; /* 0x104 -> VX 1.1 */

    public const short TAG_STRING_DATA = 0x211; /* 0x201 -> VX 1.1 */

    public const short TAG_VARIABLE_SIZE_4BYTE_DATA = 0x241; /* 0x181 -> VX 1.1 */

    public const short TAG_VARIABLE_SIZE_8BYTE_DATA = 0x281; /* 0x281 -> VX 1.1 */

    // section structure masks
    public const byte cPathFilledBitMask = 0b11000000;

    public const sbyte cPathHoleBitMask = 0b01000000;

    public static bool IsVX11;

    // Return True is pSection is null or its Size is zero
    public static bool IsSectionEmpty([NotNullWhen(false)] TSection? section) =>
        section == null || section.Data.Count == 0;

    /// <summary>
    /// Sequential with Pack = 1, so the struct is 24 bytes with no padding and maps field by field
    /// onto the section's leading bytes; its field order must match the file.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    private struct TSectionHeader
    {
        public short FSectionStart;
        public short FRemaingBytes;
        public int FDataCount;
        public int FTimestamp;
        public int FNull1;
        public int FSectionType;
        public int FNull2;
    }

    // ---------------------------------------------------------------------------
    public class TMEFile : BinaryReader
    {
        /// <summary>
        /// Forward slashes in the path become backslashes before opening; disposing the reader also
        /// closes this FileStream, as BinaryReader does by default.
        /// </summary>
        public TMEFile(string aFileName, FileMode mode, FileAccess access, FileShare share)
            : base(new FileStream(aFileName.Replace("/", "\\"), mode, access, share))
        {
        }

        // Advance Reader Methods --------------------------------------------------

        // ---------------------------------------------------------------------------
        public void AdvanceFilePointerToWordBoundary()
        {
            // Pads to a 4-byte boundary: at position 13 it skips 3 bytes to reach 16, and an
            // aligned position is left as it is.
            if (BaseStream.Position % 4 != 0)
            {
                BaseStream.Seek(4 - BaseStream.Position % 4, SeekOrigin.Current);
            }
        }

        // Read 16 bit signed integer (short).

        public short PeekAtNextInt16()
        {
            // Reads and then seeks back by the bytes read, so the next read sees the same value;
            // this needs a seekable stream, which a file stream is.
            short result = ReadInt16();
            BaseStream.Seek(-2, SeekOrigin.Current);
            return result;
        }

        // Read 32 bit signed integer (int).

        public int PeekAtNextInt32()
        {
            int result = ReadInt32();
            BaseStream.Seek(-4, SeekOrigin.Current);
            return result;
        }
    } // end: ReadMEBinary

    // TSection --------------------------------------------------------------
    public class TSection
    {
        /// <summary>
        /// The stream shared with TMEReader and every other section; TSection reads from the
        /// current position and never seeks on its own.
        /// </summary>
        private TMEFile fFile;

        // index relative to file
        private int fSectionNumber;

        // 321, 322, 323, 529, 577, & 641
        private short fSectionType;

        // How many data tags..
        private int fDataCount;

        private _Items items;

        // TDataItem list.
        private readonly List<TDataItem> fDataItems = new();

        // ---------------------------------------------------------------------------
        // This procedure reads the next data tag found in the file.  It then
        // determines the kind of data and sets the TDataItem's properties with
        // the appropriate data.

        private void ReadHeader()
        {
            // Reads all 24 header bytes; only the type and the data count are kept, and the type
            // is narrowed to short to match the TAG_... constants.
            StreamExtensions.ReadStruct(fFile, out TSectionHeader h);
            fSectionType = (short) h.FSectionType;
            fDataCount = h.FDataCount;
        }

        // ---------------------------------------------------------------------------
        private void CheckRemaining(long byteCount)
        {
            Stream stream = fFile.BaseStream;
            // Rejects negative sizes and sizes past the end of the file before any buffer is
            // allocated, so a corrupt length raises InvalidDataException instead.
            if (byteCount < 0 || byteCount > stream.Length - stream.Position)
            {
                throw new InvalidDataException("Data size exceeds the remaining file length.");
            }
        }

        // ---------------------------------------------------------------------------
        private void ReadDataItemIndices(ref int firstIndex, ref int lastIndex)
        {
            short sectionTag = fFile.ReadInt16();

            firstIndex = fFile.ReadInt32();
            // A leading tag of 4 marks a single item and carries one index; any other tag is
            // followed by a first and a last index, e.g. 3 and 7 for five items.
            if (sectionTag == 4)
            {
                lastIndex = firstIndex;
            }
            else
            {
                lastIndex = fFile.ReadInt32();
            }
        }

        // ---------------------------------------------------------------------------
        private void ReadFixedSizeByteData(int dataSize)
        {
            // Fills the item most recently added by ReadSectionDataItems, so it must run right
            // after that Add.
            int count = fDataItems.Count - 1;

            fDataItems[count].FData = new byte[dataSize];
            fFile.Read(fDataItems[count].FData, 0, dataSize);
        }

        // ---------------------------------------------------------------------------
        private void ReadStringData()
        {
            int count = fDataItems.Count - 1;

            // Layout: a 4-byte length, that many bytes, then padding to the next 4-byte boundary,
            // which is skipped and not stored.
            int strSize = fFile.ReadInt32();
            CheckRemaining(strSize);

            fDataItems[count].FData = new byte[strSize];
            fFile.Read(fDataItems[count].FData, 0, strSize);
            fFile.AdvanceFilePointerToWordBoundary();
        }

        // ---------------------------------------------------------------------------
        private void ReadVariableSizeData(int dataSize)
        {
            int count = fDataItems.Count - 1;
            // The count is peeked, not consumed, so it stays in the first 4 bytes of FData, where
            // AsIntegerArray and AsDoubleArray expect it. Example: count 3 with 8-byte elements
            // reads 4 + 24 = 28 bytes. Working in long keeps the multiplication from overflowing
            // before the range check.
            long extraDataSize = (long) fFile.PeekAtNextInt32() * dataSize;
            long size = 4 + extraDataSize;
            CheckRemaining(size);

            fDataItems[count].FData = new byte[size];
            fFile.Read(fDataItems[count].FData, 0, (int) size);
        }

        // ---------------------------------------------------------------------------
        private void ReadSectionDataItems()
        {
            int firstIndex = 0;
            int lastIndex = 0;
            ReadDataItemIndices(ref firstIndex, ref lastIndex);
            // A start tag follows the indices: after 0x3001 one short is skipped, after 0x3005 a
            // short and an int; other tags skip nothing.
            short tag = fFile.ReadInt16();

            if (tag == 0x3001) /* $6001 for VX 1.1*/
            {
                fFile.ReadInt16(); /* Header Start id, $4001 for VX 1.1  */
            }
            else if (tag == 0x3005) /* $3005 for both versions..  header start > $3000       */
            {
                fFile.ReadInt16();
                fFile.ReadInt32();
            }

            // Each item takes at least one byte, so a range longer than the rest of the file is
            // rejected before the loop; when last is below first the loop reads nothing.
            if (lastIndex >= firstIndex)
            {
                CheckRemaining((long) lastIndex - firstIndex + 1);
            }

            for (int i = firstIndex; i <= lastIndex; i++)
            {
                // The item is added before its reader runs because every reader fills the last
                // list entry.
                fDataItems.Add(new TDataItem());
                fDataItems[^1].FIndex = i;

                // A section type matching none of the cases still adds the items, each with empty
                // FData.
                switch (fSectionType)
                {
                    case TAG_32BIT_DATA:
                        ReadFixedSizeByteData(4)
                            ;
                        break;
                    case TAG_64BIT_DATA:
                        ReadFixedSizeByteData(8)
                            ;
                        break;
                    case TAG_96BIT_DATA:
                        ReadFixedSizeByteData(12)
                            ;
                        break;
                    case TAG_128BIT_DATA:
                        ReadFixedSizeByteData(16)
                            ;
                        break;
                    case TAG_STRING_DATA:
                        ReadStringData()
                            ;
                        break;
                    case TAG_VARIABLE_SIZE_4BYTE_DATA:
                        ReadVariableSizeData(4)
                            ;
                        break;
                    case TAG_VARIABLE_SIZE_8BYTE_DATA:
                        ReadVariableSizeData(8)
                            ;
                        break;
                }
            }
        }

        // ---------------------------------------------------------------------------
        public TSection(TMEFile f, int sectionNumber)
            // construct a section
        {
            // Nothing is read here; ReadFromFile must be called with the shared stream positioned
            // at this section's start.
            fFile = null;

            items = new _Items(this);

            fFile = f;
            fSectionNumber = sectionNumber;
        }

        // ---------------------------------------------------------------------------
        private TDataItem Get(int index)
        {
            // Indexes by list position, not by FIndex.
            TDataItem result = fDataItems[index];
            return result;
        }

        // ---------------------------------------------------------------------------
        public TDataItem? FindDataItemByIndex(int index)
        {
            // Linear search by file index; the first match wins, and null is returned when none
            // matches.
            for (int i = 0; i < fDataItems.Count; i++)
            {
                if (fDataItems[i].FIndex == index)
                {
                    return fDataItems[i];
                }
            }

            return null;
        }

        // ---------------------------------------------------------------------------

        public void ReadFromFile()
        {
            ReadHeader();
            // Blocks repeat while the next short is the design data header start tag; that tag is
            // consumed before each block is read.
            while (fFile.PeekAtNextInt16() == TAG_DESIGN_DATA_HEADER_START)
            {
                fFile.ReadInt16();

                ReadSectionDataItems();
            }

            // Consumes the 4 bytes after the last block, leaving the stream past the section;
            // CalculateVInfoOffset relies on that end position.
            fFile.ReadInt32(); /* --------->     EndTag..  ??????           */
        }

        // ---------------------------------------------------------------------------

        public ref _Items Items => ref items;

        /// <summary>
        /// Wraps the same Get as the section's own indexer; Items returns a reference to this
        /// field, not a new wrapper.
        /// </summary>
        public struct _Items
        {
            private readonly TSection outer;

            public _Items(TSection outer) => this.outer = outer;

            public TDataItem this[int index] => outer.Get(index);
        }

        public TDataItem this[int index] => Get(index);

        public List<TDataItem> Data => fDataItems;
        public short SectionType => fSectionType;
        public int DataCount => fDataCount;
    } // end TSection

    // ---------------------------------------------------------------------------
    public class TMEReader : DisposableObject
    {
        // output file.
        private TMEFile? fFile;

        private string fFileName;

        // section offsets in file..
        private int[] fSectionOffsets;

        // sections relative to file
        public TSection[] FSections;

        /// <summary>
        /// Receives the first 10 bytes of the file; the offset table begins right after them.
        /// </summary>
        private byte[] fHeader = new byte[10];

        public TMEReader(string fileName) : base()
        {
            // Only stores the normalized name; the file is opened in Read.
            fFile = null;

            fFileName = fileName.Replace("/", "\\");
            fSectionOffsets = Array.Empty<int>();
            FSections = Array.Empty<TSection>();
        }

        // ---------------------------------------------------------------------------
        private void ReadHeader()
        {
            fFile.Read(fHeader, 0, fHeader.Length);
        }

        // ---------------------------------------------------------------------------
        private void ReadSectionOffsets()
        {
            // Section offset index table:
            // EVERY section begins with a WORD (BIG-ENDIAN format e.g. $1001) identifier,
            // ie: in REV 1 -> 1001 hex, 2001 hex end. etc.
            // Normal sections (ie everything but header) end with 2001 hex.
            //
            // This was stated in 'hex notation' = (0X..)
            // Since Delphi does not allow $ to indicate the start of a 4 digit
            // hex number, one can write it as shown below..

            int dWordCount;

            // The leading short is the table size in bytes, and each offset takes 4, with one
            // extra slot added: 40 gives 10 plus 1, so 11 slots.
            short wordCount = fFile.ReadInt16();
            dWordCount = wordCount / 4;

            Array.Resize(ref fSectionOffsets, dWordCount + 1);

            for (int i = 0; i < fSectionOffsets.Length; i++)
            {
                // Slot 1 is not read from the table. It holds the position where section 0 ends,
                // found by parsing section 0 from slot 0, which the loop has already filled. So
                // only dWordCount values are read, e.g. 10 for a size of 40.
                if (i == 1)
                {
                    fSectionOffsets[i] = (int) CalculateVInfoOffset();
                }
                else
                {
                    fSectionOffsets[i] = fFile.ReadInt32();
                }
            }
        }

        // ---------------------------------------------------------------------------
        private void ReadSections()
        {
            // The last offset slot does not become a section, so FSections is one entry shorter
            // than the table; a zero offset gives a null entry.
            Array.Resize(ref FSections, fSectionOffsets.Length - 1);

            for (int i = 0; i < fSectionOffsets.Length - 1; i++)
            {
                FSections[i] = ReadSection(i, fSectionOffsets[i]);
            }
        }

        // ---------------------------------------------------------------------------
        private TSection? ReadSection(int sectionNumber, int sectionOffset)
        {
            if (sectionOffset == 0)
            {
                return null;
            }
            
            // The shared stream must be moved here because TSection reads from wherever the stream
            // currently is.
            fFile.BaseStream.Seek(sectionOffset, SeekOrigin.Begin);
            var f = new TSection(fFile, sectionNumber);
            f.ReadFromFile();
            return f;
        }

        // ---------------------------------------------------------------------------
        private long CalculateVInfoOffset()
        {
            // Parses section 0 only to learn where it ends, then restores the position so the
            // table can go on being read; this parse is thrown away, and ReadSections parses
            // section 0 again.
            long originalPos = fFile.BaseStream.Position;

            _ = ReadSection(0, fSectionOffsets[0]);
            long vInfoPos = fFile.BaseStream.Position;

            fFile.BaseStream.Seek(originalPos, SeekOrigin.Begin);
            return vInfoPos;
        }

        //*****************************************************************************
        // exported methods and properties
        //*****************************************************************************
        // ---------------------------------------------------------------------------
        // creates the appropriate stream and reads it into the data portion.

        public bool Read()
        {
            bool result = true;
            try
            {
                // A missing file returns true with FSections still empty.
                if (File.Exists(fFileName))
                {
                    fFile = new TMEFile(fFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    ReadHeader();
                    ReadSectionOffsets();
                    ReadSections();
                }
                else
                    return result;
            }
            catch
            {
                // Any exception while opening or parsing, including InvalidDataException from the
                // size checks, shows an error dialog and returns false; sections assigned before
                // the failure stay in FSections.
                Melnotro.Controls.Wpf.MessageBox.ShowError($"Cannot open file {fFileName}", "Error");
                result = false;
            }

            return result;
        }

        // ---------------------------------------------------------------------------
        public TSection? FindSection
            (string targetSectionName
            ) // find section in file, using name found in Section 0, vs. using type
        {
            string sectionName;
            TSection result = null;

            if (FSections.Length == 0)
            {
                return null;
            }

            // An item's text is a section name and its FIndex a section number. The first matching
            // item decides, and an index outside FSections returns null instead of throwing.
            var section0 = FSections[0];

            for (int i = 0; i <= section0.Data.Count - 1; i++)
            {
                sectionName = section0.Data[i].AsString();

                if (StringUtils.SameText(targetSectionName, sectionName))
                {
                    int sectionIndex = section0.Data[i].FIndex;
                    if (sectionIndex >= 0 && sectionIndex < FSections.Length)
                    {
                        result = FSections[sectionIndex];
                    }
                    break;
                }
            }

            return result;
        }

        public string FileName
        {
            get => fFileName;
        }

        protected override void Dispose(bool disposing)
        {
            // Closes the file stream; a reader that never opened a file has nothing to release.
            if (disposing)
            {
                fFile?.Dispose();
                fFile = null;
            }
        }
    }

    // TDataItem ----------------------------------------------------------------
    public class TDataItem
    {
        /// <summary>
        /// Item index read from the file, not the item's position in the section's list.
        /// </summary>
        public int FIndex;

        /// <summary>
        /// Raw bytes; each As... method decodes them with BitConverter in the platform's byte order
        /// and throws if too few bytes are present.
        /// </summary>
        public byte[] FData = Array.Empty<byte>();

        // ---------------------------------------------------------------------------
        public string AsString()
        {
            string result = "";

            // Stops at the first zero byte and maps each byte to the char with the same code
            // (0–255), so multi-byte text is not decoded.
            for (int i = 0; i <= FData.Length - 1; i++)
            {
                if (FData[i] == 0)
                {
                    break;
                }
                else
                {
                    result += char.ToString((char) FData[i]);
                }
            }

            return result;
        }

        // ---------------------------------------------------------------------------
        public int AsInteger()
        {
            int result = BitConverter.ToInt32(FData, 0);
            return result;
        }

        // ---------------------------------------------------------------------------
        public double AsDouble()
        {
            double result = BitConverter.ToDouble(FData, 0);
            return result;
        }

        // ---------------------------------------------------------------------------
        public RT_PCB.TCoordPoint AsCoordPoint()
        {
            RT_PCB.TCoordPoint result;
            result = new RT_PCB.TCoordPoint();

            // x comes from bytes 0–3 and y from bytes 4–7.
            AsTwoIntegers(ref result.x , ref result.y);
            return result;
        }

        // ---------------------------------------------------------------------------
        public Basic.TCoordRect AsRect()
        {
            Basic.TCoordRect result;

            result = new Basic.TCoordRect();
            // Expects 16 bytes, as held by 128-bit items: first corner, then second corner, with
            // no reordering.
            result.Location1.X = BitConverter.ToInt32(FData, 0);
            result.Location1.Y = BitConverter.ToInt32(FData, 4);
            result.Location2.X = BitConverter.ToInt32(FData, 8);
            result.Location2.Y = BitConverter.ToInt32(FData, 12);
            return result;
        }

        // ---------------------------------------------------------------------------
        public void AsTwoIntegers(ref int integer1, ref int integer2)
        {
            integer1 = BitConverter.ToInt32(FData, 0);
            integer2 = BitConverter.ToInt32(FData, 4);
        }

        // ---------------------------------------------------------------------------
        public void AsThreeIntegers(ref int integer1, ref int integer2, ref int integer3)
        {
            integer1 = BitConverter.ToInt32(FData, 0);
            integer2 = BitConverter.ToInt32(FData, 4);
            integer3 = BitConverter.ToInt32(FData, 8);
        }

        // ---------------------------------------------------------------------------
        public void AsIntegerArray(out int[] intArray)
        {
            // The first int is the element count that ReadVariableSizeData left in place; element
            // i follows at 4·(i+1), so a count of 2 reads ints at offsets 4 and 8.
            int length = BitConverter.ToInt32(FData, 0);
            if (length < 0 || length > FData.Length / 4)
            {
                throw new InvalidDataException("Array length exceeds the data size.");
            }
            intArray = new int[length];

            for (int i = 0; i < intArray.Length; i++)
            {
                int memLocation = 4 * (i + 1);
                intArray[i] = BitConverter.ToInt32(FData, memLocation);
            }
        }

        // ---------------------------------------------------------------------------
        public void AsDoubleArray(out double[] doubleArray)
        {
            int length = BitConverter.ToInt32(FData, 0);
            // Same count-first layout as AsIntegerArray, with 8-byte elements.
            if (length < 0 || length > FData.Length / 8)
            {
                throw new InvalidDataException("Array length exceeds the data size.");
            }
            doubleArray = new double[length];

            for (int i = 0; i < doubleArray.Length; i++)
            {
                // The first double is at offset 4, right after the count. Each later double i is
                // at 4 + 8·i, so the second one is at 12.
                if (i == 0)
                {
                    int memLocation = 4 * (i + 1);
                    doubleArray[i] = BitConverter.ToDouble(FData, memLocation);
                }
                else
                {
                    int memLocation = 4 + 8 * i;
                    doubleArray[i] = BitConverter.ToDouble(FData, memLocation);
                }
            }
        }

        // --Main set of TMESection route routines.
        // ---------------------------------------------------------------------------

        public Path.TPath AsPath()
        {
            // Layout: an int count at offset 0, a type byte at 4 and a closed flag byte at 5. Path
            // types then have a hole size int at 8 with points from 12; shape types have points
            // from 8. The count is in 4-byte words.
            int pointCount = BitConverter.ToInt32(FData, 0);
            byte pathType = FData[4];
            bool isClosed;

            if (FData[5] != 0)
            {
                isClosed = true;
            }
            else
            {
                isClosed = false;
            }

            bool filled = (pathType & cPathFilledBitMask) != 0;
            bool hole = (pathType & cPathHoleBitMask) != 0;
            // Clearing both fill bits leaves the type code in the low six bits: 0x45 becomes 5, a
            // polyline path.
            pathType = (byte) (pathType & ~cPathFilledBitMask); // stripping out the 'DevelopedAs' mask.
            pointCount--; // pointCount read from file includes the header

            Path.TPathType pathTypeEnum = Path.TPathType.eMECirclePath;

            // Codes 1 and 2 force the path closed; any code outside 1–8 keeps the circle path
            // default and the closed flag from byte 5.
            switch (pathType)
            {
                case 1:
                    pathTypeEnum = Path.TPathType.eMECirclePath;
                    isClosed = true;
                    break;
                case 2:
                    pathTypeEnum = Path.TPathType.eMECircleShape;
                    isClosed = true;
                    break;
                case 3:
                    pathTypeEnum = Path.TPathType.eMERectPath;
                    break;
                case 4:
                    pathTypeEnum = Path.TPathType.eMERectShape;
                    break;
                case 5:
                    pathTypeEnum = Path.TPathType.eMEPolylinePath;
                    break;
                case 6:
                    pathTypeEnum = Path.TPathType.eMEPolylineShape;
                    break;
                case 7:
                    pathTypeEnum = Path.TPathType.eMEPolyArcPath;
                    break;
                case 8:
                    pathTypeEnum = Path.TPathType.eMEPolyArcShape;
                    break;
            }

            int holeSize = 0;
            int fileOffset;

            switch (pathTypeEnum)
            {
                case Path.TPathType.eMECirclePath:
                case Path.TPathType.eMERectPath:
                case Path.TPathType.eMEPolylinePath:
                case Path.TPathType.eMEPolyArcPath:
                    holeSize = BitConverter.ToInt32(FData, 8);
                    pointCount--; // pointCount read from file includes this
                    fileOffset = 12;
                    break;
                default:
                    fileOffset = 8;
                    break;
            }

            var result = new Path.TPath(pathTypeEnum, isClosed, holeSize, filled);
            result.IsHole = hole;

            int pointIndex = 0;
            // pointIndex counts words: circle and arc vertices take three (x, y, bulge), the
            // others two (x, y). Example: a polyline shape with count 5 has 4 words left, vertices
            // at offsets 8 and 16. A circle path with count 5 has 3 words left, one vertex at 12
            // with its bulge at 20.
            while (pointIndex < pointCount)
            {
                int anXPos = BitConverter.ToInt32(FData, fileOffset);
                int anYPos = BitConverter.ToInt32(FData, fileOffset + 4);
                int pointBulge = 0;

                if (pathTypeEnum is Path.TPathType.eMECirclePath or Path.TPathType.eMECircleShape ||
                    pathTypeEnum is Path.TPathType.eMEPolyArcPath or Path.TPathType.eMEPolyArcShape)
                {
                    pointBulge = BitConverter.ToInt32(FData, fileOffset + 8);
                    fileOffset += 12;
                    pointIndex += 3;
                }
                else
                {
                    fileOffset += 8;
                    pointIndex += 2;
                }

                result.AddVertex(anXPos, anYPos, pointBulge);
            }

            return result;
        }

        // ---------------------------------------------------------------------------
        public byte AsByte()
        {
            // Returns only the first byte; an empty FData throws IndexOutOfRangeException.
            return FData[0];
        }

        public TDataItem() : base()
        {
        }
    } // end TDataItem
} // end MEReader
