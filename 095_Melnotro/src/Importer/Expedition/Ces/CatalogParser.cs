/*
 * Dumps the properties of a catalog file as text. TCatalogReader.TryReadProperty reads a
 * property's name and kind code and builds the matching TCatalogProperty subclass through its
 * Create factory. By then the factory has consumed the record count, the 16 zero header bytes and,
 * for a nonempty property, the flags word. ReadNextData then returns true while a value is loaded
 * for PrintData and false at the end. Every property reads from the reader's one BinaryReader, so
 * a property must be read to its end before the next TryReadProperty. Fixed-size values are framed
 * by 0x4FFFFFxx marker words, and strings by a one-byte length code.
 */
#nullable enable

using Melnotro.Importers.Common.Utils;

namespace Melnotro.Importer.Expedition.Ces;

/// <summary>
/// Reads to output the contents of a Expedition catalog CES file.
/// </summary>
public static class CatalogParser
{
    public abstract class TCatalogProperty
    {
        protected BinaryReader fReader;
        /// <summary>
        /// Records still to be read, set from the stored count divided by GetDivideOn and counted
        /// down as values are consumed.
        /// </summary>
        protected int fRecordCount;
        private string fName;
        /// <summary>
        /// The Int32 read after the header when the record count is nonzero; TCatalogSubProperty
        /// treats a value of 0x4FFFFFFF here as an empty property.
        /// </summary>
        protected int fFlags;
        protected TextWriter fOutput;
        /// <summary>
        /// TryReadProperty sets this to the property's kind code, not to a byte size.
        /// </summary>
        public int FDataSize;
        
        protected abstract bool DoReadNextData();
        protected abstract bool IsEndOfData();
        protected abstract void ReadEndOfRecordMarker();
        public abstract void PrintData();
        
        /// <summary>
        /// Flags follow the header only when the record count is nonzero, so an empty property is
        /// just its count and 16 zero bytes.
        /// </summary>
        protected virtual void BeginDataRead()
        {
            SkipDataHeader();
            if (fRecordCount == 0) {
                return;
            }
            ReadFlags();
        }

        protected virtual void EndDataRead()
        {
            ReadEndOfRecordMarker();
        }

        protected virtual int GetDivideOn() 
        { 
            return 8;
        }
        

        /// <summary>
        /// Example: a stored 24 with the default divisor 8 gives 3 records, while 20 is not a
        /// multiple of 8 and throws. This runs in the base constructor, but C# still dispatches to
        /// a subclass override of GetDivideOn.
        /// </summary>
        protected void ReadRecordCount()
        {
            fRecordCount = fReader.ReadInt32();
            int divideOn = GetDivideOn();  // Strings are divided by 1, IDs by 8.
            if ( fRecordCount % divideOn != 0) {
                throw new Exception($"Record count is {fRecordCount}");
            }
            fRecordCount /= divideOn;
        }

        /// <summary>
        /// Requires all 16 bytes to be zero, and throws at the first nonzero byte, reporting its
        /// value and index.
        /// </summary>
        protected void SkipDataHeader()
        {
            byte[] buffer = new byte[16];
            fReader.Read(buffer, 0, buffer.Length);
            for (int i = 0; i <= buffer.Length-1; i++) {
                if (buffer[i] != 0) {
                    throw new Exception($"Value {buffer[i]} at {i} is not zero");
                }
            }
        }

        protected virtual void ReadFlags()
        {
            fFlags = fReader.ReadInt32();
        }

        /// <summary>
        /// The record count is read here, so the reader must already sit just after the kind code.
        /// </summary>
        protected TCatalogProperty(BinaryReader reader, string name, TextWriter output)
        {
            fReader = reader;
            fName = name;
            fOutput = output ;
            ReadRecordCount();
        }

        /// <summary>
        /// Must run once before ReadNextData. The Create factories call it, but an instance built
        /// with its constructor must call it itself.
        /// </summary>
        public void Initialize()
        {
            BeginDataRead();
        }

        public string Name => fName;

        /// <summary>
        /// Flags are written only for a nonempty property, because ReadFlags runs only then.
        /// </summary>
        public virtual void Print()
        {
            fOutput.WriteLine("Prop name: " + fName);
            if (fRecordCount != 0) {
                fOutput.WriteLine($"Flags    :$ {fFlags:x8}");
            }
        }

