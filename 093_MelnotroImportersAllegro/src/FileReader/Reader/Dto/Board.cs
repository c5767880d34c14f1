/*
 * Reads the board-level part of the board binary file, then turns its object records into the
 * BoardData model. Read works through one stream in a fixed order: default object ids at fixed
 * offsets, board extents and unit, 27 subclass entries, the string table, and then the
 * variable-length object records that follow the strings. The ReadState that Read fills supplies
 * the object list and id map. CreateObject later hands that list and map to a BuildState, builds
 * every object, resolves the default chains from the stored id pairs, repeats connection building,
 * and assembles the resulting BoardData.Board. Read must finish before CreateObject is called,
 * because CreateObject works only from the collections that Read stores.
 */
using System;
using System.Collections.Generic;
using Melnotro.Importers.Allegro.FileReader.BoardData;
using Melnotro.Importers.Allegro.FileReader.Common;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto;

internal class Board
{
    /// <summary>
    /// One of the 27 fixed entries read at offsets.SubClasses. Each entry holds a count, kept as
    /// StandardCount, and the id of a SubClasses record that CreateSubClasses resolves later.
    /// </summary>
    private struct SubClassData
    {
        public int StandardCount;

        public uint SubClassObj;
    }

    /// <summary>
    /// Holds the upper 16 bits of the first board-data word, so it is always between 0 and 65535.
    /// It is passed unchanged to the BoardData.Board constructor.
    /// </summary>
    private int accuracy;

    /// <summary>
    /// Corner coordinates of the board extents, read in x1, y1, x2, y2 order by ReadBoardData and
    /// passed unchanged to the board constructor.
    /// </summary>
    private int x1;

    private int y1;

    private int x2;

    private int y2;

    private Unit unit;

    /// <summary>
    /// Each default object is stored as a pair of ids read from the header. The order of arguments
    /// in the later calls differs from the order on disk. For example, drawOriginParentObjectId is
    /// read first but is passed second to BuildChain, and defaultNetObjectId is read first but is
    /// passed second to BuildNetObjects.
    /// </summary>
    private uint defaultNetObjectId;

    private uint defaultNetObjectLinkId;

    private uint drawOriginParentObjectId;

    private uint drawOriginObjectId;

    private uint manufactoringParentObjectId;

    private uint manufactoringObjectId;

    private uint defaultDrawObjectParentId;

    private uint defaultDrawObjectId;

    private uint padStackObjectParentId;

    private uint padStackObjectid;

    private uint cutoutObjectParentId;

    private uint cutoutObjectId;

    private uint footprintObjectParentId;

    private uint footprintObjectId;

    private uint defaultObjectsParentId;

    private uint defaultObjectsId;

    private uint groupsObjectParentId;

    private uint groupsObjectsId;

    private uint graphicSymbolsObjectParentId;

    private uint graphicSymbolsObjectsId;

    private uint designDataObjectParentId;

    private uint designDataObjectsId;

    private SubClassData[] subClassesData;

    private List<BaseObject> objects;

    /// <summary>
    /// Maps ids to objects and is taken from ReadState after reading. CreateObject passes it,
    /// together with the object list, to BuildState for id lookups.
    /// </summary>
    private Dictionary<uint, BaseObject> objectIds;

    private List<DrawObject> defaultDrawObjects;

    public void Read(ReadState state)
    {
        // The order of these calls matters. Each earlier step seeks to its own fixed offset, but
        // ReadObjects starts at the current stream position. That position is where ReadStrings
        // stops: offsets.Strings plus the validated table size.
        ReadBoardDefaults(state.Stream, state.Offsets);
        ReadBoardData(state.Stream, state.Offsets);
        ReadSubClasses(state.Stream, state.Offsets);
        // The string table is placed on the state before any object record is read.
        state.Strings = this.ReadStrings(state.Stream, state.Offsets);
        ReadObjects(state);
        // Only the state's collections are kept, and CreateObject never touches the stream again.
        objects = state.Objects;
        objectIds = state.ObjectIds;
        defaultDrawObjects = state.DefaultDrawObjects;
    }

