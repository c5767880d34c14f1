/*
 * Caches the section handles of two readers in public static fields, one reader for padstack data
 * and one for cell database data. A caller passes a TMEReader to InitGlobalPadstackSections or
 * InitGlobalCellDbSections. Each field is then filled by a single FindSection call with a fixed
 * key string, so code that needs a section reads the field instead of repeating the lookup.
 * Passing null instead of a reader sets the fields listed in the first branch back to null. The
 * fields are shared by the whole process, so a second call with another reader replaces the
 * handles from the first, and the fields keep their initial values until the matching Init method
 * runs. The two Init methods assign disjoint sets of fields, so neither overwrites the other's
 * results.
 */
using Melnotro.Dxp.Classes.Core;
using Melnotro.Dxp.Interfaces.Geometry;
using static Melnotro.Importers.Expedition.MEReader;
using static Melnotro.Importers.Expedition.MELibMappableLayerDefs;

namespace Melnotro.Importers.Expedition
{
    /// <summary>
    /// Every member is static, so there is a single copy of each field. Every field starts as null
    /// or as an empty string, and that is what any code reading them sees before the Init methods
    /// are called.
    /// </summary>
    public static class MELibGlobals
    {
        /// <summary>
        /// Starts as an empty string rather than null, so string operations on it succeed before it
        /// is assigned. Neither Init method writes it, so its value does not depend on which
        /// readers were loaded.
        /// </summary>
        public static string Gv_CurrentLibraryPath = "";

        #region Global sections in Padstack reader.

        /// <summary>
        /// Hole sections from the padstack reader. Each holds the TSection that FindSection returns
        /// for its key in InitGlobalPadstackSections, and is null until that method runs with a
        /// non-null reader.
        /// </summary>
        public static MEReader.TSection Gv_PadstackSctnHoleName = null;
        public static MEReader.TSection Gv_PadstackSctnHoleAttributes = null;
        public static MEReader.TSection Gv_PadstackSctnHoleDimensions = null;
        public static MEReader.TSection Gv_PadstackSctnHoleTolerances = null;

        /// <summary>
        /// These pad fields follow the same pattern as the hole fields above: a name, attributes
        /// and one or two geometry sections per item kind. Adding a property means one field
        /// declaration, one reset line in the null branch and one lookup line in the else branch.
        /// </summary>
        public static MEReader.TSection Gv_PadstackSctnPadName = null;
        public static MEReader.TSection Gv_PadstackSctnPadAttributes = null;
        public static MEReader.TSection Gv_PadstackSctnPadDimensions = null;
        public static MEReader.TSection Gv_PadstackSctnPadOriginOffset = null;

        /// <summary>
        /// Padstack-level name and attributes, kept apart from the per-hole and per-pad names
        /// above; each is fetched with its own key.
        /// </summary>
        public static MEReader.TSection Gv_PadstackSctnPadstackName = null;
        public static MEReader.TSection Gv_PadstackSctnPadstackAttributes = null;

        /// <summary>
        /// Filled from the key "TechnologyPadstackList". The three technology fields below are
        /// separate lookups and are not derived from this one.
        /// </summary>
        public static MEReader.TSection Gv_PadstackSctnTechnologyPadstackList = null;
        
        /// <summary>
        /// Technology, its name and its padstack attributes are three independent FindSection
        /// results from the same padstack reader.
        /// </summary>
        public static MEReader.TSection Gv_PadstackSctnTechnology = null;
        public static MEReader.TSection Gv_PadstackSctnTechnologyName = null;
        public static MEReader.TSection Gv_PadstackSctnTechnologyPadstackAttributes = null;
        
        /// <summary>
        /// The hole list and the single hole section each store their own FindSection result;
        /// neither is computed from the other.
        /// </summary>
        public static MEReader.TSection Gv_PadstackSctnHoleList = null;
        public static MEReader.TSection Gv_PadstackSctnHole = null;

        /// <summary>
        /// Nine pad-role sections: top, internal and bottom pads, clearance and thermal pads, and
        /// top and bottom soldermask and solderpaste pads. Each key equals the field name without
        /// the Gv_PadstackSctn prefix. For example, Gv_PadstackSctnThermalPad is filled from
        /// "ThermalPad".
        /// </summary>
        public static MEReader.TSection Gv_PadstackSctnTopPad = null;
        public static MEReader.TSection Gv_PadstackSctnInternalPad = null;
        public static MEReader.TSection Gv_PadstackSctnBottomPad = null;
        public static MEReader.TSection Gv_PadstackSctnClearancePad = null;
        public static MEReader.TSection Gv_PadstackSctnThermalPad = null;
        public static MEReader.TSection Gv_PadstackSctnTopSoldermaskPad = null;
        public static MEReader.TSection Gv_PadstackSctnBottomSoldermaskPad = null;
        public static MEReader.TSection Gv_PadstackSctnTopSolderpastePad = null;
        public static MEReader.TSection Gv_PadstackSctnBottomSolderpastePad = null;

        /// <summary>
        /// Custom pad geometry and shape sections, kept separate from the nine fixed pad roles
        /// above.
        /// </summary>
        public static MEReader.TSection Gv_PadstackSctnCustomPadGeometry = null;
        public static MEReader.TSection Gv_PadstackSctnCustomPadShape = null;

