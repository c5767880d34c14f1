using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Reflection.Metadata;
using System.Reflection.Metadata.Ecma335;
using System.Reflection.PortableExecutable;

namespace Melnotro.Performance.StackWalk.ReadyToRun
{
    /// <summary>
    /// Names code that was compiled ahead of time into a ReadyToRun image: such code runs without
    /// the JIT, so the runtime's data access library may not know it, but the image itself maps each
    /// method definition to its compiled code. Images are read once and kept by path.
    /// </summary>
    internal static class R2rMetadataProvider
    {
        private static readonly Dictionary<string, R2rImage> images = new Dictionary<string, R2rImage>(StringComparer.OrdinalIgnoreCase);
        private static readonly object imagesLock = new object();

        /// <summary>
        /// True when the instruction pointer is the body of a method definition compiled into the
        /// module's image; gives the method's "Namespace.Type.Method(ParameterTypes)" name, its
        /// metadata token and the IL offset the image's debug info maps the instruction to (0 when it
        /// maps none).
        /// </summary>
        public static bool GetMetadataByInstructionPointer(long instructionPointer, IModuleInfo moduleInfo, out string methodSignature, out uint methodToken, out uint ilOffset)
        {
            methodSignature = null;
            methodToken = 0;
            ilOffset = 0;

            if (moduleInfo == null || string.IsNullOrEmpty(moduleInfo.LoadPath))
                return false;

            var rva = instructionPointer - moduleInfo.ModuleBase;
            if (rva < 0 || rva > uint.MaxValue || (moduleInfo.Size > 0 && rva >= moduleInfo.Size))
                return false;

            var image = GetImage(moduleInfo.LoadPath);
            if (image == null || !image.TryGetMethod((uint)rva, out var methodRid, out var functionIndex))
                return false;

            methodToken = 0x06000000u | (uint)methodRid;
            methodSignature = image.GetMethodName(methodRid);
            ilOffset = image.GetILOffset(functionIndex, (uint)rva);
            return true;
        }

        private static R2rImage GetImage(string path)
        {
            lock (imagesLock)
            {
                if (!images.TryGetValue(path, out var image))
                {
                    image = R2rImage.Load(path);
                    images[path] = image;
                }
                return image;
            }
        }
    }

    /// <summary>
    /// The parts of a ReadyToRun image this provider reads: the RUNTIME_FUNCTIONS table (x64
    /// entries: begin, end, unwind data RVAs, sorted by begin), the method-definition entry
    /// points, a NativeFormat array from method row to the index of its first runtime function, and
    /// the debug info, a NativeFormat array from runtime function to its native-to-IL offset map.
    /// </summary>
    internal sealed class R2rImage
    {
        private const uint ReadyToRunSignature = 0x00525452; // "RTR"
        private const uint RuntimeFunctionsSection = 102;
        private const uint MethodDefEntryPointsSection = 103;
        private const uint DebugInfoSection = 105;
        /// <summary>
        /// IL offsets are stored plus 3, so that -1 (no mapping), -2 (prolog) and -3 (epilog) fit.
        /// </summary>
        private const int MaxMappingValue = -3;
        private const int RuntimeFunctionSize = 12;

        private readonly uint[] functionBegin;
        private readonly uint[] functionEnd;
        private readonly Dictionary<int, int> methodRidByFunctionIndex;
        private readonly MetadataReader metadata;
        private readonly ImageReader image;
        private readonly NativeArray debugInfo;
        private readonly Dictionary<int, string> names = new Dictionary<int, string>();

        private R2rImage(uint[] functionBegin, uint[] functionEnd, Dictionary<int, int> methodRidByFunctionIndex, MetadataReader metadata, ImageReader image, NativeArray debugInfo)
        {
            this.functionBegin = functionBegin;
            this.functionEnd = functionEnd;
            this.methodRidByFunctionIndex = methodRidByFunctionIndex;
            this.metadata = metadata;
            this.image = image;
            this.debugInfo = debugInfo;
        }

