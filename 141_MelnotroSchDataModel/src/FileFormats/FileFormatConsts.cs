/*
 * Holds the fixed text and numbers shared by the schematic, library, harness and system design
 * file formats. These are format descriptions in file-dialog style, header lines that name a
 * format and its version, stream names, record parameter keys, a few integer data versions and a
 * default unit system. Every member is a compile-time constant on a static class, so there is no
 * state, no initialisation and no call order. C# copies const values into each compiled caller, so
 * a changed value reaches code in another assembly only after that assembly is rebuilt. Since the
 * values are matched as text, their exact spelling and case matter more than their constant names.
 */
using System;
using System.IO;
using System.Text;

namespace Melnotro.Sch.DataModel.FileFormats
{
	/// <summary>
	/// Being static, the class has no instances, and it holds only const members of string, int or
	/// enum type. A const is resolved at compile time rather than read at run time, so nothing here
	/// can differ between runs or be changed by code.
	/// </summary>
	public static class FileFormatConsts
	{
		#region File Format Strings

		/// <summary>
		/// Each description puts a readable name before a wildcard pattern in parentheses. The
		/// ascii sheet entry and the ascii library entry below both use (*.asc), so that pattern
		/// alone does not tell a sheet from a library.
		/// </summary>
		public const string SchFormatStringAscii = "Advanced Schematic ascii(*.asc)";
		/// <summary>
		/// The v4.0 and v5.0 binary sheet descriptions share the *.sch pattern and differ only in
		/// the version wording. Telling the two apart takes the whole string, not just the
		/// extension.
		/// </summary>
		public const string SchFormatStringBinaryV40 = "Advanced Schematic binary v4.0 (*.sch)";
		public const string SchFormatStringBinaryV50 = "Advanced Schematic binary v5.0 (*.sch)";
		/// <summary>
		/// This description writes json in lowercase, while the matching sheet header below writes
		/// Json. They are separate literals with nothing linking their casing.
		/// </summary>
		public const string SchFormatStringJSON = "Advanced Schematic json(*.json)";

		/// <summary>
		/// The library descriptions follow the sheet ones. Ascii again uses *.asc, and both binary
		/// library versions share *.lib, separated only by the version wording.
		/// </summary>
		public const string SchFormatStringLibraryAscii = "Advanced Schematic ascii library(*.asc)";
		public const string SchFormatStringLibraryBinaryV40 = "Advanced Schematic binary library v4.0 (*.lib)";
		public const string SchFormatStringLibraryBinaryV50 = "Advanced Schematic binary library v5.0 (*.lib)";

		#endregion File Format Strings


		#region File Format Headers

		/// <summary>
		/// Header strings name a file's kind, encoding and version. The sheet group holds four: one
		/// older binary header, then ascii, binary and JSON headers at version 5.0.
		/// </summary>
		public const string SchSheetBinaryHeaderV40 = "Cylelor for Windows - Schematic Capture Binary File Version 1.2 - 2.0";
		/// <summary>
		/// The older and newer binary sheet headers are the same up to the word Version. Checking
		/// only a prefix ending there would accept both, so only the full text tells them apart.
		/// </summary>
		public const string SchSheetAsciiHeaderV50 = "Cylelor for Windows - Schematic Capture Ascii File Version 5.0";
		public const string SchSheetBinaryHeaderV50 = "Cylelor for Windows - Schematic Capture Binary File Version 5.0";
		/// <summary>
		/// The JSON sheet header starts with a different leading name from the ascii and binary
		/// headers above. A check built on the leading words of the other headers would not match
		/// it.
		/// </summary>
		public const string SchSheetJSONHeaderV50 = "Melnotro Designer - Schematic Capture Json File Version 5.0";

		/// <summary>
		/// The library group has five headers: ascii and binary at both versions, plus JSON at
		/// version 5.0. Within a version, the ascii and binary library headers differ only in the
		/// words Ascii and Binary.
		/// </summary>
		public const string SchLibraryAsciiHeaderV40 = "Cylelor for Windows - Schematic Library Editor Ascii File Version 1.2 - 2.0";
		public const string SchLibraryBinaryHeaderV40 = "Cylelor for Windows - Schematic Library Editor Binary File Version 1.2 - 2.0";
		public const string SchLibraryAsciiHeaderV50 = "Cylelor for Windows - Schematic Library Editor Ascii File Version 5.0";
		public const string SchLibraryBinaryHeaderV50 = "Cylelor for Windows - Schematic Library Editor Binary File Version 5.0";
		/// <summary>
		/// Like the JSON sheet header, this one writes Json in mixed case and uses the same leading
		/// name as that header.
		/// </summary>
		public const string SchLibraryJSONHeaderV50 = "Melnotro Designer - Schematic Library Editor Json File Version 5.0";


		/// <summary>
		/// The harness wiring diagram, harness layout drawing and harness library groups each have
		/// a binary, an ascii and a JSON header at version 1.0, nine in all. Unlike the sheet and
		/// library JSON headers, these write JSON in capitals, so a case-sensitive comparison will
		/// not accept Json here.
		/// </summary>
		public const string HarnessWiringDiagramBinaryHeaderV1 = "Melnotro Designer - Harness Wiring Diagram Binary File Version 1.0";
		public const string HarnessWiringDiagramAsciiHeaderV1 = "Melnotro Designer - Harness Wiring Diagram Ascii File Version 1.0";
		public const string HarnessWiringDiagramJSONHeaderV1 = "Melnotro Designer - Harness Wiring Diagram JSON File Version 1.0";

		/// <summary>
		/// The layout drawing headers differ from the wiring diagram ones only in the drawing-kind
		/// words; the encoding and version wording is the same.
		/// </summary>
		public const string HarnessLayoutDrawingBinaryHeaderV1 = "Melnotro Designer - Harness Layout Drawing Binary File Version 1.0";
		public const string HarnessLayoutDrawingAsciiHeaderV1 = "Melnotro Designer - Harness Layout Drawing Ascii File Version 1.0";
		public const string HarnessLayoutDrawingJSONHeaderV1 = "Melnotro Designer - Harness Layout Drawing JSON File Version 1.0";

		public const string HarnessLibraryBinaryHeaderV1 = "Melnotro Designer - Harness Library Binary File Version 1.0";
		public const string HarnessLibraryAsciiHeaderV1 = "Melnotro Designer - Harness Library Ascii File Version 1.0";
		public const string HarnessLibraryJSONHeaderV1 = "Melnotro Designer - Harness Library JSON File Version 1.0";

		/// <summary>
		/// The system design group has just this one header. It writes JSON in capitals, like the
		/// harness headers.
		/// </summary>
		public const string ElectronicsSystemDesignJSONHeaderV1 = "Melnotro Designer - Electronics System Design JSON File Version 1.0";

		#endregion File Format Headers

		#region Stream Names

