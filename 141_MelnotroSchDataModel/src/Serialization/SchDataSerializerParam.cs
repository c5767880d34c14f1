/*
 * Reads and writes a compound file as section storages holding named streams, where each stream is
 * a sequence of framed records: a 4-byte header whose low 24 bits give the payload length and
 * whose top byte says whether the payload is name/value parameter text or raw binary. When
 * writing, typed Write calls either set parameters (text mode) or append bytes to binaryBuffer
 * (binary mode). A RECORD or BINARY instruction flushes the pending record into streamData,
 * EndStream copies streamData into the compound stream, and Flush saves the file. When reading, a
 * RECORD or BINARY instruction makes GetNextLine load the next framed record, which refills the
 * parameter map or binaryBuffer and sets mode for the typed Read calls that follow. Calls must go
 * StartStream (or FindFirstStream/FindNextStream), instructions and values, EndStream, then Flush
 * before Dispose.
 */
using Ionic.Zlib;
using OpenMcdf;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Melnotro.Sch.Base;
using Melnotro.Sch.DataModel.Serialization.Types;

namespace Melnotro.Sch.DataModel.Serialization
{
    /// <summary>
    /// Reports itself as the parameter-keyword serializer kind (see GetSerializerType); it owns the
    /// CompoundFile and two memory streams, which Dispose releases.
    /// </summary>
    public class SchDataSerializerParam : SchDataSerializer, IDisposable
    {
        /// <summary>
        /// Starting size of loadBuffer; GetNextLine grows it for larger records and never shrinks
        /// it. It already covers the longest peek in the length check, 255 + 4 = 259 bytes.
        /// </summary>
        private const int LoadBufferDefaultSize = 1024;
        private const int TwoBytesSize = sizeof(ushort);
        private const int IntSize = sizeof(uint);

        /// <summary>
        /// Mode values are stored in the top byte of each record header; for example, a 20-byte
        /// binary record gets header 0x01000014.
        /// </summary>
        private const int ASCIIMode = 0;
        private const int BinaryMode = 1;

        /// <summary>
        /// Only this exact openMode value opens for writing; every other value opens the existing
        /// file read-only.
        /// </summary>
        private const int CreateWritingMode = 0xFF00;

        public SchDataSerializerParam(string file, int openMode) : base()
        {
            fileName = file;

            SetUseMBCS(true);

            mode = ASCIIMode;

            binaryBuffer = new MemoryStream();
            streamData = new MemoryStream();

            loadBuffer = new byte[LoadBufferDefaultSize];

            writing = openMode == CreateWritingMode;

            if (writing)
            {
                // Writing starts from an empty version 3 compound file held in memory; nothing
                // reaches disk until Flush calls Save with fileName.
                compound = new CompoundFile(CFSVersion.Ver_3, CFSConfiguration.EraseFreeSectors);
            }
            else
            {
                compound = new CompoundFile(file, CFSUpdateMode.ReadOnly, CFSConfiguration.Default);
            }

            storage = null;

            // Parsed text records feed each name/value pair back through SetParameter, so
            // GetNextLine refills the same parameter map the Read methods query.
            parseParamAction = (name, value) => SetParameter(name, value, true);
        }

        /// <summary>
        /// Releases the buffers and closes the compound file without saving; a writer must call
        /// Flush first or its data never reaches the file.
        /// </summary>
        public void Dispose()
        {
            binaryBuffer.Dispose();
            streamData.Dispose();
            compound.Close();
        }

        /// <summary>
        /// Read from Table byte stream 
        /// </summary>
        public override bool FindFirstStream(string argName)
        {
            // Searching only applies to reading; a writer always reports no match.
            if (writing)
            {
                return false;
            }

            // Collects only direct children of the root, since the false argument stops recursion.
            // The list is emptied only by FindCloseStream, so each search must end with it before
            // the next FindFirstStream.
            compound.RootStorage.VisitEntries((CFItem item) =>
            {
                if (item.IsStorage)
                {
                    topLevelStorages.Add(item as CFStorage);
                }
            }, false);

            // Scans in the root's enumeration order and keeps the index so FindNextStream resumes
            // at the following storage. Example: with storages A, B, C and the stream only in B
            // and C, the first call opens B's stream, FindNextStream opens C's, and a further call
            // returns false.
            for (int i = 0; i < topLevelStorages.Count; i++)
            {
                activeTopLevelStorageIndex = i;
                var stream = topLevelStorages[i].TryGetStream(argName);
                if (stream != null)
                {
                    // Kept so FindNextStream looks for the same stream name in later storages.
                    findName = argName;
                    // StartStream receives the raw names and applies FixName itself.
                    StartStream(topLevelStorages[i].Name, stream.Name);
                    return true;
                }
            }

            return false;
        }

