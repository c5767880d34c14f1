/*
 * Reads a PDB file into memory and writes its sections out as text. PdbReader opens the file,
 * skips a 10-byte header, reads a table of section offsets and parses each section with
 * PdbSection. Section 0 is a string table whose item indices give, by name, the position of every
 * other section; FindSection and Dump rely on it. PdbSection checks tags while reading a header,
 * one or more blocks of indexed items and an end tag, and stores each item's raw bytes, which
 * DataItem converts on request. PdbFile supplies the integer reads, peeks and 4-byte alignment the
 * parser depends on.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace PdbExtractor
{
    /// <summary>
    /// A FileStream with the small binary reads the parser needs; integers are decoded by
    /// BitConverter in the machine's byte order.
    /// </summary>
    public class PdbFile : FileStream
    {
        public PdbFile(string path, System.IO.FileMode mode, System.IO.FileAccess access) : base(path, mode, access)
        {

        }

        public short ReadInt16()
        {
            byte[] bytes00 = new byte[2];
            this.Read(bytes00, 0, 2);
            return BitConverter.ToInt16(bytes00, 0);
        }

        public int ReadInt32()
        {
            byte[] bytes00 = new byte[4];
            this.Read(bytes00, 0, 4);
            return BitConverter.ToInt32(bytes00, 0);
        }

        /// <summary>
        /// Moves forward to the next multiple of 4. Example: position 13 skips 3 bytes to reach 16,
        /// while position 16 stays put.
        /// </summary>
        public void AdvanceFilePointerToWordBoundary()
        {
            if (this.Position % 4 != 0)
            {
                this.Seek(4 - this.Position % 4, SeekOrigin.Current);
            }
        }

        /// <summary>
        /// Reads and then seeks back, so the position is unchanged; PdbSection.ReadFromFile uses
        /// this to test for another block without consuming it.
        /// </summary>
        public short PeekAtNextInt16()
        {
            short result = this.ReadInt16();
            this.Seek(-2, SeekOrigin.Current);
            return result;
        }

        public int PeekAtNextInt32()
        {
            int result = this.ReadInt32();
            this.Seek(-4, SeekOrigin.Current);
            return result;
        }


    }

    public class PdbReader
    {
        private PdbFile pdbFile;
        /// <summary>
        /// Holds the first 10 bytes of the file; reading them moves the position to the offset
        /// table.
        /// </summary>
        private byte[] header = new byte[10];
        /// <summary>
        /// One entry longer than the stored table, because entry 1 is computed rather than read; a
        /// zero entry means the section is absent.
        /// </summary>
        private long[] sectionsOffset = null;
        private PdbSection[] sections = null;

        public PdbReader()
        {
        }

        /// <summary>
        /// Order matters, because each step continues at the position the previous one left. Any
        /// exception is printed and then rethrown.
        /// </summary>
        public void ReadFromFile(string pathSource)
        {
            try
            {
                this.pdbFile = new PdbFile(pathSource, FileMode.Open, FileAccess.Read);
                ReadHeader();
                ReadSectionOffsets();
                ReadSections();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                throw;
            }
        }

        /// <summary>
        /// Builds one section per offset except the last entry, which is never read as a section
        /// start; absent offsets leave null slots. Section 0 is parsed again here after
        /// CalculateVInfoOffset has already parsed it once.
        /// </summary>
        private void ReadSections()
        {
            sections = new PdbSection[sectionsOffset.Length - 1];

            for (int i = 0; i < (sectionsOffset.Length - 1); i++)
            {
                sections[i] = ReadSection(i, sectionsOffset[i]);
            }
        }

        /// <summary>
        /// The Int16 is the table's length in bytes, so dividing by 4 gives the offset count.
        /// Example: 12 gives 3 and an array of 4, where entries 0, 2 and 3 come from the file and
        /// entry 1 is the end of section 0. Entry 0 must be read before entry 1 is computed.
        /// </summary>
        private void ReadSectionOffsets()
        {
            int nrOfOffsets = this.pdbFile.ReadInt16() / sizeof(int);
            sectionsOffset = new long[nrOfOffsets + 1];

            for (int i = 0; i <= nrOfOffsets; i++)
            {
                if (i == 1) // section with virtual reference/address-like data
                {
                    sectionsOffset[i] = CalculateVInfoOffset();
                }
                else
                {
                    sectionsOffset[i] = this.pdbFile.ReadInt32();
                }
            }
        }

        /// <summary>
        /// Calc size (offset to next section) cause the info is not stored in file
        /// </summary>
        /// <returns></returns>
        private long CalculateVInfoOffset()
        {
            if (sectionsOffset[0] == 0)
            {
                throw new System.InvalidOperationException("sectionsOffset[0] == 0");
            }

            // The offset table is only partly read at this point, so the position is saved and
            // restored around parsing section 0, letting ReadSectionOffsets continue with entry 2.
            long curPos = this.pdbFile.Position;

            // Read first section --> position is at its end afterwards
            PdbSection section = ReadSection(0, sectionsOffset[0]);
            long ret = this.pdbFile.Position;

            // ... so let's go back manually
            this.pdbFile.Seek(curPos, SeekOrigin.Begin);

            return ret;
        }

        /// <summary>
        /// Seeks to the absolute offset and parses from there; an offset of 0 gives null without
        /// touching the file.
        /// </summary>
        private PdbSection ReadSection(int sectionNumber, long sectionOffset)
        {
            if (sectionOffset == 0)
            {
                return null;
            }

            this.pdbFile.Seek(sectionOffset, SeekOrigin.Begin);

            PdbSection section = new PdbSection(this.pdbFile, sectionNumber);
            section.ReadFromFile();
            return section;
        }

        /// <summary>
        /// Writes one text file per name in section 0 into a folder named DMP in pathNew's parent
        /// directory; pathNew itself only selects that folder. The folder is first deleted with all
        /// its contents and then recreated. Each line has the form "index: value", formatted by the
        /// section's type.
        /// </summary>
        public void Dump(string pathNew)
        {
            // prepare data
            if(string.IsNullOrEmpty(pathNew))
            {
                return;
            }

            // Example: for pathNew out/a.txt the folder is out/DMP.
            string dmpPath = Path.Combine(Directory.GetParent(pathNew).FullName, "DMP");

            PdbSection nameToIndexSection = this.sections[0];
            if (nameToIndexSection == null || nameToIndexSection.SectionType != PdbSection.TAG_STRING_DATA)
            {
                throw new System.InvalidOperationException("nameToIndexSection.SectionType != PdbSection.TAG_STRING_DATA");
            }

            if(Directory.Exists(dmpPath))
            {
                Directory.Delete(dmpPath, true);
            }

            Directory.CreateDirectory(dmpPath);

            foreach (KeyValuePair<int, PdbSection.DataItem> pair in nameToIndexSection.Data)
            {
                string name = pair.Value.AsString();

                PdbSection thisSection = this.FindSection(name);

                // The file is created before the check, so a name whose section is missing or
                // empty still gets an empty file.
                using (StreamWriter rw = new StreamWriter(GetDumpFilePath(dmpPath, name)))
                {
                    if (thisSection == null || thisSection.Data == null)
                    {
                        continue;
                    }
                    foreach (KeyValuePair<int, PdbSection.DataItem> thisSectionData in thisSection.Data)
                    {
                        string line = thisSectionData.Key + ": ";
                        var dataPart = thisSectionData.Value;
                        switch (thisSection.SectionType)
                        {
                            case PdbSection.TAG_32BIT_DATA:
                                line += dataPart.AsInteger();
                                break;
                            // 64-bit items are shown twice: as two 32-bit integers, and as one
                            // double built from the same 8 bytes.
                            case PdbSection.TAG_64BIT_DATA:
                                {
                                    var t = dataPart.AsTwoIntegers();
                                    var t2 = dataPart.AsDouble();
                                    line += t[0] + "," + t[1] + "||" + t2;
                                }
                                break;
                            case PdbSection.TAG_96BIT_DATA:
                                {
                                    var t = dataPart.AsThreeIntegers();
                                    line += t[0] + "," + t[1] + "," + t[2];
                                }
                                break;
                            case PdbSection.TAG_128BIT_DATA:
                                {
                                    var t = dataPart.AsFourIntegers();
                                    line += t[0] + "," + t[1] + "," + t[2] + "," + t[3];
                                }
                                break;
                            case PdbSection.TAG_STRING_DATA:
                                line += dataPart.AsString();
                                break;
                            // Tables include the leading count word and end with a trailing comma,
                            // for example "3,10,11,12,".
                            case PdbSection.TAG_VARIABLE_SIZE_4BYTE_DATA:
                                {
                                    var t = dataPart.AsInt32Table();
                                    for (int i = 0; i < t.Length; ++i)
                                    {
                                        var t2 = t[i];
                                        line += t2 + ",";
                                    }
                                }
                                break;
                            case PdbSection.TAG_VARIABLE_SIZE_8BYTE_DATA:
                                {
                                    var t = dataPart.AsInt64Table();
                                    for (int i = 0; i < t.Length; ++i)
                                    {
                                        var t2 = t[i];
                                        line += t2 + ",";
                                    }
                                }
                                break;
                            default:
                                throw new System.InvalidOperationException("dataStartId wrong");
                        }
                        rw.WriteLine(line);
                    }
                }
            }
        }

        /// <summary>
        /// Resolves name + ".txt" inside the folder and throws if the full path falls outside it,
        /// as a name with ".." segments or a rooted path would. The trailing separator on basePath
        /// stops a sibling folder such as DMP2 from passing the prefix test.
        /// </summary>
        private static string GetDumpFilePath(string dmpPath, string name)
        {
            string basePath = Path.GetFullPath(dmpPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string filePath = Path.GetFullPath(Path.Combine(basePath, name + ".txt"));
            if (!filePath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new System.InvalidOperationException("section name points outside dump folder");
            }

            return filePath;
        }

        /// <summary>
        /// Searches section 0 case-insensitively and returns the section at the matching item's
        /// index, so an item index doubles as a section number. The first match wins, and an
        /// unknown name gives null. Throws if section 0 is absent or is not a string section.
        /// </summary>
        public PdbSection FindSection(string sectionName)
        {
            PdbSection nameToIndexSection = this.sections[0];
            if (nameToIndexSection == null || nameToIndexSection.SectionType != PdbSection.TAG_STRING_DATA)
            {
                throw new System.InvalidOperationException("nameToIndexSection.SectionType != PdbSection.TAG_STRING_DATA");
            }

            foreach (KeyValuePair<int, PdbSection.DataItem> pair in nameToIndexSection.Data)
            {
                string name = pair.Value.AsString();

                if (sectionName.Equals(name, StringComparison.OrdinalIgnoreCase))
                {
                    return this.sections[pair.Value.Index];
                }
            }

            return null;
        }

        private void ReadHeader()
        {
            this.pdbFile.Read(this.header, 0, this.header.Length);
        }
    }

    /// <summary>
    /// One parsed section: a 24-byte header, blocks of indexed items, then an end tag. SectionType
    /// decides how every item's bytes are read, and items keep their raw bytes keyed by index.
    /// </summary>
    public class PdbSection
    {
        public const short TAG_SECTION_START = (short)0x1001;
        public const short TAG_SECTION_END = (short)0x2001;
        public const short TAG_DESGIN_DATA_START_ONE_WORD = (short)0x3001;
        public const short TAG_DESGIN_DATA_START_TWO_WORD = (short)0x3005;
        public const short TAG_DESIGN_DATA_HEADER_START = (short)0x4001;

        /// <summary>
        /// Item-type tags from the section header: fixed 4, 8, 12 or 16 bytes, length-prefixed
        /// strings, and count-prefixed tables of 4- or 8-byte elements.
        /// </summary>
        public const short TAG_32BIT_DATA = (short)0x0141;
        public const short TAG_64BIT_DATA = (short)0x0142;
        public const short TAG_96BIT_DATA = (short)0x0143;
        public const short TAG_128BIT_DATA = (short)0x0144;
        public const short TAG_STRING_DATA = (short)0x0211;
        public const short TAG_VARIABLE_SIZE_4BYTE_DATA = (short)0x0241;
        public const short TAG_VARIABLE_SIZE_8BYTE_DATA = (short)0x0281;

        private readonly PdbFile mgcFile;
        public int SectionNumber { get; }
        public string SectionName { get; set; }
        /// <summary>
        /// Set from the header; it picks the reader for every item in ReadSectionDataItems and the
        /// output format in Dump.
        /// </summary>
        public int SectionType { get; private set; }
        public int DataCount { get; private set; }

        /// <summary>
        /// An item's index and raw bytes; each conversion checks the byte length it needs and
        /// throws otherwise.
        /// </summary>
        public struct DataItem
        {
            public int Index;
            public byte[] Data;
            public string AsString()
            {
                if (this.Data == null || this.Data.Length == 0)
                {
                    return string.Empty;
                }

                // Decoded as UTF-8 with every NUL removed, so padding or a terminator inside the
                // stored length does not appear in the text.
                return System.Text.Encoding.UTF8.GetString(Data, 0, Data.Length).Replace("\0", "");
            }

            public int AsInteger()
            {
                if (this.Data == null || this.Data.Length != 4)
                {
                    throw new System.InvalidOperationException("Can't convert to Int");
                }

                return BitConverter.ToInt32(Data, 0);
            }

            public int[] AsTwoIntegers()
            {
                if (this.Data == null || this.Data.Length != 8)
                {
                    throw new System.InvalidOperationException("Can't convert to Int");
                }

                return new[] { BitConverter.ToInt32(Data, 0), BitConverter.ToInt32(Data, 4) };
            }

            public int[] AsThreeIntegers()
            {
                if (this.Data == null || this.Data.Length != 12)
                {
                    throw new System.InvalidOperationException("Can't convert to Int");
                }

                return new[] { BitConverter.ToInt32(Data, 0), BitConverter.ToInt32(Data, 4), BitConverter.ToInt32(Data, 8) };
            }

            public int[] AsFourIntegers()
            {
                if (this.Data == null || this.Data.Length != 16)
                {
                    throw new System.InvalidOperationException("Can't convert to Int");
                }

                return new[] { BitConverter.ToInt32(Data, 0), BitConverter.ToInt32(Data, 4), BitConverter.ToInt32(Data, 8), BitConverter.ToInt32(Data, 12) };
            }

            /// <summary>
            /// Accepts any length that is a multiple of 4; for a variable-size item the first
            /// element is the count word.
            /// </summary>
            public int[] AsInt32Table()
            {
                if (this.Data == null || this.Data.Length % 4 != 0)
                {
                    throw new System.InvalidOperationException("Can't convert to Int");
                }

                int length = this.Data.Length / 4;
                int[] result = new int[length];
                for (int i = 0; i < length; i++)
                {
                    result[i] = BitConverter.ToInt32(Data, i * 4);
                }

                return result;
            }

            public long[] AsInt64Table()
            {
                if (this.Data == null || this.Data.Length % 8 != 0)
                {
                    throw new System.InvalidOperationException("Can't convert to Int");
                }

                int length = this.Data.Length / 8;
                long[] result = new long[length];
                for (int i = 0; i < length; i++)
                {
                    result[i] = BitConverter.ToInt64(Data, i * 8);
                }

                return result;
            }

            public double AsDouble()
            {
                if (this.Data == null || this.Data.Length != 8)
                {
                    throw new System.InvalidOperationException("Can't convert to Int");
                }

                return BitConverter.ToDouble(Data, 0);
            }
        }
        public Dictionary<int, DataItem> Data { get; }


        public PdbSection(PdbFile file, int sectionNumber)
        {
            this.mgcFile = file;
            this.SectionNumber = sectionNumber;

            this.Data = new Dictionary<int, DataItem>();
        }

        /// <summary>
        /// Reads the header, then reads blocks for as long as the next Int16 is the block tag. The
        /// end tag is read as a 32-bit value, so on a little-endian machine it matches only when
        /// the two bytes after the tag are zero; any other value throws.
        /// </summary>
        public void ReadFromFile()
        {
            ReadHeader();

            while (this.mgcFile.PeekAtNextInt16() == TAG_DESIGN_DATA_HEADER_START)
            {
                short startId = this.mgcFile.ReadInt16();
                if (startId != TAG_DESIGN_DATA_HEADER_START)
                {
                    throw new System.InvalidOperationException("startId != TAG_DESIGN_DATA_HEADER_START");
                }

                ReadSectionDataItems();
            }

            int sectionEndId = this.mgcFile.ReadInt32();
            if (sectionEndId != TAG_SECTION_END)
            {
                throw new System.InvalidOperationException("sectionEndId != TAG_SECTION_END");
            }
        }

        /// <summary>
        /// Block layout after the block tag: an index range, then a start tag followed by one or
        /// two extra words that are skipped, then one item per index. Example: first 5 and last 7
        /// read three items indexed 5, 6 and 7. An index already read in an earlier block throws.
        /// </summary>
        private void ReadSectionDataItems()
        {
            int firstIdx;
            int lastIdx;
            ReadDataItemIndices(out firstIdx, out lastIdx);

            short dataStartId = this.mgcFile.ReadInt16();
            if (dataStartId == TAG_DESGIN_DATA_START_ONE_WORD)
            {
                this.mgcFile.ReadInt16();
            }
            else if (dataStartId == TAG_DESGIN_DATA_START_TWO_WORD)
            {
                this.mgcFile.ReadInt16();
                this.mgcFile.ReadInt32();
            }
            else
            {
                throw new System.InvalidOperationException("dataStartId wrong");
            }

            int dataCount = lastIdx - firstIdx + 1;
            for (int i = 0; i < dataCount; ++i)
            {
                DataItem thisData = new DataItem();
                thisData.Index = i + firstIdx;

                switch (this.SectionType)
                {
                    case TAG_32BIT_DATA:
                        thisData.Data = this.ReadFixedSizeByteData(4);
                        break;
                    case TAG_64BIT_DATA:
                        thisData.Data = this.ReadFixedSizeByteData(8);
                        break;
                    case TAG_96BIT_DATA:
                        thisData.Data = this.ReadFixedSizeByteData(12);
                        break;
                    case TAG_128BIT_DATA:
                        thisData.Data = this.ReadFixedSizeByteData(16);
                        break;
                    case TAG_STRING_DATA:
                        thisData.Data = this.ReadStringData();
                        break;
                    case TAG_VARIABLE_SIZE_4BYTE_DATA:
                        thisData.Data = this.ReadVariableSizeData(4);
                        break;
                    case TAG_VARIABLE_SIZE_8BYTE_DATA:
                        thisData.Data = this.ReadVariableSizeData(8);
                        break;
                    default:
                        throw new System.InvalidOperationException("dataStartId wrong");
                }

                if (this.Data.ContainsKey(thisData.Index))
                {
                    throw new System.InvalidOperationException("dataStartId wrong");
                }

                this.Data[thisData.Index] = thisData;
            }
        }

        private byte[] ReadFixedSizeByteData(int dataSize)
        {
            byte[] result = new byte[dataSize];
            this.mgcFile.Read(result, 0, dataSize);
            return result;
        }

        /// <summary>
        /// A 4-byte length, then that many bytes, then padding to the next multiple of 4. Example:
        /// length 5 read from position 100 ends at 109 and is moved on to 112.
        /// </summary>
        private byte[] ReadStringData()
        {
            int len = this.mgcFile.ReadInt32();
            byte[] result = new byte[len];
            this.mgcFile.Read(result, 0, len);
            this.mgcFile.AdvanceFilePointerToWordBoundary();
            return result;
        }

        /// <summary>
        /// Peeks the element count so that it stays in the returned bytes, then reads the count
        /// word plus count × dataSize bytes. Example: count 3 with 4-byte elements reads 16 bytes.
        /// Throws on a short read or when the data would not end on a 4-byte boundary, which keeps
        /// the next block aligned.
        /// </summary>
        private byte[] ReadVariableSizeData(int dataSize)
        {
            int byteLength = this.mgcFile.PeekAtNextInt32() * dataSize;

            if ((byteLength % 4) != 0)
            {
                throw new System.InvalidOperationException("dataLen wrong");
            }
            int readLength = 4 + byteLength;

            var result = new byte[readLength];
            int test = this.mgcFile.Read(result, 0, readLength);
            if (test != readLength)
            {
                throw new System.InvalidOperationException("dataLen wrong");
            }
            if (this.mgcFile.Position % 4 != 0)
            {
                throw new System.InvalidOperationException("dataLen wrong");
            }

            return result;
        }

        /// <summary>
        /// A 2-byte size says whether one index (4 bytes) or a first and last index (8 bytes)
        /// follows; a single index is used as both ends, and any other size throws.
        /// </summary>
        private void ReadDataItemIndices(out int firstIndex, out int lastIndex)
        {
            short remainingBytes = this.mgcFile.ReadInt16();
            switch (remainingBytes)
            {
                case 4:
                    {
                        firstIndex = this.mgcFile.ReadInt32();
                        lastIndex = firstIndex;
                    }
                    break;
                case 8:
                    {
                        firstIndex = this.mgcFile.ReadInt32();
                        lastIndex = this.mgcFile.ReadInt32();
                    }
                    break;
                default:
                    throw new System.InvalidOperationException("(remainingBytes != 4) && (remainingBytes != 8)");
            }

        }

        /// <summary>
        /// Fields in file order, 24 bytes in all; RemaingBytes counts the 20 bytes that follow the
        /// first two fields.
        /// </summary>
        private struct TSectionHeader
        {
            public short SectionStart;
            public short RemaingBytes;
            public int DataCount;
            public int Timestamp;
            public int Null1;
            public int SectionType;
            public int Null2;

            public TSectionHeader(PdbFile mgcFile)
            {
                this.SectionStart = mgcFile.ReadInt16();
                this.RemaingBytes = mgcFile.ReadInt16();
                this.DataCount = mgcFile.ReadInt32();
                this.Timestamp = mgcFile.ReadInt32();
                this.Null1 = mgcFile.ReadInt32();
                this.SectionType = mgcFile.ReadInt32();
                this.Null2 = mgcFile.ReadInt32();
            }
        }

        /// <summary>
        /// Checks the start tag and that 0x14 (20) bytes follow the first four, matching the five
        /// 32-bit fields; only the type and the count are kept.
        /// </summary>
        private void ReadHeader()
        {
            TSectionHeader header = new TSectionHeader(this.mgcFile);
            if (header.SectionStart != TAG_SECTION_START)
            {
                throw new System.InvalidOperationException("header.SectionStart != TAG_SECTION_START");
            }
            if (header.RemaingBytes != 0x14)
            {
                throw new System.InvalidOperationException("header.RemaingBytes != 0x14");
            }

            this.SectionType = header.SectionType;
            this.DataCount = header.DataCount;
        }
    }
}