        /// <summary>
        /// Null for a missing file, a file that is no managed image, or one without ReadyToRun code of
        /// its own (a component of a composite image keeps its code in the composite file).
        /// </summary>
        public static R2rImage Load(string path)
        {
            try
            {
                if (!File.Exists(path))
                    return null;
                var bytes = File.ReadAllBytes(path);
                var peReader = new PEReader(ImmutableArray.Create(bytes));
                if (!peReader.HasMetadata || peReader.PEHeaders.CorHeader == null)
                    return null;

                var nativeHeader = peReader.PEHeaders.CorHeader.ManagedNativeHeaderDirectory;
                if (nativeHeader.Size == 0)
                    return null;

                var image = new ImageReader(peReader, bytes);
                var header = image.ToOffset(nativeHeader.RelativeVirtualAddress);
                if (header < 0 || image.ReadUInt32(header) != ReadyToRunSignature)
                    return null;

                // Header: signature, major and minor version, flags, section count; then the
                // sections: type, RVA, size.
                var sectionCount = image.ReadUInt32(header + 12);
                int functionsOffset = -1, functionsSize = 0, entryPointsOffset = -1, debugInfoOffset = -1;
                for (var i = 0; i < sectionCount; i++)
                {
                    var section = header + 16 + i * 12;
                    var type = image.ReadUInt32(section);
                    var rva = (int)image.ReadUInt32(section + 4);
                    var size = (int)image.ReadUInt32(section + 8);
                    if (type == RuntimeFunctionsSection)
                    {
                        functionsOffset = image.ToOffset(rva);
                        functionsSize = size;
                    }
                    else if (type == MethodDefEntryPointsSection)
                    {
                        entryPointsOffset = image.ToOffset(rva);
                    }
                    else if (type == DebugInfoSection)
                    {
                        debugInfoOffset = image.ToOffset(rva);
                    }
                }

                if (functionsOffset < 0 || entryPointsOffset < 0)
                    return null;

                var functionCount = functionsSize / RuntimeFunctionSize;
                var begin = new uint[functionCount];
                var end = new uint[functionCount];
                for (var i = 0; i < functionCount; i++)
                {
                    begin[i] = image.ReadUInt32(functionsOffset + i * RuntimeFunctionSize);
                    end[i] = image.ReadUInt32(functionsOffset + i * RuntimeFunctionSize + 4);
                }

                var metadata = peReader.GetMetadataReader();
                var entryPoints = new NativeArray(image, entryPointsOffset);
                var methodRidByFunctionIndex = new Dictionary<int, int>();
                var methodCount = metadata.GetTableRowCount(TableIndex.MethodDef);
                for (var rid = 1; rid <= methodCount; rid++)
                {
                    if (!entryPoints.TryGetAt((uint)(rid - 1), out var entryOffset))
                        continue;
                    var functionIndex = GetRuntimeFunctionIndex(image, entryOffset);
                    if (functionIndex < functionCount && !methodRidByFunctionIndex.ContainsKey(functionIndex))
                        methodRidByFunctionIndex.Add(functionIndex, rid);
                }

                var debugInfo = debugInfoOffset >= 0 ? new NativeArray(image, debugInfoOffset) : null;
                return new R2rImage(begin, end, methodRidByFunctionIndex, metadata, image, debugInfo);
            }
            catch (BadImageFormatException)
            {
                return null;
            }
            catch (IOException)
            {
                return null;
            }
            catch (UnauthorizedAccessException)
            {
                return null;
            }
        }

        /// <summary>
        /// An entry is the runtime function index shifted left by one; with bit 0 set, it is
        /// shifted by two and fixups the method needs come first (bit 1: they lie before the entry).
        /// </summary>
        private static int GetRuntimeFunctionIndex(ImageReader image, int offset)
        {
            image.DecodeUnsigned(offset, out var id);
            return (int)((id & 1) != 0 ? id >> 2 : id >> 1);
        }

        /// <summary>
        /// Only the first runtime function of a method (its main body) is matched: funclets and
        /// generic instantiations compiled into the image have no method-definition entry of their
        /// own, so which method they belong to is not known from this table.
        /// </summary>
        public bool TryGetMethod(uint rva, out int methodRid, out int functionIndex)
        {
            methodRid = 0;
            functionIndex = -1;
            int lo = 0, hi = functionBegin.Length - 1;
            while (lo <= hi)
            {
                var mid = lo + (hi - lo) / 2;
                if (rva < functionBegin[mid])
                    hi = mid - 1;
                else if (rva >= functionEnd[mid])
                    lo = mid + 1;
                else
                {
                    functionIndex = mid;
                    return methodRidByFunctionIndex.TryGetValue(mid, out methodRid);
                }
            }
            return false;
        }