        public override bool FindNextStream()
        {
            if (writing)
            {
                return false;
            }

            for (int i = activeTopLevelStorageIndex + 1; i < topLevelStorages.Count; i++)
            {
                activeTopLevelStorageIndex = i;
                var stream = topLevelStorages[i].TryGetStream(findName);
                if (stream != null)
                {
                    StartStream(topLevelStorages[i].Name, stream.Name);
                    return true;
                }
            }

            return false;
        }

        public override void FindCloseStream()
        {
            if (writing)
            {
                return;
            }

            // Resets the search state and closes whichever stream the last match opened.
            findName = null;
            topLevelStorages.Clear();
            activeTopLevelStorageIndex = 0;

            EndStream();
        }

        /// <summary>
        /// Read and write to different stream within SchDoc
        /// </summary>
        public override void StartStream(string argSection, string argName)
        {
            // Closing first means a writer's pending records are saved into the previous stream
            // before storage and stream are replaced.
            EndStream();

            if (string.IsNullOrEmpty(argSection))
            {
                storage = compound.RootStorage;
            }
            else
            {
                string sectionName = FixName(argSection);

                if (writing)
                {
                    // A writer reuses an existing section storage, so several streams can be
                    // written into one section.
                    storage = compound.RootStorage.TryGetStorage(sectionName);

                    if (storage == null)
                    {
                        storage = compound.RootStorage.AddStorage(sectionName);
                    }
                }
                else
                {
                    // A reader uses GetStorage rather than TryGetStorage, so a missing section is
                    // not turned into null here; StreamExists can be used to probe first.
                    storage = compound.RootStorage.GetStorage(sectionName);
                }
            }

            string name = FixName(argName);

            if (writing)
            {
                // Any earlier stream of that name is deleted, so each StartStream writes the
                // stream from scratch.
                if (storage.TryGetStream(name) != null)
                {
                    storage.Delete(name);
                }

                stream = storage.AddStream(name);
                streamData.SetLength(0);
            }
            else
            {
                stream = storage.GetStream(name);
                // Reading is sequential: GetNextLine pulls one framed record at a time from this
                // open read.
                stream.OpenIterativeReadStream();
            }
        }

        /// <summary>
        /// Check if this param saving within that stream
        /// </summary>
        public override bool StreamExists(string argSection, string argName)
        {
            // Applies the same name fixing as StartStream, so the answer matches what StartStream
            // would open; unlike StartStream it works in both modes and never creates anything.
            CFStorage storageSec;

            if (string.IsNullOrEmpty(argSection))
            {
                storageSec = compound.RootStorage;
            }
            else
            {
                storageSec = compound.RootStorage.TryGetStorage(FixName(argSection));
            }

            if (storageSec == null)
            {
                return false;
            }

            return storageSec.TryGetStream(FixName(argName)) != null;
        }

        /// <summary>
        /// Release stream
        /// </summary>
        public override void EndStream()
        {
            if (writing)
            {
                // Saving flushes whatever record is still pending; if no stream is open yet, as on
                // the first StartStream, the flushed bytes are discarded and the parameters
                // cleared.
                SaveCurrent();
                streamData.SetLength(0);
            }
            else
            {
                // The stream is null before the first StartStream, hence the conditional call.
                stream?.CloseIterativeReadStream();
            }

            stream = null;
            storage = null;
        }

        private void SaveCurrent()
        {
            FlushCurrent();

            if (stream != null)
            {
                // The whole stream is built in memory and copied in one go: streamData holds every
                // framed record written since StartStream.
                stream.CopyFrom(streamData);
            }

            streamData.SetLength(0);
        }

