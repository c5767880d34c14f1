/*
 * Reads a compound-file assembly document and pulls out where each PCB part and each STEP model
 * part is placed, plus the view colours. IsLegacyDocument checks the DocumentTag stream without
 * ever throwing. Load then walks the binary DocumentData stream, where each property is named by a
 * string and handed to a reader that either parses it or skips it. After that it reads colour
 * pairs from the INI text in the ViewConfiguration stream. ReadPart converts each part's matrix
 * into the importer's axis convention and into metres, then appends it to one of two lists that
 * callers read through the properties once Load returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CSharpPlugin.Utils;
using CSharpPlugin.ViewerCallback;
using IniParser;
using IniParser.Model;
using OpenMcdf;
using SharpDX;

namespace CSharpPlugin.PCBLoad.Legacy
{
    /// <summary>
    /// Members have implicit values 0 to 14, matched against the Int16 code in front of each object
    /// record, so oidPartPCB is 8 and oidPartSTEP is 9. Inserting or reordering members changes
    /// which records ReadObjects parses instead of skipping.
    /// </summary>
    internal enum ObjectType : Int16
    {
        oidAnchor,
        oidAnnot,
        oidCameraToken,
        oidConn,
        oidFPrint,
        oidMBoardDocument,
        oidMesh,
        oidPartGroup,
        oidPartPCB,
        oidPartSTEP,
        oidPinMap,
        oidTreeGroup,
        oidUserToken,
        oidViewConfiguration,
        oidLastDummy
    }

    internal class LegacyMBALoader
    {
        private readonly string filename;
        /// <summary>
        /// Filled only by Load and keyed by the colour ID from the ViewConfiguration stream.
        /// Because it uses Dictionary.Add, a repeated ID throws instead of overwriting.
        /// </summary>
        private Dictionary<MBAColorID, int> colors;

        /// <summary>
        /// Each entry pairs a part's srcid string with its converted transform. A part without
        /// srcid gets an empty key, and duplicate keys are kept because this is a list.
        /// </summary>
        private List<KeyValuePair<string, ImportedTransform4x4>> pcbTransforms;
        /// <summary>
        /// Same shape as pcbTransforms, but keyed by the part's path property.
        /// </summary>
        private List<KeyValuePair<string, ImportedTransform4x4>> stepTransforms;

        public List<KeyValuePair<string, ImportedTransform4x4>> PCBTransforms
        {
            get { return pcbTransforms; }
        }

        public List<KeyValuePair<string, ImportedTransform4x4>> STEPTransforms
        {
            get { return stepTransforms; }
        }

        public Dictionary<MBAColorID, int> Colors
        {
            get { return colors; }
        }

        /// <summary>
        /// Only stores the path and empty collections; no file is opened until IsLegacyDocument or
        /// Load runs. Nothing clears the collections, so a second Load on the same instance appends
        /// again and throws on the first repeated colour ID.
        /// </summary>
        public LegacyMBALoader(string filename)
        {
            this.filename = filename;
            pcbTransforms = new List<KeyValuePair<string, ImportedTransform4x4>>();
            stepTransforms = new List<KeyValuePair<string, ImportedTransform4x4>>();
            colors = new Dictionary<MBAColorID, int>();
        }

        /// <summary>
        /// Any failure while opening the file or the DocumentTag stream, such as a file that is not
        /// a compound file or that lacks the stream, is caught and reported as false.
        /// </summary>
        public bool IsLegacyDocument()
        {
            try
            {
                using (RootStorage cf = RootStorage.OpenRead(filename))
                {
                    CfbStream dataStream = cf.OpenStream("DocumentTag");
                    // The whole stream is decoded as UTF-8 and tested with Contains, so extra
                    // bytes around the tag text still match.
                    string docType = System.Text.Encoding.UTF8.GetString(dataStream.GetData());
                    if (docType.Contains("MultiBoardAssembly"))
                    {
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Throws on a wrong header tag, on any property name it has no reader for, and on
        /// malformed colour entries. Unlike IsLegacyDocument, it catches nothing.
        /// </summary>
        public void Load()
        {
            using (RootStorage cf = RootStorage.OpenRead(filename))
            {
                // Document data
                CfbStream dataStream = cf.OpenStream("DocumentData");
                byte[] dataBytes = dataStream.GetData();
                using (BinaryReader reader = new BinaryReader(new MemoryStream(dataBytes)))
                {
                    string tag = reader.ReadPString();
                    if (tag != "MBADOCUMENT")
                    {
                        throw new System.Exception("Invalid tag: " + tag);
                    }
                    // Each of the propertyCount entries is a name followed by data whose layout
                    // depends on that name. Every reader must consume exactly its own data, or the
                    // next name is read from the wrong position.
                    Int32 propertyCount = reader.ReadInt32();

                    for (int i = 0; i < propertyCount; i++)
                    {
                        string propertyName = reader.ReadCString();

                        switch (propertyName)
                        {
                            case "objects":
                                ReadObjects(reader);
                                break;
                            case "conns":
                                ReadConnections(reader);
                                break;
                            case "footprints":
                                ReadFootprints(reader);
                                break;
                            case "meshes":
                                ReadMeshes(reader);
                                break;
                            case "pinmaps":
                                ReadPinMaps(reader);
                                break;
                            default:
                                // No size comes before a property's data, so an unknown name
                                // cannot be skipped and the load stops here.
                                throw new System.Exception("Unknown property: " + propertyName);
                        }
                    }
                }


                // View Configuration
                dataStream = cf.OpenStream("ViewConfiguration");
                dataBytes = dataStream.GetData();
                using (StreamReader reader = new StreamReader(new MemoryStream(dataBytes)))
                {
                    IniData data = new IniParser.Parser.IniDataParser().Parse(reader.ReadToEnd());
                    SectionData viewSection = data.Sections.GetSectionData("MBAViewConfiguration");
                    // ColorCount bounds the index i, and each i can hold up to two colours:
                    // ColorID1_i with Color1_i, and ColorID2_i with Color2_i. Either half may be
                    // absent. For example, ColorCount=2 with only ColorID1_0, ColorID2_0 and
                    // ColorID1_1 present adds three colours.
                    int colorCount = int.Parse(viewSection.Keys["ColorCount"]);

                    for (int i = 0; i < colorCount; i++)
                    {
                        KeyData? colorIndex1 = viewSection.Keys.GetKeyData("ColorID1_" + i);
                        if (colorIndex1 != null)
                        {
                            // The colour value is looked up only when its ID key exists. int.Parse
                            // throws if the value is not an integer, and the ID is cast to
                            // MBAColorID without a range check.
                            int color = int.Parse(viewSection.Keys["Color1_" + i]);
                            colors.Add((MBAColorID)int.Parse(colorIndex1.Value), color);
                        }
                        KeyData? colorIndex2 = viewSection.Keys.GetKeyData("ColorID2_" + i);
                        if (colorIndex2 != null)
                        {
                            int color = int.Parse(viewSection.Keys["Color2_" + i]);
                            colors.Add((MBAColorID)int.Parse(colorIndex2.Value), color);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each record is a type code, then a 64-bit byte size, then the data. Part records are
        /// parsed property by property and their size is not used, so ReadPart must consume exactly
        /// the record's bytes. Every other type is skipped by its size, narrowed to int for Skip.
        /// </summary>
        private void ReadObjects(BinaryReader reader)
        {
            Int32 objectCount = reader.ReadInt32();

            for (int i = 0; i < objectCount; i++)
            {
                ObjectType objType = (ObjectType)reader.ReadInt16();
                Int64 dataSize = reader.ReadInt64();

                if (objType == ObjectType.oidPartPCB || objType == ObjectType.oidPartSTEP)
                {
                    ReadPart(reader, objType);
                }
                else
                {
                    reader.Skip((int)dataSize);
                }
            }
        }

        /// <summary>
        /// Connections, footprints, meshes and pin maps share this record layout, and each is
        /// skipped without being interpreted. The type code is read only to move the reader
        /// forward. A part's conns property also comes through here.
        /// </summary>
        private void ReadConnections(BinaryReader reader)
        {
            Int32 connCount = reader.ReadInt32();

            for (int i = 0; i < connCount; i++)
            {
                Int16 objType = reader.ReadInt16();
                Int64 dataSize = reader.ReadInt64();
                reader.Skip((int)dataSize);
            }
        }

        private void ReadFootprints(BinaryReader reader)
        {
            Int32 fpCount = reader.ReadInt32();

            for (int i = 0; i < fpCount; i++)
            {
                Int16 objType = reader.ReadInt16();
                Int64 dataSize = reader.ReadInt64();
                reader.Skip((int)dataSize);
            }
        }

        private void ReadMeshes(BinaryReader reader)
        {
            Int32 meshCount = reader.ReadInt32();

            for (int i = 0; i < meshCount; i++)
            {
                Int16 objType = reader.ReadInt16();
                Int64 dataSize = reader.ReadInt64();
                reader.Skip((int)dataSize);
            }
        }

        private void ReadPinMaps(BinaryReader reader)
        {
            Int32 pinMapCount = reader.ReadInt32();

            for (int i = 0; i < pinMapCount; i++)
            {
                Int16 objType = reader.ReadInt16();
                Int64 dataSize = reader.ReadInt64();
                reader.Skip((int)dataSize);
            }
        }

        /// <summary>
        /// Reads a part's named properties but keeps only transfrom, pivotpt, srcid and path; the
        /// other reads exist to move past their data. The matrix is then re-laid out for SharpDX,
        /// offset by the pivot, given a mirrored Z axis and scaled to metres. Finally it is filed
        /// under srcid for PCB parts or under path for STEP parts.
        /// </summary>
        private void ReadPart(BinaryReader reader, ObjectType partType)
        {
            // Both keys start empty, and a part that lacks srcid or path is stored under that
            // empty key.
            String sourceItemID = ""; //Used in pcbs
            String stepModelPath = ""; //Used in 3d models (non pcb)

            ImportedTransform4x4 partPosition = new ImportedTransform4x4();
            ImportedPoint3D pivotPosition = new ImportedPoint3D();

            Int32 propertyCount = reader.ReadInt32();
            for (int i = 0; i < propertyCount; i++)
            {
                string propertyName = reader.ReadCString();
                switch (propertyName)
                {
                    case "children":
                        ReadChildren(reader);
                        break;
                    case "transfrom":
                        // The value is sixteen floats (64 bytes), which ParseTransform reads row
                        // by row.
                        partPosition = ParseTransform(reader.ReadMBAValue(sizeof(float) * 16));
                        break;
                    case "mesh":
                        reader.ReadMBAReference();
                        break;
                    case "pivotpt":
                        // The value is three floats (12 bytes), later applied as a translation
                        // ahead of the part transform.
                        pivotPosition = ParsePoint3D(reader.ReadMBAValue(3 * sizeof(float)));
                        break;
                    case "colormult":
                        byte[] mult_rgba = reader.ReadMBAValue(4 * sizeof(float));
                        break;
                    case "visible":
                        Int32 visibility = (Int32)reader.ReadMBAValue(1)[0];
                        break;
                    case "conns":
                        ReadConnections(reader);
                        break;
                    case "srcid": //Source ID, always present for boards
                        sourceItemID = reader.ReadMBAString();
                        break;
                    case "dsgntr": //designator (Source Unique ID in legacy status)
                        String designator = reader.ReadMBAString();
                        break;
                    case "path":
                        stepModelPath = reader.ReadMBAString();
                        break;
                    case "title":
                        String title = reader.ReadMBAString();
                        break;
                    case "items":
                        ReadItems(reader);
                        break;
                    case "id":
                        byte[] partGUID_ = reader.ReadMBAValue(16);
                        break;
                    case "name":
                        string name = reader.ReadMBAString();
                        break;
                    case "stringparams":
                        string stringparams = reader.ReadMBAString();
                        break;
                    default:
                        // As in Load, an unknown name has no size to skip by, so the part fails
                        // and so does the whole load.
                        throw new System.Exception("Unknown property: " + propertyName);
                }
            }
            //Fix Transform data. Order is inverted (from columns to rows), we want to translate it after rotation, not before (inverse it), and inverse the Z axis
            Matrix old = new Matrix(partPosition.M00, partPosition.M10, partPosition.M20, partPosition.M30,
            partPosition.M01, partPosition.M11, partPosition.M21, partPosition.M31,
            partPosition.M02, partPosition.M12, partPosition.M22, partPosition.M32,
            partPosition.M03, partPosition.M13, partPosition.M23, partPosition.M33);

            // The matrix above is the transpose of what ParseTransform read, so the file's per-row
            // fourth floats become SharpDX's translation row. SharpDX multiplies row vectors, so
            // the translation on the left applies first: points are moved by the pivot, then by
            // the part transform. For example, with an identity part matrix and pivot (1, 2, 3),
            // the translation row becomes (1, 2, 3).
            old = Matrix.Translation(new Vector3((float)pivotPosition.X, (float)pivotPosition.Y, (float)pivotPosition.Z)) * old;

            // Values are copied back without transposing, so the result keeps SharpDX's layout,
            // with translation in M30..M32. Entries that pair Z with X or Y change sign, and so
            // does the Z translation, which mirrors the Z axis. In the example, (1, 2, 3) becomes
            // (1, 2, -3).
            partPosition.M00 = old.M11; partPosition.M01 = old.M12; partPosition.M02 = -old.M13; partPosition.M03 = old.M14;
            partPosition.M10 = old.M21; partPosition.M11 = old.M22; partPosition.M12 = -old.M23; partPosition.M13 = old.M24;
            partPosition.M20 = -old.M31; partPosition.M21 = -old.M32; partPosition.M22 = old.M33; partPosition.M23 = old.M34;
            partPosition.M30 = old.M41; partPosition.M31 = old.M42; partPosition.M32 = -old.M43; partPosition.M33 = old.M44;

            // 0.0254 is the number of metres per inch, so the example translation (1, 2, -3) ends
            // as (0.0254, 0.0508, -0.0762). Only the translation row is scaled; the rotation
            // entries are left as they are.
            partPosition.M30 = partPosition.M30 * 0.0254f; //Convert to meteres
            partPosition.M31 = partPosition.M31 * 0.0254f; //Convert to meteres
            partPosition.M32 = partPosition.M32 * 0.0254f; //Convert to meteres


            // Any other part type is not stored; ReadObjects only calls this method for these two
            // types.
            if (partType == ObjectType.oidPartPCB)
            {
                pcbTransforms.Add(new KeyValuePair<string, ImportedTransform4x4>(sourceItemID, partPosition));
            }
            else if (partType == ObjectType.oidPartSTEP)
            {
                stepTransforms.Add(new KeyValuePair<string, ImportedTransform4x4>(stepModelPath, partPosition));
            }
        }

        /// <summary>
        /// Children and items are lists of GUID references, read only to move the reader forward;
        /// the count prefix says how many follow.
        /// </summary>
        private void ReadChildren(BinaryReader reader)
        {
            Int32 childrenCount = reader.ReadInt32();

            for (int i = 0; i < childrenCount; i++)
            {
                reader.ReadMBAGUID();
            }
        }

        private void ReadItems(BinaryReader reader)
        {
            Int32 itemCount = reader.ReadInt32();

            for (int i = 0; i < itemCount; i++)
            {
                reader.ReadMBAGUID();
            }
        }

        /// <summary>
        /// Reads three consecutive floats at offsets 0, 4 and 8 in the machine's byte order.
        /// BitConverter throws if fewer than twelve bytes are given.
        /// </summary>
        private ImportedPoint3D ParsePoint3D(byte[] rawData)
        {
            ImportedPoint3D point = new ImportedPoint3D();
            point.X = BitConverter.ToSingle(rawData, sizeof(float) * 0);
            point.Y = BitConverter.ToSingle(rawData, sizeof(float) * 1);
            point.Z = BitConverter.ToSingle(rawData, sizeof(float) * 2);
            return point;
        }

        /// <summary>
        /// Fills the matrix row by row: float k goes to row k / 4 and column k % 4, so float 13
        /// lands in M31. BitConverter throws if fewer than 64 bytes are given.
        /// </summary>
        private ImportedTransform4x4 ParseTransform(byte[] rawData)
        {
            ImportedTransform4x4 transform = new ImportedTransform4x4();
            transform.M00 = BitConverter.ToSingle(rawData, sizeof(float) * 0);
            transform.M01 = BitConverter.ToSingle(rawData, sizeof(float) * 1);
            transform.M02 = BitConverter.ToSingle(rawData, sizeof(float) * 2);
            transform.M03 = BitConverter.ToSingle(rawData, sizeof(float) * 3);
            transform.M10 = BitConverter.ToSingle(rawData, sizeof(float) * 4);
            transform.M11 = BitConverter.ToSingle(rawData, sizeof(float) * 5);
            transform.M12 = BitConverter.ToSingle(rawData, sizeof(float) * 6);
            transform.M13 = BitConverter.ToSingle(rawData, sizeof(float) * 7);
            transform.M20 = BitConverter.ToSingle(rawData, sizeof(float) * 8);
            transform.M21 = BitConverter.ToSingle(rawData, sizeof(float) * 9);
            transform.M22 = BitConverter.ToSingle(rawData, sizeof(float) * 10);
            transform.M23 = BitConverter.ToSingle(rawData, sizeof(float) * 11);
            transform.M30 = BitConverter.ToSingle(rawData, sizeof(float) * 12);
            transform.M31 = BitConverter.ToSingle(rawData, sizeof(float) * 13);
            transform.M32 = BitConverter.ToSingle(rawData, sizeof(float) * 14);
            transform.M33 = BitConverter.ToSingle(rawData, sizeof(float) * 15);

            return transform;
        }
    }
}
