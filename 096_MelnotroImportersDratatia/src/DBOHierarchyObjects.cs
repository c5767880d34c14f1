/*
 * Reads a hierarchy tree from a design stream. The root TDboHierarchy and each nested
 * TDboHierarchyRecord read a few scalar fields and then fill lists of pins, nets, title blocks and
 * child records, so the records nest to any depth. Each Load reads its fields in a fixed order, so
 * a field read out of place misreads every later one. VersionIn decides, with the same two values
 * at each check, whether extra blocks are read. Every object gets the shared design through its
 * constructor and hands it on to the list factories.
 */
using static Melnotro.Importers.Dratatia.DboBaseObjects;
using static Melnotro.Importers.Dratatia.DboFileIO;

namespace Melnotro.Importers.Dratatia
{
    public static class DboHierarchyObjects
    {
        /// <summary>
        /// Base for the pin, net, title block and record kinds. It declares one header record and
        /// reads user properties into UserProperties.
        /// </summary>
        public abstract class TDboHierarchyObject : DboBaseObjects.TDboStorableObject
        {
            private void Initialize()
            {
                ID = 0;
            }
            protected override int HeaderRecordCount()
            {
                return 1;
            }
            /// <summary>
            /// Hands the stream to UserProperties and passes back its result. The constructor
            /// builds UserProperties, so it is never null here.
            /// </summary>
            protected override int LoadUserProps(TDboIStream aStream)
            {
                return UserProperties.Load(aStream);
            }
            public DboBaseObjects.TDboPropNameValList UserProperties;
            public TDboHierarchyObject(DboBaseObjects.TDboBaseDesign aDesign) : base(aDesign)
            {
                ID = 0;
                UserProperties = new DboBaseObjects.TDboPropNameValList(Design);
                Initialize();
            }
        }
        public class TDboHierarchyPin: TDboHierarchyObject
        {
            public TDboHierarchyPin(DboBaseObjects.TDboBaseDesign aDesign) : base(aDesign)
            {
                PortName = "";
                Initialize();
            }
            private void Initialize()
            {
                ArrayIndex = 0;
                Order = 0;
                PortName = "";
            }
            protected override DboBaseObjects.THeaderType HeaderType()
            {
                return THeaderType.htLarge;
            }
            /// <summary>
            /// Reads the header and ArrayIndex, and then exactly one of two fields. The result is
            /// always 0.
            /// </summary>
            public override int Load(TDboIStream aStream)
            {
                int result = 0;
                LoadHeader(aStream);
                aStream.ReadInt("ArrayIndex", ref ArrayIndex);
                // A negative index means a named port. With ArrayIndex -1 only PortName is read
                // and Order keeps its earlier value. With ArrayIndex 3 only Order is read and
                // PortName stays as it was.
                if (ArrayIndex < 0)
                {
                    aStream.ReadStr("PortName", ref PortName);
                    return result;
                }
                aStream.ReadWord("Order", ref Order);
                return result;
            }
            public int ArrayIndex;
            public ushort Order;
            public string PortName = "";
        }

        public class TDboHierarchyNet: TDboHierarchyObject
        {
            public TDboHierarchyNet(DboBaseObjects.TDboBaseDesign aDesign) : base(aDesign)
            {
                NetName = "";
                Initialize();
            }
            private void Initialize()
            {
                NetName = "";
            }
            protected override DboBaseObjects.THeaderType HeaderType()
            {
                return THeaderType.htLarge;
            }
            /// <summary>
            /// Reads the header, then the net's integer ID and its name. The result is always 0.
            /// </summary>
            public override int Load(TDboIStream aStream)
            {
                int result = 0;
                LoadHeader(aStream);
                aStream.ReadInt("NetID", ref NetID);
                aStream.ReadStr("NetName", ref NetName);
                return result;
            }
            public int NetID;
            public string NetName = "";
        }

        public class TDboHierarchyTitleBlock: TDboHierarchyObject
        {
            public TDboHierarchyTitleBlock(TDboBaseDesign aDesign) : base(aDesign)
            {
                Initialize();
            }
            private void Initialize()
            {
                TitleBlockID = 0;
                SearchIndex = 0;
            }
            protected override THeaderType HeaderType()
            {
                return THeaderType.htLarge;
            }
            /// <summary>
            /// Reads the header, then TitleBlockID and SearchIndex in that order. The result is
            /// always 0.
            /// </summary>
            public override int Load(TDboIStream aStream)
            {
                int result = 0;
                LoadHeader(aStream);
                aStream.ReadInt("TitleBlockID", ref TitleBlockID);
                aStream.ReadInt("SearchIndex", ref SearchIndex);
                return result;
            }
            public int TitleBlockID;
            public int SearchIndex;
        }