        private void FlushCurrent()
        {
            // Each record is a 4-byte header (BitConverter byte order) of payload length OR'd with
            // mode shifted into the top byte, then the payload. Example: a 100-byte parameter
            // buffer gives header 100. Because the length shares the word with the mode, it has to
            // stay below 2^24.
            if (mode == ASCIIMode)
            {
                byte[] lpBuffer = GetParamsAsBytes(true, true, false);

                // A text buffer of one byte or less writes nothing and leaves the parameters in
                // place.
                if (lpBuffer.Length > 1)
                {
                    int lBufInfo = lpBuffer.Length | (mode << 24);

                    streamData.Write(BitConverter.GetBytes(lBufInfo), 0, sizeof(uint));
                    streamData.Write(lpBuffer, 0, lpBuffer.Length);

                    ClearParameters();
                }
            }
            else
            {
                // A binary record is written even when binaryBuffer is empty, as a bare header
                // 0x01000000.
                byte[] lpBuffer = binaryBuffer.ToArray();
                int lBufInfo = Convert.ToInt32(binaryBuffer.Length) | (BinaryMode << 24);

                streamData.Write(BitConverter.GetBytes(lBufInfo), 0, sizeof(uint));
                streamData.Write(lpBuffer, 0, lpBuffer.Length);

                // Both the parameter map and binaryBuffer are reset so the next record starts
                // empty.
                ClearParameters();

                binaryBuffer.SetLength(0);
            }
        }

        private string DoubleToString(double value)
        {
            // Used for text-mode doubles and Pascal reals, so both are written with the same N3
            // format.
            return StrUtils.DoubleToString(value, "N3");
        }

        private void GetNextLine()
        {
            // At end of stream the parameter map is cleared, so later text reads see no values;
            // mode and binaryBuffer keep their last contents.
            if (stream.Position == stream.Size)
            {
                ClearParameters();
                return;
            }

            stream.IterativeRead(loadBuffer, 0, sizeof(uint));
            var lBufInfo = BitConverter.ToInt32(loadBuffer, 0);
            // Arithmetic shift of the whole header: 0x01000030 gives mode 1 and 0x00000030 gives
            // mode 0.
            mode = lBufInfo >> 24;

            // workaround!!! (handle incorrect length value)
            int lWideStrSrcEndPos = -1;
            // For binary records the bytes after the header are peeked to work out an alternative
            // end position; the stream position is restored afterwards unless the peek reached the
            // end.
            if ((mode == BinaryMode) && (stream.Position < stream.Size + TwoBytesSize + sizeof(uint)))
            {
                // check arstring header
                long initialPos = stream.Position;

                stream.IterativeRead(loadBuffer, 0, TwoBytesSize);

                // When the first peeked byte is 208, the second is a byte count n; n bytes plus a
                // 4-byte int are read, and that int (at offset n) plus n + 6 becomes
                // lWideStrSrcEndPos.
                if (loadBuffer[0] == 208)
                {
                    byte lWideStrByteLen = loadBuffer[1];
                    stream.IterativeRead(loadBuffer, 0, (lWideStrByteLen + sizeof(uint)));
                    lWideStrSrcEndPos = BitConverter.ToInt32(loadBuffer, lWideStrByteLen);
                    lWideStrSrcEndPos += (lWideStrByteLen + TwoBytesSize + sizeof(uint));
                }

                if (stream.Position < stream.Size)
                {
                    stream.Position = initialPos;
                }
            }

            // The full header word is used unmasked as the length only when it equals that
            // computed position; otherwise the mode byte is dropped. Example: header 0x01000030
            // becomes length 0x30 = 48 unless the computed position is also 0x01000030.
            if (lBufInfo != lWideStrSrcEndPos)
            {
                lBufInfo &= 0xFFFFFF;
            }

            // Clamps the length to what is left. If the header says 500 but only 120 bytes remain,
            // 120 bytes are read; a negative length also becomes the remainder, capped at
            // 0xFFFFFF.
            long remaining = stream.Size - stream.Position;
            if (lBufInfo < 0 || lBufInfo > remaining)
            {
                lBufInfo = (int)Math.Max(0, Math.Min(remaining, 0xFFFFFF));
            }

            // One extra byte holds the zero written after the payload; the buffer only grows.
            if ((lBufInfo + 1) > loadBuffer.Length)
            {
                loadBuffer = new byte[lBufInfo + 1];
            }

            stream.IterativeRead(loadBuffer, 0, lBufInfo);
            loadBuffer[lBufInfo] = 0;

            if (mode == BinaryMode)
            {
                // binaryBuffer is replaced by the payload and rewound so ReadData consumes it from
                // the first byte.
                binaryBuffer.SetLength(0);
                binaryBuffer.Write(loadBuffer, 0, lBufInfo);
                binaryBuffer.Position = 0;
            }
            else
            {
                // Text records replace the whole parameter map, so values from the previous record
                // are no longer visible.
                ClearParameters();
                StrUtils.ParseWideData(loadBuffer, lBufInfo, true, parseParamAction);
            }
        }

