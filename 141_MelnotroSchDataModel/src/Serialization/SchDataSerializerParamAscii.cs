using Ionic.Zlib;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Melnotro.Sch.Base;
using Melnotro.Sch.DataModel.Serialization.Types;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Serialization;

/// <summary>
///     Implements serialization and deserialization of documents which have parameters
///     representation in ASCII
/// </summary>
public class SchDataSerializerParamAscii : SchDataSerializer
{
    #region Constants

    /// <summary>
    ///     Instruction to write binary data
    /// </summary>
    private const string InstructionNameBinary = "BINARY";

    /// <summary>
    ///     Instruction to write normal parameters data
    /// </summary>
    private const string InstructionNameRecord = "RECORD";

    /// <summary>
    ///     Represents boolean true value in the parameter set
    /// </summary>
    private const string BooleanTrue = "T";

    /// <summary>
    ///     Represents boolean false value in the parameter set
    /// </summary>
    private const string BooleanFalse = "F";

    /// <summary>
    ///     Long lines lengths
    /// </summary>
    private const int MaxLineLength = 160;

    /// <summary>
    ///     Open mode for reading
    /// </summary>
    protected const int OpenModeRead = 0;

    /// <summary>
    ///     Open mode for writing
    /// </summary>
    protected const int OpenModeWrite = 65280;

    #endregion

    private readonly string fileName;

    private readonly List<ParamListInfo> parameterListInfoCollection;

    private readonly int openMode;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="file">File to open</param>
    /// <param name="openMode">Opening options</param>
    public SchDataSerializerParamAscii(string file, int openMode)
    {
        fileName = file;
        this.openMode = openMode;
        parameterListInfoCollection = [];
        SetUseMBCS(true);
        if (openMode == OpenModeRead && !string.IsNullOrEmpty(file))
        {
            LoadAsANSI();
        }
    }

    #region Private methods

    /// <summary>
    /// Skip CRLF
    /// </summary>
    /// <param name="data">Byte array to cycle through</param>
    /// <param name="index">Index where skip should process should start</param>
    private void SkipCRLF(byte[] data, ref int index)
    {
        // Only whole CRLF pairs are consumed, and several in a row are skipped, so blank lines
        // produce no empty records; a lone CR or LF stays in the data.
        while (index + 1 < data.Length &&
               data[index] == '\r' &&
               data[index + 1] == '\n')
        {
            // "Skip" CRLF by adding 2
            index += 2;
        }
    }

    /// <summary>
    /// Skip data
    /// </summary>
    /// <param name="data">Byte array to cycle through</param>
    /// <param name="index">Index where skip should process should start</param>
    private void SkipData(byte[] data, ref int index)
    {
        // Loop while (data is not CRLF) and (end of data not reached)
        while (index < data.Length &&
               !(data[index] == '\r' && index + 1 < data.Length && data[index + 1] == '\n'))
        {
            // "Skip" Character by adding 1
            index += 1;
        }
    }

    /// <summary>
    /// Get next line
    /// </summary>
    /// <param name="data">Byte array with line</param>
    /// <param name="index">Index where line data starts</param>
    /// <returns>Line as byte array</returns>
    private byte[] ReadNextLineData(byte[] data, ref int index)
    {
        // Total bytes of the logical line across all physical pieces; it sizes the joined buffer
        // so the pieces are copied only once.
        var lineSize = 0;
        var dataParts = new List<Tuple<int, int>>();
        int endIndex;

        // Each pass reads one physical line. A line ending in "|>" continues on the next physical
        // line, and the marker itself is left out of the joined result. For example "ab|>" CRLF
        // "cd" CRLF joins to "cd" appended to "ab", giving 4 bytes plus the trailing zero.
        while (true)
        {
            var startIndex = index;
            SkipData(data, ref index);

            // Line is to big to fit into one line
            if (index - startIndex > 1 && data[index - 1] == '>' && data[index - 2] == '|')
            {
                // Last index of data before the continuation marker
                endIndex = index - 3;

                // Add data part
                dataParts.Add(new Tuple<int, int>(startIndex, endIndex));

                // And size of line part
                lineSize += endIndex - startIndex + 1;

                // Skip CRLF
                SkipCRLF(data, ref index);
            }
            else
            {
                // Last index of data before CRLF
                endIndex = index - 1;

                // Add data part
                dataParts.Add(new Tuple<int, int>(startIndex, endIndex));

                // And size of line part
                lineSize += endIndex - startIndex + 1;

                // Line completed
                break;
            }
        }

        // Skip CRLF
        SkipCRLF(data, ref index);

        // Fill line
        var currentIndex = 0;

        // Exctra 0 at the end of the string
        var lineData = new byte[lineSize + 1];

        // Parts hold inclusive index pairs, so an empty line gives a length of zero (end = start -
        // 1), and nothing is copied for it.
        foreach (var dataPart in dataParts)
        {
            // Parts hold inclusive start and end indexes
            var dataLength = dataPart.Item2 - dataPart.Item1 + 1;
            System.Array.Copy(data, dataPart.Item1, lineData, currentIndex, dataLength);
            currentIndex += dataLength;
        }

        // Data string ending
        lineData[lineSize] = 0;

        // The returned array is one byte longer than the content because of the trailing zero, and
        // ParamList is given that full length.
        return lineData;
    }

