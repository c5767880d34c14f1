/*
 * Wraps the input stream together with the file version, so that each Read call either consumes a
 * field or returns a default without moving the stream when the field lies outside the given
 * version range. Objects that have been read are kept in read order and are also indexed by id.
 * Names are looked up in a string table and come back null until Strings is assigned. DTO Read
 * methods call these readers in file order, so the sequence of calls defines the byte layout.
 */
using Melnotro.Importers.Allegro.FileReader.Common;
using Melnotro.Importers.Allegro.FileReader.Reader.Dto;
using System;
using System.Collections.Generic;
using System.IO;

namespace Melnotro.Importers.Allegro.FileReader.Reader;

internal class ReadState : StateBase
{
    /// <summary>
    /// The offsets table is chosen once from the version, and the collections start empty; Objects
    /// and ObjectIds are filled by AddObject.
    /// </summary>
    public ReadState(Stream stream, AlgVersion version) : base(version)
    {
        Stream = stream;
        Offsets = BoardOffsets.Create(version);
        ObjectIds = [];
        Objects = [];
        DefaultDrawObjects = [];
    }

    public Stream Stream { get; }
    public BoardOffsets Offsets { get; }
    public uint DefaultDrawObjectParentId { get; }
    public double Scale { get; }
    /// <summary>
    /// Maps each object id to its object for lookup, while Objects holds the same objects in read
    /// order.
    /// </summary>
    public Dictionary<uint, BaseObject> ObjectIds { get; }

    /// <summary>
    /// Id-to-text table for ReadName and ReadNameOptional; while it is null, both methods still
    /// consume the id but return null.
    /// </summary>
    public Dictionary<uint, string>? Strings { get; set; }
    public List<BaseObject> Objects { get; }
    public List<DrawObject> DefaultDrawObjects { get; }

    /// <summary>
    /// Pattern shared by the readers below: IsCompatible throws on an invalid or reversed range,
    /// and when it returns false the default comes back without reading, so a field absent in this
    /// version takes no bytes.
    /// </summary>
    public uint ReadObjectId(AlgVersion minVersion = MinVersion, AlgVersion maxVersion = MaxVersion, uint @default = 0)
    {
        if (!IsCompatible(minVersion, maxVersion))
        {
            return @default;
        }

        return Utils.ReadObjectId(Stream);
    }

    public string? ReadString(AlgVersion minVersion = MinVersion, AlgVersion maxVersion = MaxVersion)
    {
        if (!IsCompatible(minVersion, maxVersion))
        {
            return null;
        }

        return Utils.ReadString(Stream);
    }

    public string? ReadString(int length, AlgVersion minVersion = MinVersion, AlgVersion maxVersion = MaxVersion)
    {
        if (!IsCompatible(minVersion, maxVersion))
        {
            return null;
        }

        return Utils.ReadString(Stream, length);
    }

    /// <summary>
    /// Does the same read as ReadInt32: four bytes as a signed value, or 0 outside the range.
    /// </summary>
    public int ReadUnknown(AlgVersion minVersion = MinVersion, AlgVersion maxVersion = MaxVersion)
    {
        if (!IsCompatible(minVersion, maxVersion))
        {
            return 0;
        }

        return Utils.ReadInt32(Stream);
    }

    public int ReadInt32(AlgVersion minVersion = MinVersion, AlgVersion maxVersion = MaxVersion)
    {
        if (!IsCompatible(minVersion, maxVersion))
        {
            return 0;
        }

        return Utils.ReadInt32(Stream);
    }

    public uint ReadUInt32(AlgVersion minVersion = MinVersion, AlgVersion maxVersion = MaxVersion)
    {
        if (!IsCompatible(minVersion, maxVersion))
        {
            return 0;
        }

        return Utils.ReadUInt32(Stream);
    }

    public double ReadDouble(AlgVersion minVersion = MinVersion, AlgVersion maxVersion = MaxVersion)
    {
        if (!IsCompatible(minVersion, maxVersion))
        {
            return 0d;
        }

        return Utils.ReadDouble(Stream);
    }

    public DoubleValue ReadDoubleValue(int length = 20, AlgVersion minVersion = MinVersion, AlgVersion maxVersion = MaxVersion)
    {
        if (!IsCompatible(minVersion, maxVersion))
        {
            return DoubleValue.Zero;
        }

        // Reads a fixed-length text field (20 bytes by default, then aligned to four) and parses
        // it; the inner read uses the full range because the range was already checked above.
        return DoubleValue.Parse(ReadString(length, MinVersion, MaxVersion));
    }