        private string FixName(string name)
        {
            // Every character in invalidNameChars becomes '_', so A/B:C becomes A_B_C. A name over
            // 31 characters is cut to its first 30, while one of exactly 31 is kept.
            for (int i = 0; i < name.Length; i++)
            {
                if (invalidNameChars.Contains(name[i]))
                {
                    ReplaceChar(ref name, i, '_');
                }
            }

            if (name.Length > MaxSgtName)
            {
                return name.Substring(0, 30);
            }

            return name;
        }

        public override bool HasValue(string argName)
        {
            string s;
            // True when the current text record holds the name; binary payloads are not consulted.
            return GetParameter(argName, out s);
        }

        public override void Flush()
        {
            // Only a writer saves. This writes the in-memory compound file to fileName, so
            // EndStream must run first for the last stream's records to be included.
            if (writing)
            {
                compound.Save(fileName);
            }
        }

        public override int Position()
        {
            return 0;
        }

        public override void Seek(int argPosition)
        {
        }

        public override int Size()
        {
            return 0;
        }

        protected override int ReadData(out byte[] buffer, long size, string name)
        {
            // Reads from the current binary record. The buffer is always allocated at the
            // requested size, and the returned count shows whether the record actually held that
            // many bytes.
            Assert(binaryBuffer != null, "Error Reading/Writing");
            buffer = new byte[size];
            int lReadByteCount = binaryBuffer.Read(buffer, 0, Convert.ToInt32(size));
            Assert(lReadByteCount == size, "Error Reading/Writing");
            return lReadByteCount;
        }

        protected override int ReadData(out byte data, string name)
        {
            // Single bytes go through the array overload so they share its assertion.
            int lReadByteCount = ReadData(out byte[] lBuffer, 1, name);
            data = lBuffer[0];
            return lReadByteCount;
        }

        protected override int WriteData(byte[] buffer, long size, string name)
        {
            // Writes only append to binaryBuffer; the bytes reach streamData when FlushCurrent
            // frames them as a binary record.
            Assert(binaryBuffer != null, "Error Reading/Writing");

            int byteCount = Convert.ToInt32(size);
            binaryBuffer.Write(buffer, 0, byteCount);
            return byteCount;
        }

        protected override int WriteData(byte data, string name)
        {
            return WriteData(new byte[1] { data }, 1, name);
        }

        public override RT_SchDataModel.TSerializerType GetSerializerType()
        {
            return RT_SchDataModel.TSerializerType.eSerializeParamKeyword;
        }

        protected override void ReadByte(out byte data, string name)
        {
            if (mode == BinaryMode)
            {
                base.ReadByte(out data, name);
            }
            else
            {
                // In text mode the value is parsed as an int and converted. Convert.ToByte throws
                // OverflowException outside 0 to 255, while an absent or unparsable value gives 0.
                string sparam;

                if (GetParameter(name, out sparam) && int.TryParse(sparam, out int value))
                {
                    data = Convert.ToByte(value);
                }
                else
                {
                    data = 0;
                }
            }
        }

        protected override void ReadByteWithDefault(out byte data, string name, byte defaultValue)
        {
            if (mode == BinaryMode)
            {
                base.ReadByteWithDefault(out data, name, defaultValue);
            }
            else
            {
                string sparam;

                if (GetParameter(name, out sparam) && int.TryParse(sparam, out int value))
                {
                    // Here the cast keeps only the low 8 bits, so 300 becomes 44 instead of
                    // throwing as in ReadByte.
                    data = (byte)value;
                }
                else
                {
                    data = defaultValue;
                }
            }
        }

        protected override void ReadByteAsciiOnly(out byte data, string name)
        {
            // AsciiOnly readers take values only from text records; inside a binary record they
            // return 0 without consuming any bytes from binaryBuffer.
            if (mode == ASCIIMode)
            {
                ReadByte(out data, name);
            }
            else
            {
                data = 0;
            }
        }

        protected override void ReadBool(out bool value, string name)
        {
            if (mode == BinaryMode)
            {
                base.ReadBool(out value, name);
            }
            else
            {
                string sparam;

                if (GetParameter(name, out sparam))
                {
                    // Only the exact string T counts as true; F, a missing value or any other text
                    // gives false.
                    value = sparam == BooleanTrue;
                }
                else
                {
                    value = false;
                }
            }
        }