        /// <summary>
        /// The IL offset of the last mapping at or before the instruction that has one (prolog,
        /// epilog and unmapped entries are passed over); 0 when there is none or the debug info
        /// cannot be read.
        /// </summary>
        public uint GetILOffset(int functionIndex, uint rva)
        {
            if (debugInfo == null)
                return 0;
            try
            {
                lock (names)
                {
                    var nativeOffset = rva - functionBegin[functionIndex];
                    var ilOffset = 0;
                    foreach (var bound in ReadBounds(functionIndex))
                    {
                        if (bound.NativeOffset > nativeOffset)
                            break;
                        if (bound.ILOffset >= 0)
                            ilOffset = bound.ILOffset;
                    }
                    return (uint)ilOffset;
                }
            }
            catch (BadImageFormatException)
            {
                return 0;
            }
        }

        private struct Bound
        {
            public uint NativeOffset;
            public int ILOffset;
        }

        /// <summary>
        /// A function's entry (or, when its first number is not 0, the entry that many bytes before
        /// it, shared with another function) starts with the byte counts of the bounds and of the
        /// variables, as nibble numbers; then come the bounds, sorted by native offset. Newer images
        /// bit-pack them: count, bits per native offset delta less 1, bits per IL offset less 1, then
        /// per entry 2 bits of source type, the native offset delta and the IL offset, from the low
        /// bit up. Older ones write three nibble numbers per entry: native offset delta, IL offset,
        /// source type. The form is told by which one fills the bounds' byte count exactly.
        /// </summary>
        private List<Bound> ReadBounds(int functionIndex)
        {
            var bounds = new List<Bound>();
            if (!debugInfo.TryGetAt((uint)functionIndex, out var offset))
                return bounds;
            image.DecodeUnsigned(offset, out var lookback);
            var start = lookback != 0 ? offset - (int)lookback : image.DecodeUnsigned(offset, out _);

            var header = new NibbleReader(image, start);
            var boundsByteCount = header.ReadUInt();
            header.ReadUInt();
            var boundsOffset = header.NextByteOffset;
            if (boundsByteCount == 0)
                return bounds;

            var reader = new NibbleReader(image, boundsOffset);
            var count = reader.ReadUInt();
            var nativeBits = (int)reader.ReadUInt() + 1;
            var ilBits = (int)reader.ReadUInt() + 1;
            var dataOffset = reader.NextByteOffset;
            var entryBits = 2 + nativeBits + ilBits;
            if (nativeBits <= 32 && ilBits <= 32 &&
                dataOffset - boundsOffset + ((long)count * entryBits + 7) / 8 == boundsByteCount)
            {
                uint nativeOffset = 0;
                for (var i = 0; i < count; i++)
                {
                    var bit = (long)i * entryBits + 2;
                    nativeOffset += (uint)ReadBits(dataOffset, bit, nativeBits);
                    var il = (int)ReadBits(dataOffset, bit + nativeBits, ilBits) + MaxMappingValue;
                    bounds.Add(new Bound { NativeOffset = nativeOffset, ILOffset = il });
                }
                return bounds;
            }

            reader = new NibbleReader(image, boundsOffset);
            count = reader.ReadUInt();
            uint previous = 0;
            for (var i = 0; i < count; i++)
            {
                previous += reader.ReadUInt();
                var il = (int)reader.ReadUInt() + MaxMappingValue;
                reader.ReadUInt();
                bounds.Add(new Bound { NativeOffset = previous, ILOffset = il });
            }
            if (reader.NextByteOffset - boundsOffset != boundsByteCount)
                bounds.Clear();
            return bounds;
        }

        private ulong ReadBits(int byteOffset, long bitOffset, int bitCount)
        {
            ulong value = 0;
            for (var i = 0; i < bitCount; i++)
            {
                var bit = bitOffset + i;
                if ((image.ReadByte(byteOffset + (int)(bit >> 3)) & (1 << (int)(bit & 7))) != 0)
                    value |= 1UL << i;
            }
            return value;
        }

        public string GetMethodName(int methodRid)
        {
            lock (names)
            {
                if (names.TryGetValue(methodRid, out var name))
                    return name;

                var method = metadata.GetMethodDefinition(MetadataTokens.MethodDefinitionHandle(methodRid));
                var typeName = GetTypeName(method.GetDeclaringType());
                name = typeName + "." + metadata.GetString(method.Name);
                try
                {
                    var signature = method.DecodeSignature(new SignatureTypeNames(metadata), null);
                    name += "(" + string.Join(", ", signature.ParameterTypes) + ")";
                }
                catch (BadImageFormatException)
                {
                }

                names[methodRid] = name;
                return name;
            }
        }