    internal global::Melnotro.Importers.Allegro.FileReader.BoardData.Board CreateObject(AlgVersion version)
    {
        BuildState state = new BuildState(version, objects, objectIds);
        // Classes are created and placed on the state before any object's Build runs.
        state.Classes = CreateSubClasses(state);
        // Every record is built in file order. The default chains, the net wrapper and the
        // connections below are resolved only after all of them are built.
        foreach (BaseObject obj in objects)
        {
            obj.Build(state);
        }
        List<global::Melnotro.Importers.Allegro.FileReader.BoardData.BaseObject> netObjects = state.BuildNetObjects(defaultNetObjectLinkId, defaultNetObjectId);
        global::Melnotro.Importers.Allegro.FileReader.BoardData.GraphicSymbol defaultDrawOrigins = state.BuildChain<global::Melnotro.Importers.Allegro.FileReader.BoardData.GraphicSymbol, GraphicSymbol, global::Melnotro.Importers.Allegro.FileReader.BoardData.GraphicSymbol>(drawOriginObjectId, drawOriginParentObjectId);
        global::Melnotro.Importers.Allegro.FileReader.BoardData.DrawObject defaultDrawObjects = state.BuildChain<global::Melnotro.Importers.Allegro.FileReader.BoardData.DrawObject>(defaultDrawObjectId, defaultDrawObjectParentId);
        // A net with a null name and id 0 wraps the default net objects and becomes the board's
        // net argument.
        global::Melnotro.Importers.Allegro.FileReader.BoardData.Net net = new global::Melnotro.Importers.Allegro.FileReader.BoardData.Net(null, 0u);
        net.NetObjects = netObjects;
        global::Melnotro.Importers.Allegro.FileReader.BoardData.GraphObject defaultManufactoring = state.BuildChain<global::Melnotro.Importers.Allegro.FileReader.BoardData.GraphObject, BaseLinkedObject, global::Melnotro.Importers.Allegro.FileReader.BoardData.GraphObject>(manufactoringObjectId, manufactoringParentObjectId);
        global::Melnotro.Importers.Allegro.FileReader.BoardData.Text defaultObjects = state.BuildChain<global::Melnotro.Importers.Allegro.FileReader.BoardData.GraphObject, Text, global::Melnotro.Importers.Allegro.FileReader.BoardData.Text>(defaultObjectsId, defaultObjectsParentId);
        global::Melnotro.Importers.Allegro.FileReader.BoardData.GraphObject defaultCutout = state.BuildChain<global::Melnotro.Importers.Allegro.FileReader.BoardData.GraphObject, BaseLinkedObject, global::Melnotro.Importers.Allegro.FileReader.BoardData.GraphObject>(cutoutObjectId, cutoutObjectParentId);
        global::Melnotro.Importers.Allegro.FileReader.BoardData.Footprint defaultFootprint = state.BuildChain<global::Melnotro.Importers.Allegro.FileReader.BoardData.Footprint, Footprint, global::Melnotro.Importers.Allegro.FileReader.BoardData.Footprint>(footprintObjectId, footprintObjectParentId);
        global::Melnotro.Importers.Allegro.FileReader.BoardData.PadStack defaultPadstacks = state.BuildChain<global::Melnotro.Importers.Allegro.FileReader.BoardData.PadStack, PadStack, global::Melnotro.Importers.Allegro.FileReader.BoardData.PadStack>(padStackObjectid, padStackObjectParentId);
        global::Melnotro.Importers.Allegro.FileReader.BoardData.Group defaultGroups = state.BuildChain<global::Melnotro.Importers.Allegro.FileReader.BoardData.Group, Group, global::Melnotro.Importers.Allegro.FileReader.BoardData.Group>(groupsObjectsId, groupsObjectParentId);
        global::Melnotro.Importers.Allegro.FileReader.BoardData.GraphicSymbol defaultGraphicSymbols = state.BuildChain<global::Melnotro.Importers.Allegro.FileReader.BoardData.GraphicSymbol, GraphicSymbol, global::Melnotro.Importers.Allegro.FileReader.BoardData.GraphicSymbol>(graphicSymbolsObjectsId, graphicSymbolsObjectParentId);
        // Connections are rebuilt only after all objects and every default chain exist.
        RebuildConnections(state);
        global::Melnotro.Importers.Allegro.FileReader.BoardData.Board board = new global::Melnotro.Importers.Allegro.FileReader.BoardData.Board(x1, y1, x2, y2, accuracy, unit, state.Classes, state.Layers, defaultDrawOrigins, defaultFootprint, defaultPadstacks, net, defaultManufactoring, defaultDrawObjects, defaultObjects, defaultCutout, defaultGroups, defaultGraphicSymbols);
        // Nets and text sizes collected on the state during building are appended after the board
        // is constructed, not passed to the constructor.
        board.Nets.AddRange(state.Nets);
        board.TextSizes.AddRange(state.TextSizes);
        return board;
    }