		/// <summary>
		/// Used in SCH Binary and LIB Binary.
		/// Extra data that is not kept in standard storage, so we store this extra using this stream name.
		/// </summary>
		public const string StreamNameAdditional = "Additional";
		/// <summary>
		/// There are two reuse block stream names, one plain and one with a V2 suffix, and
		/// DataVersionReuseBlocksVersion at the end of the class is 2. The plain value is also the
		/// value of EmbeddedDataNameReuseBlocks, so the same text serves as a stream name and as an
		/// embedded data name.
		/// </summary>
		public const string StreamNameReuseBlocks = "ReuseBlocks";
		public const string StreamNameReuseBlocksV2 = "ReuseBlocksV2";
		/// <summary>
		/// Data is also the value of ParameterNameData. Stream names and parameter keys are
		/// separate groups that can share text, so the text alone does not show which group a name
		/// came from.
		/// </summary>
		public const string StreamNameData = "Data";
		/// <summary>
		/// FileHeader is a stream name. It is a different string from the parameter key HEADER and
		/// from the header lines at the top of the class.
		/// </summary>
		public const string StreamNameFileHeader = "FileHeader";
		/// <summary>
		/// LibAdditional and the Additional stream name above are separate strings, and neither is
		/// a prefix match for the other without the Lib part.
		/// </summary>
		public const string StreamNameLibAdditional = "LibAdditional";

		/// <summary>
		/// Used in AD18 LIB Binary, PIN pin frac kept separate from pin data to avoid
		/// changing the number of bits in pin level again.
		/// </summary>
		public const string StreamNamePinFrac = "PinFrac";


		/// <summary>
		/// Used in AD18 LIB Binary, PIN description kept separate from pin data to avoid
		/// changing the number of bits in pin level again.
		/// </summary>
		public const string StreamNamePinDesc = "PinDesc";

		/// <summary>
		/// Used in AD18 LIB Binary, Stores misc PIN properties data, separate from pin data to avoid
		/// changing the number of bits in pin level again.
		/// </summary>
		public const string StreamNamePinMiscData = "PinMiscData";

		/// <summary>
		/// Used in AD18 LIB Binary, Stores text PIN properties data, separate from pin data to avoid.
		/// changing the number of bits in pin level again
		/// </summary>
		public const string StreamNamePinTextData = "PinTextData";

		/// <summary>
		/// Used in AD18 LIB Binary, Stores wide '+' PIN properties data.
		/// </summary>
		public const string StreamNamePinWideText = "PinWideText";


		/// <summary>
		/// Used in AD18 LIB Binary, PIN SymbolLineWidth.
		/// </summary>
		public const string StreamNamePinSymbolLineWidth = "PinSymbolLineWidth";

		/// <summary>
		/// Used in AD18 LIB Binary, PIN PackageLength.
		/// </summary>
		public const string StreamNamePinPackageLength = "PinPackageLength";

		/// <summary>
		/// Used in AD18 LIB Binary, PIN PropagationDelay.
		/// </summary>
		public const string StreamNamePinPropagationDelay = "PinPropagationDelay";

		/// <summary>
		/// Used in AD17 LIB Binary, PIN Pin functions data, separate from pin data to avoid
		/// changing the number of bits in pin level.
		/// </summary>
		public const string StreamNamePinFunctionData = "PinFunctionData";

		/// <summary>
		/// Used in AD17 LIB Binary, store PIN VerticalMargins data, separate from pin data to avoid
		/// changing the number of bits in pin level again
		/// </summary>
		public const string StreamNamePinVerticalMarginData = "PinVerticalMarginData";

		/// <summary>
		/// Redirection and Storage carry no usage note, and their values match their constant names
		/// letter for letter.
		/// </summary>
		public const string StreamNameRedirection = "Redirection";

		/// <summary>
		/// Used in SCH Binary.
		/// </summary>
		public const string StreamNameSectionKeys = "SectionKeys";
		/// <summary>
		/// The SectionKeys stream name ends in s, while the parameter key SectionKey further down
		/// does not, so they never compare equal.
		/// </summary>
		public const string StreamNameStorage = "Storage";

		/// <summary>
		/// Used in SCH Binary.
		/// </summary>
		public const string StreamNameFiles = "Files";

		//Used in Hnx Binary
		public const string StreamNameHarnessConnectionPointConnector = "HarnessConnectionPointConnector";

		//Used in Hnx Binary
		public const string StreamNameHarnessComponentCrimps = "HarnessComponentCrimps";

		//Used in Hnx Binary
		public const string StreamNameHarnessAssociatedParts = "HarnessAssociatedParts";

		/// <summary>
		/// Used in Schematic Document files (can be empty), System Design and Harness binary files.
		/// Extra data about object definitions stored.
		/// </summary>
		public const string StreamNameObjectDefinitions = "ObjectDefinitions";

		/// <summary>
		/// Used in schematics, harness and system design binary files.
		/// Extra data about Database Reuse Block Infos.
		/// </summary>
		public const string StreamNameReuseBlockInfos = "ReuseBlockInfos";

		#endregion Stream Names

		#region Parameter Names