        protected override void ReadBoolWithDefault(out bool value, string name, bool defaultValue)
        {
            if (mode == BinaryMode)
            {
                base.ReadBoolWithDefault(out value, name, defaultValue);
            }
            else
            {
                string sparam;

                if (GetParameter(name, out sparam))
                {
                    value = sparam == BooleanTrue;
                }
                else
                {
                    value = defaultValue;
                }
            }
        }

        protected override void ReadBoolAsciiOnly(out bool value, string name)
        {
            if (mode == ASCIIMode)
            {
                ReadBool(out value, name);
            }
            else
            {
                value = false;
            }
        }

        protected override void ReadBoolWithDefaultAsciiOnly(out bool value, string name, bool defaultValue)
        {
            // In a binary record this returns false rather than defaultValue.
            if (mode == ASCIIMode)
            {
                ReadBoolWithDefault(out value, name, defaultValue);
            }
            else
            {
                value = false;
            }
        }

        protected override bool ReadShort(out short value, string name)
        {
            if (mode == BinaryMode)
            {
                return base.ReadShort(out value, name);
            }

            string sparam;

            // The text is parsed as an int and then narrowed, so 40000 wraps to -25536. The return
            // value is true only when the name was found and parsed.
            if (GetParameter(name, out sparam) && int.TryParse(sparam, out int parsed))
            {
                value = (short)parsed;
                return true;
            }

            value = 0;
            return false;
        }

        protected override void ReadShortAsciiOnly(out short value, string name)
        {
            if (mode == ASCIIMode)
            {
                ReadShort(out value, name);
            }
            else
            {
                value = 0;
            }
        }

        protected override void ReadInt(out int value, string name)
        {
            if (mode == BinaryMode)
            {
                base.ReadInt(out value, name);
            }
            else
            {
                string sparam;

                if (GetParameter(name, out sparam) && int.TryParse(sparam, out int parsed))
                {
                    value = parsed;
                }
                else
                {
                    value = 0;
                }
            }
        }

        protected override void ReadUInt(out uint value, string name, uint defaultValue = 0)
        {
            if (mode == BinaryMode)
            {
                base.ReadUInt(out value, name, defaultValue);
            }
            else
            {
                string sparam;

                // Negative text such as -1 fails uint.TryParse and yields defaultValue.
                if (GetParameter(name, out sparam) && uint.TryParse(sparam, out uint parsed))
                {
                    value = parsed;
                }
                else
                {
                    value = defaultValue;
                }
            }
        }

        protected override void ReadIntAsciiOnly(out int value, string name)
        {
            if (mode == ASCIIMode)
            {
                ReadInt(out value, name);
            }
            else
            {
                value = 0;
            }
        }

        protected override void ReadUIntAsciiOnly(out uint value, string name)
        {
            if (mode == ASCIIMode)
            {
                ReadUInt(out value, name);
            }
            else
            {
                value = 0;
            }
        }

        protected override void ReadFloat(out float value, string name)
        {
            if (mode == BinaryMode)
            {
                base.ReadFloat(out value, name);
            }
            else
            {
                string sparam;

                // float.TryParse uses the current culture, whereas the double readers go through
                // StrUtils.TryParse.
                if (GetParameter(name, out sparam) && float.TryParse(sparam, out float parsed))
                {
                    value = parsed;
                }
                else
                {
                    value = 0;
                }
            }
        }

        protected override void ReadPascalReal(out double value, string name)
        {
            if (mode == BinaryMode)
            {
                base.ReadPascalReal(out value, name);
            }
            else
            {
                string sparam;

                if (GetParameter(name, out sparam) && StrUtils.TryParse(sparam, out double parsed))
                {
                    value = parsed;
                }
                else
                {
                    value = 0;
                }
            }
        }

        protected override void ReadDouble(out double value, string name)
        {
            if (mode == BinaryMode)
            {
                base.ReadDouble(out value, name);
            }
            else
            {
                string sparam;

                if (GetParameter(name, out sparam) && StrUtils.TryParse(sparam, out double parsed))
                {
                    value = parsed;
                }
                else
                {
                    value = 0;
                }
            }
        }