    /// <summary>
    /// Reads all file data
    /// </summary>
    /// <returns>Readed data</returns>
    protected virtual byte[] ReadFile()
    {
        // FileShare.Read lets other readers open the file at the same time, while writers are kept
        // out for as long as the stream is open.
        using var fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
        if (fileStream.Length == 0)
        {
            // An empty file returns null rather than an empty array; LoadAsANSI treats null as "no
            // records".
            return null;
        }
        var data = new byte[fileStream.Length];
        // The read length is cast to int, so files of 2 GB or more do not fit this path.
        fileStream.Read(data, 0, (int)fileStream.Length);
        return data;
    }

    /// <summary>
    /// Converts incoming file into Ascii object
    /// </summary>
    protected void LoadAsANSI()
    {
        // Reloading replaces earlier records instead of appending to them.
        parameterListInfoCollection.Clear();
        var data = ReadFile();
        if (data == null)
        {
            return;
        }
        var pos = 0;

        // Each pass consumes one logical line plus the CRLFs that follow it, so pos always moves
        // forward until the end of the data.
        while (pos < data.Length)
        {
            var line = ReadNextLineData(data, ref pos);

            // Loaded records are marked as not breaking long lines; if one is written again it is
            // emitted as a single line.
            var parameterList = new ParamList(line, line.Length, false);
            var parameterListInfo = new ParamListInfo
            {
                ParameterList = parameterList,
                BreakLongLines = false
            };
            parameterListInfoCollection.Add(parameterListInfo);
        }
    }