		/// <summary>
		/// From here on the values are parameter keys. Each value is the exact key text, which
		/// often but not always matches the constant name; where the two differ, only the value
		/// takes part in any comparison.
		/// </summary>
		public const string ParameterNameAddress1 = "Address1";
		public const string ParameterNameAddress2 = "Address2";
		public const string ParameterNameAddress3 = "Address3";
		public const string ParameterNameAddress4 = "Address4";
		/// <summary>
		/// Alias, AliasCount and AliasList are three distinct keys. Alias is a prefix of the other
		/// two, so only comparison of the whole string keeps them apart.
		/// </summary>
		public const string ParameterNameAlias = "Alias";
		public const string ParameterNameAliasCount = "AliasCount";
		public const string ParameterNameAliasList = "AliasList";
		public const string ParameterNameAlignment = "Alignment";
		public const string ParameterNameAllPinCount = "AllPinCount";
		/// <summary>
		/// AlwaysShowCD keeps the capital letters CD at the end exactly as written.
		/// </summary>
		public const string ParameterNameAlwaysShowCD = "AlwaysShowCD";
		public const string ParameterNameAreaColor = "AreaColor";
		public const string ParameterNameAssignedInterface = "AssignedInterface";
		public const string ParameterNameAssignedInterfaceSignal = "AssignedInterfaceSignal";
		/// <summary>
		/// BorderColor sits before ArrowKind here, so the list is not strictly alphabetical and its
		/// order cannot be used to find a key.
		/// </summary>
		public const string ParameterNameBorderColor = "BorderColor";
		public const string ParameterNameArrowKind = "ArrowKind";
		public const string ParameterNameAuthor = "Author";
		public const string ParameterNameAutoSize = "AutoSize";
		/// <summary>
		/// The value BINARY is in capitals, unlike its constant name. HEADER, RECORD, RECORDEX and
		/// EXTRALOCATIONCOUNT further down are the same. An ordinal comparison treats Binary and
		/// BINARY as different keys.
		/// </summary>
		public const string ParameterNameBinary = "BINARY";
		public const string ParameterNameBlankLine = "BlankLine";
		public const string ParameterNameBold = "Bold";
		public const string ParameterNameBorderOn = "BorderOn";
		public const string ParameterNameBorderWidth = "BorderWidth";
		public const string ParameterNameCacheCount = "CacheCount";
		public const string ParameterNameClipToRect = "ClipToRect";
		public const string ParameterNameCode = "Code";
		public const string ParameterNameCollapsed = "Collapsed";
		public const string ParameterNameColor = "Color";
		/// <summary>
		/// SecondaryColor and TertiaryColor extend the plain Color key. Their colour-name
		/// counterparts near the end of the class add Name, and the counterpart of plain Color is
		/// PrimaryColorName.
		/// </summary>
		public const string ParameterNameSecondaryColor = "SecondaryColor";
		public const string ParameterNameTertiaryColor = "TertiaryColor";
		public const string ParameterNameColumn = "Column";
		public const string ParameterNameComment = "Comment";
		/// <summary>
		/// Comp, CompCount and CompDescr sit beside the longer Component, ComponentCount and
		/// ComponentDescription. Short and long forms are distinct strings, so code that accepts
		/// both spellings has to test each one.
		/// </summary>
		public const string ParameterNameComp = "Comp";
		public const string ParameterNameCompCount = "CompCount";
		public const string ParameterNameCompDescr = "CompDescr";
		public const string ParameterNameComponent = "Component";
		public const string ParameterNameComponentCount = "ComponentCount";
		public const string ParameterNameComponentDescription = "ComponentDescription";
		public const string ParameterNameComponentKind = "ComponentKind";
		/// <summary>
		/// ComponentKind has two more keys with Version2 and Version3 suffixes. These are separate
		/// literals, not a number added to the base key at run time.
		/// </summary>
		public const string ParameterNameComponentKindVersion2 = "ComponentKindVersion2";
		public const string ParameterNameComponentKindVersion3 = "ComponentKindVersion3";
		public const string ParameterNameConnectionPairsToSuppress = "ConnectionPairsToSuppress";
		/// <summary>
		/// Corner.X and Corner.Y contain a dot as part of the key, as do Location.X, Location.Y and
		/// the default designator position keys. Splitting keys on dots would break these apart.
		/// </summary>
		public const string ParameterNameCornerX = "Corner.X";
		/// <summary>
		/// CornerXRadius and CornerYRadius have no dot, unlike Corner.X and Corner.Y around them,
		/// so the two families do not share a prefix.
		/// </summary>
		public const string ParameterNameCornerXRadius = "CornerXRadius";
		public const string ParameterNameCornerY = "Corner.Y";
		public const string ParameterNameCornerYRadius = "CornerYRadius";
		public const string ParameterNameCurrentPartId = "CurrentPartId";
		public const string ParameterNameCustomMarginWidth = "CustomMarginWidth";
		public const string ParameterNameCustomX = "CustomX";
		/// <summary>
		/// CustomX is a prefix of CustomXZones, and CustomY is a prefix of CustomYZones, so prefix
		/// matching would join each pair.
		/// </summary>
		public const string ParameterNameCustomXZones = "CustomXZones";
		public const string ParameterNameCustomY = "CustomY";
		public const string ParameterNameCustomYZones = "CustomYZones";
		public const string ParameterNameData = "Data";
		public const string ParameterNameDatabaseDatalinksLocked = "DatabaseDatalinksLocked";
		public const string ParameterNameDatabaseModel = "DatabaseModel";
		public const string ParameterNameDatabaseTableName = "DatabaseTableName";
		public const string ParameterNameDatafileCount = "DatafileCount";
		public const string ParameterNameDatalinksLocked = "DatalinksLocked";
		public const string ParameterNameDefaultValue = "DefaultValue";
		/// <summary>
		/// DefValue and DefaultValue are two keys, as are Desc and Description, and Desig and
		/// Designator, just below. The code here gives no rule for choosing between a short and a
		/// long form.
		/// </summary>
		public const string ParameterNameDefValue = "DefValue";
		public const string ParameterNameDesc = "Desc";
		public const string ParameterNameDescription = "Description";
		public const string ParameterNameDesig = "Desig";
		public const string ParameterNameDesignator = "Designator";
		/// <summary>
		/// The designator custom-style keys join their words with underscores. The Name_ keys
		/// further down follow the same form.
		/// </summary>
		public const string ParameterNameDesignatorCustomColor = "Designator_CustomColor";
		public const string ParameterNameDesignatorCustomFontID = "Designator_CustomFontID";
		/// <summary>
		/// The horizontal margin constant maps to Designator_CustomPosition_Margin, with no
		/// Horizontal in the key, while the vertical one keeps VerticalMargin. The Name_ pair below
		/// follows the same split.
		/// </summary>
		public const string ParameterNameDesignatorCustomPositionHorizontalMargin = "Designator_CustomPosition_Margin";
		public const string ParameterNameDesignatorCustomPositionVerticalMargin = "Designator_CustomPosition_VerticalMargin";
		public const string ParameterNameDesignatorLocked = "DesignatorLocked";
		public const string ParameterNameDesignItemId = "DesignItemId";
		public const string ParameterNameDesImp = "DesImp";
		public const string ParameterNameDesImpCount = "DesImpCount";
		public const string ParameterNameDesIntf = "DesIntf";
		public const string ParameterNameDisplayFieldNames = "DisplayFieldNames";
		public const string ParameterNameDisplayMode = "DisplayMode";
		public const string ParameterNameDisplayModeCount = "DisplayModeCount";
		public const string ParameterNameCustomDisplayModeName = "CustomDisplayModeName";
		/// <summary>
		/// Display_Unit has an underscore that its constant name does not.
		/// </summary>
		public const string ParameterNameDisplayUnit = "Display_Unit";
		public const string ParameterNameDistanceFromTop = "DistanceFromTop";
		public const string ParameterNameDocFileNameMapped = "DocFileNameMapped";
		public const string ParameterNameDocFileNameOriginal = "DocFileNameOriginal";
		public const string ParameterNameDocNum = "DocNum";
		/// <summary>
		/// DocsFileNamesMappingsCount goes with DocFileNameMapped and DocFileNameOriginal above it,
		/// giving one count key and two keys per mapping entry. The count key begins with Docs
		/// while the entry keys begin with Doc.
		/// </summary>
		public const string ParameterNameDocsFileNamesMappingsCount = "DocsFileNamesMappingsCount";
		public const string ParameterNameDocumentBorderStyle = "DocumentBorderStyle";
		public const string ParameterNameElectrical = "Electrical";
		public const string ParameterNameEmbedImage = "EmbedImage";
		/// <summary>
		/// End is a prefix of EndAngle, EndComponent and the other End keys that follow. Matching
		/// by prefix instead of whole text would mix them up.
		/// </summary>
		public const string ParameterNameEnd = "End";
		public const string ParameterNameEndAngle = "EndAngle";
		public const string ParameterNameEndComponent = "EndComponent";
		public const string ParameterNameEndFont = "EndFont";
		public const string ParameterNameEndFuture = "EndFuture";
		public const string ParameterNameEndInstruction = "EndInstruction";
		public const string ParameterNameEndLibrary = "EndLibrary";
		public const string ParameterNameEndLineShape = "EndLineShape";
		public const string ParameterNameEndSheet = "EndSheet";
		public const string ParameterNameErrorKindSetToSuppress = "ErrorKindSetToSuppress";
		/// <summary>
		/// EX and EY are two-letter keys. EX is also a prefix of EXTRALOCATIONCOUNT on the next
		/// line, so only whole-string comparison keeps them apart.
		/// </summary>
		public const string ParameterNameEX = "EX";
		/// <summary>
		/// This key is written in capitals, although its constant name is mixed case and
		/// LocationCount further down is not.
		/// </summary>
		public const string ParameterNameExtraLocationCount = "EXTRALOCATIONCOUNT";
		public const string ParameterNameEY = "EY";
		public const string ParameterNameFileName = "FileName";
		public const string ParameterNameFileNameRTF = "FileNameRTF";
		public const string ParameterNameFilePosition = "FilePosition";
		public const string ParameterNameFolderGUID = "FolderGUID";
		public const string ParameterNameFontID = "FontID";
		public const string ParameterNameFontIdCount = "FontIdCount";
		public const string ParameterNameFontName = "FontName";
		public const string ParameterNameFontTable = "FontTable";
		public const string ParameterNameFootprint = "Footprint";
		public const string ParameterNameFormalType = "FormalType";
		public const string ParameterNameFuture = "Future";
		public const string ParameterNameGeneralField = "GeneralField";
		/// <summary>
		/// The value ends in GUID in capitals, while the constant name ends in Guid.
		/// </summary>
		public const string ParameterNameGenericComponentTemplateGuid = "GenericComponentTemplateGUID";
		public const string ParameterNameGraphicallyLocked = "GraphicallyLocked";
		public const string ParameterNameHarnessConnectorSide = "HarnessConnectorSide";
		public const string ParameterNameHarnessType = "HarnessType";
		public const string ParameterNameHasOnlyCurrentPartInfo = "HasOnlyCurrentPartInfo";
		/// <summary>
		/// HEADER in capitals is the parameter key. It differs from the FileHeader stream name and
		/// from the header lines at the top of the class.
		/// </summary>
		public const string ParameterNameHeader = "HEADER";
		public const string ParameterNameHeight = "Height";
		public const string ParameterNameHotSpotGridOn = "HotSpotGridOn";
		public const string ParameterNameHotSpotGridSize = "HotSpotGridSize";
		public const string ParameterNameIgnoreOnLoad = "IgnoreOnLoad";
		public const string ParameterNameIndexInSheet = "IndexInSheet";
		public const string ParameterNameInstanceLabel = "InstanceLabel";
		public const string ParameterNameInstanceName = "InstanceName";
		public const string ParameterNameIntegratedModel = "IntegratedModel";
		public const string ParameterNameIOType = "IOType";
		public const string ParameterNameIsActive = "IsActive";
		public const string ParameterNameIsBOC = "IsBOC";
		public const string ParameterNameIsCrossSheetConnector = "IsCrossSheetConnector";
		public const string ParameterNameIsCurrent = "IsCurrent";
		public const string ParameterNameIsHidden = "IsHidden";
		public const string ParameterNameIsLengthSetManually = "IsLengthSetManually";
		/// <summary>
		/// ShowBreakSymbol sits among the Is keys but has no Is prefix, so a group of keys cannot
		/// be found by position.
		/// </summary>
		public const string ParameterNameShowBreakSymbol = "ShowBreakSymbol";
		public const string ParameterNameIsMirrored = "IsMirrored";
		public const string ParameterNameIsNotAccesible = "IsNotAccesible";
		public const string ParameterNameIsSolid = "IsSolid";
		public const string ParameterNameItalic = "Italic";
		/// <summary>
		/// ItemGUID and ItemRevisionGUID sit beside RevisionGUID, ModelItemGUID, ModelRevisionGUID
		/// and the other GUID keys. Each is its own key, and these all write GUID in capitals.
		/// </summary>
		public const string ParameterNameItemGUID = "ItemGUID";
		public const string ParameterNameItemRevisionGUID = "ItemRevisionGUID";
		public const string ParameterNameJunction = "Junction";
		public const string ParameterNameJustification = "Justification";
		public const string ParameterNameKeepAspect = "KeepAspect";
		public const string ParameterNameKeyComponentUniqueId = "KeyComponentUniqueId";
		public const string ParameterNameKeyCount = "KeyCount";
		public const string ParameterNameLayer = "Layer";
		public const string ParameterNameLength = "Length";
		/// <summary>
		/// Length is a prefix of LengthLong, LengthOffset and LengthType. DrawnLength and
		/// UserLength contain Length but do not begin with it.
		/// </summary>
		public const string ParameterNameLengthLong = "LengthLong";
		public const string ParameterNameLengthOffset = "LengthOffset";
		public const string ParameterNameLengthType = "LengthType";
		public const string ParameterNameDrawnLength = "DrawnLength";
		public const string ParameterNameLibrary = "Library";
		public const string ParameterNameLibraryField = "LibraryField";
		public const string ParameterNameLibraryPath = "LibraryPath";
		public const string ParameterNameLibRef = "LibRef";
		/// <summary>
		/// LibRef and LibReference are separate keys. LibRef is a prefix of LibReference, so only
		/// full comparison separates them.
		/// </summary>
		public const string ParameterNameLibReference = "LibReference";
		public const string ParameterNameLifeCycleDefinitionGUID = "LifeCycleDefinitionGUID";
		public const string ParameterNameLineShapeSize = "LineShapeSize";
		public const string ParameterNameLineStyle = "LineStyle";
		public const string ParameterNameLineStyleExt = "LineStyleExt";
		public const string ParameterNameLineWidth = "LineWidth";
		public const string ParameterNameLocationCount = "LocationCount";
		/// <summary>
		/// Location.X and Location.Y carry the dot inside the key, like Corner.X above.
		/// </summary>
		public const string ParameterNameLocationX = "Location.X";
		public const string ParameterNameLocationY = "Location.Y";
		public const string ParameterNameLocked = "Locked";
		public const string ParameterNameMinorVersion = "MinorVersion";
		public const string ParameterNameMirror = "Mirror";
		public const string ParameterNameModelDatafile = "ModelDatafile";
		public const string ParameterNameModelDatafileEntity = "ModelDatafileEntity";
		public const string ParameterNameModelDatafileKind = "ModelDatafileKind";
		public const string ParameterNameModelItemGUID = "ModelItemGUID";
		public const string ParameterNameModelLocation = "ModelLocation";
		public const string ParameterNameModelName = "ModelName";
		public const string ParameterNameModelRevisionGUID = "ModelRevisionGUID";
		public const string ParameterNameModelType = "ModelType";
		public const string ParameterNameModelVaultGUID = "ModelVaultGUID";
		public const string ParameterNameName = "Name";
		public const string ParameterNameNameColor = "NameColor";
		public const string ParameterNameNameCustomColor = "Name_CustomColor";
		public const string ParameterNameNameCustomFontID = "Name_CustomFontID";
		public const string ParameterNameNameCustomPositionHorizontalMargin = "Name_CustomPosition_Margin";
		public const string ParameterNameNameCustomPositionVerticalMargin = "Name_CustomPosition_VerticalMargin";
		public const string ParameterNameNetTopology = "NetTopology";
		public const string ParameterNameNotAllowDatabaseSynchronize = "NotAllowDatabaseSynchronize";
		public const string ParameterNameNotAllowLibrarySynchronize = "NotAllowLibrarySynchronize";
		public const string ParameterNameNotAutoPosition = "NotAutoPosition";
		public const string ParameterNameNotUseDBTableName = "NotUseDBTableName";
		public const string ParameterNameNotUseLibraryName = "NotUseLibraryName";
		public const string ParameterNameObjectId = "ObjectId";
		/// <summary>
		/// DratatiaXSize and DratatiaYSize are separate keys from XSize and YSize near the end of
		/// the list, even though those end the same way.
		/// </summary>
		public const string ParameterNameDratatiaXSize = "DratatiaXSize";
		public const string ParameterNameDratatiaYSize = "DratatiaYSize";
		/// <summary>
		/// Organisation and Organization differ by one letter and are two different keys.
		/// OrganizationName, on the line after next, is a third.
		/// </summary>
		public const string ParameterNameOrganisation = "Organisation";
		public const string ParameterNameOrganization = "Organization";
		public const string ParameterNameOrganizationName = "OrganizationName";
		public const string ParameterNameOrientation = "Orientation";
		/// <summary>
		/// OverideColors is written with one r in both the constant name and the value, while
		/// OverrideNotAutoPosition on the next line has two. The two keys are spelled
		/// independently.
		/// </summary>
		public const string ParameterNameOverideColors = "OverideColors";
		public const string ParameterNameOverrideNotAutoPosition = "OverrideNotAutoPosition";
		public const string ParameterNameOwnerIndex = "OwnerIndex";
		public const string ParameterNameOwnerIndexAdditionalList = "OwnerIndexAdditionalList";
		public const string ParameterNameOwnerPartDisplayMode = "OwnerPartDisplayMode";
		public const string ParameterNameOwnerPartId = "OwnerPartId";
		/// <summary>
		/// PairSwapID ends in capital ID, while SwapIdPair further down ends in Pair. Both exist as
		/// separate keys.
		/// </summary>
		public const string ParameterNamePairSwapID = "PairSwapID";
		public const string ParameterNameParamType = "ParamType";
		public const string ParameterNamePart = "Part";
		public const string ParameterNamePartCount = "PartCount";
		public const string ParameterNamePartDescription = "PartDescription";
		public const string ParameterNamePartFieldName = "PartFieldName";
		public const string ParameterNamePartId = "PartId";
		public const string ParameterNamePartIDLocked = "PartIDLocked";
		public const string ParameterNamePartTypeCount = "PartTypeCount";
		public const string ParameterNamePartTypes = "PartTypes";
		public const string ParameterNamePinColor = "PinColor";
		public const string ParameterNamePinConglomerate = "PinConglomerate";
		/// <summary>
		/// These two position keys use the underscore form of the Designator_ and Name_ keys,
		/// followed by PositionConglomerate.
		/// </summary>
		public const string ParameterNamePinDesignatorPositionConglomerate = "PinDesignator_PositionConglomerate";
		public const string ParameterNamePinLength = "PinLength";
		public const string ParameterNamePinNamePositionConglomerate = "PinName_PositionConglomerate";
		/// <summary>
		/// PinPackageLength and PinPropagationDelay are also the values of the pin stream name
		/// constants with the same suffixes. The same text therefore works as both a parameter key
		/// and a stream name.
		/// </summary>
		public const string ParameterNamePinPackageLength = "PinPackageLength";
		public const string ParameterNamePinPropagationDelay = "PinPropagationDelay";
		public const string ParameterNamePinsMoveable = "PinsMoveable";
		public const string ParameterNamePrimaryConnectionPosition = "PrimaryConnectionPosition";
		public const string ParameterNameProcess = "Process";
		public const string ParameterNamePropsRevisionGUID = "PropsRevisionGUID";
		public const string ParameterNamePropsVaultGUID = "PropsVaultGUID";
		public const string ParameterNameRadius = "Radius";
		public const string ParameterNameReadOnlyState = "ReadOnlyState";
		/// <summary>
		/// RECORD and RECORDEX are in capitals, and RECORD is a prefix of RECORDEX.
		/// </summary>
		public const string ParameterNameRecord = "RECORD";
		public const string ParameterNameRecordEx = "RECORDEX";
		public const string ParameterNameReferenceZonesOn = "ReferenceZonesOn";
		public const string ParameterNameReferenceZoneStyle = "ReferenceZoneStyle";
		public const string ParameterNameReleaseItemGUID = "ReleaseItemGUID";
		public const string ParameterNameReleaseVaultGUID = "ReleaseVaultGUID";
		/// <summary>
		/// Reserved1, Reserved2 and Reserved3 are three separate numbered keys, not one indexed
		/// key.
		/// </summary>
		public const string ParameterNameReserved1 = "Reserved1";
		public const string ParameterNameReserved2 = "Reserved2";
		public const string ParameterNameReserved3 = "Reserved3";
		public const string ParameterNameRevision = "Revision";
		public const string ParameterNameRevisionGUID = "RevisionGUID";
		public const string ParameterNameRevisionName = "RevisionName";
		public const string ParameterNameRevisionNamingSchemeGUID = "RevisionNamingSchemeGUID";
		public const string ParameterNameRotation = "Rotation";
		public const string ParameterNameRoutingPriority = "RoutingPriority";
		public const string ParameterNameRoutingTrackWidth = "RoutingTrackWidth";
		public const string ParameterNameRoutingViaWidth = "RoutingViaWidth";
		public const string ParameterNameRTFStream = "RTFStream";
		public const string ParameterNameScaleFactor = "ScaleFactor";
		public const string ParameterNameSecondaryRadius = "SecondaryRadius";
		/// <summary>
		/// SectionName and SectionKey are parameter keys. The SectionKeys stream name above has a
		/// trailing s.
		/// </summary>
		public const string ParameterNameSectionName = "SectionName";
		public const string ParameterNameSectionKey = "SectionKey";
		public const string ParameterNameSelection = "Selection";
		public const string ParameterNameSelectionMemory = "SelectionMemory";
		public const string ParameterNameSheet = "Sheet";
		public const string ParameterNameSheetCount = "SheetCount";
		public const string ParameterNameSheetNum = "SheetNum";
		public const string ParameterNameSheetNumberSpaceSize = "SheetNumberSpaceSize";
		public const string ParameterNameSheetPartFileName = "SheetPartFileName";
		public const string ParameterNameSheetStyle = "SheetStyle";
		public const string ParameterNameShowBorder = "ShowBorder";
		public const string ParameterNameShowDesignator = "ShowDesignator";
		public const string ParameterNameShowHiddenFields = "ShowHiddenFields";
		public const string ParameterNameShowHiddenPins = "ShowHiddenPins";
		public const string ParameterNameShowName = "ShowName";
		public const string ParameterNameShowNetName = "ShowNetName";
		public const string ParameterNameShowTemplateGraphics = "ShowTemplateGraphics";
		public const string ParameterNameSide = "Side";
		public const string ParameterNameSize = "Size";
		public const string ParameterNameSnapGridOn = "SnapGridOn";
		public const string ParameterNameSnapGridSize = "SnapGridSize";
		public const string ParameterNameSourceLibraryName = "SourceLibraryName";
		public const string ParameterNameStartAngle = "StartAngle";
		public const string ParameterNameStartLineShape = "StartLineShape";
		public const string ParameterNameStrikeOut = "StrikeOut";
		public const string ParameterNameStyle = "Style";
		public const string ParameterNameSuppressAll = "SuppressAll";
		/// <summary>
		/// The four swap keys vary in case at the end: SwapId, SwapIdPair and SwapIdPin write Id,
		/// while SwapIDPart writes ID in its value even though its constant name uses Id.
		/// </summary>
		public const string ParameterNameSwapId = "SwapId";
		public const string ParameterNameSwapIdPair = "SwapIdPair";
		public const string ParameterNameSwapIdPart = "SwapIDPart";
		public const string ParameterNameSwapIdPin = "SwapIdPin";
		public const string ParameterNameSymbol = "Symbol";
		/// <summary>
		/// The SymBol_ keys keep a capital B and an underscore, while Symbol, SymbolType and the
		/// Symbol GUID keys do not. This is also why ParameterNameSymbolLineWidth maps to
		/// SymBol_LineWidth, which differs from the PinSymbolLineWidth stream name.
		/// </summary>
		public const string ParameterNameSymbolInner = "SymBol_Inner";
		public const string ParameterNameSymbolInnerEdge = "SymBol_InnerEdge";
		public const string ParameterNameSymbolItemGUID = "SymbolItemGUID";
		public const string ParameterNameSymbolLineWidth = "SymBol_LineWidth";
		public const string ParameterNameSymbolOuter = "SymBol_Outer";
		public const string ParameterNameSymbolOuterEdge = "SymBol_OuterEdge";
		public const string ParameterNameSymbolRevisionGUID = "SymbolRevisionGUID";
		public const string ParameterNameSymbolType = "SymbolType";
		public const string ParameterNameSymbolVaultGUID = "SymbolVaultGUID";
		public const string ParameterNameSystemFont = "SystemFont";
		public const string ParameterNameTableSize = "TableSize";
		public const string ParameterNameTargetFileName = "TargetFileName";
		public const string ParameterNameTemplateFileName = "TemplateFileName";
		public const string ParameterNameTemplateItemGUID = "TemplateItemGUID";
		public const string ParameterNameTemplateRevisionGUID = "TemplateRevisionGUID";
		/// <summary>
		/// TemplateRevisionHRID and TemplateVaultHRID end in HRID, while the template keys around
		/// them end in GUID; each is its own key.
		/// </summary>
		public const string ParameterNameTemplateRevisionHRID = "TemplateRevisionHRID";
		public const string ParameterNameTemplateVaultGUID = "TemplateVaultGUID";
		public const string ParameterNameTemplateVaultHRID = "TemplateVaultHRID";
		public const string ParameterNameText = "Text";
		public const string ParameterNameTextColor = "TextColor";
		public const string ParameterNameTextField = "TextField";
		public const string ParameterNameTextFontID = "TextFontID";
		public const string ParameterNameTextHorzAnchor = "TextHorzAnchor";
		public const string ParameterNameTextMargin = "TextMargin";
		public const string ParameterNameTextStyle = "TextStyle";
		public const string ParameterNameTextVertAnchor = "TextVertAnchor";
		public const string ParameterNameTitle = "Title";
		public const string ParameterNameTitleBlockOn = "TitleBlockOn";
		public const string ParameterNameTransparent = "Transparent";
		public const string ParameterNameUnderline = "Underline";
		public const string ParameterNameUnderlineColor = "UnderlineColor";
		/// <summary>
		/// UnionIndex and OwnerIndex are different keys, and neither is a prefix of the other.
		/// </summary>
		public const string ParameterNameUnionIndex = "UnionIndex";
		/// <summary>
		/// UniqueID ends in capital ID, while many harness keys below end in Id. UniqueID is also a
		/// prefix of UniqueIDInReuseBlock.
		/// </summary>
		public const string ParameterNameUniqueID = "UniqueID";
		public const string ParameterNameUniqueIDInReuseBlock = "UniqueIDInReuseBlock";
		public const string ParameterNameURL = "URL";
		public const string ParameterNameUseComponentLibrary = "UseComponentLibrary";
		public const string ParameterNameUseCustomSheet = "UseCustomSheet";
		public const string ParameterNameUseMBCS = "UseMBCS";
		public const string ParameterNameUserLength = "UserLength";
		public const string ParameterNameVaultGUID = "VaultGUID";
		/// <summary>
		/// Version here is a record key. It is separate from MinorVersion above, from the version
		/// wording in the headers, and from the integer data versions at the end of the class.
		/// </summary>
		public const string ParameterNameVersion = "Version";
		public const string ParameterNameVisibleGridOn = "VisibleGridOn";
		public const string ParameterNameVisibleGridSize = "VisibleGridSize";
		public const string ParameterNameWeight = "Weight";
		public const string ParameterNameWidth = "Width";
		public const string ParameterNameWordWrap = "WordWrap";
		public const string ParameterNameWorkspaceOrientation = "WorkspaceOrientation";
		/// <summary>
		/// X and Y are single-letter keys. They are distinct from XSize, YSize, Location.X and the
		/// other keys that contain them.
		/// </summary>
		public const string ParameterNameX = "X";
		public const string ParameterNameXSize = "XSize";
		public const string ParameterNameY = "Y";
		public const string ParameterNameYSize = "YSize";