        /// <summary>
        /// These layer-info fields use the prefixes Gv_PadStack and Gv_PadstackLayerInfo instead of
        /// Gv_PadstackSctn, but they are filled by the same padstack method.
        /// </summary>
        public static MEReader.TSection Gv_PadStackTechLayerInfoList = null;
        public static MEReader.TSection Gv_PadstackLayerInfoPad = null;
        public static MEReader.TSection Gv_PadstackLayerInfoName = null;

        /// <summary>
        /// Embedded-hole and override-pad sections. Their names carry no Padstack prefix, yet they
        /// are read from the padstack reader in InitGlobalPadstackSections, not from the cell
        /// database reader.
        /// </summary>
        public static MEReader.TSection Gv_EmbeddedHoleGeometry = null;
        public static MEReader.TSection Gv_GeometryEmbeddedHoles = null;
        public static MEReader.TSection Gv_OverridePadList = null;
        public static MEReader.TSection Gv_OverridePadLayer = null;
        public static MEReader.TSection Gv_OverridePad = null;

        /// <summary>
        /// With a reader, fills every padstack field by calling FindSection once per field with a
        /// literal key; with null, takes the reset branch instead. Only the returned sections are
        /// stored, never the reader itself. After a call with a reader, all padstack fields
        /// describe that reader, whichever reader was used before.
        /// </summary>
        public static void InitGlobalPadstackSections(TMEReader aMEReaderPadstack)
        {
            //
            // Initialize the global sections.
            //

            if (aMEReaderPadstack == null)
            {
                // Null reader: the fields listed in this branch return to null, the same state
                // they have before any call.
                Gv_PadstackSctnHoleName = null;
                Gv_PadstackSctnHoleAttributes = null;
                Gv_PadstackSctnHoleDimensions = null;
                Gv_PadstackSctnHoleTolerances = null;

                Gv_PadstackSctnPadName = null;
                Gv_PadstackSctnPadAttributes = null;
                Gv_PadstackSctnPadDimensions = null;
                Gv_PadstackSctnPadOriginOffset = null;

                Gv_PadstackSctnPadstackName = null;
                Gv_PadstackSctnPadstackAttributes = null;

                Gv_PadstackSctnTechnologyPadstackList = null;

                Gv_PadstackSctnTechnology = null;
                Gv_PadstackSctnTechnologyName = null;
                Gv_PadstackSctnTechnologyPadstackAttributes = null;

                Gv_PadstackSctnHoleList = null;
                Gv_PadstackSctnHole = null;

                Gv_PadstackSctnTopPad = null;
                Gv_PadstackSctnInternalPad = null;
                Gv_PadstackSctnBottomPad = null;
                Gv_PadstackSctnClearancePad = null;
                Gv_PadstackSctnThermalPad = null;
                Gv_PadstackSctnTopSoldermaskPad = null;
                Gv_PadstackSctnBottomSoldermaskPad = null;
                Gv_PadstackSctnTopSolderpastePad = null;
                Gv_PadstackSctnBottomSolderpastePad = null;

                Gv_PadstackSctnCustomPadGeometry = null;
                Gv_PadstackSctnCustomPadShape = null;

                Gv_PadStackTechLayerInfoList = null;
                Gv_PadstackLayerInfoPad = null;
                Gv_PadstackLayerInfoName = null;
            }
            else
            {
                // Non-null reader: each field receives exactly what FindSection returns for its
                // key, with no check added here. A key the reader does not recognise therefore
                // leaves the field with whatever FindSection yields in that case. The string
                // literal, not the field name, decides which section is fetched: renaming a field
                // changes nothing, but editing a literal changes the data.
                Gv_PadstackSctnHoleName = aMEReaderPadstack.FindSection("HoleName");
                Gv_PadstackSctnHoleAttributes = aMEReaderPadstack.FindSection("HoleAttributes");
                Gv_PadstackSctnHoleDimensions = aMEReaderPadstack.FindSection("HoleDimensions");
                // The field name is plural but the key is "HoleTolerance". Keys do not always
                // mirror field names, so trace a section by its literal.
                Gv_PadstackSctnHoleTolerances = aMEReaderPadstack.FindSection("HoleTolerance");

                Gv_PadstackSctnPadName = aMEReaderPadstack.FindSection("PadName");
                Gv_PadstackSctnPadAttributes = aMEReaderPadstack.FindSection("PadAttributes");
                Gv_PadstackSctnPadDimensions = aMEReaderPadstack.FindSection("PadDimensions");
                Gv_PadstackSctnPadOriginOffset = aMEReaderPadstack.FindSection("PadOriginOffset");

                // Padstack name and attributes use their own keys, independent of the hole and pad
                // lookups above.
                Gv_PadstackSctnPadstackName = aMEReaderPadstack.FindSection("PadstackName");
                Gv_PadstackSctnPadstackAttributes = aMEReaderPadstack.FindSection("PadstackAttributes");

                // One lookup fetches the technology padstack list, then three separate lookups
                // fetch the technology, its name and its padstack attributes, each stored on its
                // own.
                Gv_PadstackSctnTechnologyPadstackList = aMEReaderPadstack.FindSection("TechnologyPadstackList");

                Gv_PadstackSctnTechnology = aMEReaderPadstack.FindSection("Technology");
                Gv_PadstackSctnTechnologyName = aMEReaderPadstack.FindSection("TechnologyName");
                Gv_PadstackSctnTechnologyPadstackAttributes = aMEReaderPadstack.FindSection("TechnologyPadstackAttributes");

                // The hole list and single hole lookups are made one after the other, but neither
                // result depends on the other.
                Gv_PadstackSctnHoleList = aMEReaderPadstack.FindSection("HoleList");
                Gv_PadstackSctnHole = aMEReaderPadstack.FindSection("Hole");

                // The nine pad-role sections are fetched in the order they are declared and reset.
                // Keeping that order makes the three lists easy to compare line by line when a
                // role is added.
                Gv_PadstackSctnTopPad = aMEReaderPadstack.FindSection("TopPad");
                Gv_PadstackSctnInternalPad = aMEReaderPadstack.FindSection("InternalPad");
                Gv_PadstackSctnBottomPad = aMEReaderPadstack.FindSection("BottomPad");
                Gv_PadstackSctnClearancePad = aMEReaderPadstack.FindSection("ClearancePad");
                Gv_PadstackSctnThermalPad = aMEReaderPadstack.FindSection("ThermalPad");
                Gv_PadstackSctnTopSoldermaskPad = aMEReaderPadstack.FindSection("TopSoldermaskPad");
                Gv_PadstackSctnBottomSoldermaskPad = aMEReaderPadstack.FindSection("BottomSoldermaskPad");
                Gv_PadstackSctnTopSolderpastePad = aMEReaderPadstack.FindSection("TopSolderpastePad");
                Gv_PadstackSctnBottomSolderpastePad = aMEReaderPadstack.FindSection("BottomSolderpastePad");

                Gv_PadstackSctnCustomPadGeometry = aMEReaderPadstack.FindSection("CustomPadGeometry");
                // The shape field is filled from the short key "Shape", not from a key built from
                // its field name, so searching for "CustomPadShape" will not find where it is set.
                Gv_PadstackSctnCustomPadShape = aMEReaderPadstack.FindSection("Shape");

                // The field spells PadStack with a capital S, while its key
                // "PadstackTechLayerInfoList" and the other padstack fields use Padstack.
                Gv_PadStackTechLayerInfoList = aMEReaderPadstack.FindSection("PadstackTechLayerInfoList");
                Gv_PadstackLayerInfoPad = aMEReaderPadstack.FindSection("LayerInfoPad");
                Gv_PadstackLayerInfoName = aMEReaderPadstack.FindSection("LayerInfoName");

                // The embedded-hole and override-pad lookups use the same reader as every lookup
                // above, so they describe the same padstack data.
                Gv_EmbeddedHoleGeometry = aMEReaderPadstack.FindSection("EmbeddedHoleGeometry");
                Gv_GeometryEmbeddedHoles = aMEReaderPadstack.FindSection("GeometryEmbeddedHoles");
                Gv_OverridePadList = aMEReaderPadstack.FindSection("OverridePadList");
                Gv_OverridePadLayer = aMEReaderPadstack.FindSection("OverridePadLayer");
                Gv_OverridePad = aMEReaderPadstack.FindSection("OverridePad");
            }
        }