    /// <summary>
    /// Creates and writes memory file to a standard stream
    /// </summary>
    /// <param name="stream">Stream to save created data</param>
    protected virtual void SaveFile(MemoryStream stream)
    {
        // With no file name nothing is written. The memory-file subclass relies on this path being
        // replaced, because it passes an empty name.
        if (string.IsNullOrEmpty(fileName))
        {
            return;
        }
        // FileMode.Create truncates any existing file before the new content is copied in.
        using var fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write);
        // The stream is rewound because it was just written to and is positioned at its end.
        stream.Position = 0;
        stream.CopyTo(fileStream);
    }

    /// <summary>
    /// Save internal data as Ascii
    /// </summary>
    protected void SaveAsANSI()
    {
        // The whole document is built in memory first and handed to SaveFile in one step, so the
        // file and the shared memory targets receive identical bytes.
        var stream = new MemoryStream();

        // Marks a line that continues on the next line
        byte[] hiddenCrlf = [124, 62];

        // CRLF
        byte[] crlf = [13, 10];

        foreach (var dataBlock in parameterListInfoCollection)
        {
            var data = dataBlock.ParameterList.ToRawString(false, false, true);
            // Only records that asked for breaking are split. Each piece is at most MaxLineLength
            // bytes: a 400-byte record becomes pieces of 160, 160 and 80, and every piece except
            // the last ends with "|>" before its CRLF.
            if (dataBlock.BreakLongLines && data.Length > MaxLineLength)
            {
                var index = 0;

                while (index < data.Length)
                {
                    var len = System.Math.Min(data.Length - index, MaxLineLength);
                    stream.Write(data, index, len);
                    index += len;

                    // The last piece gets no continuation marker; the reader uses the missing "|>"
                    // to tell where the record ends.
                    if (index < data.Length)
                    {
                        stream.Write(hiddenCrlf, 0, hiddenCrlf.Length);
                    }
                    stream.Write(crlf, 0, crlf.Length);
                }
            }
            else
            {
                stream.Write(data, 0, data.Length);
                stream.Write(crlf, 0, crlf.Length);
            }
        }
        // SaveFile is virtual, so the subclass sends the bytes to shared memory instead of a file.
        SaveFile(stream);
    }

    /// <summary>
    /// Add parameter list from list of parameter list
    /// </summary>
    private void LoadNextParameterList()
    {
        // Parameters are always cleared, so an instruction that arrives after all records are used
        // up leaves the current set empty.
        ClearParameters();
        if (parameterListInfoCollection.Any())
        {
            // Set parameters for current parameter list
            parameterListInfoCollection[0].ParameterList.ForEach((name, value) => SetParameter(name, value, true));

            //Remove the parameter that was loaded
            parameterListInfoCollection.RemoveAt(0);
        }
    }

    /// <summary>
    /// Add current parameter list to parameter list of parameter lists
    /// </summary>
    private void SaveCurrentParameterList()
    {
        // Get parameter list
        var currentParameterList = GetParamsAsList();
        // An empty parameter set is not stored, so calling this twice in a row does not add a
        // blank record.
        if (currentParameterList.Count() > 0)
        {
            // Create parameter info
            var parameterListInfo = new ParamListInfo
            {
                ParameterList = currentParameterList,
                BreakLongLines = GetBreakLongLines()
            };

            // Add parameter info
            parameterListInfoCollection.Add(parameterListInfo);

            // Clearing here keeps the next record from inheriting parameters that were already
            // saved.
            ClearParameters();
        }
    }
    #endregion

    /// <summary>
    /// Stores the current parameter list when writing
    /// </summary>
    public override void EndStream()
    {
        // Closes writing at write file
        if (openMode == OpenModeWrite)
        {
            // The last record has no RECORD or BINARY instruction after it to close it, so it is
            // stored here; Flush must come after this call, or that record is never written.
            SaveCurrentParameterList();
        }
    }

    /// <summary>
    /// Dummy method (ancestor contract)
    /// </summary>
    public override void FindCloseStream()
    {
    }

    /// <summary>
    /// Dummy method (ancestor contract)
    /// </summary>
    /// <param name="argName"></param>
    public override bool FindFirstStream(string argName)
    {
        return false;
    }

    /// <summary>
    /// Dummy method (ancestor contract)
    /// </summary>
    public override bool FindNextStream()
    {
        return false;
    }

    /// <summary>
    /// Dummy method (ancestor contract)
    /// </summary>
    public override int Position()
    {
        return 0;
    }

    /// <summary>
    /// Dummy method (ancestor contract)
    /// </summary>
    public override void Seek(int argPosition)
    {
    }

    /// <summary>
    /// Dummy method (ancestor contract)
    /// </summary>
    public override int Size()
    {
        return 0;
    }


    /// <summary>
    /// Dummy method (ancestor contract)
    /// </summary>
    /// <param name="argSection"></param>
    /// <param name="argName"></param>
    public override void StartStream(string argSection, string argName)
    {
    }

    /// <summary>
    /// Returns true if a parameter list with four items and the specified name exists
    /// </summary>
    public override bool StreamExists(string section, string name)
    {
        // A record matches only if it holds exactly four parameters and one named "Name" has the
        // given value; the section argument is ignored.
        return parameterListInfoCollection.Any(paramListInfo => paramListInfo.ParameterList.Count() == 4 && paramListInfo.ParameterList.ItemExists("Name", name));
    }

    /// <summary>
    /// Converts double value to string
    /// </summary>
    /// <param name="value">Double to convert</param>
    /// <returns>String which represents double value</returns>
    private string DoubleToString(double value)
    {
        // At most three decimals are kept, so precision beyond 0.001 is lost when writing.
        return StrUtils.DoubleToString(value, "0.###");
    }

    /// <summary>
    /// Returns true if specified by name parameter exists in current parameter list
    /// </summary>
    /// <param name="argName"></param>
    /// <returns></returns>
    public override bool HasValue(string argName)
    {
        return GetParameter(argName, out _, -1);
    }

    /// <summary>
    /// Gets serializer type
    /// </summary>
    /// <returns>Serializer type</returns>
    public override RT_SchDataModel.TSerializerType GetSerializerType()
    {
        return TSerializerType.eSerializeAsciiArray;
    }

    /// <summary>
    /// Writes all collected parameter lists when writing
    /// </summary>
    public override void Flush()
    {
        if (openMode == OpenModeWrite)
        {
            SaveAsANSI();
        }
    }

    /// <summary>
    /// Reads boolean value
    /// </summary>
    /// <param name="value">Value</param>
    /// <param name="name">Keyname</param>
    protected override void ReadBool(out bool value, string name)
    {
        // Any stored value other than "T", including a missing value, reads as false.
        value = GetParameter(name, out var data, -1) && data == BooleanTrue;
    }

    /// <summary>
    /// Reads boolean value or default when missing
    /// </summary>
    /// <param name="value">Value</param>
    /// <param name="name">Keyname</param>
    /// <param name="defaultValue">Default value</param>
    protected override void ReadBoolWithDefault(out bool value, string name, bool defaultValue)
    {
        if (GetParameter(name, out var data, -1))
        {
            value = data == BooleanTrue;
        }
        else
        {
            value = defaultValue;
        }
    }

    /// <summary>
    /// Reads boolean value
    /// </summary>
    /// <param name="value">Value</param>
    /// <param name="name">Keyname</param>
    protected override void ReadBoolAsciiOnly(out bool value, string name)
    {
        ReadBool(out value, name);
    }

    /// <summary>
    /// Reads boolean value or default when missing
    /// </summary>
    /// <param name="value">Value</param>
    /// <param name="name">Keyname</param>
    /// <param name="defaultValue">Default value</param>
    protected override void ReadBoolWithDefaultAsciiOnly(out bool value, string name, bool defaultValue)
    {
        ReadBoolWithDefault(out value, name, defaultValue);
    }

    /// <summary>
    /// Reads byte value
    /// </summary>
    /// <param name="data">Value</param>
    /// <param name="name">Keyname</param>
    protected override void ReadByte(out byte data, string name)
    {
        if (GetParameter(name, out var value, -1) && int.TryParse(value, out var digit))
        {
            // Convert.ToByte throws OverflowException for a stored integer outside the range 0 to
            // 255.
            data = System.Convert.ToByte(digit);
        }
        else
        {
            data = 0;
        }
    }

    /// <summary>
    /// Reads byte value
    /// </summary>
    /// <param name="data">Value</param>
    /// <param name="name">Keyname</param>
    protected override void ReadByteAsciiOnly(out byte data, string name)
    {
        ReadByte(out data, name);
    }

    /// <summary>
    /// Reads byte value or default when missing
    /// </summary>
    /// <param name="data">Value</param>
    /// <param name="name">Keyname</param>
    /// <param name="defaultValue">Default value</param>
    protected override void ReadByteWithDefault(out byte data, string name, byte defaultValue)
    {
        if (GetParameter(name, out var value, -1) && int.TryParse(value, out var digit))
        {
            data = System.Convert.ToByte(digit);
        }
        else
        {
            data = defaultValue;
        }
    }

    /// <summary>
    /// Dummy method (override contract)
    /// </summary>
    /// <param name="buffer">Value</param>
    /// <param name="size">Size</param>
    /// <param name="name">Keyname</param>
    protected override int ReadData(out byte[] buffer, long size, string name)
    {
        // This format never stores raw data blocks, so reads always return an empty buffer and
        // zero.
        buffer = new byte[0];
        return 0;
    }

    /// <summary>
    /// Dummy method (override contract)
    /// </summary>
    /// <param name="data">Value</param>
    /// <param name="name">Keyname</param>
    protected override int ReadData(out byte data, string name)
    {
        var result = ReadData(out var buffer, 1, name);
        data = buffer.Length > 0 ? buffer[0] : (byte)0;
        return result;
    }

    /// <summary>
    /// Reads double value
    /// </summary>
    /// <param name="value">Value</param>
    /// <param name="name">Keyname</param>
    protected override void ReadDouble(out double value, string name)
    {
        if (GetParameter(name, out var data, -1) && StrUtils.TryParseExponent(data, out var convertedDouble))
        {
            value = convertedDouble;
        }
        else
        {
            value = 0;
        }
    }

    /// <summary>
    /// Reads long value
    /// </summary>
    /// <param name="value">Value</param>
    /// <param name="name">Keyname</param>
    protected override void ReadLong(out long value, string name)
    {
        if (GetParameter(name, out var data, -1) && long.TryParse(data, out var longValue))
        {
            value = longValue;
        }
        else
        {
            value = 0;
        }
    }

    /// <summary>
    /// Reads float value
    /// </summary>
    /// <param name="value">Value</param>
    /// <param name="name">Keyname</param>
    protected override void ReadFloat(out float value, string name)
    {
        if (GetParameter(name, out var data, -1) && float.TryParse(data, out var floatValue))
        {
            value = floatValue;
        }
        else
        {
            value = 0;
        }
    }

    /// <summary>
    /// Reads integer value
    /// </summary>
    /// <param name="value">Value</param>
    /// <param name="name">Keyname</param>
    protected override void ReadInt(out int value, string name)
    {
        if (GetParameter(name, out var data, -1) && int.TryParse(data, out var intValue))
        {
            value = intValue;
        }
        else
        {
            value = 0;
        }
    }

    /// <summary>
    /// Reads unsigned integer value or default when missing
    /// </summary>
    /// <param name="value">Value</param>
    /// <param name="name">Keyname</param>
    /// <param name="defaultValue">Default value</param>
    protected override void ReadUInt(out uint value, string name, uint defaultValue = 0)
    {
        if (GetParameter(name, out var data, -1) && uint.TryParse(data, out var intValue))
        {
            value = intValue;
        }
        else
        {
            value = defaultValue;
        }
    }

    /// <summary>
    /// Reads integer value
    /// </summary>
    /// <param name="value">Value</param>
    /// <param name="name">Keyname</param>
    protected override void ReadIntAsciiOnly(out int value, string name)
    {
        ReadInt(out value, name);
    }

    /// <summary>
    /// Reads unsigned integer value
    /// </summary>
    protected override void ReadUIntAsciiOnly(out uint value, string name)
    {
        ReadUInt(out value, name);
    }

    /// <summary>
    /// Reads real value
    /// </summary>
    /// <param name="value">Value</param>
    /// <param name="name">Keyname</param>
    protected override void ReadPascalReal(out double value, string name)
    {
        if (GetParameter(name, out var data, -1) && StrUtils.TryParse(data, out var convertedDouble))
        {
            value = convertedDouble;
        }
        else
        {
            value = 0;
        }
    }

    /// <summary>
    /// Reads short value
    /// </summary>
    /// <param name="value">Value</param>
    /// <param name="name">Keyname</param>
    protected override bool ReadShort(out short value, string name)
    {
        if (GetParameter(name, out var data, -1) && int.TryParse(data, out var intValue))
        {
            // Convert.ToInt16 throws for values outside the short range, even though the parse
            // step succeeded.
            value = System.Convert.ToInt16(intValue);
            return true;
        }
        value = 0;
        return false;
    }

    /// <summary>
    /// Reads short value
    /// </summary>
    /// <param name="value">Value</param>
    /// <param name="name">Keyname</param>
    protected override void ReadShortAsciiOnly(out short value, string name)
    {
        ReadShort(out value, name);
    }

    /// <summary>
    /// Reads compressed binary data stored as hex string
    /// </summary>
    /// <param name="data">Data</param>
    /// <param name="name">Keyname</param>
    protected override void ReadBinary(out byte[] data, string name)
    {
        // A missing or zero "_Len" parameter skips decoding and yields an empty array, even if the
        // hex parameter exists.
        ReadInt(out var length, name + "_Len");

        if (length > 0 && GetParameter(name, out var str, -1))
        {
            using var dataStream = new MemoryStream(StrUtils.HexStringToBytes(str));
            using var uncompressedStream = new MemoryStream();
            // The zlib stream has to be disposed before ToArray is called, so that all
            // decompressed output is flushed.
            using (var zls = new ZlibStream(dataStream, CompressionMode.Decompress))
            {
                zls.CopyTo(uncompressedStream);
                data = uncompressedStream.ToArray();
            }
        }
        else
        {
            data = new byte[0];
        }
    }

    /// <summary>
    /// Reads string value
    /// </summary>
    /// <param name="data">String</param>
    /// <param name="name">Keyname</param>
    protected override void ReadString(out string data, string name)
    {
        if (GetParameter(name, out data, -1))
        {
        }
        else
        {
            data = string.Empty;
        }
    }

    /// <summary>
    /// Reads string value
    /// </summary>
    /// <param name="data">String</param>
    /// <param name="name">Keyname</param>
    protected override void ReadStringAsciiOnly(out string data, string name)
    {
        ReadString(out data, name);
    }

    /// <summary>
    /// Reads string value or default when missing
    /// </summary>
    /// <param name="data">String</param>
    /// <param name="name">Keyname</param>
    /// <param name="defaultValue">Default value</param>
    protected override void ReadStringWithDefault(out string data, string name, string defaultValue)
    {
        if (GetParameter(name, out data, -1))
        {
        }
        else
        {
            data = defaultValue;
        }
    }

    /// <summary>
    /// Reads text value
    /// </summary>
    /// <param name="data">String</param>
    /// <param name="name">Keyname</param>
    protected override void ReadText(out string data, string name)
    {
        if (GetParameter(name, out data, -1))
        {
        }
        else
        {
            data = string.Empty;
        }
    }

    /// <summary>
    /// Writes byte value when not zero
    /// </summary>
    /// <param name="data">Value</param>
    /// <param name="name">Keyname</param>
    protected override void WriteByte(byte data, string name)
    {
        // Zero is omitted because readers default missing numeric values to zero; the same holds
        // for the other non-default writers below.
        if (data != 0)
        {
            SetParameter(name, data.ToString(), false);
        }
    }

    /// <summary>
    /// Writes byte value when not zero
    /// </summary>
    /// <param name="data">Value</param>
    /// <param name="name">Keyname</param>
    protected override void WriteByteAsciiOnly(byte data, string name)
    {
        WriteByte(data, name);
    }

    /// <summary>
    /// Writes byte value
    /// </summary>
    /// <param name="data">Value</param>
    /// <param name="name">Keyname</param>
    protected override void WriteByteWithDefault(byte data, string name)
    {
        // This is written even when the value is zero, so a reader with a non-zero default gets
        // the zero back.
        SetParameter(name, data.ToString(), false);
    }

    /// <summary>
    /// Writes boolean value when true
    /// </summary>
    /// <param name="value">Value</param>
    /// <param name="name">Keyname</param>
    protected override void WriteBool(bool value, string name)
    {
        if (value)
        {
            SetParameter(name, BooleanTrue, false);
        }
    }

    /// <summary>
    /// Writes boolean value
    /// </summary>
    /// <param name="value">Value</param>
    /// <param name="name">Keyname</param>
    protected override void WriteBoolWithDefault(bool value, string name)
    {
        if (value)
        {
            SetParameter(name, BooleanTrue, false);
        }
        else
        {
            // False is written explicitly here so that ReadBoolWithDefault does not fall back to a
            // default of true.
            SetParameter(name, BooleanFalse, false);
        }
    }

    /// <summary>
    /// Writes boolean value when true
    /// </summary>
    /// <param name="value">Value</param>
    /// <param name="name">Keyname</param>
    protected override void WriteBoolASCIIOnly(bool value, string name)
    {
        WriteBool(value, name);
    }

    /// <summary>
    /// Writes boolean value
    /// </summary>
    /// <param name="value">Value</param>
    /// <param name="name">Keyname</param>
    protected override void WriteBoolWithDefaultASCIIOnly(bool value, string name)
    {
        WriteBoolWithDefault(value, name);
    }

    /// <summary>
    /// Dummy method (override contract)
    /// </summary>
    /// <param name="buffer">Value</param>
    /// <param name="size">Size</param>
    /// <param name="name">Keyname</param>
    protected override int WriteData(byte[] buffer, long size, string name)
    {
        return 0;
    }

    /// <summary>
    /// Dummy method (override contract)
    /// </summary>
    /// <param name="data">Value</param>
    /// <param name="name">Keyname</param>
    protected override int WriteData(byte data, string name)
    {
        return WriteData(new[] { data }, 1, name);
    }

    /// <summary>
    /// Writes double value when not zero
    /// </summary>
    /// <param name="value">Value</param>
    /// <param name="name">Keyname</param>
    protected override void WriteDouble(double value, string name)
    {
        // Values the geometry tolerance treats as zero are dropped; they read back as exactly 0.
        if (!GeomUtils.RealNumEqual(0, value))
        {
            SetParameter(name, DoubleToString(value), false);
        }
    }

    /// <summary>
    /// Writes long value when not zero
    /// </summary>
    /// <param name="value">Value</param>
    /// <param name="name">Keyname</param>
    protected override void WriteLong(long value, string name)
    {
        if (value != 0)
        {
            SetParameter(name, value.ToString(), false);
        }
    }

    /// <summary>
    /// Writes float value when not zero
    /// </summary>
    /// <param name="value">Value</param>
    /// <param name="name">Keyname</param>
    protected override void WriteFloat(float value, string name)
    {
        if (value != 0)
        {
            // This uses the current culture's ToString, while float.TryParse on read also depends
            // on culture.
            SetParameter(name, value.ToString(), false);
        }
    }

    /// <summary>
    /// Writes integer value when not zero
    /// </summary>
    /// <param name="value">Value</param>
    /// <param name="name">Keyname</param>
    protected override void WriteInt(int value, string name)
    {
        if (value != 0)
        {
            SetParameter(name, value.ToString(), false);
        }
    }

    /// <summary>
    /// Writes unsigned integer value when not zero
    /// </summary>
    /// <param name="value">Value</param>
    /// <param name="name">Keyname</param>
    protected override void WriteUInt(uint value, string name)
    {
        if (value != 0)
        {
            SetParameter(name, value.ToString(), false);
        }
    }

    /// <summary>
    /// Writes integer value when not zero
    /// </summary>
    /// <param name="value">Value</param>
    /// <param name="name">Keyname</param>
    protected override void WriteIntAsciiOnly(int value, string name)
    {
        WriteInt(value, name);
    }

    /// <summary>
    /// Writes real value when not zero
    /// </summary>
    /// <param name="value">Value</param>
    /// <param name="name">Keyname</param>
    protected override void WritePascalReal(double value, string name)
    {
        if (!GeomUtils.RealNumEqual(0, value))
        {
            SetParameter(name, DoubleToString(value), false);
        }
    }

    /// <summary>
    /// Writes short value when not zero
    /// </summary>
    /// <param name="value">Value</param>
    /// <param name="name">Keyname</param>
    protected override void WriteShort(short value, string name)
    {
        if (value != 0)
        {
            SetParameter(name, value.ToString(), false);
        }
    }

    /// <summary>
    /// Writes short value when not zero
    /// </summary>
    /// <param name="value">Value</param>
    /// <param name="name">Keyname</param>
    protected override void WriteShortAsciiOnly(short value, string name)
    {
        WriteShort(value, name);
    }

    /// <summary>
    /// Writes binary data compressed and stored as hex string
    /// </summary>
    /// <param name="data">Data</param>
    /// <param name="name">Keyname</param>
    protected override void WriteBinary(byte[] data, string name)
    {
        using var dataToCompress = new MemoryStream(data);
        using var compressedStream = new MemoryStream();
        // The zlib stream wraps the input in compress mode, so reading from it yields the
        // compressed bytes; disposing it ends the compressed data.
        using (var zls = new ZlibStream(dataToCompress, CompressionMode.Compress))
        {
            zls.CopyTo(compressedStream);
        }

        var hexString = StrUtils.BytesToHexString(compressedStream.ToArray());

        // The stored length is the compressed byte count. Readers only check whether it is above
        // zero; it is not used to size the decompressed output.
        WriteInt(System.Convert.ToInt32(compressedStream.Length), name + "_Len");
        SetParameter(name, hexString, false);
    }

    /// <summary>
    /// Writes string value when not empty
    /// </summary>
    /// <param name="data">String</param>
    /// <param name="name">Keyname</param>
    protected override void WriteString(string data, string name)
    {
        if (!string.IsNullOrEmpty(data))
        {
            SetParameter(name, data, false);
        }
    }

    /// <summary>
    /// Writes string value when not empty
    /// </summary>
    /// <param name="data">String</param>
    /// <param name="name">Keyname</param>
    protected override void WriteStringAsciiOnly(string data, string name)
    {
        WriteString(data, name);
    }

    /// <summary>
    /// Writes text value when not empty
    /// </summary>
    /// <param name="data">String</param>
    /// <param name="name">Keyname</param>
    protected override void WriteText(string data, string name)
    {
        if (!string.IsNullOrEmpty(data))
        {
            SetParameter(name, data, false);
        }
    }

    /// <summary>
    /// Writes delay value when not zero
    /// </summary>
    /// <param name="value">Value</param>
    /// <param name="name">Keyname</param>
    public override void Export_ASCIIOnlyDouble(double value, string name)
    {
        // Zero is omitted; on import the value goes through ReadDouble, not through a delay
        // parser.
        if (value != 0)
        {
            SetParameter(name, StrUtils.DelayToString(value), false);
        }
    }

    /// <summary>
    /// Reads double value
    /// </summary>
    /// <param name="value">Value</param>
    /// <param name="name">Keyname</param>
    public override void Import_ASCIIOnlyDouble(ref double value, string name)
    {
        ReadDouble(out value, name);
    }

    /// <summary>
    /// Writes instruction to a file
    /// </summary>
    /// <param name="argN">value associated with a name</param>
    /// <param name="argName">Name associated with a value</param>
    public override void Export_Instruction(byte argN, string argName)
    {
        if (argName == InstructionNameRecord || argName == InstructionNameBinary)
        {
            // A new RECORD or BINARY instruction closes off the parameters gathered so far as one
            // record, before the base class writes the instruction itself.
            SaveCurrentParameterList();
        }
        base.Export_Instruction(argN, argName);
    }

    /// <summary>
    /// Writes instruction to a file
    /// </summary>
    /// <param name="argN">value associated with a name</param>
    /// <param name="argName">Name associated with a value</param>
    public override void Export_InstructionEx(int argN, string argName)
    {
        if (argName == InstructionNameRecord || argName == InstructionNameBinary)
        {
            SaveCurrentParameterList();
        }
        base.Export_InstructionEx(argN, argName);
    }

    /// <summary>
    /// Return a single string of exported data.
    /// </summary>
    /// <returns>A string exported</returns>
    public override string ExportToSingleString()
    {
        var singleString = new StringBuilder();
        parameterListInfoCollection.ForEach(parameterListInfo =>
        {
            if (singleString.Length > 0)
            {
                // Records are joined with '|' and no separator is placed before the first one.
                singleString.Append('|');
            }
            singleString.Append(parameterListInfo.ParameterList);
        });

        return singleString.ToString();
    }

    /// <summary>
    /// Reads instruction from a file
    /// </summary>
    /// <param name="argN">value associated with a name</param>
    /// <param name="argName">Name associated with a value</param>
    public override void Import_Instruction(ref byte argN, string argName)
    {
        if (argName == InstructionNameRecord || argName == InstructionNameBinary)
        {
            // The next stored record has to be loaded before the base class reads the instruction,
            // because the base read looks at the current parameter set.
            LoadNextParameterList();
        }
        base.Import_Instruction(ref argN, argName);
    }

    /// <summary>
    /// Reads instruction from a file
    /// </summary>
    /// <param name="argN">value associated with a name</param>
    /// <param name="argName">Name associated with a value</param>
    public override void Import_InstructionEx(ref int argN, string argName)
    {
        if (argName == InstructionNameRecord || argName == InstructionNameBinary)
        {
            LoadNextParameterList();
        }
        base.Import_InstructionEx(ref argN, argName);
    }
}