		#region ParameterNames where the constants is defined in Data

		/// <summary>
		/// These two drop the Name part of the usual ParameterName constant prefix. The prefix only
		/// changes how code refers to a constant, not its value.
		/// </summary>
		public const string ParameterDefaultCrossRefHidden = "DefaultCrossRefHidden";		
		public const string ParameterFileVersionInfo = "FileVersionInfo";

		#region Pin functions and harness connections
		/// <summary>
		/// The pin function constants here have no ParameterName prefix, apart from PinSymbolicName
		/// and ShowPinSymbolicNameAsFunction at the end of the group.
		/// </summary>
		public const string HidePinNameAsFunction = "HidePinNameAsFunction";
		public const string PinSelectedFunction = "PinSelectedFunction";
		/// <summary>
		/// PinSelectedFunctionsCount and PinDefinedFunctionsCount each sit next to a singular key,
		/// PinSelectedFunction and PinDefinedFunction, giving a count key and an entry key for each
		/// list.
		/// </summary>
		public const string PinSelectedFunctionsCount = "PinSelectedFunctionsCount";
		/// <summary>
		/// The pin vertical margin keys have no underscores, unlike the Designator_ and Name_
		/// vertical margin keys above.
		/// </summary>
		public const string PinDesignatorVerticalMargin = "PinDesignatorVerticalMargin";
		public const string PinNameVerticalMargin = "PinNameVerticalMargin";
		public const string PinDefinedFunction = "PinDefinedFunction";
		public const string PinDefinedFunctionsCount = "PinDefinedFunctionsCount";
		public const string ParameterNamePinSymbolicName = "PinSymbolicName";
		public const string ParameterNameShowPinSymbolicNameAsFunction = "ShowPinSymbolicNameAsFunction";