        protected override void ReadLong(out long value, string name)
        {
            if (mode == BinaryMode)
            {
                base.ReadLong(out value, name);
            }
            else
            {
                string sparam;

                if (GetParameter(name, out sparam) && long.TryParse(sparam, out long parsed))
                {
                    value = parsed;
                }
                else
                {
                    value = 0;
                }
            }
        }

        protected override void ReadString(out string data, string name)
        {
            if (mode == BinaryMode)
            {
                base.ReadString(out data, name);
            }
            else
            {
                string sparam;

                // A missing name reads as the empty string, matching WriteString, which writes
                // nothing for null or empty text.
                if (GetParameter(name, out sparam))
                {
                    data = sparam;
                }
                else
                {
                    data = "";
                }
            }
        }

        protected override void ReadText(out string data, string name)
        {
            if (mode == BinaryMode)
            {
                base.ReadText(out data, name);
            }
            else
            {
                string sparam;

                if (GetParameter(name, out sparam))
                {
                    data = sparam;
                }
                else
                {
                    data = "";
                }
            }
        }

        protected override void ReadStringAsciiOnly(out string data, string name)
        {
            if (mode == ASCIIMode)
            {
                ReadString(out data, name);
            }
            else
            {
                data = "";
            }
        }

        protected override void ReadBinary(out byte[] data, string name)
        {
            if (mode == BinaryMode)
            {
                base.ReadBinary(out data, name);
            }
            else
            {
                // Text-mode binary data is a hex string of zlib-compressed bytes written by
                // WriteBinary. It is decoded and inflated back to the original bytes, and a
                // missing name gives an empty array.
                ReadInt(out int dataLen, name + "_Len");

                string sparam;

                if (GetParameter(name, out sparam))
                {
                    using (var ms = new MemoryStream(StrUtils.HexStringToBytes(sparam)))
                    {
                        using (var ouput = new MemoryStream())
                        {
                            using (var deflate = new ZlibStream(ms, CompressionMode.Decompress))
                            {
                                deflate.CopyTo(ouput);
                                data = ouput.ToArray();
                            }
                        }
                    }
                }
                else
                {
                    data = new byte[0];
                }
            }
        }

        protected override void WriteByte(byte data, string name)
        {
            if (mode == BinaryMode)
            {
                base.WriteByte(data, name);
            }
            else
            {
                // Zero is left out of text records. ReadByte returns 0 for a missing name, so the
                // value survives the round trip while the record stays shorter.
                if (data != 0)
                {
                    SetParameter(name, Convert.ToUInt32(data).ToString());
                }
            }
        }

        protected override void WriteByteWithDefault(byte data, string name)
        {
            if (mode == BinaryMode)
            {
                base.WriteByteWithDefault(data, name);
            }
            else
            {
                // The WithDefault writer always stores the value, so a reader's defaultValue is
                // never substituted for a written 0.
                SetParameter(name, Convert.ToUInt32(data).ToString());
            }
        }

        protected override void WriteByteAsciiOnly(byte data, string name)
        {
            // AsciiOnly writers store nothing in binary mode, mirroring the AsciiOnly readers that
            // return defaults there.
            if (mode == ASCIIMode)
            {
                WriteByte(data, name);
            }
        }

        protected override void WriteBoolASCIIOnly(bool value, string name)
        {
            if (mode == ASCIIMode)
            {
                WriteBool(value, name);
            }
        }

        protected override void WriteBoolWithDefaultASCIIOnly(bool value, string name)
        {
            if (mode == ASCIIMode)
            {
                WriteBoolWithDefault(value, name);
            }
        }

        protected override void WriteBool(bool value, string name)
        {
            if (mode == BinaryMode)
            {
                base.WriteBool(value, name);
            }
            else
            {
                // false is not written, because ReadBool treats an absent name as false.
                if (value)
                {
                    SetParameter(name, BooleanTrue);
                }
            }
        }

        protected override void WriteBoolWithDefault(bool value, string name)
        {
            if (mode == BinaryMode)
            {
                base.WriteBool(value, name);
            }
            else
            {
                // Both states are written explicitly, so ReadBoolWithDefault sees F rather than
                // falling back to its default.
                SetParameter(name, value ? BooleanTrue : BooleanFalse);
            }
        }

        protected override void WriteShort(short value, string name)
        {
            if (mode == BinaryMode)
            {
                base.WriteShort(value, name);
            }
            else
            {
                if (value != 0)
                {
                    SetParameter(name, value.ToString());
                }
            }
        }

        protected override void WriteShortAsciiOnly(short value, string name)
        {
            if (mode == ASCIIMode)
            {
                WriteShort(value, name);
            }
        }