    /// <summary>
    /// Reads the id pairs of the default objects from seven offsets that depend on the version.
    /// Pairs that sit back to back share one seek. For example, the manufacturing pair is followed
    /// directly by the default draw-object pair, and the pad stack pair by the cutout pair.
    /// </summary>
    private void ReadBoardDefaults(global::System.IO.Stream stream, BoardOffsets offsets)
    {
        stream.Seek(offsets.DefaultNetObject, global::System.IO.SeekOrigin.Begin);
        defaultNetObjectId = Utils.ReadUInt32(stream);
        defaultNetObjectLinkId = Utils.ReadUInt32(stream);
        stream.Seek(offsets.DefaultDrawOrigin, global::System.IO.SeekOrigin.Begin);
        drawOriginParentObjectId = Utils.ReadUInt32(stream);
        drawOriginObjectId = Utils.ReadUInt32(stream);
        stream.Seek(offsets.DefaultManufactoring, global::System.IO.SeekOrigin.Begin);
        manufactoringParentObjectId = Utils.ReadUInt32(stream);
        manufactoringObjectId = Utils.ReadUInt32(stream);
        defaultDrawObjectParentId = Utils.ReadUInt32(stream);
        defaultDrawObjectId = Utils.ReadUInt32(stream);
        stream.Seek(offsets.DefaultPadStackObject, global::System.IO.SeekOrigin.Begin);
        padStackObjectParentId = Utils.ReadUInt32(stream);
        padStackObjectid = Utils.ReadUInt32(stream);
        cutoutObjectParentId = Utils.ReadUInt32(stream);
        cutoutObjectId = Utils.ReadUInt32(stream);
        stream.Seek(offsets.DefaultFootprintObject, global::System.IO.SeekOrigin.Begin);
        footprintObjectParentId = Utils.ReadUInt32(stream);
        footprintObjectId = Utils.ReadUInt32(stream);
        defaultObjectsParentId = Utils.ReadUInt32(stream);
        defaultObjectsId = Utils.ReadUInt32(stream);
        stream.Seek(offsets.DefaultGroupsObject, global::System.IO.SeekOrigin.Begin);
        groupsObjectParentId = Utils.ReadUInt32(stream);
        groupsObjectsId = Utils.ReadUInt32(stream);
        graphicSymbolsObjectParentId = Utils.ReadUInt32(stream);
        graphicSymbolsObjectsId = Utils.ReadUInt32(stream);
        stream.Seek(offsets.DefaultDesignDataObject, global::System.IO.SeekOrigin.Begin);
        designDataObjectParentId = Utils.ReadUInt32(stream);
        designDataObjectsId = Utils.ReadUInt32(stream);
    }

    private void ReadBoardData(global::System.IO.Stream stream, BoardOffsets offsets)
    {
        stream.Seek(offsets.BoardData, global::System.IO.SeekOrigin.Begin);
        // Only the upper half of the 32-bit word is kept. The unsigned shift means the result is
        // never negative: a word of 0x00030000 gives 3.
        accuracy = (int)Utils.ReadUInt32(stream) >>> 16;
        x1 = Utils.ReadCoord(stream);
        y1 = Utils.ReadCoord(stream);
        x2 = Utils.ReadCoord(stream);
        y2 = Utils.ReadCoord(stream);
        // The unit is the low byte of the next int. ConvertUnit maps codes 1 to 5 and throws for
        // any other code.
        int unitByte = Utils.ReadInt32(stream) & 0xFF;
        unit = ConvertUnit(unitByte);
    }

    private void ReadSubClasses(global::System.IO.Stream stream, BoardOffsets offsets)
    {
        stream.Seek(offsets.SubClasses, global::System.IO.SeekOrigin.Begin);
        // The table always has 27 entries, whatever the version. Each entry is an int count
        // followed by an object id.
        subClassesData = new SubClassData[27];
        for (int subClassIndex = 0; subClassIndex < subClassesData.Length; subClassIndex++)
        {
            ref SubClassData subClass = ref subClassesData[subClassIndex];
            subClass.StandardCount = Utils.ReadInt32(stream);
            subClass.SubClassObj = Utils.ReadObjectId(stream);
        }
    }