		/// <summary>
		/// The four harness logical signal keys are numbered 1 and 2, and each number is split into
		/// Comp and Pin. Connection1 and Connection2 are the same text apart from the digit.
		/// </summary>
		public const string HarnessLogicalSignalConnection1Comp = "HarnessLogicalSignalConnection1Comp";
		public const string HarnessLogicalSignalConnection2Comp = "HarnessLogicalSignalConnection2Comp";
		public const string HarnessLogicalSignalConnection1Pin = "HarnessLogicalSignalConnection1Pin";
		public const string HarnessLogicalSignalConnection2Pin = "HarnessLogicalSignalConnection2Pin";

		/// <summary>
		/// The constant name starts with Harness, but the value SystemDesignUniqueId does not.
		/// </summary>
		public const string HarnessSystemDesignUniqueId = "SystemDesignUniqueId";
		#endregion


		#endregion ParameterNames where the constants is defined in Data

		#region Sheet
		public const string ParameterNamePortNameIsHidden = "PortNameIsHidden";
		/// <summary>
		/// The block, schematic snippet and PCB snippet groups each have VaultGUID, ItemGUID and
		/// ItemRevisionGUID keys, nine in all, plus the block server name on this line.
		/// </summary>
		public const string ParameterNameBlockServerName = "BlockServerName";
		public const string ParameterNameBlockVaultGUID = "BlockVaultGUID";
		public const string ParameterNameBlockItemGUID = "BlockItemGUID";
		public const string ParameterNameBlockItemRevisionGUID = "BlockItemRevisionGUID";
		public const string ParameterNameSchSnippetVaultGUID = "SchSnippetVaultGUID";
		public const string ParameterNameSchSnippetItemGUID = "SchSnippetItemGUID";
		public const string ParameterNameSchSnippetItemRevisionGUID = "SchSnippetItemRevisionGUID";
		public const string ParameterNamePcbSnippetVaultGUID = "PcbSnippetVaultGUID";
		public const string ParameterNamePcbSnippetItemGUID = "PcbSnippetItemGUID";
		public const string ParameterNamePcbSnippetItemRevisionGUID = "PcbSnippetItemRevisionGUID";
		public const string ParameterNameIsSchematicBlockObject = "IsSchematicBlockObject";
		/// <summary>
		/// ReuseBlockId names one id, while ReuseBlockObjectsIds is plural. Neither is a prefix of
		/// the other, because Objects comes before Ids.
		/// </summary>
		public const string ParameterNameReuseBlockId = "ReuseBlockId";
		public const string ParameterNameReuseBlockObjectsIds = "ReuseBlockObjectsIds";
		public const string ParameterNameIsDissolved = "IsDissolved";
		/// <summary>
		/// ParametersCount, ParameterName and ParameterValue give a count key and two keys per
		/// entry. This is the same shape as the document and power object name mappings.
		/// </summary>
		public const string ParameterNameParametersCount = "ParametersCount";
		public const string ParameterNameParameterName = "ParameterName";
		public const string ParameterNameParameterValue = "ParameterValue";
		/// <summary>
		/// PhysicalStartDistance, PhysicalEndDistance and PhysicalLength share the Physical prefix
		/// and differ only after it.
		/// </summary>
		public const string ParameterNamePhysicalStartDistance = "PhysicalStartDistance";		
		public const string ParameterNamePhysicalEndDistance = "PhysicalEndDistance";
		public const string ParameterNamePhysicalLength = "PhysicalLength";
		/// <summary>
		/// The power object mapping follows the document file name mapping above: a count key, then
		/// an original key and a mapped key for each entry.
		/// </summary>
		public const string ParameterNamePowerObjectsNameMappingsCount = "PowerObjectsNameMappingsCount";
		public const string ParameterNamePowerObjectsNameOriginal = "PowerObjectsNameOriginal";
		public const string ParameterNamePowerObjectsNameMapped = "PowerObjectsNameMapped";
		/// <summary>
		/// The constant names spell out ReuseBlockServer, while the values shorten it to RB.
		/// </summary>
		public const string ParameterNameReuseBlockServerParametersCount = "RBServerParametersCount";
		public const string ParameterNameReuseBlockServerParametersName = "RBServerParametersName";
		#endregion