        protected override void WriteInt(int value, string name)
        {
            if (mode == BinaryMode)
            {
                base.WriteInt(value, name);
            }
            else
            {
                if (value != 0)
                {
                    SetParameter(name, value.ToString());
                }
            }
        }

        protected override void WriteUInt(uint value, string name)
        {
            if (mode == BinaryMode)
            {
                base.WriteUInt(value, name);
            }
            else
            {
                if (value != 0)
                {
                    SetParameter(name, value.ToString());
                }
            }
        }

        protected override void WriteIntAsciiOnly(int value, string name)
        {
            if (mode == ASCIIMode)
            {
                WriteInt(value, name);
            }
        }

        protected override void WriteFloat(float value, string name)
        {
            if (mode == BinaryMode)
            {
                base.WriteFloat(value, name);
            }
            else
            {
                if (value != 0)
                {
                   SetParameter(name, value.ToString());
                }
            }
        }

        protected override void WritePascalReal(double value, string name)
        {
            if (mode == BinaryMode)
            {
                base.WritePascalReal(value, name);
            }
            else
            {
                // Values that GeomUtils.RealNumEqual treats as equal to zero are left out, so very
                // small values read back as 0.
                if (!GeomUtils.RealNumEqual(0, value))
                {
                    SetParameter(name, DoubleToString(value));
                }
            }
        }

        protected override void WriteDouble(double value, string name)
        {
            if (mode == BinaryMode)
            {
                base.WriteDouble(value, name);
            }
            else
            {
                if (!GeomUtils.RealNumEqual(0, value))
                {
                    SetParameter(name, DoubleToString(value));
                }
            }
        }

        protected override void WriteLong(long value, string name)
        {
            if (mode == BinaryMode)
            {
                base.WriteLong(value, name);
            }
            else
            {
                if (value != 0)
                {
                    SetParameter(name, value.ToString());
                }
            }
        }

        protected override void WriteString(string data, string name)
        {
            if (mode == BinaryMode)
            {
                base.WriteString(data, name);
            }
            else
            {
                if (!string.IsNullOrEmpty(data))
                {
                    SetParameter(name, data);
                }
            }
        }

        protected override void WriteText(string data, string name)
        {
            if (mode == BinaryMode)
            {
                base.WriteText(data, name);
            }
            else
            {
                if (!string.IsNullOrEmpty(data))
                {
                    SetParameter(name, data);
                }
            }
        }

        protected override void WriteStringAsciiOnly(string data, string name)
        {
            if (mode == ASCIIMode)
            {
                WriteString(data, name);
            }
        }

        protected override void WriteBinary(byte[] data, string name)
        {
            if (mode == BinaryMode)
            {
                base.WriteBinary(data, name);
                return;
            }

            // The input is wrapped in a compressing ZlibStream and read out, giving the compressed
            // bytes. These are stored as hex, and name_Len holds the compressed length, not the
            // original one: 1000 input bytes compressing to 40 give name_Len 40.
            using (var arr = new MemoryStream(data))
            {
                using (var ms = new MemoryStream())
                {
                    using (var compress = new ZlibStream(arr, CompressionMode.Compress))
                    {
                        compress.CopyTo(ms);
                    }

                    string hs = StrUtils.BytesToHexString(ms.ToArray());
                    WriteInt(Convert.ToInt32(ms.Length), name + "_Len");
                    SetParameter(name, hs);
                }
            }
        }

        /// <summary>
        /// Write instruction to this stream,different between other SchSerializer
        /// </summary>
        public override void Export_Instruction(byte argN, string argName)
        {
            // A RECORD or BINARY marker closes the pending record, so each marker starts a new
            // framed record in streamData.
            if (argName == ParamNewRecord || argName == ParamFormatKind)
            {
                FlushCurrent();
            }

            // Any other instruction name switches back to text mode. The mode is set before
            // base.Export_Instruction runs, so whatever it writes through the mode-checking
            // writers uses the new mode.
            mode = (argName == ParamFormatKind) ? BinaryMode : ASCIIMode;

            base.Export_Instruction(argN, argName);
        }

        public override void Export_InstructionEx(int argN, string argName)
        {
            // Same record-splitting and mode rule as Export_Instruction, for the int form of an
            // instruction.
            if (argName == ParamNewRecord || argName == ParamFormatKind)
            {
                FlushCurrent();
            }

            mode = (argName == ParamFormatKind) ? BinaryMode : ASCIIMode;

            base.Export_InstructionEx(argN, argName);
        }