        /// <summary>
        /// One node in the tree. It holds its own pins, nets and title blocks, plus a list of child
        /// records of the same type.
        /// </summary>
        public class TDboHierarchyRecord: TDboHierarchyObject
        {
            public TDboHierarchyRecord(TDboBaseDesign aDesign) : base(aDesign)
            {
                // Each list gets a factory that builds one element for the design. The factories
                // are only stored and not called here, so building a record does not build child
                // records.
                HierarchyPins = new TDboSimpleObjectList<TDboHierarchyPin> (aDesign, (design) => { return new TDboHierarchyPin(design); });
                HierarchyNets = new TDboSimpleObjectList<TDboHierarchyNet>(aDesign, (design) => { return new TDboHierarchyNet(design); });
                HierarchyTitleBlocks = new TDboSimpleObjectList<TDboHierarchyTitleBlock>(aDesign, (design) => { return new TDboHierarchyTitleBlock(design); });
                HierarchyRecords = new TDboSimpleObjectList<TDboHierarchyRecord>(aDesign, (design) => { return new TDboHierarchyRecord(design); });
                PartReference = "";
                ImplementationName = "";
                Initialize();
            }
            private void Initialize()
            {
                RecordID = 0;
                SearchIndex = 0;
                ImplementationName = "";
                PartReference = "";
                PartIDIndex = 0;
            }
            protected override THeaderType HeaderType()
            {
                return THeaderType.htLarge;
            }
            /// <summary>
            /// Reads the header and scalar fields, then pins, nets and title blocks, then the
            /// versioned extra block, and child records last. The result is always 0 and does not
            /// reflect the child loads.
            /// </summary>
            public override int Load(TDboIStream aStream)
            {
                int result = 0, i = 0, j = 0, unkCount = 0;
                LoadHeader(aStream);
                aStream.ReadInt("RecordID", ref RecordID);
                aStream.ReadInt("SearchIndex", ref SearchIndex);
                // For the two listed versions, 9 raw bytes sit between SearchIndex and the name
                // strings. The array length sets how many bytes are read.
                if (VersionIn(new int[] { 131075, 196611 }))
                {
                    aStream.ReadData("UnknownB9", ref UnknownB9, UnknownB9.Length);
                }
                aStream.ReadStr("ImplementationName", ref ImplementationName);
                aStream.ReadStr("PartReference", ref PartReference);
                aStream.ReadWord("PartIDIndex", ref PartIDIndex);
                // These versions also store a 16-bit word after PartIDIndex.
                if (VersionIn(new int[] { 131075, 196611 }))
                {
                    aStream.ReadWord("UnknownW", ref UnknownW);
                }
                HierarchyPins.Load(aStream);
                HierarchyNets.Load(aStream);
                HierarchyTitleBlocks.Load(aStream);
                // Each of the unkCount entries skips forward with cEndBlockMask and then reads two
                // integers into j, which are dropped. With unkCount 2 there are two skips and four
                // discarded integers. With 0 or a negative count the loop does not run.
                // LoadExtraData follows in both cases.
                if (VersionIn(new int[] { 131075, 196611 }))
                {
                    aStream.ReadInt("UnkCount", ref unkCount);
                    for (i = 0; i < unkCount; i++)
                    {
                        aStream.SkipTo("5B Data", cEndBlockMask);
                        aStream.ReadInt("UnkInt", ref j);
                        aStream.ReadInt("UnkInt", ref j);
                    }
                    LoadExtraData(aStream);
                }
                // Child records come last in the stream, so this call recurses into each nested
                // record's own Load.
                HierarchyRecords.Load(aStream);
                return result;
            }
            /// <summary>
            /// These lists are filled only by Load. Before Load they hold what the list constructor
            /// gives them.
            /// </summary>
            public TDboSimpleObjectList<TDboHierarchyPin> HierarchyPins;
            public TDboSimpleObjectList<TDboHierarchyNet> HierarchyNets;
            public TDboSimpleObjectList<TDboHierarchyTitleBlock> HierarchyTitleBlocks;
            public TDboSimpleObjectList<TDboHierarchyRecord> HierarchyRecords;
            public int RecordID;
            public int SearchIndex;
            public ushort PartIDIndex;
            public ushort UnknownW;
            public string ImplementationName = "";
            public string PartReference = "";
            /// <summary>
            /// The array sizes are the byte counts passed to ReadData.
            /// </summary>
            public byte[] UnknownB9 = new byte[9];
            public byte[] UnknownB4 = new byte[4];
        }

