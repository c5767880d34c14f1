/*
 * Converts schematic values to and from a named-field stream of fixed-width binary fields, and
 * leaves the storage itself to derived classes through the abstract ReadData, WriteData and
 * stream-navigation members. Each Export_ method maps a domain value onto one or more protected
 * Write helpers; the values include enums, coordinates, font ids, error sets, strings and
 * compressed blobs. The matching Import_ method reads those fields back, so both sides must agree
 * on field names, suffixes such as _Len, _Frac and _Frac1, and order. Every fixed-width write or
 * read checks the returned byte count through Assert, which throws ApplicationException on a
 * mismatch, while the AsciiOnly helpers do nothing here and yield zero, false, null or the passed
 * default. A separate name-to-value parameter table, filled first-wins and kept in insertion
 * order, backs GetParameter, Import_Coord_WithDefault and the ASCII double methods, and can be
 * emitted as bytes or as a ParamList.
 */
using Ionic.Zlib;
using Melnotro.Sch.DataModel.FontManager;
using Melnotro.Sch.DataModel.Serialization.Types;
using static DXP.Utils;
using RT_SchDataModel;
using RT_Workspace;
using Rt_Schematic;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace Melnotro.Sch.DataModel.Serialization 
{

    /// <summary>
    /// Abstract base: a derived class supplies the byte transport and stream navigation, and this
    /// class turns typed schematic values into named fields on top of them.
    /// </summary>
    public abstract class SchDataSerializer : ISchDataSerializer
    { 
        /// <summary>
        /// Sentinel that ReadStringWithDefault returns to Import_ErrorKindSet_WithDefault when the
        /// read fails, so a failed read can be told apart from a stored string; a stored value
        /// equal to this text is treated the same way.
        /// </summary>
        private const string InvalidString = "?Invalid string?";
        /// <summary>
        /// Initial capacity of the parameters dictionary; it only presizes the table and does not
        /// limit how many entries it can hold.
        /// </summary>
        private const int Capacity = 51;

        /// <summary>
        /// Parameter values keyed by name; SetParameter never overwrites a key that is already
        /// present.
        /// </summary>
        private readonly Dictionary<string, string> parameters;
        /// <summary>
        /// Keys in the order SetParameter first added them; it is passed with parameters to
        /// ParamList, and SetParameter and ClearParameters change both collections together so they
        /// stay in step.
        /// </summary>
        private readonly List<string> parametersOrder;
        /// <summary>
        /// Bounds of TLineStyle, used by Import_LineStyle to replace stored bytes above the maximum
        /// with the minimum.
        /// </summary>
        private readonly EnumMinMaxHelper lineStyleEnumHelper;
        /// <summary>
        /// Upper bound of TPinElectrical, used by Import_PinElectrical to replace stored bytes
        /// above it.
        /// </summary>
        private readonly EnumMaxHelper pinElectricalEnumHelper;
        /// <summary>
        /// breakLongLines and isBoc are only stored and returned by their Set and Get methods in
        /// this class.
        /// </summary>
        private bool breakLongLines;
        private bool isBoc;
        /// <summary>
        /// When true, GetParameter passes every found value through StrUtils.ProcessMBCSString, as
        /// if each call had passed mbcs = 1.
        /// </summary>
        private bool useMBCS;
        /// <summary>
        /// Single reusable buffer for ReadBinary output, created on first use and emptied by
        /// GetStreamToDecompress before each later use.
        /// </summary>
        private MemoryStream streamToDecompress;
        /// <summary>
        /// Translator handed to GetFontIDInTranslator on every font id import; it starts as the
        /// font manager's FontIdInTranslator and can be replaced through SetFontIdTranlator.
        /// </summary>
        private FontIdTranslator fontIdTranslator;
        /// <summary>
        /// Identifier kept for callers through SetFileId and GetFileId; nothing else in this class
        /// reads it.
        /// </summary>
        private TObjectId fileId;
 
        #region Initialisation 

        /// <summary>
        /// Navigation and query members supplied by the concrete storage; this class calls none of
        /// them itself.
        /// </summary>
        public abstract int Position();
        public abstract void Seek(int argPosition); 
        public abstract int Size();
        public abstract bool HasValue(string argName);
        public abstract TSerializerType GetSerializerType();

        /// <summary>
        /// Byte transport for every fixed-width helper: each overload returns the number of bytes
        /// moved, and the callers compare that number with the expected size through Assert.
        /// </summary>
        protected abstract int WriteData(byte[] buffer, long size, string name);
        protected abstract int WriteData(byte data, string name);
        /// <summary>
        /// Read counterparts; the out buffer must hold at least the requested count, because the
        /// BitConverter calls decode from offset 0.
        /// </summary>
        protected abstract int ReadData(out byte[] buffer, long size, string name);
        protected abstract int ReadData(out byte data, string name);

        /// <summary>
        /// Stream lifecycle members for the derived storage; this class does not call them, so
        /// ordering them around the Export and Import calls is left to the caller and the derived
        /// class.
        /// </summary>
        public abstract void StartStream(string argSection, string argName);
        public abstract bool StreamExists(string argSection, string argName);

        public abstract void EndStream();
        public abstract void FindCloseStream();
        public abstract bool FindFirstStream(string argName);
        public abstract bool FindNextStream(); 

        #endregion 

        public SchDataSerializer()
        {
            // Parameter names are compared with FastOrdinalIgnoreCaseComparer rather than the
            // default string equality.
            parameters = new Dictionary<string, string>(Capacity, new FastOrdinalIgnoreCaseComparer());
            parametersOrder = new List<string>();
            lineStyleEnumHelper = new EnumMinMaxHelper(typeof(Rt_Schematic.TLineStyle));
            pinElectricalEnumHelper = new EnumMaxHelper(typeof(RT_Workspace.TPinElectrical));
            // Default input translator, taken from the shared SchDataFontManager instance when the
            // object is constructed; the field keeps that reference until SetFontIdTranlator
            // replaces it.
            fontIdTranslator = SchDataFontManager.Instance.FontIdInTranslator;
        }

        #region Dynamic Data Format Methods 
 
        /// <summary>
        /// Every WriteX helper writes through WriteData and asserts the returned count, so a short
        /// write becomes an ApplicationException rather than a truncated field.
        /// </summary>
        protected virtual void WriteByte(byte data, string name)
        {
            Assert(WriteData(data, name) == 1);
        } 

        /// <summary>
        /// The value is always written here, exactly as WriteByte writes it.
        /// </summary>
        protected virtual void WriteByteWithDefault(byte data, string name)
        { 
            WriteByte(data, name);
        }

        /// <summary>
        /// ASCII-only writes are empty in this class, so Export_ASCIIOnly* calls produce no binary
        /// field unless a derived class overrides them.
        /// </summary>
        protected virtual void WriteByteAsciiOnly(byte data, string name)
        {
        }

        /// <summary>
        /// Convert.ToByte maps true to 1 and false to 0, which gives a one-byte field.
        /// </summary>
        protected virtual void WriteBool(bool value, string name)
        {
            Assert(WriteData(Convert.ToByte(value), name) == 1);
        }

        /// <summary>
        /// Writes the same single byte as WriteBool; no comparison with a default happens here.
        /// </summary>
        protected virtual void WriteBoolWithDefault(bool value, string name)
        {
            Assert(WriteData(Convert.ToByte(value), name) == 1);
        }

        protected virtual void WriteBoolASCIIOnly(bool value, string name)
        {
        }

        protected virtual void WriteBoolWithDefaultASCIIOnly(bool value, string name)
        {
        }


        protected virtual void WriteShort(short value, string name)
        {
            // BitConverter uses the machine's byte order, which is little-endian on the usual x86
            // and ARM targets; ReadShort decodes the field with the same converter, so the two
            // stay symmetric on one platform.
            Assert(WriteData(BitConverter.GetBytes(value), 2, name) == 2);
        }

        protected virtual void WriteShortAsciiOnly(short value, string name)
        {
        }

        protected virtual void WriteInt(int value, string name)
        {
            // Four bytes in BitConverter order; ReadInt reverses the conversion.
            Assert(WriteData(BitConverter.GetBytes(value), 4, name) == 4);
        }

        protected virtual void WriteUInt(uint value, string name)
        {
            // Same four-byte layout as WriteInt but unsigned; Export_Color writes colours through
            // it.
            Assert(WriteData(BitConverter.GetBytes(value), 4, name) == 4);
        }

        protected virtual void WriteIntAsciiOnly(int value, string name)
        {
        }

        protected virtual void WriteFloat(float value, string name)
        {
            Assert(WriteData(BitConverter.GetBytes(value), 4, name) == 4);
        }

        protected virtual void WritePascalReal(double value, string name)
        {
            // Real48.ToPascalBytes yields a six-byte Pascal real; in this class only Export_Angle
            // calls it, and ReadPascalReal reverses it.
            Assert(WriteData(Real48.ToPascalBytes(value), 6, name) == 6);
        }

        protected virtual void WriteDouble(double value, string name)
        {
            Assert(WriteData(BitConverter.GetBytes(value), 8, name) == 8);
        }

        protected virtual void WriteLong(long value, string name)
        {
            Assert(WriteData(BitConverter.GetBytes(value), 8, name) == 8);
        }
 
        /// <summary>
        /// Writes a short _Len field holding the character count, then the ASCII bytes followed by
        /// a NUL terminator.
        /// </summary>
        protected virtual void WriteText(string data, string name) 
        {
            // Null and empty both produce a zero length and a lone terminator byte, so ReadText
            // gets length 0, reads one byte and returns an empty string.
            if (string.IsNullOrEmpty(data))
            {
                short zeroValue = 0;
                byte emptyByte = Convert.ToByte('\0');
                WriteShort(zeroValue, name + "_Len");
                Assert(WriteData(emptyByte, name) == 1);
                return;
            }

            // The NUL is appended before encoding so that the buffer carries its own terminator,
            // and Encoding.ASCII turns any character above 127 into '?'. Example: "AB" gives bytes
            // 41 42 00, a _Len of 2 and three data bytes.
            byte[] b = Encoding.ASCII.GetBytes(data + "\0");
            // The length written excludes the terminator; Convert.ToInt16 throws OverflowException
            // when the text is longer than 32767 bytes.
            WriteShort(Convert.ToInt16(b.Length - 1), name + "_Len");
            Assert(WriteData(b, b.Length, name) == b.Length);
        }

        /// <summary>
        /// Length-prefixed string: one _Len byte, then the bytes produced by EncodingDefault, with
        /// no terminator.
        /// </summary>
        protected virtual void WriteString(string data, string name)
        {
            // Null becomes empty, which writes a zero length byte and an empty data field.
            string value = data ?? string.Empty;
            byte[] buffer = EncodingDefault.GetBytes(value);
            // A single length byte caps the encoded string at 255 bytes, and Convert.ToByte throws
            // OverflowException beyond that. The count is in encoded bytes, not in characters.
            WriteByte(Convert.ToByte(buffer.Length), name + "_Len");
            Assert(WriteData(buffer, buffer.Length, name) == buffer.Length);
        }

        protected virtual void WriteStringAsciiOnly(string data, string name)
        {
        }

        /// <summary>
        /// Stores a zlib-compressed copy of data as an integer _Len field followed by the
        /// compressed bytes.
        /// </summary>
        protected virtual void WriteBinary(byte[] data, string name)
        {
            // The compressed image is built in memory first, because its length must be written
            // ahead of the data.
            using (var original = new MemoryStream())
            {
                using (var input = new MemoryStream(data))
                {
                    // Disposing the ZlibStream flushes the final compressed block, so the bytes
                    // are taken only after this using block ends.
                    using (var compressor = new ZlibStream(original, CompressionMode.Compress))
                    {
                        input.CopyTo(compressor);
                    }
                    // zData is the complete zlib stream, including its header and checksum.
                    byte[] zData = original.ToArray();
                    int count = Convert.ToInt32(zData.Length);
                    // The compressed length goes in its own _Len field, which ReadBinary reads
                    // first to learn how many bytes to take.
                    WriteInt(count, name + "_Len");
                    WriteData(zData.ToArray(), count, name);
                }
            }
        }

        #endregion

        #region Fixed Data Format Methods
        /// <summary>
        /// Each ReadX helper asserts that ReadData returned exactly the field width, so a missing
        /// or short field becomes an ApplicationException.
        /// </summary>
        protected virtual void ReadByte(out byte data, string name)
        {
            Assert(ReadData(out data, name) == 1);
        }

        /// <summary>
        /// defaultValue is not consulted here; the byte is read exactly as ReadByte reads it.
        /// </summary>
        protected virtual void ReadByteWithDefault(out byte data, string name, byte defaultValue)
        {
            ReadByte(out data, name);
        }

        /// <summary>
        /// ASCII-only reads return fixed values here without touching the stream: zero, false, null
        /// or the supplied default.
        /// </summary>
        protected virtual void ReadByteAsciiOnly(out byte data, string name)
        {
            data = 0;
        }

        protected virtual void ReadBool(out bool value, string name)
        {
            byte temp;
            Assert(ReadData(out temp, name) == 1);
            // Any nonzero byte reads as true.
            value = Convert.ToBoolean(temp);
        }

        /// <summary>
        /// Reads like ReadBool; defaultValue is not used in this class.
        /// </summary>
        protected virtual void ReadBoolWithDefault(out bool value, string name, bool defaultValue)
        {
            ReadBool(out value, name);
        }

        protected virtual void ReadBoolAsciiOnly(out bool value, string name)
        {
            value = false;
        }

        protected virtual void ReadBoolWithDefaultAsciiOnly(out bool value, string name, bool defaultValue)
        {
            // Returns the caller's default unchanged, so Import_ASCIIOnlyBoolean_WithDefault
            // yields argDefault in this class.
            value = defaultValue;
        }

        /// <summary>
        /// Returns true whenever it returns at all, because a failed assert throws; Import_FontID's
        /// false branch is reached only if an override returns false.
        /// </summary>
        protected virtual bool ReadShort(out short value, string name)
        {
            byte[] temp;
            Assert(ReadData(out temp, 2, name) == 2);
            value = BitConverter.ToInt16(temp, 0);
            return true;
        }

        protected virtual void ReadShortAsciiOnly(out short value, string name)
        {
            value = 0;
        }

        protected virtual void ReadInt(out int value, string name)
        {
            byte[] temp;
            Assert(ReadData(out temp, 4, name) == 4);
            value = BitConverter.ToInt32(temp, 0);
        }

        /// <summary>
        /// defaultValue is accepted for Import_ColorWithDefaultValue but not used here; the four
        /// bytes are always read.
        /// </summary>
        protected virtual void ReadUInt(out uint value, string name, uint defaultValue = 0)
        {
            byte[] temp;
            Assert(ReadData(out temp, 4, name) == 4);
            value = BitConverter.ToUInt32(temp, 0);
        }

        protected virtual void ReadIntAsciiOnly(out int value, string name)
        {
            value = 0;
        }

        protected virtual void ReadUIntAsciiOnly(out uint value, string name)
        {
            value = 0;
        }

        protected virtual void ReadFloat(out float value, string name)
        {
            byte[] data;
            Assert(ReadData(out data, 4, name) == 4);
            value = BitConverter.ToSingle(data, 0);
        }

        /// <summary>
        /// Six-byte Pascal real decoded by Real48.FromPascalBytes, the inverse of WritePascalReal.
        /// </summary>
        protected virtual void ReadPascalReal(out double value, string name)
        {
            byte[] data;
            Assert(ReadData(out data, 6, name) == 6);
            value = Real48.FromPascalBytes(data);
        }

        protected virtual void ReadDouble(out double value, string name)
        {
            byte[] data;
            Assert(ReadData(out data, 8, name) == 8);
            value = BitConverter.ToDouble(data, 0);
        }

        protected virtual void ReadLong(out long value, string name)
        {
            byte[] data;
            Assert(ReadData(out data, 8, name) == 8);
            value = BitConverter.ToInt64(data, 0);
        }

        /// <summary>
        /// Mirrors WriteText: the stored length excludes the terminator, so one is added to read
        /// the NUL as well, and the NUL is dropped when decoding.
        /// </summary>
        protected virtual void ReadText(out string data, string name)
        {
            short size;
            ReadShort(out size, name + "_Len");
            // Example: a stored length of 2 reads the three bytes 41 42 00 and decodes the first
            // two as "AB".
            size++;
            byte[] temp;
            Assert(ReadData(out temp, size, name) == size);
            data = Encoding.ASCII.GetString(temp, 0, size - 1);
        }

        /// <summary>
        /// Mirrors WriteString: one length byte, then that many bytes decoded with EncodingDefault;
        /// a zero length gives an empty string.
        /// </summary>
        protected virtual void ReadString(out string data, string name)
        {
            byte size;
            ReadByte(out size, name + "_Len");
            byte[] buffer;
            Assert(ReadData(out buffer, size, name) == size);
            data = EncodingDefault.GetString(buffer);
        }

        protected virtual void ReadStringAsciiOnly(out string data, string name)
        {
            data = null;
        }

        /// <summary>
        /// Any exception from ReadString, a failed Assert included, is caught and defaultValue is
        /// returned instead.
        /// </summary>
        protected virtual void ReadStringWithDefault(out string data, string name, string defaultValue)
        {
            try
            {
                ReadString(out data, name);
            }
            catch
            {
                data = defaultValue;
            }
        }

        /// <summary>
        /// Reverses WriteBinary: the _Len integer gives the compressed size, then the zlib data is
        /// inflated into the shared buffer from GetStreamToDecompress.
        /// </summary>
        protected virtual void ReadBinary(out byte[] data, string name)
        {
            int count;
            ReadInt(out count, name + "_Len");
            byte[] zData;
            ReadData(out zData, count, name);
            using (var input = new MemoryStream(zData))
            {
                MemoryStream output = GetStreamToDecompress();
                using (var decompressor = new ZlibStream(input, CompressionMode.Decompress))
                {
                    decompressor.CopyTo(output);
                    // ToArray copies the buffer, so the returned array stays valid when the next
                    // ReadBinary call empties and refills the shared stream.
                    data = output.ToArray();
                }
            }
        }

        /// <summary>
        /// Creates the one stream that ReadBinary reuses on first use; on later calls it rewinds
        /// and truncates that stream, so bytes from an earlier, longer payload cannot appear in the
        /// next result.
        /// </summary>
        private MemoryStream GetStreamToDecompress()
        {
            if (streamToDecompress == null)
            {
                streamToDecompress = new MemoryStream();
            }
            else
            {
                streamToDecompress.Position = 0;
                // SetLength(0) drops the old bytes; resetting Position alone would leave stale
                // data after a shorter payload, and ToArray would include it.
                streamToDecompress.SetLength(0);
            }
            return streamToDecompress;
        }
        #endregion

        #region General SDK 
        /// <summary>
        /// Replaces the translator used by Import_FontID and Import_ASCIIOnlyFontID; it is read at
        /// import time, so it affects only imports made after this call.
        /// </summary>
        public void SetFontIdTranlator(FontIdTranslator fontIdTranslator)
        {
            this.fontIdTranslator = fontIdTranslator;
        }

        public void SetFileId(TObjectId fileId)
        {
            this.fileId = fileId;
        }

        public FontIdTranslator GetFontIdTranlator()
        {
            return fontIdTranslator;
        }
        #endregion 

        #region Real Data Format Methods 

        /// <summary>
        /// Splits a distance into millions and a remainder: the quotient goes in a short field, and
        /// the remainder goes in _Frac1 only when it is nonzero. Example: 3,250,000 gives 3 and
        /// 250,000, while 4,000,000 writes just 4. Integer division truncates toward zero, so
        /// -1,500,000 gives -1 and -500,000.
        /// </summary>
        public void ExportDistanceFromTop(int argN, string argName)
        {
            int one_Million = 1000000;

            int p = ((int)(argN / one_Million));
            int q = argN - p * one_Million;

            WriteShort((short)p, argName);
            if (q != 0)
            {
                WriteInt(q, argName + "_Frac1");
            }
        }

        public void Export_Text(string argN, string argName)
        {
            WriteText(argN, argName);
        }

        /// <summary>
        /// ASCII-only twin of Export_FontID: the same range check and translation, but written
        /// through WriteShortAsciiOnly.
        /// </summary>
        public void Export_ASCIIOnlyFontID(int argN, string argName)
        {
            // When the processed font id exceeds len(FontManager), change the font mapping to 1.
            SchDataFontManager dataFontManager = SchDataFontManager.Instance;
            // Only ids above the count are replaced; zero and negative ids pass through to the
            // translator unchanged.
            if (argN > dataFontManager.GetState_FontCount())
            {
                argN = 1;
            }
            // The translated id, not argN itself, is what gets written; Convert.ToInt16 throws if
            // that id falls outside the short range.
            int idForFiles = dataFontManager.GetFontIDOutTranslator(argN);
            // WriteShortAsciiOnly is empty here, so in this class the lookup runs but nothing is
            // written.
            WriteShortAsciiOnly(Convert.ToInt16(idForFiles), argName);
        }

        public void Export_FontID(int argN, string argName)
        {
            // When the processed font id exceeds len(FontManager), change the font mapping to 1.
            SchDataFontManager dataFontManager = SchDataFontManager.Instance;
            if (argN > dataFontManager.GetState_FontCount())
            {
                argN = 1;
            }
            int idForFiles = dataFontManager.GetFontIDOutTranslator(argN);
            // Written as a two-byte short; Import_FontID reads it back and translates it through
            // fontIdTranslator.
            WriteShort(Convert.ToInt16(idForFiles), argName);
        }

        public void Export_Angle(double argN, string argName)
        {
            WritePascalReal(argN, argName);
        }

        public void Export_ASCIIOnlyLongInt(int argN, string argName)
        {
            WriteIntAsciiOnly(argN, argName);
        }

        public void Export_ASCIIOnlyByte(byte argN, string argName)
        {
            WriteByteAsciiOnly(argN, argName);
        }

        /// <summary>
        /// Convert.ToInt32 throws OverflowException for colours above int.MaxValue, and it does so
        /// before the empty ASCII-only write is reached.
        /// </summary>
        public void Export_ASCIIOnlyColor(uint argN, string argName)
        {
            WriteIntAsciiOnly(Convert.ToInt32(argN), argName);
        }

        /// <summary>
        /// Same whole and fraction split as Export_Coord, but through the ASCII-only writers, which
        /// write nothing in this class.
        /// </summary>
        public void Export_ASCIIOnlyCoord(int argN, string argName)
        {
            int whole = 0,
                       fractional = 0;

            SchDataUtils.GetWholeAndFractionalPart_DXP2004SP2_To_DXP2004SP1(argN, out whole, out fractional);
            WriteShortAsciiOnly(Convert.ToInt16(whole), argName);
            if (fractional != 0)
            {
                WriteIntAsciiOnly(fractional, argName + "_Frac");
            }
        }

        public void Export_ASCIIOnlyString(string argN, string argName)
        {
            WriteStringAsciiOnly(argN, argName);
        }

        /// <summary>
        /// Both Boolean exports write one byte here; the WithDefault form goes through
        /// WriteBoolWithDefault, which is virtual.
        /// </summary>
        public void Export_Boolean(bool argN, string argName)
        {
            WriteBool(argN, argName);
        }

        public void Export_Boolean_WithDefault(bool argN, string argName)
        {
            WriteBoolWithDefault(argN, argName);
        }

        public void Export_ASCIIOnlyBoolean(bool argN, string argName)
        {
            WriteBoolASCIIOnly(argN, argName);
        }

        public void Export_ASCIIOnlyBoolean_WithDefault(bool argN, string argName)
        {
            WriteBoolWithDefaultASCIIOnly(argN, argName);
        }

        public void Export_Byte(byte argN, string argName)
        {
            WriteByte(argN, argName);
        }

        public void Export_Color(uint argN, string argName)
        {
            WriteUInt(argN, argName);
        }

        /// <summary>
        /// Enum exports like this one cast the value to a single byte; the matching import casts
        /// the byte back.
        /// </summary>
        public void Export_ConnectorKind(Rt_Schematic.TConnectorKind argN, string argName)
        {
            WriteByte((byte)argN, argName);
        }

        public void Export_ConnectorState(Rt_Schematic.TConnectorState argN, string argName)
        {
            WriteByte((byte)argN, argName);
        }

        public void Export_HarnessSpliceStyle(Rt_Schematic.THarnessSpliceStyle argN, string argName)
        {
            WriteByte((byte)argN, argName);
        }

        public void Export_HarnessLayoutConnectionPointStyle(Rt_Schematic.THarnessLayoutConnectionPointStyle argN, string argName)
        {
            WriteByte((byte)argN, argName);
        }

        public void Export_HarnessShieldStyle(Rt_Schematic.THarnessShieldStyle argN, string argName)
        {
            WriteByte((byte)argN, argName);
        }

        public void Export_HarnessWireLengthType(Rt_Schematic.THarnessWireLengthType argN, string argName)
        {
            WriteByte((byte)argN, argName);
        }

        public void Export_HarnessLengthUnit(Rt_Schematic.THarnessLengthUnit argN, string argName)
        {
            WriteByte((byte)argN, argName);
        }

        /// <summary>
        /// SchDataUtils splits the coordinate into a whole part, written as a short, and an integer
        /// fraction; the _Frac field is written only when the fraction is nonzero, so whole values
        /// take two bytes. Convert.ToInt16 throws if the whole part falls outside the short range.
        /// </summary>
        public virtual void Export_Coord(int argN, string argName)
        {
            int whole = 0,
                       fractional = 0;

            SchDataUtils.GetWholeAndFractionalPart_DXP2004SP2_To_DXP2004SP1(argN, out whole, out fractional);
            WriteShort(Convert.ToInt16(whole), argName);
            if (fractional != 0)
            {
                WriteInt(fractional, argName + "_Frac");
            }
        }

        public void Export_DisplayMode(byte argN, string argName)
        {
            WriteByte(argN, argName);
        }

        public void Export_DisplayUnit(Rt_Schematic.TUnit argN, string argName)
        {
            // Unlike the other enum exports this one uses WriteByteWithDefault, which in this
            // class writes the byte just as WriteByte does.
            WriteByteWithDefault((byte)argN, argName);
        }

        public void Export_Double(double argN, string argName)
        {
            WriteDouble(argN, argName);
        }

        public void Export_Long(long argN, string argName)
        {
            WriteLong(argN, argName);
        }

        public virtual void Export_DynamicString(string argN, string argName)
        {
            WriteString(argN, argName);
        }

        public void Export_ErrorKindSet([In] ref TErrorKindSet argN,
                                              string argName)
        {
            // The set is stored as a comma-joined list of its display names, from
            // StringFromErrorKindSet, with a one-byte length prefix, so the joined text must
            // encode to 255 bytes or fewer.
            Export_String(StringFromErrorKindSet(argN), argName);
        }

        public void Export_FileName(string argN, string argName)
        {
            // File names use the same one-byte-length string field as Export_String.
            Export_String(argN, argName);
        }

        public void Export_HorizontalAlign(Rt_Schematic.THorizontalAlign argN,
                                                 string argName)
        {
            WriteByte((byte)argN, argName);
        }

        public void Export_IeeeSymbol(Rt_Schematic.TIeeeSymbol argN,
                                            string argName)
        {
            WriteByte((byte)argN, argName);
        }

        public virtual void Export_Instruction(byte argN,
                                         string argName)
        {
            WriteByte(argN, argName);
        }

        /// <summary>
        /// Four-byte variant of Export_Instruction, for instruction codes that do not fit in a
        /// byte.
        /// </summary>
        public virtual void Export_InstructionEx(int argN, string argName)
        {
            WriteInt(argN, argName);
        }

        public void Export_LeftRightSide(Rt_Schematic.TLeftRightSide argN,
                                               string argName)
        {
            WriteByte((byte)argN, argName);
        }

        public void Export_LineShape(Rt_Schematic.TLineShape argN,
                                           string argName)
        {
            WriteByte((byte)argN, argName);
        }

        public void Export_LineStyle(Rt_Schematic.TLineStyle argN,
                                           string argName)
        {
            // Written as a raw byte; Import_LineStyle is one of the two imports that range-check
            // the value on the way back.
            WriteByte((byte)argN, argName);
        }

        public void Export_LongInt(int argN,
                                         string argName)
        {
            WriteInt(argN, argName);
        }


        public void Export_NoERCSymbol(Rt_Schematic.TNoERCSymbol argN,
                                             string argName)
        {
            // Stored as the symbol's display name from NoERCSymbolStrings rather than as its
            // number; an enum value missing from that table makes the indexer throw
            // KeyNotFoundException.
            WriteString(NoERCSymbolStrings[argN], argName);
        }

        public void Export_ParameterKind(Rt_Schematic.TParameterType argN, string argName)
        {
            WriteByte((byte)argN, argName);
        }

        public void Export_ParameterReadOnlyState(Rt_Schematic.TParameter_ReadOnlyState argN, string argName)
        {
            WriteByte((byte)argN, argName);
        }

        public void Export_ParameterSetStyle(Rt_Schematic.TParameterSetStyle argN,
                                                   string argName)
        {
            WriteByte((byte)argN, argName);
        }

        public void Export_PinElectrical(RT_Workspace.TPinElectrical argN, string argName)
        {
            // Import_PinElectrical replaces bytes above the enum's maximum with eElectricIO.
            WriteByte((byte)argN, argName);
        }

        public void Export_PortArrowStyle(Rt_Schematic.TPortArrowStyle argN, string argName)
        {
            WriteByte((byte)argN, argName);
        }

        public void Export_PortIO(Rt_Schematic.TPortIO argN, string argName)
        {
            WriteByte((byte)argN, argName);
        }

        public void Export_PowerObjectStyle(Rt_Schematic.TPowerObjectStyle argN,
                                                  string argName)
        {
            WriteByte((byte)argN, argName);
        }

        public void Export_ReferenceZoneStyle(Rt_Schematic.TSheetReferenceZoneStyle argN,
                                                    string argName)
        {
            WriteByte((byte)argN, argName);
        }

        public void Export_RotationBy90(Rt_Schematic.TRotationBy90 argN, string argName)
        {
            WriteByte((byte)argN, argName);
        }

        public void Export_SheetDocumentBorderStyle(Rt_Schematic.TSheetDocumentBorderStyle argN, string argName)
        {
            WriteByte((byte)argN, argName);
        }

        public void Export_SheetOrientation(Rt_Schematic.TSheetOrientation argN, string argName)
        {
            WriteByte((byte)argN, argName);
        }

        public void Export_ShortInt(int argN, string argName)
        {
            // Convert.ToInt16 throws OverflowException outside -32768 to 32767, so only values in
            // the short range are accepted.
            WriteShort(Convert.ToInt16(argN), argName);
        }

        public void Export_Size(Rt_Schematic.TSize argN, string argName)
        {
            WriteByte((byte)argN, argName);
        }

        public void Export_String(string argN, string argName)
        {
            WriteString(argN, argName);
        }

        public void Export_TextHorizontalAnchor(Rt_Schematic.TTextHorzAnchor argN, string argName)
        {
            WriteByte((byte)argN, argName);
        }

        public void Export_TextJustification(Rt_Schematic.TTextJustification argN, string argName)
        {
            WriteByte((byte)argN, argName);
        }

        public void Export_TextVerticalAnchor(Rt_Schematic.TTextVertAnchor argN, string argName)
        {
            WriteByte((byte)argN, argName);
        }

        /// <summary>
        /// Delegates to WriteBinary, which stores a zlib-compressed copy behind an integer _Len
        /// prefix.
        /// </summary>
        public void Export_Binary(byte[] argN,
                                        string argName)
        {
            WriteBinary(argN, argName);
        }

        /// <summary>
        /// Not supported by this base; overriding classes decide whether a single-string export
        /// exists.
        /// </summary>
        public virtual string ExportToSingleString()
        {
            throw new Exception("Export not supported");
        }

        public TObjectId GetFileId()
        {
            return fileId;
        }

        /// <summary>
        /// Rebuilds a distance from a short whole part and up to two fraction fields. _Frac is read
        /// first, and _Frac1 is read only when _Frac is zero. A nonzero _Frac is added to the whole
        /// part in units of 100,000 and the sum is scaled by ten, while _Frac1 is added directly to
        /// the whole part in units of 1,000,000.
        /// </summary>
        public void ImportDistanceFromTop(ref int argN,
                                                string argName)
        {
            short _p;
            ReadShort(out _p, argName);
            int _fractional;
            ReadInt(out _fractional, argName + "_Frac");
            int q = 0;
            if (_fractional == 0)
            {
                ReadInt(out q, argName + "_Frac1");
            }

            if (_fractional != 0)
            {
                // Example: whole 2 and _Frac 50,000 give (200,000 + 50,000) × 10 = 2,500,000.
                argN = (_p * 100000 + _fractional) * 10;
            }
            else
            {
                if (q != 0)
                {
                    // Example: whole 3 and _Frac1 250,000 give 3,000,000 + 250,000 = 3,250,000,
                    // the pair that ExportDistanceFromTop writes for that value.
                    argN = (_p * 100000 * 10) + q;
                }
                else
                {
                    // With both fractions zero, the result is the whole part times 1,000,000.
                    argN = _p * 100000 * 10;
                }
            }
        }

        public void Import_Text(ref string argN, string argName)
        {
            ReadText(out argN, argName);
        }

        public void Import_ASCIIOnlyFontID(ref int argN, string argName)
        {
            short tempFontID;
            // In this class ReadShortAsciiOnly yields 0, so the translator is asked for id 0.
            ReadShortAsciiOnly(out tempFontID, argName);
            SchDataFontManager dataFontManager = SchDataFontManager.Instance;
            argN = dataFontManager.GetFontIDInTranslator(tempFontID, fontIdTranslator);
        }

        public bool Import_FontID(ref int argN, string argName)
        {
            SchDataFontManager dataFontManager = SchDataFontManager.Instance;
            short tempFontID;
            // When the read reports no value, argN's incoming id is translated instead, so the
            // caller's preset value serves as the fallback, and the return value tells the caller
            // which path ran.
            if (ReadShort(out tempFontID, argName))
            {
                argN = dataFontManager.GetFontIDInTranslator(tempFontID, fontIdTranslator);
                return true;
            }
            else
            {
                argN = dataFontManager.GetFontIDInTranslator(argN, fontIdTranslator);
                return false;
            }
        }

        public void Import_Angle(ref double argN, string argName)
        {
            ReadPascalReal(out argN, argName);
        }

        public void Import_ASCIIOnlyLongInt(ref int argN, string argName)
        {
            ReadIntAsciiOnly(out argN, argName);
        }

        public void Import_ASCIIOnlyByte(ref byte argN, string argName)
        {
            ReadByteAsciiOnly(out argN, argName);
        }

        public void Import_ColorWithDefaultValue(ref uint argN, string argName, uint argDefaultValue)
        {
            // argDefaultValue is forwarded, but ReadUInt in this class reads the four bytes
            // regardless.
            ReadUInt(out argN, argName, argDefaultValue);
        }

        public void Import_ASCIIOnlyColor(ref uint argN, string argName)
        {
            ReadUIntAsciiOnly(out argN, argName);
        }

        public void Import_ASCIIOnlyCoord(ref int argN, string argName)
        {
            short _whole;
            int _fractional;
            ReadShortAsciiOnly(out _whole, argName);
            ReadIntAsciiOnly(out _fractional, argName + "_Frac");
            // Both ASCII-only reads give zero here, so the result is whatever
            // GetCoord_DXP2004SP1_To_DXP2004SP2 returns for (0, 0).
            argN = SchDataUtils.GetCoord_DXP2004SP1_To_DXP2004SP2(_whole,
                                                               _fractional);
        }

        public void Import_ASCIIOnlyString(ref string argN, string argName)
        {
            ReadStringAsciiOnly(out argN, argName);
        }

        public void Import_Boolean(ref bool argN, string argName)
        {
            ReadBool(out argN, argName);
        }

        public void Import_Boolean_WithDefault(ref bool argN, string argName,
                                               bool argDefault)
        {
            // ReadBoolWithDefault in this class ignores argDefault and reads the byte.
            ReadBoolWithDefault(out argN, argName, argDefault);
        }

        public void Import_ASCIIOnlyBoolean(ref bool argN, string argName)
        {
            ReadBoolAsciiOnly(out argN, argName);
        }

        public void Import_ASCIIOnlyBoolean_WithDefault(ref bool argN, string argName,
                                               bool argDefault)
        {
            ReadBoolWithDefaultAsciiOnly(out argN, argName, argDefault);
        }

        public void Import_Byte(ref byte argN, string argName)
        {
            ReadByte(out argN, argName);
        }

        public void Import_Color(ref uint argN,
                                       string argName)
        {
            ReadUInt(out argN, argName);
        }

        /// <summary>
        /// Enum imports cast the stored byte straight to the enum, so a byte with no matching
        /// member comes through as an unnamed value; only line style and pin electrical type are
        /// range-checked.
        /// </summary>
        public void Import_ConnectorKind(ref Rt_Schematic.TConnectorKind argN, string argName)
        {
            byte temp;
            ReadByte(out temp, argName);
            argN = (Rt_Schematic.TConnectorKind)temp;
        }

        public void Import_ConnectorState(ref Rt_Schematic.TConnectorState argN, string argName)
        {
            byte temp;
            ReadByte(out temp, argName);
            argN = (Rt_Schematic.TConnectorState)temp;
        }

        public void Import_HarnessSpliceStyle(ref Rt_Schematic.THarnessSpliceStyle argN, string argName)
        {
            byte temp;
            ReadByte(out temp, argName);
            argN = (Rt_Schematic.THarnessSpliceStyle)temp;
        }

        public void Import_HarnessLayoutConnectionPointStyle(ref Rt_Schematic.THarnessLayoutConnectionPointStyle argN, string argName)
        {
            byte temp;
            ReadByte(out temp, argName);
            argN = (Rt_Schematic.THarnessLayoutConnectionPointStyle)temp;
        }

        public void Import_HarnessShieldStyle(ref Rt_Schematic.THarnessShieldStyle argN, string argName)
        {
            byte temp;
            ReadByte(out temp, argName);
            argN = (Rt_Schematic.THarnessShieldStyle)temp;
        }

        public void Import_HarnessWireLengthType(ref Rt_Schematic.THarnessWireLengthType argN, string argName)
        {
            byte temp;
            ReadByte(out temp, argName);
            argN = (Rt_Schematic.THarnessWireLengthType)temp;
        }

        public void Import_HarnessLengthUnit(ref Rt_Schematic.THarnessLengthUnit argN, string argName)
        {
            byte temp;
            ReadByte(out temp, argName);
            argN = (Rt_Schematic.THarnessLengthUnit)temp;
        }

        public void Import_DisplayMode(ref byte argN, string argName)
        {
            ReadByte(out argN, argName);
        }

        public void Import_DisplayUnit(ref Rt_Schematic.TUnit argN, string argName,
                                             Rt_Schematic.TUnit argDefault)
        {
            byte temp;
            // argDefault is converted and passed on, but ReadByteWithDefault in this class reads
            // the byte without using it.
            ReadByteWithDefault(out temp, argName, (byte)argDefault);
            argN = (Rt_Schematic.TUnit)temp;
        }

        public void Import_Double(ref double argN, string argName)
        {
            ReadDouble(out argN, argName);
        }

        public virtual void Import_Long(ref long argN, [In] [MarshalAs(UnmanagedType.BStr)] string argName)
        {
            ReadLong(out argN, argName);
        }

        public virtual void Import_DynamicString(ref string argN, string argName)
        {
            ReadString(out argN, argName);
        }

        /// <summary>
        /// A failed read leaves the sentinel InvalidString in temp, which selects argDefault; any
        /// string read successfully is parsed by ErrorKindSetFromString, and names that match no
        /// table entry are dropped.
        /// </summary>
        public void Import_ErrorKindSet_WithDefault(
            ref TErrorKindSet argN,
            string argName,
            [InAttribute] ref TErrorKindSet argDefault)
        {
            string temp;
            ReadStringWithDefault(out temp, argName, InvalidString);

            if (temp == InvalidString)
            {
                argN = argDefault;
                return;
            }

            argN = ErrorKindSetFromString(temp);
        }

        public void Import_FileName(ref string argN, string argName)
        {
            Import_String(ref argN, argName);
        }

        public virtual void Import_Coord(ref int argN,
                                         string argName)
        {
            // The whole part and the _Frac field are both read on every call, and the pair goes to
            // SchDataUtils to rebuild the coordinate.
            short _whole;
            ReadShort(out _whole, argName);
            int _fractional;
            ReadInt(out _fractional, argName + "_Frac");
            argN = SchDataUtils.GetCoord_DXP2004SP1_To_DXP2004SP2(_whole, _fractional);
        }

        /// <summary>
        /// Starts from argDefault and reads each part only when GetParameter finds its name in the
        /// parameter table, so absent fields are never requested from ReadData.
        /// </summary>
        public void Import_Coord_WithDefault(out int argN, string argName, int argDefault)
        {
            argN = argDefault;
            short _whole = 0;
            int _fractional = 0;

            string paramValue;
            bool valueExists = GetParameter(argName, out paramValue, -1);
            if (valueExists)
            {
                ReadShort(out _whole, argName);
            }

            valueExists = GetParameter(argName + "_Frac", out paramValue, -1);
            if (valueExists)
            {
                ReadInt(out _fractional, argName + "_Frac");
            }


            // Zero in both parts counts as absent, so a stored coordinate of 0 also yields
            // argDefault. Example: a default of 500 with no fields stays 500, while whole 1 with
            // no fraction converts the pair (1, 0).
            if (_whole != 0 || _fractional != 0)
            {
                argN = SchDataUtils.GetCoord_DXP2004SP1_To_DXP2004SP2(_whole, _fractional);
            }
        }

        public void Import_HorizontalAlign(ref Rt_Schematic.THorizontalAlign argN,
                                                 string argName)
        {
            byte temp;
            ReadByte(out temp, argName);
            argN = (Rt_Schematic.THorizontalAlign)temp;
        }

        public void Import_IeeeSymbol(ref Rt_Schematic.TIeeeSymbol argN,
                                                 string argName)
        {
            byte temp;
            ReadByte(out temp, argName);
            argN = (Rt_Schematic.TIeeeSymbol)temp;
        }

        public virtual void Import_Instruction(ref byte argN,
                                         string argName)
        {
            ReadByte(out argN, argName);
        }

        public virtual void Import_InstructionEx(ref int argN, string argName)
        {
            ReadInt(out argN, argName);
        }

        /// <summary>
        /// In this class no instruction can be peeked, and argN always comes back as -1.
        /// </summary>
        public virtual void Peek_Instruction(ref int argN, string argName)
        {
            argN = -1; //TYPE_UNKNOWN
        }

        public void Import_LeftRightSide(ref TLeftRightSide argN,
                                               string argName)
        {
            byte temp;
            ReadByte(out temp, argName);
            argN = (Rt_Schematic.TLeftRightSide)temp;
        }

        public void Import_LineShape(ref Rt_Schematic.TLineShape argN,
                                           string argName)
        {
            byte temp;
            ReadByte(out temp, argName);
            argN = (Rt_Schematic.TLineShape)temp;
        }

        public void Import_LineStyle(ref Rt_Schematic.TLineStyle argN, string argName)
        {
            byte temp;
            ReadByte(out temp, argName);
            // Bytes above the enum's maximum fall back to its minimum; values at or below Max,
            // including any gaps between members, are cast unchanged.
            if (temp > lineStyleEnumHelper.Max)
            {
                argN = (Rt_Schematic.TLineStyle)lineStyleEnumHelper.Min;
            }
            else
            {
                argN = (Rt_Schematic.TLineStyle)temp;
            }
        }

        public void Import_LongInt(ref int argN,
                                         string argName)
        {
            ReadInt(out argN, argName);
        }

        public void Import_NoERCSymbol(ref Rt_Schematic.TNoERCSymbol argN, string argName)
        {
            string temp;
            ReadString(out temp, argName);
            // FirstOrDefault on a dictionary returns a default pair with a null Value when no name
            // matches, so an unknown or empty string leaves argN as the caller set it.
            var pair = NoERCSymbolStrings.FirstOrDefault(f => f.Value == temp);
            if (!string.IsNullOrEmpty(pair.Value))
            {
                argN = pair.Key;
            }
        }

        public void Import_ParameterKind(ref Rt_Schematic.TParameterType argN, string argName)
        {
            byte temp;
            ReadByte(out temp, argName);
            argN = (Rt_Schematic.TParameterType)temp;
        }

        public void Import_ParameterReadOnlyState(ref Rt_Schematic.TParameter_ReadOnlyState argN, string argName)
        {
            byte temp;
            ReadByte(out temp, argName);
            argN = (Rt_Schematic.TParameter_ReadOnlyState)temp;
        }

        public void Import_ParameterSetStyle(ref Rt_Schematic.TParameterSetStyle argN,
                                                   string argName)
        {
            byte temp;
            ReadByte(out temp, argName);
            argN = (Rt_Schematic.TParameterSetStyle)temp;
        }

        public void Import_PinElectrical(ref RT_Workspace.TPinElectrical argN, string argName)
        {
            byte temp;
            ReadByte(out temp, argName);
            // Bytes above the enum's largest value become eElectricIO rather than an undefined
            // member.
            if (temp <= pinElectricalEnumHelper.Max)
            {
                argN = (RT_Workspace.TPinElectrical)temp;
            }
            else
            {
                argN = RT_Workspace.TPinElectrical.eElectricIO;
            }
        }

        public void Import_PortArrowStyle(ref Rt_Schematic.TPortArrowStyle argN, string argName)
        {
            byte temp;
            ReadByte(out temp, argName);
            argN = (Rt_Schematic.TPortArrowStyle)temp;
        }

        public void Import_PortIO(ref Rt_Schematic.TPortIO argN, string argName)
        {
            byte temp;
            ReadByte(out temp, argName);
            argN = (Rt_Schematic.TPortIO)temp;
        }

        public void Import_PowerObjectStyle(ref Rt_Schematic.TPowerObjectStyle argN,
                                                  string argName)
        {
            byte temp;
            ReadByte(out temp, argName);
            argN = (Rt_Schematic.TPowerObjectStyle)temp;
        }

        public void Import_ReferenceZoneStyle(ref Rt_Schematic.TSheetReferenceZoneStyle argN,
                                                    string argName, Rt_Schematic.TSheetReferenceZoneStyle argDefault)
        {
            byte temp;
            // The default is passed down, but ReadByteWithDefault in this class reads the byte
            // without consulting it.
            ReadByteWithDefault(out temp, argName, (byte)argDefault);
            argN = (Rt_Schematic.TSheetReferenceZoneStyle)temp;
        }

        public void Import_RotationBy90(ref Rt_Schematic.TRotationBy90 argN,
                                              string argName)
        {
            byte temp;
            ReadByte(out temp, argName);
            argN = (Rt_Schematic.TRotationBy90)temp;
        }

        public void Import_SheetDocumentBorderStyle(ref Rt_Schematic.TSheetDocumentBorderStyle argN, string argName)
        {
            byte temp;
            ReadByte(out temp, argName);
            argN = (Rt_Schematic.TSheetDocumentBorderStyle)temp;
        }

        public void Import_SheetOrientation(ref Rt_Schematic.TSheetOrientation argN, string argName)
        {
            byte temp;
            ReadByte(out temp, argName);
            argN = (Rt_Schematic.TSheetOrientation)temp;
        }

        public void Import_ShortInt(ref int argN,
                                          string argName)
        {
            short temp;
            ReadShort(out temp, argName);
            // The short is sign-extended into the int, so negative stored values stay negative.
            argN = temp;
        }

        public void Import_Size(ref Rt_Schematic.TSize argN,
                                      string argName)
        {
            byte temp;
            ReadByte(out temp, argName);
            argN = (Rt_Schematic.TSize)temp;
        }

        public void Import_String(ref string argN, string argName)
        {
            ReadString(out argN, argName);
        }

        /// <summary>
        /// Reads exactly as Import_String does in this class; the method is virtual so a derived
        /// class can treat spaces differently.
        /// </summary>
        public virtual void Import_StringWithSpaces(ref string argN, string argName)
        {
            ReadString(out argN, argName);
        }

        /// <summary>
        /// Returns argDefault whenever ReadString throws for any reason.
        /// </summary>
        public void Import_String_WithDefault(ref string argN, string argName, string argDefault)
        {
            ReadStringWithDefault(out argN, argName, argDefault);
        }

        public void Import_TextHorizontalAnchor(ref Rt_Schematic.TTextHorzAnchor argN, string argName)
        {
            byte temp;
            ReadByte(out temp, argName);
            argN = (Rt_Schematic.TTextHorzAnchor)temp;
        }

        public void Import_TextJustification(ref Rt_Schematic.TTextJustification argN, string argName)
        {
            byte temp;
            ReadByte(out temp, argName);
            argN = (Rt_Schematic.TTextJustification)temp;
        }

        public void Import_TextVerticalAnchor(ref Rt_Schematic.TTextVertAnchor argN, string argName)
        {
            byte temp;
            ReadByte(out temp, argName);
            argN = (Rt_Schematic.TTextVertAnchor)temp;
        }

        public void Import_Binary(out byte[] argN, string argName)
        {
            ReadBinary(out argN, argName);
        }

        /// <summary>
        /// Not supported by this base; a derived class must override it to read a whole line.
        /// </summary>
        public virtual void Import_FullLine(out string argData, string argName)
        {
            throw new Exception("Import full line not supported");
        }
        #endregion 

        /// <summary>
        /// Central failure point for the serializer: it throws ApplicationException with the given
        /// message whenever a byte count or another check fails.
        /// </summary>
        protected void Assert(bool condition, string error = "Error Reading/Writing")
        {
            if (!condition)
            {
                throw new ApplicationException(error);
            }
        }

        /// <summary>
        /// Joins the set's members by their display names with bare commas and no spaces; a member
        /// missing from ErrorKindStrings makes the lookup throw KeyNotFoundException.
        /// </summary>
        protected string StringFromErrorKindSet(TErrorKindSet set)
        {
            return string.Join(",", set.GetValues().Select(s => ErrorKindStrings[s]));
        }

        /// <summary>
        /// Splits on commas, drops empty pieces and collects the rest in a case-insensitive set, so
        /// duplicates collapse; then each known kind is kept if its display name is in the set.
        /// Pieces are not trimmed, so "Duplicate nets, Duplicate sheet numbers" matches only the
        /// first name, because the second piece starts with a space.
        /// </summary>
        protected TErrorKindSet ErrorKindSetFromString(string data)
        {
            var values = new List<TErrorKind>();
            // None of the display names in ErrorKindStrings contains a comma, which the split
            // depends on to recover whole names.
            var names = data.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToHashSet(StringComparer.OrdinalIgnoreCase);
            foreach (TErrorKind kind in ErrorKindStrings.Keys)
            {
                var str_field = ErrorKindStrings[kind];
                if (names.Contains(str_field))
                {
                    values.Add(kind);
                }
            }
            return new TErrorKindSet(values.ToArray());
        }

        public void SetBreakLongLines(bool argValue)
        {
            breakLongLines = argValue;
        }

        public void SetIsBOC(bool argValue)
        {
            isBoc = argValue;
        }

        /// <summary>
        /// Turning this on makes every later GetParameter call run StrUtils.ProcessMBCSString on
        /// the values it finds.
        /// </summary>
        public void SetUseMBCS(bool argValue)
        {
            useMBCS = argValue;
        }

        public bool GetBreakLongLines()
        {
            return breakLongLines;
        }

        public bool GetIsBOC()
        {
            return isBoc;
        }

        public bool GetUseMBCS()
        {
            return useMBCS;
        }

        /// <summary>
        /// Looks up a parameter after trimming the name as NeedTrim decides; a found value goes
        /// through StrUtils.ProcessMBCSString when mbcs is 1 or useMBCS is set. When the name is
        /// absent, TryGetValue leaves value null and the method returns false.
        /// </summary>
        protected bool GetParameter(string name, out string value, int mbcs = -1)
        {
            var key = NeedTrim(name) ? name.Trim() : name;
            if (!parameters.TryGetValue(key, out value))
            {
                return false;
            }

            if (mbcs == 1 || useMBCS)
            {
                value = StrUtils.ProcessMBCSString(value);
            }

            return true;
        }

        /// <summary>
        /// True only when the name begins or ends with a space; the callers then apply Trim, which
        /// removes all surrounding whitespace, tabs included. An empty name returns false, which
        /// also keeps name[0] and name[^1] from being evaluated.
        /// </summary>
        private bool NeedTrim(string name)
        {
            return name.Length > 0 && (name[0] == ' ' || name[^1] == ' ');
        }

        protected void ClearParameters()
        {
            parameters.Clear();
            parametersOrder.Clear();
        }

        /// <summary>
        /// First write wins: a name already present after the same trimming as GetParameter is
        /// ignored along with its new value. A new entry is rewritten by GetSafeParamValue and
        /// appended to parametersOrder in call order.
        /// </summary>
        protected void SetParameter(string name, string value, bool keepUnchanged = false)
        {
            var key = NeedTrim(name) ? name.Trim() : name;
            if (parameters.ContainsKey(key))
            {
                return;
            }

            var safeValue = GetSafeParamValue(value, keepUnchanged);
            parametersOrder.Add(key);
            parameters.Add(key, safeValue);
        }

        /// <summary>
        /// Wraps the ordered keys and values in a ParamList and lets it render the bytes; the three
        /// flags are passed straight to ToRawString.
        /// </summary>
        protected byte[] GetParamsAsBytes(bool doubleEscape,
                                          bool addNullTerminatedChar,
                                          bool deleteNewLineChars)
        {
            var paramList = new ParamList(parametersOrder, parameters, false);
            return paramList.ToRawString(doubleEscape, addNullTerminatedChar, deleteNewLineChars);
        }

        /// <summary>
        /// Same collections as GetParamsAsBytes, but with true as ParamList's third argument.
        /// </summary>
        protected ParamList GetParamsAsList()
        {
            return new ParamList(parametersOrder, parameters, true);
        }

        protected string GetSafeParamValue(string value, bool keepUnchanged)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            var safeValue = value;
            int freeIndex = 0;
            for (int i = 0; i < value.Length; freeIndex++, i++)
            {
                switch (value[i])
                {
                    case '|': ReplaceChar(ref safeValue, freeIndex, '¦'); break;
                    case '\u008e':
                        {
                            if (!keepUnchanged)
                            {
                                InsertChar(ref safeValue, freeIndex, '\u008e');
                                freeIndex++;
                            }
                        }
                        break;
                }
            }

            return safeValue;
        }

        /// <summary>
        /// Each call copies the whole string into a new StringBuilder, so every replaced or
        /// inserted character costs time linear in the string's length.
        /// </summary>
        protected void ReplaceChar(ref string str, int index, char newChar)
        {
            var builder = new StringBuilder(str);
            builder[index] = newChar;
            str = builder.ToString();
        }

        protected void InsertChar(ref string str, int index, char newChar)
        {
            var builder = new StringBuilder(str);
            builder.Insert(index, newChar);
            str = builder.ToString();
        }

        /// <summary>
        /// Nothing is buffered in this class; the method is virtual so derived storage can push
        /// pending writes.
        /// </summary>
        public virtual void Flush()
        {
        }

        /// <summary>
        /// When the runtime type implements IDisposable, finalization is suppressed and Dispose is
        /// called; for any other type this does nothing.
        /// </summary>
        public void DoFinalize()
        {
            if (this is IDisposable)
            {
                GC.SuppressFinalize(this);
                (this as IDisposable).Dispose();
            }
        }

        /// <summary>
        /// Unlike the other exports, this stores the value as text in the parameter table rather
        /// than writing bytes, and it is subject to SetParameter's first-write-wins rule.
        /// </summary>
        public virtual void Export_ASCIIOnlyDouble(double value, string name)
        {
            SetParameter(name, value.DelayToString());
        }

        public virtual void Import_ASCIIOnlyDouble(ref double value, string name)
        {
            string stringValue;
            double doubleValue;
            // A missing name and text that TryParseExponent rejects both give 0, not the caller's
            // previous value.
            if (GetParameter(name, out stringValue) && stringValue.TryParseExponent(out doubleValue))
            {
                value = doubleValue;
            }
            else
            {
                value = 0;
            }
        }

        /// <summary>
        /// Display names used to store TNoERCSymbol values as text; Import_NoERCSymbol searches by
        /// value, so each name must stay unique for the lookup to return the right key.
        /// </summary>
        protected static readonly Dictionary<Rt_Schematic.TNoERCSymbol, string> NoERCSymbolStrings = new Dictionary<Rt_Schematic.TNoERCSymbol, string>()
        {
            { Rt_Schematic.TNoERCSymbol.eNoERCSymbolCrossThin, "Thin Cross" },
            { Rt_Schematic.TNoERCSymbol.eNoERCSymbolCrossThick, "Thick Cross" },
            { Rt_Schematic.TNoERCSymbol.eNoERCSymbolCrossSmall, "Small Cross" },
            { Rt_Schematic.TNoERCSymbol.eNoERCSymbolCheckBox, "Checkbox" },
            { Rt_Schematic.TNoERCSymbol.eNoERCSymbolTriangle, "Triangle" },
        };

        /// <summary>
        /// Display names for each TErrorKind, used both to write error sets and to parse them back.
        /// Matching ignores case but is otherwise exact, trailing spaces included, so a changed
        /// spelling here makes previously stored names stop matching.
        /// </summary>
        public static readonly Dictionary<TErrorKind, string> ErrorKindStrings = new Dictionary<TErrorKind, string>()
        {
            { TErrorKind.eError_OffGridObject, "Off-grid object" },
            { TErrorKind.eError_OffDocumentObject, "Object not completely within sheet boundaries" },
            { TErrorKind.eError_MissingChildDocument, "Missing child sheet for sheet symbol" },
            { TErrorKind.eError_MissingChildProject, "Missing sub-Project sheet for component" },
            { TErrorKind.eError_PortNotLinkedToSheetSymbol, "Port not linked to parent sheet symbol" },
            { TErrorKind.eError_SheetEntryNotLinkedToPort, "Sheet entry not linked to child sheet" },
            { TErrorKind.eError_DuplicateDocumentNumbers, "Duplicate sheet numbers" },
            { TErrorKind.eError_UnconnectedWire, "Unconnected wires" },
            { TErrorKind.eError_UnconnectedNetItem, "Unconnected objects in net" },
            { TErrorKind.eError_NetWithNoDrivingSource, "Nets with no driving source" },
            { TErrorKind.eError_FloatingInputPinsOnNet, "Nets containing floating input pins" },
            { TErrorKind.eError_DifferentConnectionCodesOnNet, "Nets with possible connection problems" },
            { TErrorKind.eError_MultipleSameConnectionCodeOnNet, "Nets containing multiple similar objects" },
            { TErrorKind.eError_MultipleNamesForNet, "Nets with multiple names" },
            { TErrorKind.eError_AddingItemsFromHiddenNetToNet, "Adding items from hidden net to net" },
            { TErrorKind.eError_AddingHiddenNet, "Adding hidden net to sheet" },
            { TErrorKind.eError_PowerObjectScopeChange, "Global power-object scope changes" },
            { TErrorKind.eError_NetParameterInvalidName, "Net parameters with no name" },
            { TErrorKind.eError_NetParameterInvalidValue, "Net parameters with no value" },
            { TErrorKind.eError_MismatchedBusSectionOrdering, "Mismatched bus-section index ordering" },
            { TErrorKind.eError_MismatchedFirstGenericIndex, "Mismatched generics on bus (first index) " },
            { TErrorKind.eError_MismatchedSecondGenericIndex, "Mismatched generics on bus (second index) " },
            { TErrorKind.eError_MismatchedIOTypeOnBus, "Mismatched electrical types on bus" },
            { TErrorKind.eError_BusIndexOutOfRange, "Bus indices out of range" },
            { TErrorKind.eError_RangeSyntaxError, "Bus range syntax errors" },
            { TErrorKind.eError_IllegalBusDefinition, "Illegal bus definitions" },
            { TErrorKind.eError_IllegalBusRangeValue, "Illegal bus range values" },
            { TErrorKind.eError_MismatchedBusWidths, "Mismatched bus widths" },
            { TErrorKind.eError_MismatchedBusLabelOrdering, "Mismatched bus label ordering" },
            { TErrorKind.eError_MixedGenericAndNumericBusLabels, "Mixed generic and numeric bus labeling" },
            { TErrorKind.eError_UnDesignatedPart, "Un-designated parts requiring annotation" },
            { TErrorKind.eError_DuplicateComponentDesignator, "Duplicate part designators" },
            { TErrorKind.eError_DuplicateSheetSymbolDesignator, "Duplicate sheet symbol names" },
            { TErrorKind.eError_DuplicateNets, "Duplicate nets" },
            { TErrorKind.eError_DuplicatePinsInComponent, "Components with duplicate pins" },
            { TErrorKind.eError_DuplicateSheetEntrysInSheetSymbol, "Sheet symbol with duplicate entries" },
            { TErrorKind.eError_DuplicatePortsInDocument, "Sheets containing duplicate ports" },
            { TErrorKind.eError_DuplicateSubParts, "Components containing duplicate sub-parts" },
            { TErrorKind.eError_MismatchedHiddenPinConnections, "Mismatched hidden pin connections" },
            { TErrorKind.eError_MismatchedPinVisibility, "Mismatched pin visibility" },
            { TErrorKind.eError_SameParameterWithDifferentValues, "Same parameter containing different values" },
            { TErrorKind.eError_SameParameterWithDifferentTypes, "Same parameter containing different types" },
            { TErrorKind.eError_MissingModel, "Missing component models" },
            { TErrorKind.eError_ModelInDifferentLocation, "Models found in different model locations" },
            { TErrorKind.eError_MissingModelInFile, "Missing component models in model files" },
            { TErrorKind.eError_DuplicateModelsFound, "Duplicate component models" },
            { TErrorKind.eError_MissingModelParameter, "Missing component model parameters" },
            { TErrorKind.eError_ErrorInModelParameter, "Errors in component model parameters" },
            { TErrorKind.eError_DuplicatePinsInPortMap, "Component implementation with duplicate pins usage" },
            { TErrorKind.eError_MissingPinInPortMap, "Component implementations with invalid pin mappings" },
            { TErrorKind.eError_MissingPinsPortMapSequence, "Component implementations with missing pins in sequence" },
            { TErrorKind.eError_DuplicateImplementation, "Components with duplicate implementations" },
            { TErrorKind.eError_UnusedPartInComponent, "Unused sub-part in component" },
            { TErrorKind.eError_ExtraPinInComponentDisplayMode, "Extra pin found in component display mode" },
            { TErrorKind.eError_MissingPinInComponentDisplayMode, "Missing pin found in component display mode" },
            { TErrorKind.eError_MismatchedBusAndWire, "Mismatched bus/wire object on wire/bus" },
            { TErrorKind.eError_FloatingNetLabel, "Floating net labels" },
            { TErrorKind.eError_FloatingPowerObject, "Floating power objects" },
            { TErrorKind.eError_SinglePinNet, "Nets with only one pin" },
            { TErrorKind.eError_SignalWithNoLoad, "Signals with no load" },
            { TErrorKind.eError_SignalWithNoDriver, "Signals with no driver" },
            { TErrorKind.eError_SignalWithMultipleDrivers, "Signals with multiple drivers" },
            { TErrorKind.eError_AutoAssignedPin, "Auto-assigned ports to device pins" },
            { TErrorKind.eError_NoError, "No error" },
            { TErrorKind.eError_MultipleTopLevelDocuments, "Multiple top-level documents" },
            { TErrorKind.eError_MultipleConfigurationTargets, "Multiple configuration targets" },
            { TErrorKind.eError_ConflictingConstraints, "Conflicting constraints" },
            { TErrorKind.eError_MissingConfigurationTarget, "Missing configuration target" },
            { TErrorKind.eError_DuplicateUniqueIDs, "Unique identifiers errors" },
            { TErrorKind.eError_DifferentialPairMissingPositiveNet, "Missing positive net in differential pair" },
            { TErrorKind.eError_DifferentialPairMissingNegativeNet, "Missing negative net in differential pair" },
            { TErrorKind.eError_DifferentialPairSameNetInMultiplePairs, "Same net used in multiple differential pairs" },
            { TErrorKind.eError_DifferentialPairMisConnected, "Differential pair unproperly connected to device" },
            { TErrorKind.eError_DifferentialPairInversedPolarity, "Differential pair net connection polarity inversed" },
            { TErrorKind.eError_DifferentialPairUnconnectedNet, "Differential pair net unconnected to differential pair pin" },
            { TErrorKind.eError_ConstraintPortWithoutPin, "Constraint port without pin in configuration" },
            { TErrorKind.eError_ConstraintBoardNotFound, "Constraint board not found in configuration" },
            { TErrorKind.eError_ConstraintConnectorCreationFailed, "Constraint connector creation failed in configuration" },
            { TErrorKind.eError_ConstraintDuplicateBoardInstance, "Constraint configuration has duplicate board instance" },
            { TErrorKind.eError_MissingChildEntity, "Missing child HDL entity for sheet symbol" },
            { TErrorKind.eError_OpenBusLinkForbidden, "Forbidden OpenBus link" },
            { TErrorKind.eError_OpenBusLinkMismatchingPorts, "Mismatching address/data widths of OpenBus ports" },
            { TErrorKind.eError_HarnessDefinitionConflict, "Conflicting harness definition" },
            { TErrorKind.eError_HarnessNetMissingHarnessType, "Missing harness type on harness" },
            { TErrorKind.eError_UnknownHarnessDefinitionName, "Unknown harness type" },
            { TErrorKind.eError_BusNetItemOnHarnessNet, "Bus object on a harness" },
            { TErrorKind.eError_HarnessItemOnWireNet, "Harness object on a wire" },
            { TErrorKind.eError_HarnessItemOnBusNet, "Harness object on a bus" },
            { TErrorKind.eError_HarnessConnectorNameSyntax, "Harness connector type syntax error" },
            { TErrorKind.eError_MultipleHarnessTypesOnHarnessNet, "Multiple harness types on a harness" },
            { TErrorKind.eError_OpenBusCascadedInterconnects, "Cascaded interconnects in OpenBus document" },
            { TErrorKind.eError_OpenBusArbiterLoop, "Arbiter loop in OpenBus document" },
            { TErrorKind.eError_CodeSymbolMissingExportedRoutine, "Missing exported function in source file" },
            { TErrorKind.eError_CodeSymbolNoExportedRoutines, "No exported functions in code symbol" },
            { TErrorKind.eError_CodeSymbolDuplicateCodeEntryNames, "Duplicate code entry names in code symbol" },
            { TErrorKind.eError_CodeSymbolReservedNamesUsed, "Reserved names used in code symbol" },
            { TErrorKind.eError_CodeSymbolIdentifierCaseMismatch, "Identifier case mismatch between code symbol and source file" },
            { TErrorKind.eError_HDLIdentifierRenamed, "HDL identifier renamed" },
            { TErrorKind.eError_AmbiguousDeviceSheet, "Ambiguous device sheet path resolution" },
            { TErrorKind.eError_SheetNamesClash, "Sheet names clash" },
            { TErrorKind.eError_MissingModelEditor, "Missing model editor" },
            { TErrorKind.eError_DuplicateFSMStatesInDocument, "Sheets containing duplicate FSM states" },
            { TErrorKind.eError_NoInputToFSMState, "No input transitions to FSM state" },
            { TErrorKind.eError_NoOutputFromFSMState, "No output transitions from FSM state" },
            { TErrorKind.eError_MultipleFSMTransitionsBetweenStates, "Multiple transitions between FSM states" },
            { TErrorKind.eError_FSMTransitionEmptyCondition, "FSM transition with empty condition" },
            { TErrorKind.eError_NoDefaultFSMState, "No default FSM state specified" },
            { TErrorKind.eError_UnreachableFSMStates, "Unreachable FSM states" },
            { TErrorKind.eError_UnusedFSMPort, "Unused FSM port" },
            { TErrorKind.eError_UnApplicableRevisionState, "Component revision has inapplicable state" },
            { TErrorKind.eError_VariantIntegrity, "Incorrect link in project variant" },
            { TErrorKind.eError_OutOfDateRevision, "Component revision is Out of Date" },
            { TErrorKind.eError_ObsoleteRevision, "Component revision is Obsolete" },
            { TErrorKind.eError_SdDifferentNetNames, "Different Net Names" },
            { TErrorKind.eError_SdEmptyEntry, "Entry Is Empty" },
            { TErrorKind.eError_SdNoMatedPart, "No Mated Part" },
            { TErrorKind.eError_SdNoExternalNet, "No Net" },
            { TErrorKind.eError_SdUnresolvedConflict, "Unresolved Conflict" },
            { TErrorKind.eError_CircularDocumentDependency, "Circular Document Dependency" },
            { TErrorKind.eError_MultiChannelAlternate, "Unsupported multi-channel alternate item" },
            { TErrorKind.eError_AlternateItemFail, "Fail to add alternate item" },
            { TErrorKind.eError_UnsynchronizedSchAndExternalNetNames, "External and Schematic Net Names are Unsynchronized" },
            { TErrorKind.eError_DeletedComponent, "Component has been deleted" },
            { TErrorKind.eError_GenericComponent, "Generic Component" },
            { TErrorKind.eError_FloatingDirectiveObject, "Floating Directive Object" },
            { TErrorKind.eError_SheetSymbolsWithDuplicatedIndexes, "Sheet Symbols with duplicated indexes" },
            { TErrorKind.eError_DuplicatedProjectFiles, "Duplicated project files" },
            { TErrorKind.eError_HarWDUnwiredConnection, "Unwired connection" },
            { TErrorKind.eError_HarWDUnterminatedWire, "Unterminated wire" },
            { TErrorKind.eError_HarWDWireTerminatedAtWrongPin, "Electrical mismatch - wire terminated at a wrong pin" },
            { TErrorKind.eError_HarWDShortedNets, "Electrical mismatch - shorted nets" },
            { TErrorKind.eError_HarWDEmptyCableObject, "Empty Cable object" },
            { TErrorKind.eError_HarWDEmptyShieldObject, "Empty Shield object" },
            { TErrorKind.eError_HarWDEmptyTwistObject, "Empty Twist object" },
            { TErrorKind.eError_HarWDUnconnectedSpliceObject, "Unconnected Splice object" },
            { TErrorKind.eError_HarWDDuplicateDesignator, "Duplicate Designator (WD)" },
            { TErrorKind.eError_HarWDUnwiredShieldConnection, "Unwired shield connection" },
            { TErrorKind.eError_HarWDUnspecifiedConnectorCrimps, "Unspecified connector cavities - no part choice for active pins" },
            { TErrorKind.eError_HarWDCableWithOnlyOneElement, "Cable with only 1 element" },
            { TErrorKind.eError_HarWDShieldWithOnlyOneElement, "Shield with only 1 element" },
            { TErrorKind.eError_HarWDTwistWithOnlyOneElement, "Twist with only 1 element" },
            { TErrorKind.eError_HarWDSpliceWithOnlyOneWire, "Splice with only 1 wire" },
            { TErrorKind.eError_HarWDWireNetWithMultipleWireColors, "Wire-net with multiple wire colors" },
            { TErrorKind.eError_HarWDUnnecessarySplice, "Unnecessary Splice" },
            { TErrorKind.eError_HarWDUnnecessaryTap, "Unnecessary Tap" },
            { TErrorKind.eError_HarWDUnconnectedTap, "Empty Tap object" },
            { TErrorKind.eError_HarWDUnwiredTap, "No tapped Wire in Tap object" },
            { TErrorKind.eError_HarLDOrphanedWire, "Orphaned wire - not routed via any bundle" },
            { TErrorKind.eError_HarLDOrphanedConnectionPoint, "Orphaned connection point - no wires routed nor objects assigned" },
            { TErrorKind.eError_HarLDEmptyBundleObject, "Empty bundle object" },
            { TErrorKind.eError_HarLDDuplicateDesignator, "Duplicate Designator (LD)" },
            { TErrorKind.eError_UnconnectedHarnessEntry, "Unconnected Harness Entry" },
            { TErrorKind.eError_InvalidHarnessConnectorConnection, "Invalid Connection to a Harness Connector" },
            { TErrorKind.eError_SinglePort, "Port with no matching ports" },
            { TErrorKind.eError_EsdFunctionalBlockWithoutImplementation, "Functional Block has no implementation" },
            { TErrorKind.eError_EsdFunctionalBlockKeyComponentsWithoutImplementation, "Functional Block key components have no implementation" },
            { TErrorKind.eError_EsdFunctionalBlockKeyComponentsNotProperlyImplemented, "Functional Block key components are not properly implemented" },
            { TErrorKind.eError_EsdInterfaceNotProperlyImplemented, "Interface is not properly implemented" },
            { TErrorKind.eError_EsdI2CInterfaceWithoutImplementation, "I2C Interface has no implementation" },
            { TErrorKind.eError_EsdI2CInterfaceImplementationWithWrongConnectivity, "I2C Interface implementation has wrong connectivity" },
            { TErrorKind.eError_EsdI2CInterfaceImplementationWithoutPullUpResistors, "I2C Interface implementation contains no pull-up resistors" },
            { TErrorKind.eError_ReuseBlockUnApplicableRevisionState, "Reuse Block revision has inapplicable state" },
            { TErrorKind.eError_ReuseBlockOutOfDateRevision, "Reuse Block revision is Out of Date" },
            { TErrorKind.eError_ReuseBlockDirectConnection, "Direct connection to Reuse Block's object" },
            { TErrorKind.eError_HarWDUnsynchronizedWire, "Mismatched parameters in connected wire segments" },
        };
    }
}