    private Dictionary<uint, string> ReadStrings(global::System.IO.Stream stream, BoardOffsets offsets)
    {
        Dictionary<uint, string> strings = new Dictionary<uint, string>();
        // The string count and the total byte size are stored at StringsCount, apart from the
        // table itself, which starts at Strings.
        stream.Position = offsets.StringsCount;
        int count = Utils.ReadInt32(stream);
        int stringsSize = Utils.ReadInt32(stream);
        stream.Position = offsets.Strings;
        for (int i = 0; i < count; i++)
        {
            // Each entry is an id key followed by its text. Dictionary.Add throws
            // ArgumentException if a key repeats.
            uint offset = Utils.ReadUInt32(stream);
            string text = Utils.ReadString(stream);
            strings.Add(offset, text);
        }
        // The bytes consumed must equal the declared size, or the whole table is rejected. Passing
        // this check also means ReadObjects begins exactly where the table ends.
        if (stream.Position - offsets.Strings != stringsSize)
        {
            throw new InvalidOperationException();
        }
        return strings;
    }

    /// <summary>
    /// Reads records one after another until it meets the record whose id is 39, which is followed
    /// by one more 32-bit value. Each record starts with a DWord: its Lo half selects the class
    /// through GetObject, and its Hi half is passed to Read as tag data. A zero DWord met before
    /// that marker stops the loop and then throws, because eof is still false. An id that GetObject
    /// does not know throws NotImplementedException.
    /// </summary>
    private void ReadObjects(ReadState state)
    {
        long offset = 0L;
        bool eof = false;
        while (!eof)
        {
            // The start offset of the record is kept for the debug line, the error messages and
            // obj.Read.
            offset = state.Stream.Position;
            DWord word = state.ReadDWord();
            if (word.Value == 0)
            {
                break;
            }
            string objIdDebug = $"0x{offset,-8:X} recId: 0x{word.Lo,-8:X} tag: 0x{word.Hi,-4:X}";
            if (word.Lo == 39)
            {
                BinaryFileReaderLogger.LogDebug(objIdDebug + " - EOF");
                // The value that follows the end marker is read and discarded, so the stream moves
                // past it.
                state.ReadUInt32();
                eof = true;
                continue;
            }
            BaseObject obj = GetObject(word.Lo) ?? throw new NotImplementedException($"Unknown Object 0x{word.Lo:X} at 0x{offset,-8:X}");
            BinaryFileReaderLogger.LogDebug(objIdDebug + " - " + obj.GetType().Name);
            obj.Read(state, word.Hi, offset);
            // Each object is added to the state right after its own Read, so objects are
            // registered in file order.
            state.AddObject(obj);
        }
        if (!eof)
        {
            throw new InvalidOperationException($"EOF not found (0x{offset:X})");
        }
    }

    /// <summary>
    /// Maps a record id to a new, empty reader object. Several ids share one class: for example, 1
    /// and 513 both give Arc, and 21, 22, 23 and 533 to 535 all give Line. Unlisted ids return
    /// null. This includes 39, which ReadObjects handles before it calls here.
    /// </summary>
    private BaseObject GetObject(uint recordId)
    {
        return recordId switch
        {
            1u => new Arc(), 
            513u => new Arc(), 
            3u => new Property(), 
            4u => new NetObjectLink(), 
            5u => new CLine(), 
            517u => new CLine(), 
            6u => new Component(), 
            7u => new RefDes(), 
            519u => new RefDes(), 
            8u => new PinNumber(), 
            9u => new Connection(), 
            10u => new ObjectA(), 
            12u => new GraphicSymbol(), 
            13u => new PlacedPin(), 
            14u => new FilledRect(), 
            526u => new FilledRect(), 
            15u => new DeviceFile(), 
            16u => new Pin(), 
            17u => new PinName(), 
            18u => new Object12(), 
            20u => new DrawObject(), 
            532u => new DrawObject(), 
            21u => new Line(), 
            533u => new Line(), 
            22u => new Line(), 
            534u => new Line(), 
            23u => new Line(), 
            535u => new Line(), 
            27u => new Net(), 
            539u => new Net(), 
            28u => new PadStack(), 
            29u => new Object1D(), 
            30u => new Object1E(), 
            31u => new Object1F(), 
            32u => new Object20(), 
            33u => new DesignObject(), 
            34u => new Object22(), 
            35u => new Object23(), 
            36u => new Rect(), 
            548u => new Rect(), 
            38u => new Object26(), 
            40u => new Shape(), 
            552u => new Shape(), 
            42u => new SubClasses(), 
            43u => new Footprint(), 
            44u => new Group(), 
            556u => new Group(), 
            32812u => new Group(), 
            45u => new PlacedComponent(), 
            557u => new PlacedComponent(), 
            46u => new NetPoint(), 
            558u => new NetPoint(), 
            47u => new Object2F(), 
            48u => new Text(), 
            560u => new Text(), 
            49u => new TextBlock(), 
            561u => new TextBlock(), 
            50u => new NetPin(), 
            562u => new NetPin(), 
            51u => new PlacedVia(), 
            563u => new PlacedVia(), 
            52u => new Void(), 
            53u => new Object35(), 
            54u => new DesignData(), 
            55u => new GroupBlock(), 
            56u => new Object38(), 
            57u => new Object39(), 
            58u => new Object3A(), 
            60u => new SmallGroupBlock(), 
            _ => null, 
        };
    }

