/*
 * Shared constants for the schematic data model: parameter and field limits, model type and file
 * extension names, default texts, harness wire colors, and ready-made object id sets used to
 * filter objects by kind. The static readonly sets and the attribute list are built once when the
 * class is first used, some of them from arrays in Consts. ModelTypeSIM doubles as the server name
 * that ModelContext.Init starts for simulation support.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel
{
    public static class SchDataConsts
    {
        /// <summary>
        /// Count of letters in the Latin alphabet, A to Z.
        /// </summary>
        public const int AlphabetLetterCount = 26;

        public const int CMaxV10Parameters = 8; 
        public const int CMaxV15Parameters = 8; 
        public const int CMaxV4PartFieldNames = 16;
        public const int CMaxV4Footprints = 4;
        public const int CMaxV4LibraryFields = 8;

        public const int MatchingIndexOffset = 100;        

        public const string ModelTypePCBLIB = "PCBLIB";
        public const string ModelTypeSIM = "SIM";
        public const string ModelTypeVHDL = "VHDL";

        public const int MaxStreamNameLength = 31; 
        public const int MaxUpdateStatusCount = 10;
        public const int DefaultImageParameterSize = 50;
        public const string FmtEmbeddedImageIdSeparator = "|";
        /// <summary>
        /// The separator is folded into this format at compile time; for example, string.Format
        /// with "a.png" and 90 gives "FileName=a.png|Orientation=90".
        /// </summary>
        public const string FmtEmbeddedImageIdString = "FileName={0}"+SchDataConsts.FmtEmbeddedImageIdSeparator+"Orientation={1}";
        public const string FileExtensionSchematic = "sch";
        public const string FileExtensionTemplate = "dot";
        public const string FileExtensionReport = "rep";
        public const string FileExtensionComponentReport = "cmp";
        public const string FileExtensionCSV = "csv";
        public const string FileExtensionBOM = "bom";

        public const string DefaultText0 = "0";
        public const string DefaultTextStar = "*";
        public const string DefaultTextText = "Text";
        public const string ComponentDesignatorString = "Designator";
        public const string ComponentCommentString = "Comment";
        public const string ComponentValueString = "Value";

        public const uint HarnessWireSecondaryColor = 255;
        public const uint HarnessWireTertiaryColor = 65535;
        public const uint HarnessWireBorderColor = 0;

        /// <summary>
        /// DisplayMode = DISPLAYMODE_NORMAL
        /// </summary>
        public const int DisplayModeNormal = 0;

        /// <summary>
        /// Plain arrays rather than TObjectSet, so callers get the ids themselves; this one holds
        /// designators and parameters.
        /// </summary>
        public static readonly TObjectId[] ComponentAlwaysAccessibleObjectIdSet = new[]
        {
            TObjectId.eDesignator,
            TObjectId.eParameter
        };

        /// <summary>
        /// Also a plain array; it groups the array, bus entry, test point and harness definition
        /// entry ids together with subdrawing instances.
        /// </summary>
        public static readonly TObjectId[] AdditionalObjectObjectIdSet = new[]
        {
            TObjectId.ID_NET_ARRAY,
            TObjectId.ID_LINE_ARRAY,
            TObjectId.ID_TEXT_ARRAY,
            TObjectId.ID_POLYLINE_ARRAY,
            TObjectId.ID_SUBDRAWING_INSTANCE,
            TObjectId.ID_BUS_LABEL_ARRAY,
            TObjectId.ID_BUS_ENTRY_ARRAY,
            TObjectId.ID_BUS_ENTRY_UNALIGNED_ARRAY,
            TObjectId.ID_TESTPOINT,
            TObjectId.ID_HARNESSDEFINITIONENTRY
        };

        /// <summary>
        /// Built from the shared Consts arrays, so those arrays alone decide what these two sets
        /// match.
        /// </summary>
        public static readonly TObjectSet SpatialObjectSet = new TObjectSet(Consts.SpatialObjectsArray);
        public static readonly TObjectSet WireObjectsSet = new TObjectSet(Consts.WireObjectsArray);

        public static readonly Rt_Schematic.TObjectSet ParameterObjectSet = new Rt_Schematic.TObjectSet(new[] {TObjectId.eParameter});
        public static readonly Rt_Schematic.TObjectSet PinObjectSet = new Rt_Schematic.TObjectSet(new [] { TObjectId.ePin });
        public static readonly Rt_Schematic.TObjectSet ComponentObjectSet = new Rt_Schematic.TObjectSet(new [] { TObjectId.eSchComponent });
        public static readonly Rt_Schematic.TObjectSet ImplementationObjectSet = new Rt_Schematic.TObjectSet(new [] { TObjectId.ID_VGRAPHIC });
        public static readonly Rt_Schematic.TObjectSet WireObjectSet = new Rt_Schematic.TObjectSet(new [] { TObjectId.eLine });
        public static readonly Rt_Schematic.TObjectSet MapDefinerObjectSet = new Rt_Schematic.TObjectSet(new [] { TObjectId.ID_MAPDEFINERDATA });

        /// <summary>
        /// The wire object ids combined with ID_SCHPOLYGONBLOCK, so wire searches built on this set
        /// also reach schematic polygon blocks.
        /// </summary>
        public static readonly Rt_Schematic.TObjectSet WireObjectsSetWithSchematicBlock = new Rt_Schematic.TObjectSet(Consts.WireObjectsArray.Concat(TObjectId.ID_SCHPOLYGONBLOCK).ToArray());

        /// <summary>
        /// Pairs the other-wiring component type with net arrays.
        /// </summary>
        public static readonly Rt_Schematic.TObjectSet EntryContainerObjectSet = new Rt_Schematic.TObjectSet(new [] { TObjectId.ID_COMPONENTOTHERWIRINGTYPE, TObjectId.ID_NET_ARRAY });

        /// <summary>
        /// Text-bearing kinds, including parameters and designators, which also appear in
        /// ComponentAlwaysAccessibleObjectIdSet.
        /// </summary>
        public static readonly Rt_Schematic.TObjectSet ComplexTextObjectSet = new Rt_Schematic.TObjectSet(new []
        {
            TObjectId.eTextFrame,               
            TObjectId.eParameter,
            TObjectId.eLabel,            
            TObjectId.eDesignator,            
            TObjectId.eNote, 
            TObjectId.ID_TEXT_ARRAY,
            TObjectId.ID_CROSSSHEET_DISTINCT_OBJECT,            
        });

        /// <summary>
        /// Graphic kinds; eLine is in both this set and WireObjectSet.
        /// </summary>
        public static readonly Rt_Schematic.TObjectSet PolylineObjectSet = new Rt_Schematic.TObjectSet(new []
        {
            TObjectId.eArc,                       
            TObjectId.eLine,    
            TObjectId.eSymbol,
            TObjectId.ID_POLYLINE_ARRAY,
            TObjectId.ePolygon,     
            TObjectId.eRectangle,
        });

        /// <summary>
        /// From here on the sets use the params form of the TObjectSet constructor instead of an
        /// array literal.
        /// </summary>
        public static readonly TObjectSet ReuseBlockObjectsSet = new TObjectSet
        (
            TObjectId.ID_SCHPOLYGONBLOCK,
            TObjectId.ID_SCHSUBDRAWINGBLOCK,
            TObjectId.ID_HARNESSDEFINITIONENTRY                
        );

        /// <summary>
        /// Each of the four sets below pairs one object kind with ID_SCHPOLYGONBLOCK, so a filter
        /// for that kind also matches schematic polygon blocks.
        /// </summary>
        public static readonly TObjectSet ComponentAndSchematicBlockSet = new TObjectSet
        (
            TObjectId.eSchComponent,
            TObjectId.ID_SCHPOLYGONBLOCK
        );

        public static readonly TObjectSet NetLabelAndSchematicBlockSet = new TObjectSet
        (
            TObjectId.eNetLabel,
            TObjectId.ID_SCHPOLYGONBLOCK
        );

        public static readonly TObjectSet PortAndSchematicBlockSet = new TObjectSet
        (
            TObjectId.ePort,
            TObjectId.ID_SCHPOLYGONBLOCK
        );

        public static readonly TObjectSet PowerObjectAndSchematicBlockSet = new TObjectSet
        (
            TObjectId.ePowerObject,
            TObjectId.ID_SCHPOLYGONBLOCK
        );

        /// <summary>
        /// Lists every value of TObjectAttribute, read by reflection at type initialization, so new
        /// enum members join the list without edits here.
        /// </summary>
        public static readonly List<TObjectAttribute> ObjectAttributesList = typeof(TObjectAttribute).GetEnumValues().Cast<TObjectAttribute>().ToList();
    }
}