        private string GetTypeName(TypeDefinitionHandle handle)
        {
            var type = metadata.GetTypeDefinition(handle);
            var name = metadata.GetString(type.Name);
            var declaring = type.GetDeclaringType();
            if (!declaring.IsNil)
                return GetTypeName(declaring) + "+" + name;
            var ns = metadata.GetString(type.Namespace);
            return string.IsNullOrEmpty(ns) ? name : ns + "." + name;
        }

        /// <summary>
        /// Type names for method signatures, e.g. "System.String", "System.Int32[]", "`0" (first type
        /// parameter), "``0" (first method parameter); no "!", which separates module and method.
        /// </summary>
        private sealed class SignatureTypeNames : ISignatureTypeProvider<string, object>
        {
            private readonly MetadataReader reader;

            public SignatureTypeNames(MetadataReader reader)
            {
                this.reader = reader;
            }

            public string GetPrimitiveType(PrimitiveTypeCode typeCode) => "System." + typeCode;

            public string GetTypeFromDefinition(MetadataReader metadataReader, TypeDefinitionHandle handle, byte rawTypeKind)
            {
                var type = metadataReader.GetTypeDefinition(handle);
                var ns = metadataReader.GetString(type.Namespace);
                var name = metadataReader.GetString(type.Name);
                return string.IsNullOrEmpty(ns) ? name : ns + "." + name;
            }

            public string GetTypeFromReference(MetadataReader metadataReader, TypeReferenceHandle handle, byte rawTypeKind)
            {
                var type = metadataReader.GetTypeReference(handle);
                var ns = metadataReader.GetString(type.Namespace);
                var name = metadataReader.GetString(type.Name);
                return string.IsNullOrEmpty(ns) ? name : ns + "." + name;
            }

            public string GetTypeFromSpecification(MetadataReader metadataReader, object genericContext, TypeSpecificationHandle handle, byte rawTypeKind)
                => metadataReader.GetTypeSpecification(handle).DecodeSignature(this, genericContext);

            public string GetSZArrayType(string elementType) => elementType + "[]";
            public string GetArrayType(string elementType, ArrayShape shape) => elementType + "[" + new string(',', Math.Max(0, shape.Rank - 1)) + "]";
            public string GetByReferenceType(string elementType) => elementType + "&";
            public string GetPointerType(string elementType) => elementType + "*";
            public string GetPinnedType(string elementType) => elementType;
            public string GetModifiedType(string modifier, string unmodifiedType, bool isRequired) => unmodifiedType;
            public string GetGenericInstantiation(string genericType, ImmutableArray<string> typeArguments)
                => genericType + "<" + string.Join(", ", typeArguments) + ">";
            public string GetGenericMethodParameter(object genericContext, int index) => "``" + index;
            public string GetGenericTypeParameter(object genericContext, int index) => "`" + index;
            public string GetFunctionPointerType(MethodSignature<string> signature) => "method " + signature.ReturnType + "*(" + string.Join(", ", signature.ParameterTypes) + ")";
        }
    }

    /// <summary>
    /// Reads the image's bytes as laid out in the file, by RVA.
    /// </summary>
    internal sealed class ImageReader
    {
        private readonly PEReader peReader;
        private readonly byte[] bytes;

        public ImageReader(PEReader peReader, byte[] bytes)
        {
            this.peReader = peReader;
            this.bytes = bytes;
        }

        /// <summary>
        /// File offset of an RVA, -1 when no section holds it.
        /// </summary>
        public int ToOffset(int rva)
        {
            foreach (var section in peReader.PEHeaders.SectionHeaders)
            {
                if (rva >= section.VirtualAddress && rva < section.VirtualAddress + Math.Max(section.VirtualSize, section.SizeOfRawData))
                    return rva - section.VirtualAddress + section.PointerToRawData;
            }
            return -1;
        }

        public byte ReadByte(int offset)
        {
            if (offset < 0 || offset >= bytes.Length)
                throw new BadImageFormatException("ReadyToRun data lies outside the image");
            return bytes[offset];
        }

        public ushort ReadUInt16(int offset) => (ushort)(ReadByte(offset) | (ReadByte(offset + 1) << 8));

        public uint ReadUInt32(int offset) => (uint)(ReadByte(offset) | (ReadByte(offset + 1) << 8) | (ReadByte(offset + 2) << 16) | (ReadByte(offset + 3) << 24));