    /// <summary>
    /// Returns null if ReadSubClasses never ran. Otherwise it produces one SubClassesData per
    /// stored entry, in table order. An entry whose id resolves to nothing gets an empty
    /// SubClasses, so every slot is filled.
    /// </summary>
    private global::Melnotro.Importers.Allegro.FileReader.BoardData.Classes CreateSubClasses(BuildState state)
    {
        if (subClassesData == null)
        {
            return null;
        }
        SubClassesData[] data = new SubClassesData[subClassesData.Length];
        for (int i = 0; i < subClassesData.Length; i++)
        {
            SubClassData subClassData = subClassesData[i];
            global::Melnotro.Importers.Allegro.FileReader.BoardData.SubClasses subClasses = state.GetOrCreateObjectOptional<global::Melnotro.Importers.Allegro.FileReader.BoardData.SubClasses>(subClassData.SubClassObj) ?? new global::Melnotro.Importers.Allegro.FileReader.BoardData.SubClasses(Array.Empty<global::Melnotro.Importers.Allegro.FileReader.BoardData.SubClassData>());
            data[i] = new SubClassesData(subClasses, subClassData.StandardCount);
        }
        return new global::Melnotro.Importers.Allegro.FileReader.BoardData.Classes(data);
    }

    /// <summary>
    /// Asks the state for pending connection sources again and again, and stops only when a pass
    /// returns none. For each source, a connection is built from its connection object and attached
    /// to the destination found under its object id. If no destination resolves, the
    /// null-conditional call is skipped and that connection is not attached.
    /// </summary>
    private void RebuildConnections(BuildState state)
    {
        while (true)
        {
            List<IConnectionSource> connectionSources = state.ExtractConnectionSources();
            if (connectionSources.Count == 0)
            {
                break;
            }
            foreach (IConnectionSource src in connectionSources)
            {
                global::Melnotro.Importers.Allegro.FileReader.BoardData.IConnection connection = state.BuildConnections(src.GetConnectionObj());
                state.GetOrCreateObject<global::Melnotro.Importers.Allegro.FileReader.BoardData.IConnectionDestination>(src.GetObjectId())?.SetConnections(connection);
            }
        }
    }

    /// <summary>
    /// The code comes from the low byte read in ReadBoardData. Any code outside 1 to 5, including
    /// 0, throws NotImplementedException.
    /// </summary>
    private global::Melnotro.Importers.Allegro.FileReader.BoardData.Unit ConvertUnit(int unit)
    {
        return unit switch
        {
            1 => global::Melnotro.Importers.Allegro.FileReader.BoardData.Unit.Mils, 
            2 => global::Melnotro.Importers.Allegro.FileReader.BoardData.Unit.Inch, 
            3 => global::Melnotro.Importers.Allegro.FileReader.BoardData.Unit.Mm, 
            4 => global::Melnotro.Importers.Allegro.FileReader.BoardData.Unit.Cm, 
            5 => global::Melnotro.Importers.Allegro.FileReader.BoardData.Unit.Microns, 
            _ => throw new NotImplementedException(), 
        };
    }
}