        /// <summary>
        /// The root of the tree. It stores the same lists as a record but reads no header or IDs of
        /// its own.
        /// </summary>
        public class TDboHierarchy: TDboStorableObject
        {
            public TDboHierarchy(TDboBaseDesign aDesign) : base(aDesign)
            {
                HierarchyPins = new TDboSimpleObjectList<TDboHierarchyPin>(aDesign, (design) => { return new TDboHierarchyPin(design); });
                HierarchyNets = new TDboSimpleObjectList<TDboHierarchyNet>(aDesign, (design) => { return new TDboHierarchyNet(design); });
                HierarchyTitleBlocks = new TDboSimpleObjectList<TDboHierarchyTitleBlock>(aDesign, (design) => { return new TDboHierarchyTitleBlock(design); });
                HierarchyRecords = new TDboSimpleObjectList<TDboHierarchyRecord>(aDesign, (design) => { return new TDboHierarchyRecord(design); });
                PartReference = "";
                ImplementationName = "";
                Initialize();
            }
            private void Initialize()
            {
                ImplementationName = "";
                PartReference = "";
            }
            /// <summary>
            /// Unlike the record kinds, this Load does not call LoadHeader, so the stream must
            /// already be at the name fields. The result is always 0.
            /// </summary>
            public override int Load(TDboIStream aStream)
            {
                int result = 0, i = 0, j = 0, unkCount = 0;
                // The listed versions store a single name between two raw blocks of 9 and 7 bytes.
                // Other versions store two strings followed by 2 raw bytes.
                if (VersionIn(new int[] { 131075, 196611 }))
                {
                    aStream.ReadData("UnknownB9", ref UnknownB9, UnknownB9.Length);
                    aStream.ReadStr("ImplementationName", ref ImplementationName);
                    // These versions store no separate part reference, so PartReference takes the
                    // implementation name. Code that reads PartReference therefore gets a value in
                    // both layouts.
                    PartReference = ImplementationName;
                    aStream.ReadData("UnknownB7", ref UnknownB7, UnknownB7.Length);
                }
                else
                {
                    aStream.ReadStr("ImplementationName", ref ImplementationName);
                    aStream.ReadStr("PartReference", ref PartReference);
                    aStream.ReadData("UnknownB2", ref UnknownB2, UnknownB2.Length);
                }
                HierarchyPins.Load(aStream);
                HierarchyNets.Load(aStream);
                HierarchyTitleBlocks.Load(aStream);
                // This is the same skip-and-discard block as in the record Load, read between the
                // title blocks and the child records.
                if (VersionIn(new int[] { 131075, 196611 }))
                {
                    aStream.ReadInt("_UnkCount", ref unkCount);
                    for (i = 0; i < unkCount; i++)
                    {
                        aStream.SkipTo("5B Data", cEndBlockMask);
                        aStream.ReadInt("_UnkInt", ref j);
                        aStream.ReadInt("_UnkInt", ref j);
                    }
                    LoadExtraData(aStream);
                }
                // Top-level records are read last. Each one loads its own subtree.
                HierarchyRecords.Load(aStream);
                return result;
            }
            /// <summary>
            /// Writes nothing to the stream and returns 0.
            /// </summary>
            public override int Save(TDboIStream aStream)
            {
                return 0;
            }
            public TDboSimpleObjectList<TDboHierarchyPin> HierarchyPins;
            public TDboSimpleObjectList<TDboHierarchyNet> HierarchyNets;
            public TDboSimpleObjectList<TDboHierarchyTitleBlock> HierarchyTitleBlocks;
            public TDboSimpleObjectList<TDboHierarchyRecord> HierarchyRecords;
            public string ImplementationName = "";
            public string PartReference = "";
            /// <summary>
            /// The sizes set how many bytes each branch reads. UnknownB2 is filled only on the
            /// non-versioned path, and UnknownB9 and UnknownB7 only on the versioned path.
            /// </summary>
            public byte[] UnknownB2 = new byte[2];
            public byte[] UnknownB9 = new byte[9];
            public byte[] UnknownB7 = new byte[7];
        }
    }
}