        /// <summary>
        /// NativeFormat unsigned number: the count of low one-bits of the first byte tells how many
        /// bytes follow (0 to 4). Returns the offset after the number.
        /// </summary>
        public int DecodeUnsigned(int offset, out uint value)
        {
            uint first = ReadByte(offset);
            if ((first & 1) == 0)
            {
                value = first >> 1;
                return offset + 1;
            }
            if ((first & 2) == 0)
            {
                value = (first >> 2) | ((uint)ReadByte(offset + 1) << 6);
                return offset + 2;
            }
            if ((first & 4) == 0)
            {
                value = (first >> 3) | ((uint)ReadByte(offset + 1) << 5) | ((uint)ReadByte(offset + 2) << 13);
                return offset + 3;
            }
            if ((first & 8) == 0)
            {
                value = (first >> 4) | ((uint)ReadByte(offset + 1) << 4) | ((uint)ReadByte(offset + 2) << 12) | ((uint)ReadByte(offset + 3) << 20);
                return offset + 4;
            }
            if ((first & 16) == 0)
            {
                value = ReadUInt32(offset + 1);
                return offset + 5;
            }
            throw new BadImageFormatException("Invalid NativeFormat number");
        }
    }

    /// <summary>
    /// Numbers written as 4-bit nibbles, low nibble of a byte first: each nibble gives 3 bits, most
    /// significant first, and its high bit says another nibble follows.
    /// </summary>
    internal sealed class NibbleReader
    {
        private readonly ImageReader image;
        private int offset;
        private bool highNibble;

        public NibbleReader(ImageReader image, int offset)
        {
            this.image = image;
            this.offset = offset;
        }

        /// <summary>
        /// The first byte after the nibbles read so far.
        /// </summary>
        public int NextByteOffset => highNibble ? offset + 1 : offset;

        public uint ReadUInt()
        {
            uint value = 0;
            for (var i = 0; i < 11; i++)
            {
                var nibble = ReadNibble();
                value = (value << 3) | (uint)(nibble & 7);
                if ((nibble & 8) == 0)
                    return value;
            }
            throw new BadImageFormatException("Invalid nibble number");
        }

        private int ReadNibble()
        {
            var b = image.ReadByte(offset);
            if (!highNibble)
            {
                highNibble = true;
                return b & 0xF;
            }
            highNibble = false;
            offset++;
            return b >> 4;
        }
    }

    /// <summary>
    /// NativeFormat sparse array: a header number (element count shifted by 2, low bits the width of
    /// the block index entries), then one index entry per block of 16 elements pointing to a small
    /// binary tree whose leaves hold the elements' offsets.
    /// </summary>
    internal sealed class NativeArray
    {
        private const uint BlockSize = 16;

        private readonly ImageReader image;
        private readonly int baseOffset;
        private readonly uint elementCount;
        private readonly uint entryIndexSize;

        public NativeArray(ImageReader image, int offset)
        {
            this.image = image;
            baseOffset = image.DecodeUnsigned(offset, out var header);
            elementCount = header >> 2;
            entryIndexSize = header & 3;
        }

        public bool TryGetAt(uint index, out int elementOffset)
        {
            elementOffset = 0;
            if (index >= elementCount)
                return false;

            uint blockOffset;
            var block = index / BlockSize;
            if (entryIndexSize == 0)
                blockOffset = image.ReadByte(baseOffset + (int)block);
            else if (entryIndexSize == 1)
                blockOffset = image.ReadUInt16(baseOffset + 2 * (int)block);
            else
                blockOffset = image.ReadUInt32(baseOffset + 4 * (int)block);

            var offset = baseOffset + (int)blockOffset;
            for (var bit = BlockSize >> 1; bit > 0; bit >>= 1)
            {
                var next = image.DecodeUnsigned(offset, out var value);
                if ((index & bit) != 0)
                {
                    if ((value & 2) != 0)
                    {
                        offset += (int)(value >> 2);
                        continue;
                    }
                }
                else if ((value & 1) != 0)
                {
                    offset = next;
                    continue;
                }

                // A leaf that stands for a whole subtree holds one element: its index is in the
                // upper bits.
                if ((value & 3) == 0 && (value >> 2) == (index & (BlockSize - 1)))
                {
                    offset = next;
                    break;
                }
                return false;
            }

            elementOffset = offset;
            return true;
        }
    }
}