        #endregion Global sections in Padstack reader.

        #region Global sections in CellDb reader.

        /// <summary>
        /// Cell database sections. Most item kinds have a plural collection field followed by
        /// per-item fields for attributes, geometry and similar properties, such as
        /// Gv_CellSctnAssemblyOutlines with its attribute and geometry fields. All of them are
        /// filled by InitGlobalCellDbSections.
        /// </summary>
        public static MEReader.TSection Gv_CellSctnAssemblyOutlines = null;
        public static MEReader.TSection Gv_CellSctnAssemblyOutlineAttributes = null;
        public static MEReader.TSection Gv_CellSctnAssemblyOutlineGeometry = null;

        /// <summary>
        /// Graphics follow the same collection-plus-detail pattern, with attributes and geometry.
        /// </summary>
        public static MEReader.TSection Gv_CellSctnGraphics = null;
        public static MEReader.TSection Gv_CellSctnGraphicAttributes = null;
        public static MEReader.TSection Gv_CellSctnGraphicGeometry = null;

        /// <summary>
        /// Besides attributes and geometry, placement outlines have two more properties: a height
        /// and an underside space value.
        /// </summary>
        public static MEReader.TSection Gv_CellSctnPlacementOutlines = null;
        public static MEReader.TSection Gv_CellSctnPlacementOutlineAttributes = null;
        public static MEReader.TSection Gv_CellSctnPlacementOutlineGeometry = null;
        public static MEReader.TSection Gv_CellSctnPlacementOutlineHeight = null;
        public static MEReader.TSection Gv_CellSctnPlacementOutlineUnderSpace = null;

        /// <summary>
        /// Silkscreen outlines have attributes and geometry. The collection and attribute fields
        /// spell SilkScreen with a capital S, the geometry field spells Silkscreen, and each key
        /// follows the spelling of its field.
        /// </summary>
        public static MEReader.TSection Gv_CellSctnSilkScreenOutlines = null;
        public static MEReader.TSection Gv_CellSctnSilkScreenOutlineAttributes = null;
        public static MEReader.TSection Gv_CellSctnSilkscreenOutlineGeometry = null;

        /// <summary>
        /// Besides the soldermask collection, attributes and geometry, soldermasks have a separate
        /// SoldermaskHoles field.
        /// </summary>
        public static MEReader.TSection Gv_CellSctnSoldermasks = null;
        public static MEReader.TSection Gv_CellSctnSoldermaskHoles = null;
        public static MEReader.TSection Gv_CellSctnSoldermaskAttributes = null;
        public static MEReader.TSection Gv_CellSctnSoldermaskGeometry = null;