        public virtual bool ReadNextData()
        {
            // IsEndOfData goes first because some overrides read from the stream. The string
            // property loads the length byte that DoReadNextData then decodes, and the sub
            // property consumes the end marker.
            return IsEndOfData() ?  EndOfData() : DoReadNextData(); // Order must not be reversed. Order matters
        }

        /// <summary>
        /// Reads the closing marker through EndDataRead and returns false, so the caller stops.
        /// </summary>
        private bool EndOfData()
        {
            EndDataRead();
            return false;
        }
    }

    public class TCatalogReader : DisposableObject
    {
        private BinaryReader fReader;
        private TextWriter fOutput;
        
        public TCatalogReader(string fileName, TextWriter output)
        {
            Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            fReader = new BinaryReader(stream);
            fOutput = output;
        }

        protected override void Dispose(bool disposing)
        {
            fReader.Dispose();
        }

        /// <summary>
        /// A zero name length ends the list with null. Otherwise the name bytes and kind code are
        /// read, and the reader, now at the property's record count, goes to the matching Create.
        /// Kinds 2 and 8 both build TCatalogSubProperty, and any unlisted code throws.
        /// </summary>
        public TCatalogProperty? TryReadProperty()
        {
            int kind = 0;
            string propName;
            int nameSize = 0;
            
            nameSize = fReader.ReadInt32();
            if (nameSize == 0) {
                return null;
            }
            
            propName = fReader.ReadBytesAsString(nameSize);
            kind = fReader.ReadInt32();
            
            TCatalogProperty result = kind switch {
                1 => TCatalogStringProperty.Create(fReader, propName, fOutput),
                2 => TCatalogSubProperty.Create(fReader, propName, fOutput), 
                3 => TCatalogUIDProperty.Create(fReader, propName, fOutput),
                4 => TCatalogSuidProperty.Create(fReader, propName, fOutput),
                5 => TCatalogIDProperty.Create(fReader, propName, fOutput),
                6 => TCatalogSrcTmProperty.Create(fReader, propName, fOutput),
                7 => TCatalogDateTimeProperty.Create(fReader, propName, fOutput),
                8 => TCatalogSubProperty.Create(fReader, propName, fOutput),
                13 => TCatalogGuidProperty.Create(fReader, propName, fOutput),

                _ => throw new Exception($"Unknown property code ${kind: x}")
            };
            
            result.FDataSize = kind;
            
            return result;
        }
    }

    /// <summary>
    /// Data ends once the record count has been counted down to zero or below.
    /// </summary>
    abstract class TCatalogOrdinalProperty : TCatalogProperty
    {
        protected const int cEndOfPropMarker = 0x4FFFFFFF;
        protected const int cRemovedObjectMarker = 0x4FFFFFFE;
        
        protected abstract void DoReadValue();

        protected TCatalogOrdinalProperty(BinaryReader reader, string name, System.IO.TextWriter output)
            : base(reader, name, output)
        {
        }

        protected override bool IsEndOfData()
        {
            return fRecordCount <= 0;
        }

        /// <summary>
        /// Accepts 0x4FFFFFFF alone, or 0x4FFFFFFE followed by 0x4FFFFFFF. After the removed
        /// marker, the next Int32 is the one compared with the end marker, and any other value
        /// throws.
        /// </summary>
        protected override void ReadEndOfRecordMarker()
        {
            int endOfRecordMarker = 0;
            
            endOfRecordMarker = fReader.ReadInt32();
            if (endOfRecordMarker == cRemovedObjectMarker) {
                endOfRecordMarker = fReader.ReadInt32();                        // Skip deleted Id. Nothing else...
                fOutput.WriteLine("Removed");
            }
            if (endOfRecordMarker != cEndOfPropMarker) {       
                throw new Exception($"Expected end of the record but found ${endOfRecordMarker:x}");
            }
        }
    }