    public int ReadCoord(AlgVersion minVersion = MinVersion, AlgVersion maxVersion = MaxVersion)
    {
        if (!IsCompatible(minVersion, maxVersion))
        {
            return 0;
        }

        return Utils.ReadCoord(Stream);
    }

    public string? ReadName(AlgVersion minVersion = MinVersion, AlgVersion maxVersion = MaxVersion)
    {
        if (!IsCompatible(minVersion, maxVersion))
        {
            return null;
        }

        // The four-byte id is consumed before the lookup, so the stream moves on even when the
        // result is null; an id missing from a non-null table makes the indexer throw
        // KeyNotFoundException.
        uint stringId = Utils.ReadUInt32(Stream);
        return Strings?[stringId];
    }

    public string? ReadNameOptional(AlgVersion minVersion = MinVersion, AlgVersion maxVersion = MaxVersion)
    {
        if (!IsCompatible(minVersion, maxVersion))
        {
            return null;
        }

        uint stringId = Utils.ReadUInt32(Stream);
        // Id 0 means no name and is never looked up, which is how this differs from ReadName.
        return stringId == 0 ? null : Strings?[stringId];
    }

    public DWord ReadDWord(AlgVersion minVersion = MinVersion, AlgVersion maxVersion = MaxVersion)
    {
        if (!IsCompatible(minVersion, maxVersion))
        {
            return DWord.Zero;
        }

        return Utils.ReadDWord(Stream);
    }

    public BoardData.Point ReadPoint(AlgVersion minVersion = MinVersion, AlgVersion maxVersion = MaxVersion)
    {
        if (!IsCompatible(minVersion, maxVersion))
        {
            return BoardData.Point.Zero;
        }

        // X is read before Y, each as a four-byte coordinate; the inner calls use the full range,
        // so only the outer check decides whether anything is read.
        return new BoardData.Point
        {
            X = this.ReadCoord(MinVersion, MaxVersion),
            Y = this.ReadCoord(MinVersion, MaxVersion),
        };
    }

    public int ReadRotationMode(AlgVersion minVersion = MinVersion, AlgVersion maxVersion = MaxVersion)
    {
        int rotationMode = ReadInt32(minVersion, maxVersion);

        return rotationMode;
    }

    public int ReadAngle(AlgVersion minVersion = MinVersion, AlgVersion maxVersion = MaxVersion)
    {
        return ReadInt32(minVersion, maxVersion);
    }

    public byte[] ReadBytes(uint count, AlgVersion minVersion = MinVersion, AlgVersion maxVersion = MaxVersion)
    {
        if (!IsCompatible(minVersion, maxVersion))
        {
            return Array.Empty<byte>();
        }

        // A count that is not a multiple of four throws before any byte is read; for example 6
        // fails, while 8 reads two words.
        Utils.CheckIsAligned(count);
        byte[] buf = new byte[count];
        Utils.ReadBuffer(Stream, buf);
        return buf;
    }

    public int[] ReadInts(int count, AlgVersion minVersion = MinVersion, AlgVersion maxVersion = MaxVersion)
    {
        if (!IsCompatible(minVersion, maxVersion))
        {
            return Array.Empty<int>();
        }

        int[] res = new int[count];
        for (int i = 0; i < count; ++i)
        {
            res[i] = Utils.ReadInt32(Stream);
        }

        return res;
    }

    public void SkipInts(int count, AlgVersion minVersion = MinVersion, AlgVersion maxVersion = MaxVersion)
    {
        if (!IsCompatible(minVersion, maxVersion))
        {
            return;
        }

        // Moves the position by count × 4 bytes without reading, so the stream must support
        // seeking; for example, a count of 3 skips 12 bytes.
        Stream.Position += count * 4;
    }

    public uint[] ReadObjectIds(int count, AlgVersion minVersion = MinVersion, AlgVersion maxVersion = MaxVersion)
    {
        if (!IsCompatible(minVersion, maxVersion))
        {
            return Array.Empty<uint>();
        }

        uint[] res = new uint[count];
        for (int i = 0; i < count; ++i)
        {
            // Each id is read with the default full range, so once the outer check passes, every
            // element takes four bytes.
            res[i] = this.ReadObjectId();
        }

        return res;
    }

    public void AddObject(BaseObject @object)
    {
        // An id of 0 only logs a warning, and the object is still stored.
        if (@object.ObjectId == 0)
        {
            BinaryFileReaderLogger.LogWarn("Invalid ObjectId");
        }

        Objects.Add(@object);

        // Objects is appended first, so a repeated id makes Dictionary.Add throw ArgumentException
        // when the object is already in the list.
        ObjectIds.Add(@object.ObjectId, @object);
    }
}