        /// <summary>
        /// Solderpaste areas have attributes and geometry, with keys built from "SolderpasteArea"
        /// plus the property.
        /// </summary>
        public static MEReader.TSection Gv_CellSctnSolderpasteAreas = null;
        public static MEReader.TSection Gv_CellSctnSolderpasteAreaAttributes = null;
        public static MEReader.TSection Gv_CellSctnSolderpasteAreaGeometry = null;

        /// <summary>
        /// Pins, vias, fiducials and the three hole kinds below all have location, padstack name
        /// and attributes sections. All of them except vias also have rotation, all except
        /// fiducials have a net name, and only pins have a name.
        /// </summary>
        public static MEReader.TSection Gv_CellSctnPins = null;
        public static MEReader.TSection Gv_CellSctnPinLocation = null;
        public static MEReader.TSection Gv_CellSctnPinRotation = null;
        public static MEReader.TSection Gv_CellSctnPinName = null;
        public static MEReader.TSection Gv_CellSctnPinPadstackName = null;
        public static MEReader.TSection Gv_CellSctnPinNetName = null;
        public static MEReader.TSection Gv_CellSctnPinAttributes = null;

        /// <summary>
        /// Vias have no rotation section, unlike pins, fiducials and the three hole kinds.
        /// </summary>
        public static MEReader.TSection Gv_CellSctnVias = null;
        public static MEReader.TSection Gv_CellSctnViaLocation = null;
        public static MEReader.TSection Gv_CellSctnViaPadstackName = null;
        public static MEReader.TSection Gv_CellSctnViaNetName = null;
        public static MEReader.TSection Gv_CellSctnViaAttributes = null;

        /// <summary>
        /// Traces have a net name, attributes and geometry, but no location or rotation section.
        /// </summary>
        public static MEReader.TSection Gv_CellSctnTraces = null;
        public static MEReader.TSection Gv_CellSctnTraceNetName = null;
        public static MEReader.TSection Gv_CellSctnTraceAttributes = null;
        public static MEReader.TSection Gv_CellSctnTraceGeometry = null;

        /// <summary>
        /// Besides the usual geometry, net name and attributes, conductive areas have hatch width
        /// and hatch spacing sections.
        /// </summary>
        public static MEReader.TSection Gv_CellSctnConductiveAreas = null;
        public static MEReader.TSection Gv_CellSctnConductiveAreaGeometry = null;
        public static MEReader.TSection Gv_CellSctnConductiveAreaNetName = null;
        public static MEReader.TSection Gv_CellSctnConductiveAreaAttributes = null;
        public static MEReader.TSection Gv_CellSctnConductiveAreaHatchWidth = null;
        public static MEReader.TSection Gv_CellSctnConductiveAreaHatchSpacing = null;

        /// <summary>
        /// Twelve text fields: the Texts collection; type, string and keyword; TextLocations; and
        /// seven TextDisplay fields for location, rotation, font, height, width, stroke width and
        /// attributes.
        /// </summary>
        public static MEReader.TSection Gv_CellSctnTexts = null;
        public static MEReader.TSection Gv_CellSctnTextType = null;
        public static MEReader.TSection Gv_CellSctnTextString = null;
        public static MEReader.TSection Gv_CellSctnTextKeyword = null;
        public static MEReader.TSection Gv_CellSctnTextLocations = null;
        public static MEReader.TSection Gv_CellSctnTextDisplayLocation = null;
        public static MEReader.TSection Gv_CellSctnTextDisplayRotation = null;
        public static MEReader.TSection Gv_CellSctnTextDisplayFont = null;
        public static MEReader.TSection Gv_CellSctnTextDisplayHeight = null;
        public static MEReader.TSection Gv_CellSctnTextDisplayWidth = null;
        public static MEReader.TSection Gv_CellSctnTextDisplayStrokeWidth = null;
        public static MEReader.TSection Gv_CellSctnTextDisplayAttributes = null;

        /// <summary>
        /// Fiducials have no net name section, unlike pins, vias and the three hole kinds.
        /// </summary>
        public static MEReader.TSection Gv_CellSctnFiducials = null;
        public static MEReader.TSection Gv_CellSctnFiducialLocation = null;
        public static MEReader.TSection Gv_CellSctnFiducialRotation = null;
        public static MEReader.TSection Gv_CellSctnFiducialPadstackName = null;
        public static MEReader.TSection Gv_CellSctnFiducialAttributes = null;

        /// <summary>
        /// Mounting, shearing and tooling holes each have the same five detail fields. Each key is
        /// the kind name followed by the property, for example "ShearingHoleNetName".
        /// </summary>
        public static MEReader.TSection Gv_CellSctnMountingHoles = null;
        public static MEReader.TSection Gv_CellSctnMountingHoleLocation = null;
        public static MEReader.TSection Gv_CellSctnMountingHoleRotation = null;
        public static MEReader.TSection Gv_CellSctnMountingHolePadstackName = null;
        public static MEReader.TSection Gv_CellSctnMountingHoleNetName = null;
        public static MEReader.TSection Gv_CellSctnMountingHoleAttributes = null;

        public static MEReader.TSection Gv_CellSctnShearingHoles = null;
        public static MEReader.TSection Gv_CellSctnShearingHoleLocation = null;
        public static MEReader.TSection Gv_CellSctnShearingHoleRotation = null;
        public static MEReader.TSection Gv_CellSctnShearingHolePadstackName = null;
        public static MEReader.TSection Gv_CellSctnShearingHoleNetName = null;
        public static MEReader.TSection Gv_CellSctnShearingHoleAttributes = null;