    /// <summary>
    /// Decodes run-length framing for fixed-size values. Each record is either a raw value or a
    /// marker word that starts a run, reports a removal or ends the property.
    /// </summary>
    abstract class TCatalogRepeatableProperty : TCatalogOrdinalProperty
    {
        private const int cRepeatCode1 = 0x4FFFFFFD;
        
        private const int cAutoIncCode = 0x4FFFFFFC; 
        /// <summary>
        /// The last word read by DoReadNextData. It stays 0x4FFFFFFC through an auto-increment run,
        /// and that is how later repeats know to call IncData.
        /// </summary>
        private int fRepeatCode;
        /// <summary>
        /// Repeats still to be served from the loaded value without reading the stream.
        /// </summary>
        private int fRepeatCount;

        protected abstract void IncData();
        
        protected override bool DoReadNextData()
        {
            bool result = false;
            
            // A pending repeat reuses the value already loaded, reads nothing and counts as one
            // record.
            if (fRepeatCount > 0) {
                fRepeatCount--;
                fRecordCount--;
            }
            else {
                fRecordCount--;
                while (true)
                {
                    // Each pass reads one Int32 that is either a marker or the first word of a
                    // value.
                    fRepeatCode = fReader.ReadInt32();
                    switch (fRepeatCode) {

                    case cRepeatCode1:
                        fOutput.WriteLine("Repeat");
                        fRepeatCount = fReader.ReadInt32();
                        if (fRepeatCount == cEndOfPropMarker) {
                            return result;
                        }
                        // Example: a stored -5 gives 5 - 1 = 4, which is only written out. The
                        // count is then forced to -1 so the next call reads the stream again, and
                        // one more record is counted off.
                        fRepeatCount = -fRepeatCount - 1 - 1 + 1;
                        fOutput.WriteLine($"{fRepeatCount,8:x}");
                        fRepeatCount = -1;
                        fRepeatCode = 0;
                        fRecordCount--;
                        continue;

                    // Example: a stored -3 gives 2 pending repeats. This call loads the value and
                    // returns before the IncData check, and the next two calls return it
                    // incremented each time, so the run covers three records.
                    case cAutoIncCode:
                        fRepeatCount = fReader.ReadInt32();
                        fRepeatCount = -fRepeatCount - 1 - 1 + 1;
                        DoReadValue();
                        return true;

                    // Reads one more Int32. The end marker ends the property; any other value is
                    // dropped, and the loop reads the next word.
                    case cRemovedObjectMarker:
                        fOutput.WriteLine("Removed");
                        fRepeatCode = fReader.ReadInt32();
                        if (fRepeatCode == cEndOfPropMarker) {
                            return result;
                        }
                        fOutput.WriteLine($"{fRepeatCount,8:x}");                            
                        fRepeatCode = 0;
                        continue;

                    // Each false return in this loop leaves fRecordCount already decremented and
                    // skips ReadEndOfRecordMarker, which runs only through EndOfData.
                    case cEndOfPropMarker:
                        return result;
                    }
                    // No marker matched, so the code steps back 4 bytes and DoReadValue reads the
                    // whole value from its first word. The break leaves the while loop, not just
                    // the switch.
                    fReader.BaseStream.Seek(-4, SeekOrigin.Current);
                    DoReadValue();
                    break;
                }
            }
            // fRepeatCode equals 0x4FFFFFFC here only while an auto-increment run is being served,
            // because a raw value leaves its own first word in fRepeatCode.
            if (fRepeatCode == cAutoIncCode) {
                IncData();
            }
            result = true;
            return result;
        }

        protected TCatalogRepeatableProperty(BinaryReader reader, string name, TextWriter output)
            : base(reader, name, output)
        {
        }
        
    }

    /// <summary>
    /// Each record is three Int32 Unix-second values. IncData leaves them unchanged, so an
    /// auto-increment run repeats the same three values.
    /// </summary>
    class TCatalogDateTimeProperty : TCatalogRepeatableProperty
    {
        private int[] fDateTime = new int[3];

        protected override void DoReadValue()
        {
            for (int i = 0; i < fDateTime.Length; i++) {
                fDateTime[i] = fReader.ReadInt32();
            }
        }

        protected override void IncData()
        {
        }

