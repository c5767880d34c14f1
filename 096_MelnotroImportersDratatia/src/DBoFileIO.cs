/*
 * Reads and writes Dratatia design files through COM structured storage. TDboIStorage opens,
 * creates and probes child storages and streams. TDboIStream reads and writes fixed-size fields,
 * length-prefixed strings and raw blocks at the stream's current position. Each opened element
 * comes back in a new wrapper that owns the COM object and releases it in Dispose, so callers must
 * dispose every wrapper they receive. Element names pass through ReplaceInvalidChars on each open,
 * create and existence check, and GetStreamName picks an unused stream name within the
 * 31-character limit. Failures surface as EDboFileIO, with file-level status codes turned into
 * resource messages by GetErrorString.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Text;

using Melnotro.Importers.Common.Utils;
using CommonUtils = Melnotro.Importers.Common.Utils.CommonUtils;
using Melnotro.Importers.Dratatia.Utils;

namespace Melnotro.Importers.Dratatia
{
    /// <summary>
    /// Groups the stream and storage wrappers, their exception type, the file-level open and create
    /// entry points, and the name helpers that all of them share.
    /// </summary>
    public static class DboFileIO
    {
        /// <summary>
        /// Wraps one COM IStream whose current position is the only cursor, so each read or write
        /// advances it and callers must follow the file's field order exactly.
        /// </summary>
        public class TDboIStream : DisposableObject
        {
            /// <summary>
            /// Strict UTF-8 with no BOM: the second constructor argument makes invalid bytes throw
            /// DecoderFallbackException, and ReadStr catches that exception to fall back to code
            /// page 1252.
            /// </summary>
            private static readonly System.Text.UTF8Encoding Utf8Encoding = new UTF8Encoding(false, true);
            /// <summary>
            /// Decoder of last resort in ReadStr, used both after a failed UTF-8 decode and after
            /// an empty result from an explicit code page.
            /// </summary>
            private static readonly Encoding Windows1252Encoding = Encoding.GetEncoding(1252);

            private readonly System.Runtime.InteropServices.ComTypes.IStream fStream;
            /// <summary>
            /// Zero selects the UTF-8-then-1252 detection in ReadStr; any other value is passed to
            /// Encoding.GetEncoding as a code page number. OpenStreamSafe sets it, and streams from
            /// CreateStreamSafe keep the default.
            /// </summary>
            private StringCodePage fCodePage;

            public StringCodePage Codepage
            {
                get { return fCodePage; }
                set { fCodePage = value; }
            }

            /// <summary>
            /// Reads bufSize bytes into a caller-provided unmanaged array. It returns true or
            /// throws: a COMException from the read and a short count both end in EDboFileIO naming
            /// the stream and the hex start offset, so callers never receive false. debugOutput is
            /// false only from SkipTo, which logs its bytes once at the end instead of one entry
            /// per byte.
            /// </summary>
            private bool ReadSafe<T>(T[] dest, int bufSize, bool debugOutput = true) where T : unmanaged
            {
                ulong from;
                // Seeking by zero from the current position moves nothing and only reports the
                // offset, which is used in the log entry and in the error message.
                StreamUtils.Seek(fStream, 0, StreamUtils.SEEK_CUR, out from);

                bool result;
                int read = 0;
                try
                {
                    StreamUtils.Read(fStream, dest, bufSize, out read);
                    result = true;
                }
                catch (COMException)
                {
                    result = false;
                }

                if (debugOutput)
                    Debug.AddToDebug(
                        "Reading stream: FROM=" + from.ToString("X8") + "; BUFSIZE=" +
                        bufSize.ToString() + "; READ=" + read.ToString()
                    );

                // Example: asking for 4 bytes with 2 left gives READ=2, so this throws even though
                // no COM error occurred.
                if ((read != bufSize) | !result)
                    throw new EDboFileIO("Reading stream: " + GetName() + " " + from.ToString("X8") + "(" + bufSize.ToString() + ")");

                return result;
            }

            /// <summary>
            /// Same contract as the array overload, but for one struct filled by reference; every
            /// scalar Read helper goes through it.
            /// </summary>
            private bool ReadSafe<T>(ref T dest, int bufSize, bool debugOutput = true) where T : struct
            {
                ulong from;
                StreamUtils.Seek(fStream, 0, StreamUtils.SEEK_CUR, out from);

                bool result;
                int read = 0;
                try
                {
                    StreamUtils.Read(fStream, ref dest, bufSize, out read);
                    result = true;
                }
                catch (COMException)
                {
                    result = false;
                }

                if (debugOutput)
                    Debug.AddToDebug(
                        "Reading stream: FROM=" + from.ToString("X8") + "; BUFSIZE=" +
                        bufSize.ToString() + "; READ=" + read.ToString()
                    );

                if ((read != bufSize) | !result)
                    throw new EDboFileIO("Reading stream: " + GetName() + " " + from.ToString("X8") + "(" + bufSize.ToString() + ")");

                return result;
            }

            /// <summary>
            /// Takes ownership of aStream, which Dispose releases. The begin log entry written here
            /// is paired with the end entry written in Dispose.
            /// </summary>
            public TDboIStream(System.Runtime.InteropServices.ComTypes.IStream aStream)
            {
                fStream = aStream;
                Debug.AddToDebugBegin("Start Stream:" + GetName());
            }

            private bool isDisposed = false;
            /// <summary>
            /// The name is fetched and logged before ReleaseComObject because GetName calls Stat on
            /// the stream. The flag turns a second Dispose into a no-op so the COM object is not
            /// released twice; when disposing is false nothing is logged or released.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (this.isDisposed)
                {
                    return;
                }

                if (disposing)
                {
                    Debug.AddToDebugEnd("End Stream:" + GetName());
                    Marshal.ReleaseComObject(fStream);
                }
                this.isDisposed = true;
            }

            /// <summary>
            /// Peeks at the next byte: it reads one byte and then seeks back one, so the next read
            /// starts at the same byte. The logged FROM is the position after seeking back, where
            /// the peeked byte sits.
            /// </summary>
            public byte LookAhead()
            {
                ulong from;
                byte result = 0;
                StreamUtils.Read(fStream, ref result, 1, out int nRead);
                StreamUtils.Seek(fStream, -1, StreamUtils.SEEK_CUR, out from);
                Debug.AddToDebug(
                    "LookAhead: FROM=" + from.ToString("X8") +
                    "; RESULT=" + result +
                    " (" + result.ToString("X2") + ")"
                );
                return result;
            }

            // Writes the String prepended with it length in TWO bytes
            public int WriteStr(string aName, string aString)
            {
                int write;
                // Layout: a two-byte count of characters, then count + 1 bytes taken from
                // ToTerminatedBytes. This matches what ReadStr consumes: the count bytes plus one
                // pad byte. Example: "AB" writes the count 2 followed by 3 bytes.
                var writeCnt = (ushort)aString.Length;
                // Write Pascal-String length 
                StreamUtils.Write(fStream, writeCnt, 2, out write);
                // Write actual Pascal-String
                StreamUtils.Write(fStream, CommonUtils.ToTerminatedBytes(aString), writeCnt + 1, out write);
                // Only the byte count of the text write is returned; the two length bytes are not
                // included.
                int result = write;
                Debug.AddToDebug(aName + " = " + aString);
                return result;
            }

            /// <summary>
            /// Each Write helper passes a fixed size (2, 4, 8 or 1) that must equal the width the
            /// matching Read helper uses, because fields carry no type tags in the stream.
            /// </summary>
            public int WriteWord(string aName, ushort aWord)
            {
                int write = 0;
                StreamUtils.Write(fStream, aWord, 2, out write);
                var result = write;
                Debug.AddToDebug(aName + " = " + aWord);
                return result;
            }

            public int WriteInt(string aName, int aInt)
            {
                int write = 0;
                StreamUtils.Write(fStream, aInt, 4, out write);
                var result = write;
                Debug.AddToDebug(aName + " = " + aInt);
                return result;
            }

            public int WriteInt64(string aName, long aInt64)
            {
                int write = 0;
                StreamUtils.Write(fStream, aInt64, 8, out write);
                var result = write;
                Debug.AddToDebug(aName + " = " + aInt64);
                return result;
            }

            public int WriteByte(string aName, byte aByte)
            {
                int write = 0;
                StreamUtils.Write(fStream, aByte, 1, out write);
                var result = write;
                Debug.AddToDebug(aName + " = " + aByte);
                return result;
            }

            /// <summary>
            /// Writes aSize bytes of a struct and logs its hex dump. aSize is passed through
            /// unchanged, so it has to match the layout the reader expects.
            /// </summary>
            public int WriteData<T>(string aName, T aDataArg, int aSize) where T : struct
            {
                int write = 0;
                StringBuilder s = new StringBuilder();
                StreamUtils.Write(fStream, aDataArg, aSize, out write);
                var result = write;
                DratatiaUtils.BinToHex(aDataArg, s);
                Debug.AddToDebug(aName + " = " + s);
                return result;
            }

            /// <summary>
            /// Array variant: writes aSize bytes from aData and logs the whole array as hex.
            /// </summary>
            public int WriteData<T>(string aName, T[] aData, int aSize) where T : unmanaged
            {
                int write = 0;
                StringBuilder s = new StringBuilder();
                StreamUtils.Write(fStream, aData, aSize, out write);
                var result = write;
                DratatiaUtils.BinToHex(aData, s);
                Debug.AddToDebug(aName + " = " + s);
                return result;
            }

            // Reads the String prepended with it length in TWO bytes
            public bool ReadStr(string aName, ref string aString)
            {
                ushort cntBytes = 0;
                byte pad = 0;

                // The two-byte count read first sizes the buffer; a zero count gives an empty
                // array, which decodes to an empty string.
                ReadSafe(ref cntBytes, 2);

                byte[] bytes = new byte[cntBytes];
                var result = ReadSafe(bytes, cntBytes);

                // Consumes the single byte that WriteStr writes after the text; its value is not
                // checked.
                ReadSafe(ref pad, 1);

                // Firstly we try to decode bytes as if they are encoded with UTF-8.
                // If exception was raised, most likely bits are from Windows1252 code page.
                if ((int)Codepage == 0)
                {
                    try
                    {
                        aString = Utf8Encoding.GetString(bytes);
                    }
                    catch (DecoderFallbackException)
                    {
                        aString = Windows1252Encoding.GetString(bytes);
                    }
                }
                else
                {
                    // For an explicit code page, an empty result is decoded again as 1252; with
                    // zero bytes both decodes give an empty string.
                    var encoding = Encoding.GetEncoding((int)fCodePage);
                    aString = encoding.GetString(bytes);

                    if (aString.Length == 0)
                        aString = Windows1252Encoding.GetString(bytes);
                }

                Debug.AddToDebug(aName + " = '" + aString + "'");

                // result is the status of the text read. The count and pad reads report failure by
                // throwing, not through a return value.
                return result;
            }

            /// <summary>
            /// The scalar readers fill the ref argument in place and log the decoded value. Through
            /// ReadSafe they return true or throw EDboFileIO, never false.
            /// </summary>
            public bool ReadWord(string aName, ref ushort aWord)
            {
                bool result = ReadSafe(ref aWord, 2);
                Debug.AddToDebug(aName + " = " + aWord);
                return result;
            }

            public bool ReadInt(string aName, ref int aInt)
            {
                bool result = ReadSafe(ref aInt, 4);
                Debug.AddToDebug(aName + " = " + aInt);
                return result;
            }

            public bool ReadInt64(string aName, ref long aInt64)
            {
                bool result = ReadSafe(ref aInt64, 8);
                Debug.AddToDebug(aName + " = " + aInt64);
                return result;
            }

            public bool ReadByte(string aName, ref byte aByte)
            {
                bool result = ReadSafe(ref aByte, 1);
                Debug.AddToDebug(aName + " = " + aByte);
                return result;
            }

            /// <summary>
            /// Fills a struct of aSize bytes in place and logs its hex form.
            /// </summary>
            public bool ReadData<T>(string aName, ref T aData, int aSize) where T : struct
            {
                StringBuilder s = new StringBuilder();
                bool result = ReadSafe(ref aData, aSize);
                DratatiaUtils.BinToHex(aData, s);
                Debug.AddToDebug(aName + " = " + s);
                return result;
            }

            /// <summary>
            /// The ref array is not reassigned; the array passed in is filled with aSize bytes and
            /// then dumped to the log.
            /// </summary>
            public bool ReadData<T>(string aName, ref T[] aData, int aSize) where T : unmanaged
            {
                StringBuilder s = new StringBuilder();
                bool result = ReadSafe(aData, aSize);
                DratatiaUtils.BinToHex(aData, s);
                Debug.AddToDebug(aName + " = " + s);
                return result;
            }

            /// <summary>
            /// Non-throwing read used by TrySkipNext. It is true only when the call reports success
            /// and all aBufSize bytes arrived, while aRead still reports how many bytes were
            /// consumed so the caller can seek back.
            /// </summary>
            private bool Read(byte[] aDest, int aBufSize, out int aRead)
            {
                bool status = StreamUtils.Read(fStream, aDest, aBufSize, out aRead);
                bool result = ((aRead == aBufSize) & status);
                return result;
            }

            /// <summary>
            /// Consumes bytes until the full mask has been matched in a row and logs everything
            /// skipped, mask included. A mismatch falls back to
            /// the longest mask prefix that still ends at the current byte. Reaching the end first
            /// throws through ReadSafe. Always returns 0.
            /// </summary>
            public UInt32 SkipTo(string aName, byte[] aMask)
            {
                int i;
                byte curByte = 0;
                byte[] skippedBytes = Array.Empty<byte>();
                int lastIndex = 0;
                // lastIndex is the number of leading mask bytes matched by the most recent input
                // bytes, and the loop ends once it reaches the mask length. An empty mask reads
                // nothing and logs an empty dump.
                while (lastIndex < aMask.Length)
                {
                    ReadSafe(ref curByte, 1, false);
                    i = skippedBytes.Length;
                    Array.Resize(ref skippedBytes, i + 1);
                    skippedBytes[i] = curByte;
                    if (curByte == aMask[lastIndex])
                        lastIndex += 1;
                    else
                        lastIndex = MatchedPrefix(skippedBytes, aMask, lastIndex);
                }
                StringBuilder s = new StringBuilder();
                DratatiaUtils.BinToHex(skippedBytes, s);
                Debug.AddToDebug(aName + ": SkippedText = " + s);
                UInt32 result = 0;
                return result;
            }

            /// <summary>
            /// Returns the largest k up to maxLength for which the last k bytes of data equal the
            /// first k bytes of mask, or 0 if there is none. No longer prefix can match, since it
            /// would need the new byte to equal mask[maxLength], which just failed. data holds at
            /// least maxLength + 1 bytes here, so start never goes negative.
            /// </summary>
            private static int MatchedPrefix(byte[] data, byte[] mask, int maxLength)
            {
                for (int k = maxLength; k > 0; k--)
                {
                    int start = data.Length - k;
                    int j = 0;
                    while (j < k && data[start + j] == mask[j])
                        j++;
                    if (j == k)
                        return k;
                }
                return 0;
            }

            public UInt32 TrySkipNext(string aName, byte[] aMask)
            {
                // Overload for callers that only need the effect on the position; it discards the
                // flag.
                return TrySkipNext(aName, aMask, out bool aIsSkipped);
            }

            /// <summary>
            /// Reads exactly mask-length bytes and keeps them consumed only if they match the mask
            /// byte for byte. On a short read or any mismatch it seeks back, restoring the
            /// position. It returns 0 in every case; the outcome is in aIsSkipped and in the log.
            /// </summary>
            public UInt32 TrySkipNext(string aName, byte[] aMask, out bool aIsSkipped)
            {
                byte[] realBytes = new byte[aMask.Length];
                aIsSkipped = Read(realBytes, realBytes.Length, out int nRead);

                if (aIsSkipped)
                {
                    for (int i = 0; i <= aMask.Length - 1; i += 1)
                    {
                        if (aMask[i] != realBytes[i])
                        {
                            aIsSkipped = false;
                            break;
                        }
                    }
                }

                // Seeking back by nRead instead of the mask length also restores the position
                // after a short read at the end of the stream.
                if (!aIsSkipped)
                    StreamUtils.Seek(fStream, -nRead, StreamUtils.SEEK_CUR, out ulong from);

                UInt32 result = 0;
                string skipStatus;
                if (aIsSkipped)
                    skipStatus = "IS SKIPPED";
                else
                    skipStatus = "IS NOT SKIPPED";

                StringBuilder s = new StringBuilder();
                DratatiaUtils.BinToHex(aMask, s);
                Debug.AddToDebug(
                    aName + " = " + s +
                    " " + skipStatus
                );
                return result;
            }

            /// <summary>
            /// The Begin and End helpers only write log markers and touch no stream data; the read
            /// and write variants produce identical text.
            /// </summary>
            public void WriteBegin(string aString)
            {
                Debug.AddToDebugBegin("Begin : " + aString);
            }

            public void WriteEnd(string aString)
            {
                Debug.AddToDebugEnd("End : " + aString);
            }

            public void ReadBegin(string aString)
            {
                Debug.AddToDebugBegin("Begin : " + aString);
            }

            public void ReadEnd(string aString)
            {
                Debug.AddToDebugEnd("End : " + aString);
            }

            /// <summary>
            /// Gets the element name through IStream.Stat with flag 0, which includes the name; log
            /// entries and error messages use it.
            /// </summary>
            public string GetName()
            {
                fStream.Stat(out System.Runtime.InteropServices.ComTypes.STATSTG aResult, 0);
                return aResult.pwcsName;
            }
        }

        /// <summary>
        /// Wraps one COM IStorage and hands out child storages and streams, each in a new wrapper
        /// that the caller must dispose.
        /// </summary>
        public class TDboIStorage : DisposableObject
        {
            private IStorage fStorage;

            /// <summary>
            /// Takes ownership of aStorage, which Dispose releases, and opens the log bracket that
            /// Dispose closes.
            /// </summary>
            public TDboIStorage(IStorage aStorage)
            {
                fStorage = aStorage;
                Debug.AddToDebugBegin("Start Storage:" + GetName());
            }

            private bool isDisposed = false;
            /// <summary>
            /// Same order as the stream wrapper: the name is logged while the storage is still
            /// alive, and only then released.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (isDisposed)
                    return;

                if (disposing)
                {
                    Debug.AddToDebugEnd("End Storage:" + GetName());
                    Marshal.ReleaseComObject(fStorage);
                }
                isDisposed = true;
            }

            /// <summary>
            /// Opens an existing child storage exclusively. A COM failure becomes EDboFileIO that
            /// carries the requested name, before conversion, and the COM message.
            /// </summary>
            public TDboIStorage OpenStorageSafe([MarshalAs(UnmanagedType.BStr)] string stgName)
            {
                IStorage result = null;
                try
                {
                    fStorage.OpenStorage(ReplaceInvalidChars(stgName), null, (uint)STGM.SHARE_EXCLUSIVE, IntPtr.Zero, 0, out result);
                }
                catch (COMException E)
                {
                    throw new EDboFileIO(
                        "Invalid storage(" + stgName + ")!\r\n" +
                        E.Message
                    );
                }
                return new TDboIStorage(result);
            }

            /// <summary>
            /// Opens an existing stream exclusively and gives the wrapper the code page that
            /// ReadStr will use. A null result without an exception is also turned into EDboFileIO.
            /// </summary>
            public TDboIStream OpenStreamSafe([MarshalAs(UnmanagedType.BStr)] string strmName, StringCodePage codePage)
            {
                System.Runtime.InteropServices.ComTypes.IStream result = null;
                try
                {
                    fStorage.OpenStream(ReplaceInvalidChars(strmName), IntPtr.Zero, (uint)STGM.SHARE_EXCLUSIVE, 0, out result);
                }
                catch (COMException E)
                {
                    throw new EDboFileIO(
                        "Invalid stream: " + strmName + "\r\n" +
                        E.Message
                    );
                }

                if (result == null)
                {
                    throw new EDboFileIO(
                        "Invalid stream: " + strmName + "\r\n"
                    );
                }

                return new TDboIStream(result) { Codepage = codePage };
            }

            /// <summary>
            /// STGM.CREATE replaces any existing child storage of the same name.
            /// </summary>
            public TDboIStorage CreateStorageSafe([MarshalAs(UnmanagedType.BStr)] string stgName)
            {
                IStorage result = null;
                try
                {
                    fStorage.CreateStorage(ReplaceInvalidChars(stgName), (uint)(STGM.CREATE | STGM.SHARE_EXCLUSIVE), 0, 0, out result);
                }
                catch (COMException E)
                {
                    throw new EDboFileIO(
                        "Invalid storage(" + stgName + ")!\r\n" +
                        E.Message
                    );
                }
                return new TDboIStorage(result);
            }

            /// <summary>
            /// Here the converted name is checked against the 31-character limit before creating,
            /// and going over throws a plain Exception rather than EDboFileIO. CREATE replaces an
            /// existing stream and READWRITE makes it writable.
            /// </summary>
            public TDboIStream CreateStreamSafe([MarshalAs(UnmanagedType.BStr)] string strmName)
            {
                System.Runtime.InteropServices.ComTypes.IStream result = null;
                var valName = ReplaceInvalidChars(strmName);
                if (valName.Length > mAX_STG_NAME)
                    throw new Exception("Can't create the Stream with Name length more than "
                        + mAX_STG_NAME.ToString()
                        + ":" + Environment.NewLine
                        + valName);
                try
                {
                    fStorage.CreateStream(valName, (uint)(STGM.CREATE | STGM.SHARE_EXCLUSIVE | STGM.READWRITE), 0, 0, out result);
                }
                catch (COMException E)
                {
                    throw new EDboFileIO(
                        "Invalid stream: " + strmName + "\r\n" +
                        E.Message
                    );
                }

                return new TDboIStream(result);
            }

            /// <summary>
            /// Probes by opening the stream and releasing it at once. Any COMException yields
            /// false, so a stream that exists but cannot be opened counts as absent.
            /// </summary>
            public bool ExistStream([MarshalAs(UnmanagedType.BStr)] string strmName)
            {
                System.Runtime.InteropServices.ComTypes.IStream result = null;
                try
                {
                    fStorage.OpenStream(ReplaceInvalidChars(strmName), IntPtr.Zero, (uint)STGM.SHARE_EXCLUSIVE, 0, out result);
                    return result != null;
                }
                catch (COMException)
                {
                    return false;
                }
                finally
                {
                    if (result != null)
                        Marshal.ReleaseComObject(result);
                }
            }

            /// <summary>
            /// Same probe for child storages, with the same false result on any COMException.
            /// </summary>
            public bool ExistStorage([MarshalAs(UnmanagedType.BStr)] string stgName)
            {
                IStorage result = null;
                try
                {
                    fStorage.OpenStorage(ReplaceInvalidChars(stgName), null, (uint)STGM.SHARE_EXCLUSIVE, IntPtr.Zero, 0, out result);
                    return result != null;
                }
                catch (COMException)
                {
                    return false;
                }
                finally
                {
                    if (result != null)
                        Marshal.ReleaseComObject(result);
                }
            }

            /// <summary>
            /// Gets the storage name through Stat for the begin and end log entries.
            /// </summary>
            public string GetName()
            {
                fStorage.Stat(out System.Runtime.InteropServices.ComTypes.STATSTG aResult, 0);
                return aResult.pwcsName;
            }
        }

        /// <summary>
        /// The single exception type raised for stream, storage and file failures in this class.
        /// </summary>
        public class EDboFileIO : Exception
        {
            public EDboFileIO(String message) : base(message)
            {
            }
        }

        /// <summary>
        /// Opens an existing compound file. If IsFileStorage rejects the path, it throws with
        /// GetErrorString(1); 1 matches no listed code, so the message is the Unknown one. No
        /// READWRITE flag is passed, so the root is opened for reading while other writers are
        /// denied.
        /// </summary>
        public static TDboIStorage StgOpenStorageSafe(string aName)
        {
            if (StorageSupport.IsFileStorage(aName))
            {
                IStorage stg;
                uint result = StorageSupport.OpenStorage(aName, null, STGM.SHARE_DENY_WRITE, IntPtr.Zero, 0, out stg);
                // Any nonzero return is reported as a failure, with its text from GetErrorString.
                if (result != 0)
                    throw new EDboFileIO(
                        "Error opening storage " + aName + "\r\n" +
                        GetErrorString(result)
                    );

                return new TDboIStorage(stg);
            }

            throw new EDboFileIO(
                "Error opening storage " + aName + "\r\n" +
                GetErrorString(1)
            );
        }

        /// <summary>
        /// Creates a compound file opened read-write and exclusive; STGM.CREATE replaces an
        /// existing file at that path.
        /// </summary>
        public static TDboIStorage StgCreateStorageSafe(string aName)
        {
            IStorage stg;
            uint result = StorageSupport.CreateDocfile(aName, STGM.READWRITE | STGM.SHARE_EXCLUSIVE | STGM.CREATE, 0, out stg);
            if (result != 0)
                throw new EDboFileIO(
                    "Error creating storage " + aName + "\r\n" +
                    GetErrorString(result)
                );

            return new TDboIStorage(stg);
        }

        /// <summary>
        /// Status values that GetErrorString recognizes; every other value maps to the Unknown
        /// message.
        /// </summary>
        private const uint STG_S_CONVERTED = 0x00030200;
        private const uint STG_E_INVALIDFUNCTION = 0x80030001;
        private const uint STG_E_FILENOTFOUND = 0x80030002;
        private const uint STG_E_TOOMANYOPENFILES = 0x80030004;
        private const uint STG_E_ACCESSDENIED = 0x80030005;
        private const uint STG_E_INSUFFICIENTMEMORY = 0x80030008;
        private const uint STG_E_INVALIDPOINTER = 0x80030009;
        private const uint STG_E_INVALIDPARAMETER = 0x80030057;
        private const uint STG_E_INVALIDNAME = 0x800300FC;
        private const uint STG_E_INVALIDFLAG = 0x800300FF;
        private const uint STG_E_REVERTED = 0x80030102;

        /// <summary>
        /// Turns a storage status code into a message from ResourceDratatia. It only produces text;
        /// callers put it into the EDboFileIO they throw.
        /// </summary>
        private static string GetErrorString(uint errCode)
        {
            // OREF: http://msdn.microsoft.com/en-us/library/windows/desktop/ms678432(v=vs.85).aspx
            // STG_* http://msdn.microsoft.com/en-us/library/aa380017(VS.85).aspx (winerror.h)

            switch (errCode)
            {
                case STG_S_CONVERTED:
                    return ResourceDratatia.Message_IOError_Converted;
                case STG_E_REVERTED:
                    return ResourceDratatia.Message_IOError_Reverted;
                case STG_E_ACCESSDENIED:
                    return ResourceDratatia.Message_IOError_AccessDenied;
                case STG_E_FILENOTFOUND:
                    return ResourceDratatia.Message_IOError_FileNotFound;
                case STG_E_INSUFFICIENTMEMORY:
                    return ResourceDratatia.Message_IOError_InsufficientMemory;
                case STG_E_INVALIDFLAG:
                    return ResourceDratatia.Message_IOError_InvalidFlag;
                case STG_E_INVALIDFUNCTION:
                    return ResourceDratatia.Message_IOError_InvalidFunction;
                case STG_E_INVALIDNAME:
                    return ResourceDratatia.Message_IOError_InvalidName;
                case STG_E_INVALIDPOINTER:
                    return ResourceDratatia.Message_IOError_InvalidPointer;
                case STG_E_INVALIDPARAMETER:
                    return ResourceDratatia.Message_IOError_InvalidParameter;
                case STG_E_TOOMANYOPENFILES:
                    return ResourceDratatia.Message_IOError_TooManyOpenFiles;
                default:
                    return ResourceDratatia.Message_IOError_Unknown;
            }
        }

        /// <summary>
        /// Replaces '/', ':' and '\' with the control characters 0x02, 0x03 and 0x01, leaving the
        /// length and all other characters unchanged. Example: "a/b:c" becomes a, 0x02, b, 0x03, c.
        /// An empty string skips the loop and comes back empty.
        /// </summary>
        private static string ReplaceInvalidChars(string s)
        {
            char[] sa;
            int h;
            int i;
            int endIndex;
            char curChar;

            sa = s.ToCharArray();
            h = 1;
            i = s.Length;
            endIndex = i;
            if (h <= endIndex)
            {
                // Subtracts zero, so h stays 1. The loop then walks h from 1 to the length,
                // indexing sa with h - 1.
                h -= 1 - 1;
                do
                {
                    curChar = sa[h - 1];
                    switch (curChar)
                    {
                        case '/':
                            sa[h - 1] = '\x02';
                            break;
                        case ':':
                            sa[h - 1] = '\x03';
                            break;
                        case '\\':
                            sa[h - 1] = '\x01';
                            break;
                    }
                    h += 1;
                }
                while (h - 1 != endIndex);
            }

            return new string(sa);
        }

        /// <summary>
        /// Returns a stream name not yet present in storage: the converted name, cut to 31
        /// characters if longer, then base_1, base_2 and so on. Each suffix goes onto the same
        /// base, not onto the previous attempt, so "Page" with "Page" and "Page_1" taken gives
        /// "Page_2". The result is already converted, and converting it again leaves it unchanged.
        /// </summary>
        public static string GetStreamName(TDboIStorage storage, string stgName)
        {
            string BuildName(string name, string index1)
            {
                // A short base is kept whole before the suffix. A 40-character base with "_2"
                // keeps 29 characters plus the
                // suffix, making 31.
                int usingLength = mAX_STG_NAME - index1.Length;
                return name[..Math.Min(usingLength, name.Length)] + index1;
            }


            string result;

            string newName = ReplaceInvalidChars(stgName);
            if (newName.Length > mAX_STG_NAME)
                result = BuildName(newName, "");
            else
                result = newName;

            int index = 1;
            string name = result;
            while (storage.ExistStream(name))
            {
                name = BuildName(result, "_" + index.ToString());
                index = index + 1;
            }

            result = name;
            return result;
        }

        /// <summary>
        /// Name length limit used both for truncation in GetStreamName and for the check in
        /// CreateStreamSafe.
        /// </summary>
        private const sbyte mAX_STG_NAME = 31;
    }
}