        public static MEReader.TSection Gv_CellSctnToolingHoles = null;
        public static MEReader.TSection Gv_CellSctnToolingHoleLocation = null;
        public static MEReader.TSection Gv_CellSctnToolingHoleRotation = null;
        public static MEReader.TSection Gv_CellSctnToolingHolePadstackName = null;
        public static MEReader.TSection Gv_CellSctnToolingHoleNetName = null;
        public static MEReader.TSection Gv_CellSctnToolingHoleAttributes = null;

        /// <summary>
        /// Obstructs and placement keepouts both have a display width, geometry and attributes;
        /// keepouts also have a height.
        /// </summary>
        public static MEReader.TSection Gv_CellSctnObstructs = null;
        public static MEReader.TSection Gv_CellSctnObstructDisplayWidth = null;
        public static MEReader.TSection Gv_CellSctnObstructGeometry = null;
        public static MEReader.TSection Gv_CellSctnObstructAttributes = null;

        public static MEReader.TSection Gv_CellSctnPlacementKeepouts = null;
        public static MEReader.TSection Gv_CellSctnPlacementKeepoutDisplayWidth = null;
        public static MEReader.TSection Gv_CellSctnPlacementKeepoutGeometry = null;
        public static MEReader.TSection Gv_CellSctnPlacementKeepoutHeight = null;
        public static MEReader.TSection Gv_CellSctnPlacementKeepoutAttributes = null;

        /// <summary>
        /// Cell-level sections. Gv_CellSctnName is filled from the bare key "Name", and
        /// CellAttributes2 is a separate section from CellAttributes with its own key.
        /// </summary>
        public static MEReader.TSection Gv_CellSctnName = null;
        public static MEReader.TSection Gv_CellSctnDescription = null;
        public static MEReader.TSection Gv_CellSctnCellAttributes = null;
        public static MEReader.TSection Gv_CellSctnCellAttributes2 = null;
        public static MEReader.TSection Gv_CellSctnNumberOfLayers = null;
        public static MEReader.TSection Gv_CellSctnUserLayerNumber = null;
        public static MEReader.TSection Gv_CellSctnUserLayerName = null;

        /// <summary>
        /// Insertion outlines have attributes, geometry and height, like placement outlines but
        /// without the underside space.
        /// </summary>
        public static MEReader.TSection Gv_CellSctnInsertionOutlines = null;
        public static MEReader.TSection Gv_CellSctnInsertionOutlineAttributes = null;
        public static MEReader.TSection Gv_CellSctnInsertionOutlineGeometry = null;
        public static MEReader.TSection Gv_CellSctnInsertionOutlineHeight = null;
        /// <summary>
        /// Gv_CellHoleGeometry leaves Sctn out of its name but holds a TSection filled the same way
        /// as the others.
        /// </summary>
        public static MEReader.TSection Gv_CellSctnLayerName = null;
        public static MEReader.TSection Gv_CellHoleGeometry = null;
        /// <summary>
        /// Holds a mappable layer definitions object, not a TSection. Neither Init method assigns
        /// it, so it stays null until something outside them sets it.
        /// </summary>
        public static MELibMappableLayerDefs.TMELibMappableLayerDefs Gv_MappableUserLayerDefs = null;