        public override void PrintData()
        {
            // Each string comes from the matching fDateTime element. FromUnixTimeSeconds gives UTC, and the
            // output is formatted with the current culture.
            string date2 = DateTimeOffset.FromUnixTimeSeconds(fDateTime[2]).DateTime.ToString();  // convert seconds to DateTime (postfix is UTC)
            string date0 = DateTimeOffset.FromUnixTimeSeconds(fDateTime[0]).DateTime.ToString();  // convert seconds to DateTime (postfix is UTC)
            string date1 = DateTimeOffset.FromUnixTimeSeconds(fDateTime[1]).DateTime.ToString();  // convert seconds to DateTime (postfix is UTC)

            fOutput.WriteLine($"{date2}, {date0}, {date1}");
        }

        protected TCatalogDateTimeProperty(BinaryReader reader, string name, TextWriter output)
            : base(reader, name, output)
        {
        }

        public static TCatalogDateTimeProperty Create(BinaryReader binaryReader, string propName, TextWriter textWriter)
        {
            TCatalogDateTimeProperty result = new TCatalogDateTimeProperty(binaryReader, propName, textWriter);
            result.Initialize();
            return result;
        }
    }

    class TCatalogUIDProperty : TCatalogRepeatableProperty
    {
        private long fData = 0;

        protected override void DoReadValue()
        {
            fData = fReader.ReadInt64();
        }

        /// <summary>
        /// Adds one to the upper 32-bit half. For example, 0x0000000500000010 becomes
        /// 0x0000000600000010.
        /// </summary>
        protected override void IncData()
        {
            int low = (int)(fData);
            int high = (int)((ulong)fData >> 32);

            high = high + 1;
            fData = ((long)high << 32) + low;
        }

        /// <summary>
        /// Writes the hex digits in reverse order, padded with zeros on the right to 16 characters.
        /// Example: 0x1A2B gives "1a2b", reversed to "b2a1" and then padded to "b2a1000000000000".
        /// </summary>
        public override void PrintData()
        {
            string dataString0;
            string dataString = String.Empty;

            dataString0 = $"{fData,16:x}".Trim();
            int dataStringLength = dataString0.Length;
            for (; dataStringLength >= 1; dataStringLength--)
            {
                dataString = dataString + char.ToString(dataString0[dataStringLength - 1]);
            }
            dataStringLength = dataString.Length + 1;
            for (; dataStringLength <= 16; dataStringLength++)
            {
                dataString = dataString + "0";
            }
            fOutput.WriteLine(dataString);

        }

        protected TCatalogUIDProperty(BinaryReader reader, string name, System.IO.TextWriter output)
            : base(reader, name, output)
        {
        }

        public static TCatalogUIDProperty Create(BinaryReader binaryReader, string propName, TextWriter textWriter)
        {
            TCatalogUIDProperty result = new TCatalogUIDProperty(binaryReader, propName, textWriter);
            result.Initialize();
            return result;
        }
    }

    class TCatalogIDProperty : TCatalogRepeatableProperty
    {
        private const int cFixMarker = 0x4FFFFFFE;
        
        private int fData = 0;

        protected override void DoReadValue()
        {
            fData = fReader.ReadInt32();
        }

        /// <summary>
        /// Adds one, so an auto-increment run starting at 0x10 yields 0x10, 0x11 and 0x12.
        /// </summary>
        protected override void IncData()
        {
            fData = fData + 1;
        }

        public override void PrintData()
        {
            fOutput.WriteLine($"{fData,8:x}" );
        }

        protected TCatalogIDProperty(BinaryReader reader, string name, TextWriter output) : base(reader, name, output)
        {
        }

        public static TCatalogIDProperty Create(BinaryReader binaryReader, string propName, TextWriter textWriter)
        {
            TCatalogIDProperty result = new TCatalogIDProperty(binaryReader, propName, textWriter);
            result.Initialize();
            return result;
        }
    }

    class TCatalogSubProperty : TCatalogRepeatableProperty
    {
        private const int cEndOfRecords = 0x4FFFFFFF;

        protected int fData;

        protected override void DoReadValue()
        {   
            fData = fReader.ReadInt32();
        }

        /// <summary>
        /// Left empty because IsEndOfData has already consumed the end marker, either as the flags
        /// word or through its own read.
        /// </summary>
        protected override void EndDataRead()
        { }