        public override void Export_Coord(int argN, string argName)
        {
            if (mode == BinaryMode)
            {
                // Binary records store coordinates as a short in units of 100000. Integer division
                // truncates, so 250000 is stored as 2, and any int divided by 100000 stays within
                // ±21474, so Convert.ToInt16 always fits.
                WriteShort(Convert.ToInt16(argN / 100000), argName);
            }
            else
            {
                base.Export_Coord(argN, argName);
            }
        }

        public override void Export_DynamicString(string argN, string argName)
        {
            if (mode == BinaryMode)
            {
                // Null becomes empty and the text is cut to 254 characters, so a 300-character
                // string keeps only its first 254.
                string text = argN ?? string.Empty;
                int maxLength = 254;
                int textLen = text.Length > maxLength ? maxLength : text.Length;

                WriteString(text.Substring(0, textLen), argName);
            }
            else
            {
                base.Export_DynamicString(argN, argName);
            }
        }

        /// <summary>
        /// Read instruction to this stream, difference between other SchSerializer
        /// </summary>
        public override void Import_Instruction(ref byte argN, string argName)
        {
            // A marker loads the next framed record, which sets mode and fills either the
            // parameter map or binaryBuffer before base reads the marker's value from it.
            if (argName == ParamNewRecord || argName == ParamFormatKind)
            {
                GetNextLine();
            }

            base.Import_Instruction(ref argN, argName);
        }

        public override void Import_InstructionEx(ref int argN, string argName)
        {
            if (argName == ParamNewRecord || argName == ParamFormatKind)
            {
                GetNextLine();
            }

            base.Import_InstructionEx(ref argN, argName);
        }

        public override void Import_Coord(ref int argN, string argName)
        {
            if (mode == BinaryMode)
            {
                ReadShort(out short data, argName);
                // Scales back by 100000, so a stored 2 becomes 200000; the remainder dropped by
                // Export_Coord is not recovered.
                argN = data * 100000;
            }
            else
            {
                base.Import_Coord(ref argN, argName);
            }
        }

        public override void Import_DynamicString(ref string argN, string argName)
        {
            if (mode == BinaryMode)
            {
                // Binary reads take the string as written, without the 254-character limit that
                // Export_DynamicString applies.
                ReadString(out argN, argName);
            }
            else
            {
                base.Import_DynamicString(ref argN, argName);
            }
        }

        /// <summary>
        /// FixName shortens names longer than this, in line with the compound file's 31-character
        /// entry names.
        /// </summary>
        private const int MaxSgtName = 31;

        /// <summary>
        /// Characters FixName replaces with '_' before any storage or stream is looked up or
        /// created.
        /// </summary>
        private static readonly List<char> invalidNameChars = new List<char> { '/', '\\', ':', '*', '?', '"', '<', '>', '|', '!' };

        private const string BooleanTrue = "T";
        private const string BooleanFalse = "F";

        /// <summary>
        /// Markers that start a new record; BINARY also selects binary mode for it.
        /// </summary>
        private const string ParamFormatKind = "BINARY";
        private const string ParamNewRecord = "RECORD";

        private readonly string fileName;
        private readonly bool writing;

        /// <summary>
        /// Holds the pending binary payload when writing and the current record's payload when
        /// reading.
        /// </summary>
        private readonly MemoryStream binaryBuffer;
        private readonly CompoundFile compound;
        private readonly Action<string, string> parseParamAction;
        /// <summary>
        /// Top-level storages gathered by FindFirstStream and walked by FindNextStream.
        /// </summary>
        private readonly List<CFStorage> topLevelStorages = new List<CFStorage>();
        /// <summary>
        /// Framed records of the open stream, copied into the compound stream by SaveCurrent.
        /// </summary>
        private readonly MemoryStream streamData;

        private byte[] loadBuffer;

        private CFStorage storage;
        private CFStream stream;

        /// <summary>
        /// Current record format, ASCIIMode or BinaryMode. The Export instruction methods set it
        /// when writing and GetNextLine sets it when reading; every typed accessor checks it.
        /// </summary>
        private int mode;
        private string findName;

        /// <summary>
        /// Index of the storage holding the last match, where FindNextStream resumes.
        /// </summary>
        private int activeTopLevelStorageIndex;
    }
}