        /// <summary>
        /// Cell database counterpart of InitGlobalPadstackSections. A null reader takes the reset
        /// branch, and a non-null reader fills every TSection field in the cell region through
        /// FindSection with a literal key. Only the section handles are kept, not the reader.
        /// </summary>
        public static void InitGlobalCellDbSections(TMEReader aMEReaderCellDb)
        {
            if (aMEReaderCellDb == null)
            {
                // Null reader: the fields in this branch return to null, matching their state
                // before any call.
                Gv_CellSctnAssemblyOutlines = null;
                Gv_CellSctnAssemblyOutlineAttributes = null;
                Gv_CellSctnAssemblyOutlineGeometry = null;

                Gv_CellSctnGraphics = null;
                Gv_CellSctnGraphicAttributes = null;
                Gv_CellSctnGraphicGeometry = null;

                Gv_CellSctnPlacementOutlines = null;
                Gv_CellSctnPlacementOutlineAttributes = null;
                Gv_CellSctnPlacementOutlineGeometry = null;
                Gv_CellSctnPlacementOutlineHeight = null;
                Gv_CellSctnPlacementOutlineUnderSpace = null;

                Gv_CellSctnSilkScreenOutlines = null;
                Gv_CellSctnSilkScreenOutlineAttributes = null;
                Gv_CellSctnSilkscreenOutlineGeometry = null;

                Gv_CellSctnSoldermasks = null;
                Gv_CellSctnSoldermaskAttributes = null;
                Gv_CellSctnSoldermaskGeometry = null;

                Gv_CellSctnSolderpasteAreas = null;
                Gv_CellSctnSolderpasteAreaAttributes = null;
                Gv_CellSctnSolderpasteAreaGeometry = null;

                Gv_CellSctnPins = null;
                Gv_CellSctnPinLocation = null;
                Gv_CellSctnPinRotation = null;
                Gv_CellSctnPinName = null;
                Gv_CellSctnPinPadstackName = null;
                Gv_CellSctnPinNetName = null;
                Gv_CellSctnPinAttributes = null;

                Gv_CellSctnVias = null;
                Gv_CellSctnViaLocation = null;
                Gv_CellSctnViaPadstackName = null;
                Gv_CellSctnViaNetName = null;
                Gv_CellSctnViaAttributes = null;

                Gv_CellSctnTraces = null;
                Gv_CellSctnTraceNetName = null;
                Gv_CellSctnTraceAttributes = null;
                Gv_CellSctnTraceGeometry = null;

                Gv_CellSctnConductiveAreas = null;
                Gv_CellSctnConductiveAreaGeometry = null;
                Gv_CellSctnConductiveAreaNetName = null;
                Gv_CellSctnConductiveAreaAttributes = null;
                Gv_CellSctnConductiveAreaHatchWidth = null;
                Gv_CellSctnConductiveAreaHatchSpacing = null;

                Gv_CellSctnTexts = null;
                Gv_CellSctnTextType = null;
                Gv_CellSctnTextString = null;
                Gv_CellSctnTextKeyword = null;
                Gv_CellSctnTextLocations = null;
                Gv_CellSctnTextDisplayLocation = null;
                Gv_CellSctnTextDisplayRotation = null;
                Gv_CellSctnTextDisplayFont = null;
                Gv_CellSctnTextDisplayHeight = null;
                Gv_CellSctnTextDisplayWidth = null;
                Gv_CellSctnTextDisplayStrokeWidth = null;
                Gv_CellSctnTextDisplayAttributes = null;

                Gv_CellSctnFiducials = null;
                Gv_CellSctnFiducialLocation = null;
                Gv_CellSctnFiducialRotation = null;
                Gv_CellSctnFiducialPadstackName = null;
                Gv_CellSctnFiducialAttributes = null;

                Gv_CellSctnMountingHoles = null;
                Gv_CellSctnMountingHoleLocation = null;
                Gv_CellSctnMountingHoleRotation = null;
                Gv_CellSctnMountingHolePadstackName = null;
                Gv_CellSctnMountingHoleNetName = null;
                Gv_CellSctnMountingHoleAttributes = null;

                Gv_CellSctnShearingHoles = null;
                Gv_CellSctnShearingHoleLocation = null;
                Gv_CellSctnShearingHoleRotation = null;
                Gv_CellSctnShearingHolePadstackName = null;
                Gv_CellSctnShearingHoleNetName = null;
                Gv_CellSctnShearingHoleAttributes = null;

                Gv_CellSctnToolingHoles = null;
                Gv_CellSctnToolingHoleLocation = null;
                Gv_CellSctnToolingHoleRotation = null;
                Gv_CellSctnToolingHolePadstackName = null;
                Gv_CellSctnToolingHoleNetName = null;
                Gv_CellSctnToolingHoleAttributes = null;

                Gv_CellSctnObstructs = null;
                Gv_CellSctnObstructDisplayWidth = null;
                Gv_CellSctnObstructGeometry = null;
                Gv_CellSctnObstructAttributes = null;

                Gv_CellSctnPlacementKeepouts = null;
                Gv_CellSctnPlacementKeepoutDisplayWidth = null;
                Gv_CellSctnPlacementKeepoutGeometry = null;
                Gv_CellSctnPlacementKeepoutHeight = null;
                Gv_CellSctnPlacementKeepoutAttributes = null;

                Gv_CellSctnName = null;
                Gv_CellSctnDescription = null;
                Gv_CellSctnCellAttributes = null;
                Gv_CellSctnCellAttributes2 = null;
                Gv_CellSctnNumberOfLayers = null;
                Gv_CellSctnUserLayerNumber = null;
                Gv_CellSctnUserLayerName = null;

                Gv_CellSctnInsertionOutlines = null;
                Gv_CellSctnInsertionOutlineAttributes = null;
                Gv_CellSctnInsertionOutlineGeometry = null;
                Gv_CellSctnInsertionOutlineHeight = null;

            }
            else
            {
                // Each lookup is independent: the key string alone picks the section, and the
                // result is stored without a check here.
                Gv_CellSctnAssemblyOutlines = aMEReaderCellDb.FindSection("AssemblyOutlines");
                Gv_CellSctnAssemblyOutlineAttributes = aMEReaderCellDb.FindSection("AssemblyOutlineAttributes");
                Gv_CellSctnAssemblyOutlineGeometry = aMEReaderCellDb.FindSection("AssemblyOutlineGeometry");

                Gv_CellSctnGraphics = aMEReaderCellDb.FindSection("Graphics");
                // Geometry is fetched before attributes here, the reverse of the declaration and
                // reset order; each result lands in its own field either way.
                Gv_CellSctnGraphicGeometry = aMEReaderCellDb.FindSection("GraphicGeometry");
                Gv_CellSctnGraphicAttributes = aMEReaderCellDb.FindSection("GraphicAttributes");

                Gv_CellSctnPlacementOutlines = aMEReaderCellDb.FindSection("PlacementOutlines");
                Gv_CellSctnPlacementOutlineAttributes = aMEReaderCellDb.FindSection("PlacementOutlineAttributes");
                Gv_CellSctnPlacementOutlineGeometry = aMEReaderCellDb.FindSection("PlacementOutlineGeometry");
                Gv_CellSctnPlacementOutlineHeight = aMEReaderCellDb.FindSection("PlacementOutlineHeight");
                // The field says UnderSpace but the key says "PlacementOutlineUndersideSpace", so
                // search by the key when tracing this section.
                Gv_CellSctnPlacementOutlineUnderSpace = aMEReaderCellDb.FindSection("PlacementOutlineUndersideSpace");

                Gv_CellSctnSilkScreenOutlines = aMEReaderCellDb.FindSection("SilkScreenOutlines");
                Gv_CellSctnSilkScreenOutlineAttributes = aMEReaderCellDb.FindSection("SilkScreenOutlineAttributes");
                Gv_CellSctnSilkscreenOutlineGeometry = aMEReaderCellDb.FindSection("SilkscreenOutlineGeometry");

                Gv_CellSctnSoldermasks = aMEReaderCellDb.FindSection("Soldermasks");
                // SoldermaskHoles is a separate lookup placed between the soldermask collection
                // and its attributes.
                Gv_CellSctnSoldermaskHoles = aMEReaderCellDb.FindSection("SoldermaskHoles");
                Gv_CellSctnSoldermaskAttributes = aMEReaderCellDb.FindSection("SoldermaskAttributes");
                Gv_CellSctnSoldermaskGeometry = aMEReaderCellDb.FindSection("SoldermaskGeometry");

                Gv_CellSctnSolderpasteAreas = aMEReaderCellDb.FindSection("SolderpasteAreas");
                Gv_CellSctnSolderpasteAreaAttributes = aMEReaderCellDb.FindSection("SolderpasteAreaAttributes");
                Gv_CellSctnSolderpasteAreaGeometry = aMEReaderCellDb.FindSection("SolderpasteAreaGeometry");

                // The pin lookups use keys built as "Pin" plus the property, in the same order as
                // the field declarations.
                Gv_CellSctnPins = aMEReaderCellDb.FindSection("Pins");
                Gv_CellSctnPinLocation = aMEReaderCellDb.FindSection("PinLocation");
                Gv_CellSctnPinRotation = aMEReaderCellDb.FindSection("PinRotation");
                Gv_CellSctnPinName = aMEReaderCellDb.FindSection("PinName");
                Gv_CellSctnPinPadstackName = aMEReaderCellDb.FindSection("PinPadstackName");
                Gv_CellSctnPinNetName = aMEReaderCellDb.FindSection("PinNetName");
                Gv_CellSctnPinAttributes = aMEReaderCellDb.FindSection("PinAttributes");

                Gv_CellSctnVias = aMEReaderCellDb.FindSection("Vias");
                Gv_CellSctnViaLocation = aMEReaderCellDb.FindSection("ViaLocation");
                Gv_CellSctnViaPadstackName = aMEReaderCellDb.FindSection("ViaPadstackName");
                Gv_CellSctnViaNetName = aMEReaderCellDb.FindSection("ViaNetName");
                Gv_CellSctnViaAttributes = aMEReaderCellDb.FindSection("ViaAttributes");

                Gv_CellSctnTraces = aMEReaderCellDb.FindSection("Traces");
                Gv_CellSctnTraceNetName = aMEReaderCellDb.FindSection("TraceNetName");
                Gv_CellSctnTraceAttributes = aMEReaderCellDb.FindSection("TraceAttributes");
                Gv_CellSctnTraceGeometry = aMEReaderCellDb.FindSection("TraceGeometry");

                Gv_CellSctnConductiveAreas = aMEReaderCellDb.FindSection("ConductiveAreas");
                Gv_CellSctnConductiveAreaGeometry = aMEReaderCellDb.FindSection("ConductiveAreaGeometry");
                Gv_CellSctnConductiveAreaNetName = aMEReaderCellDb.FindSection("ConductiveAreaNetName");
                Gv_CellSctnConductiveAreaAttributes = aMEReaderCellDb.FindSection("ConductiveAreaAttributes");
                Gv_CellSctnConductiveAreaHatchWidth = aMEReaderCellDb.FindSection("ConductiveAreaHatchWidth");
                Gv_CellSctnConductiveAreaHatchSpacing = aMEReaderCellDb.FindSection("ConductiveAreaHatchSpacing");

                Gv_CellSctnTexts = aMEReaderCellDb.FindSection("Texts");
                Gv_CellSctnTextType = aMEReaderCellDb.FindSection("TextType");
                Gv_CellSctnTextString = aMEReaderCellDb.FindSection("TextString");
                Gv_CellSctnTextKeyword = aMEReaderCellDb.FindSection("TextKeyword");
                Gv_CellSctnTextLocations = aMEReaderCellDb.FindSection("TextLocations");
                Gv_CellSctnTextDisplayLocation = aMEReaderCellDb.FindSection("TextDisplayLocation");
                Gv_CellSctnTextDisplayRotation = aMEReaderCellDb.FindSection("TextDisplayRotation");
                Gv_CellSctnTextDisplayFont = aMEReaderCellDb.FindSection("TextDisplayFont");
                Gv_CellSctnTextDisplayHeight = aMEReaderCellDb.FindSection("TextDisplayHeight");
                Gv_CellSctnTextDisplayWidth = aMEReaderCellDb.FindSection("TextDisplayWidth");
                Gv_CellSctnTextDisplayStrokeWidth = aMEReaderCellDb.FindSection("TextDisplayStrokeWidth");
                Gv_CellSctnTextDisplayAttributes = aMEReaderCellDb.FindSection("TextDisplayAttributes");

                Gv_CellSctnFiducials = aMEReaderCellDb.FindSection("Fiducials");
                Gv_CellSctnFiducialLocation = aMEReaderCellDb.FindSection("FiducialLocation");
                Gv_CellSctnFiducialRotation = aMEReaderCellDb.FindSection("FiducialRotation");
                Gv_CellSctnFiducialPadstackName = aMEReaderCellDb.FindSection("FiducialPadstackName");
                Gv_CellSctnFiducialAttributes = aMEReaderCellDb.FindSection("FiducialAttributes");

                // The three hole kinds repeat one six-line block. Adding a hole property means
                // adding a line to each block here, in the reset branch and in the declarations.
                Gv_CellSctnMountingHoles = aMEReaderCellDb.FindSection("MountingHoles");
                Gv_CellSctnMountingHoleLocation = aMEReaderCellDb.FindSection("MountingHoleLocation");
                Gv_CellSctnMountingHoleRotation = aMEReaderCellDb.FindSection("MountingHoleRotation");
                Gv_CellSctnMountingHolePadstackName = aMEReaderCellDb.FindSection("MountingHolePadstackName");
                Gv_CellSctnMountingHoleNetName = aMEReaderCellDb.FindSection("MountingHoleNetName");
                Gv_CellSctnMountingHoleAttributes = aMEReaderCellDb.FindSection("MountingHoleAttributes");

                Gv_CellSctnShearingHoles = aMEReaderCellDb.FindSection("ShearingHoles");
                Gv_CellSctnShearingHoleLocation = aMEReaderCellDb.FindSection("ShearingHoleLocation");
                Gv_CellSctnShearingHoleRotation = aMEReaderCellDb.FindSection("ShearingHoleRotation");
                Gv_CellSctnShearingHolePadstackName = aMEReaderCellDb.FindSection("ShearingHolePadstackName");
                Gv_CellSctnShearingHoleNetName = aMEReaderCellDb.FindSection("ShearingHoleNetName");
                Gv_CellSctnShearingHoleAttributes = aMEReaderCellDb.FindSection("ShearingHoleAttributes");

                Gv_CellSctnToolingHoles = aMEReaderCellDb.FindSection("ToolingHoles");
                Gv_CellSctnToolingHoleLocation = aMEReaderCellDb.FindSection("ToolingHoleLocation");
                Gv_CellSctnToolingHoleRotation = aMEReaderCellDb.FindSection("ToolingHoleRotation");
                Gv_CellSctnToolingHolePadstackName = aMEReaderCellDb.FindSection("ToolingHolePadstackName");
                Gv_CellSctnToolingHoleNetName = aMEReaderCellDb.FindSection("ToolingHoleNetName");
                Gv_CellSctnToolingHoleAttributes = aMEReaderCellDb.FindSection("ToolingHoleAttributes");

                Gv_CellSctnObstructs = aMEReaderCellDb.FindSection("Obstructs");
                Gv_CellSctnObstructDisplayWidth = aMEReaderCellDb.FindSection("ObstructDisplayWidth");
                Gv_CellSctnObstructGeometry = aMEReaderCellDb.FindSection("ObstructGeometry");
                Gv_CellSctnObstructAttributes = aMEReaderCellDb.FindSection("ObstructAttributes");

                Gv_CellSctnPlacementKeepouts = aMEReaderCellDb.FindSection("PlacementKeepouts");
                Gv_CellSctnPlacementKeepoutDisplayWidth = aMEReaderCellDb.FindSection("PlacementKeepoutDisplayWidth");
                Gv_CellSctnPlacementKeepoutGeometry = aMEReaderCellDb.FindSection("PlacementKeepoutGeometry");
                Gv_CellSctnPlacementKeepoutHeight = aMEReaderCellDb.FindSection("PlacementKeepoutHeight");
                Gv_CellSctnPlacementKeepoutAttributes = aMEReaderCellDb.FindSection("PlacementKeepoutAttributes");

                // The bare key "Name" feeds Gv_CellSctnName and is distinct from item-specific
                // keys such as "PinName" or "LayerName".
                Gv_CellSctnName = aMEReaderCellDb.FindSection("Name");
                Gv_CellSctnDescription = aMEReaderCellDb.FindSection("Description");
                Gv_CellSctnCellAttributes = aMEReaderCellDb.FindSection("CellAttributes");
                Gv_CellSctnCellAttributes2 = aMEReaderCellDb.FindSection("CellAttributes2");
                Gv_CellSctnNumberOfLayers = aMEReaderCellDb.FindSection("NumberOfLayers");
                Gv_CellSctnUserLayerNumber = aMEReaderCellDb.FindSection("UserLayerNumber");
                Gv_CellSctnUserLayerName = aMEReaderCellDb.FindSection("UserLayerName");
                // HoleGeometry is fetched among the cell-level keys, before the insertion outline
                // group, although its field is declared after that group.
                Gv_CellHoleGeometry = aMEReaderCellDb.FindSection("HoleGeometry");

                Gv_CellSctnInsertionOutlines = aMEReaderCellDb.FindSection("InsertionOutlines");
                Gv_CellSctnInsertionOutlineAttributes = aMEReaderCellDb.FindSection("InsertionOutlineAttributes");
                Gv_CellSctnInsertionOutlineGeometry = aMEReaderCellDb.FindSection("InsertionOutlineGeometry");
                Gv_CellSctnInsertionOutlineHeight = aMEReaderCellDb.FindSection("InsertionOutlineHeight");
                // LayerName is the last lookup and is a separate section from the "UserLayerName"
                // key above.
                Gv_CellSctnLayerName = aMEReaderCellDb.FindSection("LayerName");
            }
        }

        #endregion Global sections in CellDb reader.
    }
}