        protected override int GetDivideOn() 
        { 
            return 1; 
        }

        /// <summary>
        /// Ignores fRecordCount. The property is empty when the flags word was the end marker.
        /// Otherwise the next Int32 is peeked: the end marker is consumed, and any other word is
        /// put back by seeking 4 bytes back.
        /// </summary>
        protected override bool IsEndOfData()
        {
            if (fFlags == cEndOfRecords) {
                return true;
            }
            if (fReader.ReadInt32() == cEndOfRecords) {
                return true;
            }
            fReader.BaseStream.Seek(-4, SeekOrigin.Current);
            return false;
        }

        protected override void IncData()
        {
            fData = fData + 1;
        }

        public override void PrintData()
        {
            fOutput.WriteLine($"{fData,8:x}");
        }

        protected TCatalogSubProperty(BinaryReader reader, string name, System.IO.TextWriter output)
            : base(reader, name, output)
        {
        }

        public static TCatalogSubProperty Create(BinaryReader binaryReader, string propName, TextWriter textWriter)
        {
            TCatalogSubProperty result = new TCatalogSubProperty(binaryReader, propName, textWriter);
            result.Initialize();
            return result;

        }
    }

    /// <summary>
    /// Built through its public constructor rather than a Create factory, so the caller must call
    /// Initialize before reading.
    /// </summary>
    class TCatalogGroupIdProperty : TCatalogSubProperty
    {
        public override void PrintData()
        {
            fOutput.WriteLine($"{fData,8:x}");
        }

        public TCatalogGroupIdProperty(BinaryReader reader, string name, System.IO.TextWriter output)
            : base(reader, name, output)
        {
        }
    }
    
    class TCatalogStringProperty : TCatalogProperty
    {
        private const byte cRepeatCode = 0xfc;
        private const byte cDeleteCode = 0xfe;
        private const byte cIntLen = 0xfd;

        private string fData = "";
        /// <summary>
        /// The length byte read by IsEndOfData and decoded by the next DoReadNextData. 0xff ends
        /// the property, 0xfe marks a removal, 0xfd means a length in a following Int32, 0xfc means
        /// a repeat, and any other value is the byte length itself.
        /// </summary>
        private byte fLen;
        private int fRepeatCount;

        protected override void BeginDataRead()
        {
            base.BeginDataRead();
        }

        protected override bool DoReadNextData()
        {
            int intData = 0;
            string stringData = string.Empty;
            if (fRepeatCount > 0) {
                fRepeatCount--;
                fRecordCount--;
            }
            else {
                switch (fLen) {

                // The Int32 after the code replaces the string with its 8-digit hex form.
                case cDeleteCode:
                    intData = fReader.ReadInt32();
                    fOutput.WriteLine("Removed");
                    fData = intData.ToString("x8");
                    break;

                case cRepeatCode:
                    // Example: a stored 3 leaves 2, so this call and the next two all return the
                    // previous string. fRecordCount is counted down only for these repeats.
                    fRepeatCount = fReader.ReadInt32();
                    fRepeatCount--;
                    break;

                case cIntLen:
                    intData = fReader.ReadInt32();
                    stringData = fReader.ReadBytesAsString(intData);
                    fData = stringData;
                    break;

                default:
                    stringData = fReader.ReadBytesAsString(fLen);
                    fData = stringData;
                    break;
                }
            }
            return true;
        }

        protected override int GetDivideOn()
        {
            return 1;
        }

        /// <summary>
        /// While repeats are pending, no byte may be read, or the next length code would be
        /// consumed early.
        /// </summary>
        protected override bool IsEndOfData()
        {
            if (fRepeatCount > 0) {
                return false;
            }
            fLen = fReader.ReadByte();
            return fLen == 0xff;
        }

        /// <summary>
        /// The 0xff byte already read by IsEndOfData is the whole terminator.
        /// </summary>
        protected override void ReadEndOfRecordMarker()
        { }

        /// <summary>
        /// String properties carry no flags word after the header.
        /// </summary>
        protected override void ReadFlags()
        { }

        public override void PrintData()
        {
            fOutput.WriteLine(fData.EncodeMultiline());
        }