		#region Harness related

		/// <summary>
		/// The two end vertex keys end in UniqueID with capital ID, while their constant names and
		/// ConnectedObjectUniqueId use Id.
		/// </summary>
		public const string ParameterNameConnectedObjectUniqueId = "ConnectedObjectUniqueId";
		public const string ParameterNameEndVertex1ConnectedObjectUniqueId = "EndVertex1ConnectedObjectUniqueID";
		public const string ParameterNameEndVertex2ConnectedObjectUniqueId = "EndVertex2ConnectedObjectUniqueID";

		/// <summary>
		/// Each connected-item kind from here has a key ending UniqueIdsCount and a singular key
		/// ending UniqueId. The kinds are wires, pin wires, bundles, inline splices, wire labels,
		/// shields, twists, cables and bundles to go through: nine pairs.
		/// </summary>
		public const string ParameterNameConnectedWiresUniqueIdsCount = "ConnectedWiresUniqueIdsCount";
		public const string ParameterNameConnectedWireUniqueId = "ConnectedWireUniqueId";

		/// <summary>
		/// ConnectedPinWiresUniqueIdsCount is not a prefix match for ConnectedWiresUniqueIdsCount,
		/// because Pin comes in the middle. The two lists use unrelated keys.
		/// </summary>
		public const string ParameterNameConnectedPinWiresUniqueIdsCount = "ConnectedPinWiresUniqueIdsCount";
		public const string ParameterNameConnectedPinWireUniqueId = "ConnectedPinWireUniqueId";