        protected TCatalogStringProperty(System.IO.BinaryReader reader, string name, System.IO.TextWriter output)
            : base(reader, name, output)
        {
        }

        public static TCatalogStringProperty Create(BinaryReader reader, string name, TextWriter output)
        {
            TCatalogStringProperty result = new TCatalogStringProperty(reader, name, output);
            result.Initialize();
            return result;
        }
    }

    class TCatalogSuidProperty : TCatalogRepeatableProperty
    {
        private long fDataFrom;
        private long fDataTo;

        /// <summary>
        /// Each record is a pair of Int64 values, and IncData leaves both unchanged.
        /// </summary>
        protected override void DoReadValue()
        {
            fDataFrom = fReader.ReadInt64();
            fDataTo = fReader.ReadInt64();
        }

        protected override void IncData()
        { }

        public override void PrintData()
        {
            fOutput.WriteLine($"{fDataFrom,16:x}-{fDataTo,16:x}" );
        }

        protected TCatalogSuidProperty(BinaryReader reader, string name, System.IO.TextWriter output)
            : base(reader, name, output)
        {
        }

        public static TCatalogSuidProperty Create(BinaryReader binaryReader, string propName, TextWriter textWriter)
        {
            TCatalogSuidProperty result = new TCatalogSuidProperty(binaryReader, propName, textWriter);
            result.Initialize();
            return result;
        }
    }
    
    /// <summary>
    /// Creation succeeds because Initialize reads only the count, header and flags. The first raw
    /// value, or any PrintData call, throws, while marker words such as the end marker are still
    /// handled.
    /// </summary>
    class TCatalogUnsupportedProperty : TCatalogRepeatableProperty
    {
        protected override void DoReadValue()
        {
            throw new Exception("Property is not implemented");
        }

        protected override void IncData()
        { }

        public override void PrintData()
        {
            throw new Exception("Property is not implemented");
        }

        protected TCatalogUnsupportedProperty(BinaryReader reader, string name, System.IO.TextWriter output)
            : base(reader, name, output)
        {
        }

    }
    
    class TCatalogSrcTmProperty : TCatalogRepeatableProperty
    {
        private long fData;

        protected override void DoReadValue()
        {
            fData = fReader.ReadInt64();
        }

        /// <summary>
        /// Adds one to the upper half using unsigned arithmetic, so 0x00000002FFFFFFFF becomes
        /// 0x00000003FFFFFFFF, and an upper half of 0xFFFFFFFF wraps to zero.
        /// </summary>
        protected override void IncData()
        {
            uint low = (uint)(fData);
            uint high = (uint)((ulong)fData >> 32);
            
            high = high + 1;
            fData = high;
            fData = (fData << 32 ) + low;
        }

        /// <summary>
        /// Writes the low half first and then the high half, each as 8-digit hex.
        /// </summary>
        public override void PrintData()
        {
            uint low = (uint)(fData);
            uint high = (uint)((ulong)fData >> 32);
            fOutput.WriteLine($"{low,8:x}");
            fOutput.WriteLine($"{high,8:x}");
        }

        protected TCatalogSrcTmProperty(BinaryReader reader, string name, System.IO.TextWriter output)
            : base(reader, name, output)
        {
        }

        public static TCatalogSrcTmProperty Create(BinaryReader binaryReader, string propName, TextWriter textWriter)
        {
            TCatalogSrcTmProperty result = new TCatalogSrcTmProperty(binaryReader, propName, textWriter);
            result.Initialize();
            return result;
        }
    }

    /// <summary>
    /// Kind 13 is read through the unsupported base, so its values are not decoded.
    /// </summary>
    class  TCatalogGuidProperty : TCatalogUnsupportedProperty
    {
        protected TCatalogGuidProperty(BinaryReader reader, string name, System.IO.TextWriter output)
            : base(reader, name, output)
        {
        }

        public static TCatalogGuidProperty Create(BinaryReader binaryReader, string propName, TextWriter textWriter)
        {
            TCatalogGuidProperty result = new TCatalogGuidProperty(binaryReader, propName, textWriter);
            result.Initialize();
            return result;
        }
    }
}  // namespace