		public const string ParameterNameConnectedBundlesUniqueIdsCount = "ConnectedBundlesUniqueIdsCount";
		public const string ParameterNameConnectedBundleUniqueId = "ConnectedBundleUniqueId";

		public const string ParameterNameConnectedInlineSplicesUniqueIdsCount = "ConnectedInlineSplicesUniqueIdsCount";
		public const string ParameterNameConnectedInlineSpliceUniqueId = "ConnectedInlineSpliceUniqueId";

		public const string ParameterNameConnectedWireLabelsUniqueIdsCount = "ConnectedWireLabelsUniqueIdsCount";
		public const string ParameterNameConnectedWireLabelUniqueId = "ConnectedWireLabelUniqueId";

		public const string ParameterNameConnectedShieldsUniqueIdsCount = "ConnectedShieldsUniqueIdsCount";
		public const string ParameterNameConnectedShieldUniqueId = "ConnectedShieldUniqueId";

		public const string ParameterNameConnectedTwistsUniqueIdsCount = "ConnectedTwistsUniqueIdsCount";
		public const string ParameterNameConnectedTwistUniqueId = "ConnectedTwistUniqueId";

		public const string ParameterNameConnectedCablesUniqueIdsCount = "ConnectedCablesUniqueIdsCount";
		public const string ParameterNameConnectedCableUniqueId = "ConnectedCableUniqueId";

		/// <summary>
		/// The bundles-to-go-through pair leaves out the Connected prefix that the other pairs
		/// start with.
		/// </summary>
		public const string ParameterNameBundlesToGoThroughUniqueIdsCount = "BundlesToGoThroughUniqueIdsCount";
		public const string ParameterNameBundleToGoThroughUniqueId = "BundleToGoThroughUniqueId";

		/// <summary>
		/// Each colour name key ends in ColorName. The one beside plain Color is called
		/// PrimaryColorName.
		/// </summary>
		public const string ParameterNamePrimaryColorName = "PrimaryColorName";
		public const string ParameterNameSecondaryColorName = "SecondaryColorName";
		public const string ParameterNameTertiaryColorName = "TertiaryColorName";
		public const string ParameterNameBorderColorName = "BorderColorName";

		public const string ParameterNameWiringDiagramOriginUniqueId = "WiringDiagramOriginUniqueId";

		/// <summary>
		/// Each EmbeddedDataName constant has exactly the value of the StreamName constant of the
		/// same suffix. Changing one without the other would make the two groups stop matching.
		/// </summary>
		public const string EmbeddedDataNameReuseBlocks = "ReuseBlocks";
		public const string EmbeddedDataNameHarnessConnectionPointConnector = "HarnessConnectionPointConnector";
		public const string EmbeddedDataNameHarnessComponentCrimps = "HarnessComponentCrimps";
		public const string EmbeddedDataNameHarnessAssociatedParts = "HarnessAssociatedParts";
		#endregion

		/// <summary>
		/// IsImageParameter and ShowOnlyFirstLine follow the Is and Show key patterns used earlier
		/// in the class.
		/// </summary>
		public const string ParameterNameIsImageParameter = "IsImageParameter";
		public const string ParameterNameShowOnlyFirstLine = "ShowOnlyFirstLine";

		public const string ParameterNameThickness = "Thickness";
		public const string ParameterNameStartPointDistance = "StartPointDistance";
		public const string ParameterNameEndPointDistance = "EndPointDistance";
		/// <summary>
		/// CoveredItemsCount is a count key, and the four keys after it hold the type, id, first
		/// pin and last pin for each covered item.
		/// </summary>
		public const string ParameterNameCoveredItemsCount = "CoveredItemsCount";
		public const string ParameterNameCoveredItemType = "CoveredItemType";
		public const string ParameterNameCoveredItemId = "CoveredItemId";
		public const string ParameterNameCoveredItemFirstPin = "CoveredItemFirstPin";
		public const string ParameterNameCoveredItemLastPin = "CoveredItemLastPin";

		/// <summary>
		/// The default designator position keys keep the dot inside the text, like Location.X and
		/// Corner.X.
		/// </summary>
		public const string ParameterNameDefaultDesignatorPositionX = "DefaultDesignatorPosition.X";
		public const string ParameterNameDefaultDesignatorPositionY = "DefaultDesignatorPosition.Y";

		/// <summary>
		/// The constant name says CoveringBrush, but the key text is HarnessLayoutBraidBrush. Only
		/// the value is ever compared.
		/// </summary>
		public const string ParameterNameHarnessLayoutCoveringBrush = "HarnessLayoutBraidBrush";		

		/// <summary>
		/// ObjectDefinitionId and ObjectDefinitionHash are parameter keys. The ObjectDefinitions
		/// stream name is a different, plural string.
		/// </summary>
		public const string ParameterNameObjectDefinitionId = "ObjectDefinitionId";
		public const string ParameterNameObjectDefinitionHash = "ObjectDefinitionHash";
		public const string ParameterNameAssociatedObjectType = "AssociatedObjectType";
		public const string ParameterNameHarnessLengthUnit = "HarnessLengthUnit";

		/// <summary>
		/// FileHash is a parameter key, not a stream name; no stream constant above has this text.
		/// </summary>
		public const string ParameterNameFileHash = "FileHash";

		#endregion


		/// <summary>
		/// These integer data versions are separate from the version wording in the header strings.
		/// Reuse blocks are at 2, while the three harness embedded data kinds are at 1.
		/// </summary>
		public const int DataVersionReuseBlocksVersion = 2;

		/// <summary>
		/// Each harness embedded data kind has its own version constant, so one can be raised
		/// without touching the others.
		/// </summary>
		public const int DataVersionHarnessConnectionPointConnectorDataVersion = 1;
		public const int DataVersionHarnessComponentCrimpsVersion = 1;
		public const int DataVersionHarnessAssociatedPartsVersion = 1;

		/// <summary>
		/// C# allows an enum member as a const, so this default is fixed at compile time like the
		/// strings. It is the one constant here typed by an enum from another namespace,
		/// Rt_Schematic.
		/// </summary>
		public const Rt_Schematic.TUnitSystem DefaultComponentUnitSystem = Rt_Schematic.TUnitSystem.eMetric;
	}
}
