using System;

namespace EDMS_ConstantGUIDs
{
    /// <summary>
    /// Provides constant GUIDs associated with content and folder types within the Melnotro server.
    /// It is important not to modify the values of the constants defined.
    /// </summary>
    public class Consts
    {
        // Content type constants
        /// <summary>
        /// GUID to identify the Content Type associated with BOM Line Content Items.
        /// </summary>
        public const String cContentTypeGUID_BomLine = "1300F335-F648-49AB-A7E4-299CDABE6B98";
        /// <summary>
        /// GUID to identify the Content Type associated with Component Content Items.
        /// </summary>
        public const String cContentTypeGUID_Component = "CB3C11C4-E317-11DF-B822-12313F0024A2";
        /// <summary>
        /// GUID to identify the Content Type associated with Embedded Design Content Items.
        /// </summary>
        public const String cContentTypeGUID_EmbeddedDesign = "0E95E26E-E60C-11DF-B822-12313F0024A2";
        /// <summary>
        /// GUID to identify the Content Type associated with FPGA Design Content Items.
        /// </summary>
        public const String cContentTypeGUID_FpgaDesign = "0DFBF762-E60C-11DF-B822-12313F0024A2";
        /// <summary>
        /// GUID to identify the Content Type associated with OpenBus Content Items.
        /// </summary>
        public const String cContentTypeGUID_OpenBus = "45D1BF85-E20B-487C-A46A-4D105BA3EB0B";
        /// <summary>
        /// GUID to identify the Content Type associated with Part Choice List Content Items.
        /// </summary>
        public const String cContentTypeGUID_PartChoiceList = "4CA36109-6D59-4C66-8F48-F874769D26CE";
        /// <summary>
        /// GUID to identify the Content Type associated with PCB Component Content Items.
        /// </summary>
        public const String cContentTypeGUID_PcbComponent = "CB09A478-E317-11DF-B822-12313F0024A2";
        /// <summary>
        /// GUID to identify the Content Type associated with PCB Design Content Items.
        /// </summary>
        public const String cContentTypeGUID_PcbDesign = "CB6F2064-E317-11DF-B822-12313F0024A2";
        /// <summary>
        /// GUID to identify the Content Type associated with PCB Document Content Items.
        /// </summary>
        public const String cContentTypeGUID_PcbDocument = "0B644BEE-E60C-11DF-B822-12313F0024A2";
        /// <summary>
        /// GUID to identify the Content Type associated with PCB Blank Content Items.
        /// </summary>
        public const String cContentTypeGUID_PcbBlank = "0C520D2A-E60C-11DF-B822-12313F0024A2";
        /// <summary>
        /// GUID to identify the Content Type associated with PCB Assembly Content Items.
        /// </summary>
        public const String cContentTypeGUID_PcbAssembly = "0D12F8DC-E60C-11DF-B822-12313F0024A2";
        /// <summary>
        /// GUID to identify the Content Type associated with PCB 3D Model Content Items.
        /// </summary>
        public const String cContentTypeGUID_Pcb3dModel = "CBBE3E6A-E317-11DF-B822-12313F0024A2";
        /// <summary>
        /// GUID to identify the Content Type associated with Schematic Sheet Content Items.
        /// </summary>
        public const String cContentTypeGUID_SchematicSheet = "CB55DA5A-E317-11DF-B822-12313F0024A2";
        /// <summary>
        /// GUID to identify the Content Type associated with Schematic Template Content Items.
        /// </summary>
        public const String cContentTypeGUID_SchematicTemplate = "864DA83E-1A67-4025-B131-2693EB12AAC6";
        /// <summary>
        /// GUID to identify the Content Type associated with Simulation Model Content Items.
        /// </summary>
        public const String cContentTypeGUID_SimulationModel = "CB8A2ED6-E317-11DF-B822-12313F0024A2";
        /// <summary>
        /// GUID to identify the Content Type associated with Signal Integrity Model Content Items.
        /// </summary>
        public const String cContentTypeGUID_SiModel = "CBA51F0C-E317-11DF-B822-12313F0024A2";
        /// <summary>
        /// GUID to identify the Content Type associated with Symbol Content Items.
        /// </summary>
        public const String cContentTypeGUID_Symbol = "CB22DA24-E317-11DF-B822-12313F0024A2";
        /// <summary>
        /// GUID to identify the Content Type associated with Outputjob Content Items.
        /// </summary>
        public const String cContentTypeGUID_Outputjob = "DBFEA7B9-79E6-49F3-9107-9C259A6B26DE";
        /// <summary>
        /// GUID to identify the Content Type associated with Morfik Package Content Items.
        /// </summary>
        public const String cContentTypeGUID_MorfikPackage = "9D84AC36-08E8-4843-B7B4-6310C7EBF89D";
        /// <summary>
        /// GUID to identify the Content Type associated with Morfik Web Resource Content Items.
        /// </summary>
        public const String cContentTypeGUID_MorfikWebResource = "D3B40692-9050-40D3-9ACB-2CE57FC33AA7";
        /// <summary>
        /// GUID to identify the Content Type associated with Morfik XApp Design Content Items.
        /// </summary>
        public const String cContentTypeGUID_MorfikXAppDesign = "CB4092B0-430C-42D1-8AE7-6544B8CFF64F";
        /// <summary>
        /// GUID to identify the Content Type associated with Morfik XApp Image Content Items.
        /// </summary>
        public const String cContentTypeGUID_MorfikXAppImage = "ED564C8E-9A8C-4858-9444-5227B9710136";
        /// <summary>
        /// GUID to identify the Content Type associated with Morfik XApp Set Content Items.
        /// </summary>
        public const String cContentTypeGUID_MorfikXAppSet = "5376AD9C-CB10-4527-8C96-5BE5A4AABA86";
        /// <summary>
        /// GUID to identify the Content Type associated with Morfik Web Item Content Items.
        /// </summary>
        public const String cContentTypeGUID_WebItem = "4E66C702-9C20-4E17-AB2F-52AEE0CA561A";
        /// <summary>
        /// GUID to identify the Content Type associated with ActiveBOM Addon Content Items.
        /// </summary>
        public const String cContentTypeGUID_DxpAddon = "BB0D7CB8-985E-46F4-A23E-3532D0FC84D6";
        /// <summary>
        /// GUID to identify the Content Type associated with ActiveBOM DataClass Content Items.
        /// </summary>
        public const String cContentTypeGUID_DataClass = "22AFAE5D-12E4-405D-961A-3DA3FF583CE5";
        /// <summary>
        /// GUID to identify the Content Type associated with ActiveBOM DeviceClass Content Items.
        /// </summary>
        public const String cContentTypeGUID_DeviceClass = "8E7A549E-ADFD-4E7C-A840-22A95816A5CC";
        /// <summary>
        /// GUID to identify the Content Type associated with Rich Text Content Items.
        /// </summary>
        public const String cContentTypeGUID_RichText = "46B561A4-9160-458C-8F45-248EF2B37C65";
        /// <summary>
        /// GUID to identify the Content Type associated with Preferences Content Items.
        /// </summary>
        public const String cContentTypeGUID_Preferences = "777CFFF9-196A-4223-8E9D-5ADC4DAEDD79";
        /// <summary>
        /// GUID to identify the Content Type associated with 3D Model Content Items.
        /// </summary>
        public const String cContentTypeGUID_3dModel = "5BD1A559-DFAC-47AA-8F8F-3BCD7B78C628";
        /// <summary>
        /// GUID to identify the Content Type associated with Binary File Content Items.
        /// </summary>
        public const String cContentTypeGUID_BinaryFile = "B953ABBB-897D-493B-96D2-85DABE1896C4";
        /// <summary>
        /// GUID to identify the Content Type associated with Component Template Content Items.
        /// </summary>
        public const String cContentTypeGUID_ComponentTemplate = "D26647D6-2546-4945-852E-CDE06B7E55AD";
        /// <summary>
        /// GUID to identify the Content Type associated with Reuse Block Content Items.
        /// </summary>
        public const String cContentTypeGUID_ReuseBlock = "E9AD78C4-DF30-4278-A945-7C2E422802EA";
        /// <summary>
        /// GUID to identify the Content Type associated with Schematic Snippet Content Items.
        /// </summary>
        public const String cContentTypeGUID_SchematicSnippet = "CC117CB3-AF0B-42E0-B518-02199C8E4578";
        /// <summary>
        /// GUID to identify the Content Type associated with PCB Snippet Content Items.
        /// </summary>
        public const String cContentTypeGUID_PCBSnippet = "4C32A6FB-76E4-4546-9F6E-F7C2A6A7B4A2";
        /// <summary>
        /// GUID to identify the Content Type associated with Script Content Items.
        /// </summary>
        public const String cContentTypeGUID_Script = "36B32E15-6A40-4361-A520-530F8F88E4D8";
        /// <summary>
        /// GUID to identify the Content Type associated with BOM Template Content Items.
        /// </summary>
        public const String cContentTypeGUID_BOMTemplate = "0502BBD3-F70C-4433-9350-5399DA61301F";
        /// <summary>
        /// GUID to identify the Content Type associated with Melnotro Layer Stack Content Items.
        /// </summary>
        public const String cContentTypeGUID_MelnotroLayerstack = "CF332978-0B52-4C68-96D3-C08953FA6EEE";
        /// <summary>
        /// GUID to identify the Content Type associated with Datasheet Content Items.
        /// </summary>
        public const String cContentTypeGUID_Datasheet = "E7A7EE4E-DBDC-4997-A540-238752C22516";
        /// <summary>
        /// GUID to identify the Content Type associated with Draftsman Document Template Content Items.
        /// </summary>
        public const String cContentTypeGUID_DraftsmanDocumentTemplate = "AF3131C3-D4E7-446B-9AB4-E602454698AC";
        /// <summary>
        /// GUID to identify the Content Type associated with Draftsman Sheet Template Content Items.
        /// </summary>
        public const String cContentTypeGUID_DraftsmanSheetTemplate = "BE8AD047-6E27-492B-A6D4-89F83F75E362";
        /// <summary>
        /// GUID to identify the Content Type associated with Project Template Content Items.
        /// </summary>
        public const String cContentTypeGUID_ProjectTemplate = "FC1A77C8-015E-41BE-8C61-DDB93FE93299";
        /// <summary>
        /// GUID to identify the Content Type associated with Project Content Items.
        /// </summary>
        public const String cContentTypeGUID_Project = "16C6919C-C9B4-49F1-B756-7133C0A6963D";
        /// <summary>
        /// GUID to identify the Content Type associated with DXP Plugin Content Items.
        /// </summary>
        public const String cContentTypeGUID_DXP_Plugin = "AD75DD65-069C-47F2-9848-971879EFD47E";
        /// <summary>
        /// GUID to identify the Content Type associated with DXP SDK Content Items.
        /// </summary>
        public const String cContentTypeGUID_DXP_SDK = "96F318B3-A31E-4A3C-B4B6-B4CCD3715E03";
        /// <summary>
        /// GUID to identify the Content Type associated with XP Platform Content Items.
        /// </summary>
        public const String cContentTypeGUID_XP_Platform = "1AFDCE34-5370-42BD-9B0A-E6CBD4991FC7";
        /// <summary>
        /// GUID to identify the Content Type associated with Project Review Package Content Items.
        /// </summary>
        public const String cContentTypeGUID_ProjectReviewPackage = "5DBCBABD-C8B7-4158-850A-F7E10F815E3C";
        /// <summary>
        /// GUID to identify the Content Type associated with PLM Instance Content Items.
        /// </summary>
        public const String cContentTypeGUID_PLMInstance = "19E39963-FD10-4768-ACBD-9D56DCD17ECC";
        /// <summary>
        /// GUID to identify the Content Type associated with PLM Publish Template Content Items.
        /// </summary>
        public const String cContentTypeGUID_PLMPublishTemplate = "563CF1D7-BC13-4252-B278-28F6135636BC";
        /// <summary>
        /// GUID to identify the Content Type associated with Harness Layout Content Items.
        /// </summary>
        public const String cContentTypeGUID_HarnessLayout   = "CC812175-A0A1-11ED-9735-02434D045006";
        /// <summary>
        /// GUID to identify the Content Type associated with Harness Wiring Content Items.
        /// </summary>
        public const String cContentTypeGUID_HarnessWiring   = "152706E5-21EA-42FD-A924-BE2BA9348771";
        /// <summary>
        /// GUID to identify the Content Type associated with Harness Layout Template Content Items.
        /// </summary>
        public const String cContentTypeGUID_HarnessLayoutTemplate = "DC69385D-F6CD-45A3-B0D5-2907A7CC5F5A";
        /// <summary>
        /// GUID to identify the Content Type associated with Harness Wiring Template Content Items.
        /// </summary>
        public const String cContentTypeGUID_HarnessWiringTemplate = "33763347-FD5F-4FB1-9020-5DE59F2B6441";
        /// <summary>
        /// GUID to identify the Content Type associated with Managed BOM Content Items.
        /// </summary>
        public const String cContentTypeGUID_ManagedBom      = "B0BE910D-772A-49F2-B0A4-65A3A8385579";
        /// <summary>
        /// GUID to identify the Content Type associated with Harness Layout Content Items.
        /// </summary>
        public const String cContentTypeGUID_HarnessBlank    = "0C520D2A-E60C-11DF-B822-12313F0024A2";
        /// <summary>
        /// GUID to identify the Content Type associated with Harness Wiring Content Items.
        /// </summary>
        public const String cContentTypeGUID_HarnessDesign   = "CB6F2064-E317-11DF-B822-12313F0024A2";
        /// <summary>
        /// GUID to identify the Content Type associated with Harness Layout Assembly Content Items.
        /// </summary>
        public const String cContentTypeGUID_HarnessAssembly = "0D12F8DC-E60C-11DF-B822-12313F0024A2";
        // Constants for folder type identification as used in the VaultFolders table
        /// <summary>
        /// GUID to identify Generic Folder Type associated with Directory Folder Items.
        /// </summary>
        public const String cFolderTypeGUID_GenericFolder = "28E8A24F-56A4-4384-93B1-BEC0FB2687AD";
        /// <summary>
        /// GUID to identify Addon Zone Folder Type associated with Vault Root Zone Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_MelnotroDesignerPluginZone = "806AFFB6-E60A-11DF-B822-12313F0024A2";
        /// <summary>
        /// GUID to identify Component Library Folder Type associated with Top File In Component Provider Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_ComponentLibrary = "89B6B381-D64E-456E-BF2A-E08CBB186A84";
        /// <summary>
        /// GUID to identify Component Management Zone Folder Type associated with Vault Root Zone Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_ComponentManagementZone = "CAEF4CC2-E317-11DF-B822-12313F0024A2";
        /// <summary>
        /// GUID to identify Design Content Management Folder Type associated with Vault Root Zone Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_DesignContentManagementZone = "CAD5ABFA-E317-11DF-B822-12313F0024A2";
        /// <summary>
        /// GUID to identify Outputjobs Catalog Folder Type associated with Container Zone Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_OutputjobsCatalog = "2543D354-6DAF-4B5C-9FB9-4641B18D5AD9";
        /// <summary>
        /// GUID to identify Design Templates Catalog Folder Type associated with Container Zone Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_DesignTemplatesCatalog = "8967DFCD-4E77-4B76-A5F7-53E2E13AC782";
        /// <summary>
        /// GUID to identify Morfik Package Production Release Zone Folder Type associated with Vault Root Zone Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_MorfikPackageZone = "CAD4933C-E60A-11DF-B822-12313F0024A2";
        /// <summary>
        /// GUID to identify Part Choice List Folder Type associated with Component Management Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_PartChoiceList = "95E7C9F8-B229-4C31-8E28-17A1541634FC";
        /// <summary>
        /// GUID to identify PCB Component Library Folder Type associated with Top File In Component Provider Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_PCBComponentLibrary = "CA868FAC-E317-11DF-B822-12313F0024A2";
        /// <summary>
        /// GUID to identify PCB 3D Model Library Folder Type associated with NOT USED: PCBModel Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_PCB3dModelLibrary = "D303C308-11E5-4715-99D7-63E35EC6FC7C";
        /// <summary>
        /// GUID to identify Production Release Zone Folder Type associated with Vault Root Zone Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_ProductionReleaseZone = "9CE1FFE6-E60A-11DF-B822-12313F0024A2";
        /// <summary>
        /// GUID to identify Schematic Sheets Catalog Folder Type associated with Container Zone Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_SchematicSheetsCatalog = "14F7EA81-A709-46CE-A26B-750842B63CF0";
        /// <summary>
        /// GUID to identify Schematic Symbol Library Folder Type associated with Top File In Component Provider Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_SchematicSymbolLibrary = "CA9FB298-E317-11DF-B822-12313F0024A2";
        /// <summary>
        /// GUID to identify Schematic Templates Catalog Folder Type associated with Container Zone Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_SchematicTemplatesCatalog = "53BD8448-E207-438A-9662-5EEB050EBDA9";
        /// <summary>
        /// GUID to identify Simulation Model Library Folder Type associated with Top File In Component Provider Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_SimulationModelsLibrary = "6F88FE8D-EA44-4A12-AA14-209931C6EBA9";
        /// <summary>
        /// GUID to identify Signal Integrity Model Library Folder Type associated with Top File In Component Provider Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_SignalIntegrityModelsLibrary = "7FFB4DB7-A659-417F-9A9A-C891A66ED2E7";
        /// <summary>
        /// GUID to identify Web Content Library Folder Type associated with Top File In Component Provider Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_WebContentLibrary = "AE646146-E60A-11DF-B822-12313F0024A2";
        /// <summary>
        /// GUID to identify Web Application Deployment Zone Folder Type associated with Vault Root Zone Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_WebApplicationDeploymentZone = "BA0F5FE6-E60A-11DF-B822-12313F0024A2";
        /// <summary>
        /// GUID to identify 3D Model Library Folder Type associated with Top File In Component Provider Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_3dLibrary = "84554CF2-0163-42A3-8BDF-8DEB5A952913";
        /// <summary>
        /// GUID to identify Design Reuse Blocks Catalog Folder Type associated with Container Zone Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_DesignReuseBlocksCatalog = "96FDF5E0-D463-4C5C-916B-C2EC23EE8BF5";
        /// <summary>
        /// GUID to identify Schematic Snippets Catalog Folder Type associated with Container Zone Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_SchematicSnippetsCatalog = "E9895FFE-4383-4C2F-ABB3-48FAAFB9060F";
        /// <summary>
        /// GUID to identify PCB Snippets Catalog Folder Type associated with Container Zone Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_PCBSnippetsCatalog = "0414662A-77E5-4CF0-972C-28ED4B824AB7";
        /// <summary>
        /// GUID to identify Morfik Package Catalog Folder Type associated with Vault Root Zone Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_MorfikPackageCatalog = "E2EC3E75-CE98-431B-85AF-2E4DC42C44E3";
        /// <summary>
        /// GUID to identify Morfik App Catalog Folder Type associated with Container Zone Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_MorfikAppCatalog = "7637F382-9BAE-4107-AA95-95B6A8DEB9E5";
        /// <summary>
        /// GUID to identify Morfik App Set Catalog Folder Type associated with Container Zone Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_MorfikAppSetCatalog = "61F22501-6F00-4E94-BE7A-936BDD7282F2";
        /// <summary>
        /// GUID to identify Data Class Catalog Folder Type associated with Container Zone Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_DataClassCatalog = "2FF40DA4-E308-4479-BA13-F7FC32A2D1A6";
        /// <summary>
        /// GUID to identify Data Classes Management Folder Type associated with Vault Root Zone Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_DataClassZone = "414BADB1-9D87-4BA6-B70B-82EFA567A81F";
        /// <summary>
        /// GUID to identify Device Class Catalog Folder Type associated with Container Zone Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_DeviceClassCatalog = "3F62D9CE-2B7D-4DCD-85FA-78D729F6AA57";
        /// <summary>
        /// GUID to identify Device Classes Management Folder Type associated with Vault Root Zone Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_DeviceClassZone = "008B5951-1990-488B-8934-F3CFC89B365C";
        /// <summary>
        /// GUID to identify Text Document Library Folder Type associated with Directory Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_TextDocumentLibrary = "7AE2E591-6AED-418D-9804-B05B05AB15EB";
        /// <summary>
        /// GUID to identify Content Cart Folder Type associated with Container Zone Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_ContentCart = "D401A12E-572D-4E10-B9BA-1032379166F1";
        /// <summary>
        /// GUID to identify Shared Folder Folder Type.
        /// </summary>
        public const String cFolderTypeGUID_SharedFolder = "861DF1C7-58E5-4615-802A-9BAEDDA38FAA";
        /// <summary>
        /// GUID to identify Binary Catalog Folder Type associated with Container Zone Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_BinaryCatalog = "EF23E378-FE60-467B-B44C-59B0416A2059";
        /// <summary>
        /// GUID to identify Script Catalog Folder Type associated with Container Zone Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_ScriptCatalog = "6882944C-14E2-4567-9632-CA496E0F46C6";
        /// <summary>
        /// GUID to identify BOM Templates Catalog Folder Type associated with Container Zone Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_BOMTemplateCatalog = "F4AAB530-FDFE-4327-B7CD-2D8532F81E8D";
        /// <summary>
        /// GUID to identify Melnotro Layerstack Catalog Folder Type associated with Container Zone Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_MelnotroLayerstackCatalog = "FE0B1914-B24C-48AD-B1E4-959F05D93254";
        /// <summary>
        /// GUID to identify Datasheet Catalog Folder Type associated with Container Zone Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_DatasheetCatalog = "3893BDB4-A89C-477A-B5BB-D4D52E424DF1";
        /// <summary>
        /// GUID to identify Draftsman Template Catalog Folder Type associated with Container Zone Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_DraftsmanTemplateCatalog = "AF814A4D-BFB7-4C2E-ABD5-479EF0A03DDC";
        /// <summary>
        /// GUID to identify Project Template Catalog Folder Type associated with Container Zone Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_ProjectTemplateCatalog = "F1BC5252-E4AD-481A-81D8-18F3169E9C4A";
        /// <summary>
        /// GUID to identify Project Catalog Folder Type associated with Container Zone Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_ProjectCatalog = "7676A6A2-E325-4EA2-A627-200B29ED7DB5";
        /// <summary>
        /// GUID to identify Project Folder Type associated with Container Zone Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_Project = "9A7DAAEA-CA99-43D5-B8B4-FCAB074F82AD";
        /// <summary>
        /// GUID to identify Component Template Catalog Folder Type associated with Container Zone Folder Item.
        /// </summary>
        public const String cFolderTypeGUID_ComponentTemplateCatalog = "CB449B31-5EA7-460D-BA8D-03E27DE04F84";
        /// <summary>
        /// GUID to identify Harness Wiring Template Catalog Folder Type associated with Container Zone Folder Item
        /// </summary>
        public const String cFolderTypeGUID_HarnessWiringTemplateCatalog = "1617A8B0-BFB2-47D8-883A-A0C88D038587";
        /// <summary>
        /// GUID to identify Harness Layout Template Catalog Folder Type associated with Container Zone Folder Item
        /// </summary>
        public const String cFolderTypeGUID_HarnessLayoutTemplateCatalog = "CAF47F35-65A6-4183-BDB8-9CA6E5B617FF";
        /// <summary>
        /// GUID to identify Preference Catalog Folder Type associated with Container Zone Folder Item.
        /// </summary>
        public const String cContentTypeGUID_PreferencesCatalog = "7617B559-57AF-408F-B3CD-C79971E45EFF";
        /// <summary>
        /// GUID to identify the shared folder ID.
        /// </summary>
        public const String cSharedFolderGUID = "ABD8DBAB-2E14-4439-8CBB-43548F1CFB43";
        /// <summary>
        /// GUID to identify all folders.
        /// </summary>
        public const String cAllFoldersGUID = "62232CD9-C70C-45B0-BEE2-05FCFD08EA2B";
        /// <summary>
        /// GUID to identify the English language type.
        /// </summary>
        public const String cLanguageTypeGUID_English = "C9EEF98A-E317-11DF-B822-12313F0024A2";
        /// <summary>
        /// GUID to identify the Spanish language type.
        /// </summary>
        public const String cLanguageTypeGUID_Spanish = "CA08A83A-E317-11DF-B822-12313F0024A2";
        /// <summary>
        /// GUID to identify the Chinese language type.
        /// </summary>
        public const String cLanguageTypeGUID_Chinese = "CA21C66C-E317-11DF-B822-12313F0024A2";
        /// <summary>
        /// GUID to identify the Japanese language type.
        /// </summary>
        public const String cLanguageTypeGUID_Japanese = "CA3AEFC0-E317-11DF-B822-12313F0024A2";
        /// <summary>
        /// GUID to identify the German language type.
        /// </summary>
        public const String cLanguageTypeGUID_German = "CA545474-E317-11DF-B822-12313F0024A2";
        /// <summary>
        /// GUID to identify the French language type.
        /// </summary>
        public const String cLanguageTypeGUID_French = "CA6D74FE-E317-11DF-B822-12313F0024A2";

        /// <summary>
        /// GUID to identify the search results folder type.
        /// </summary>
        public const String cFolderTypeGUID_SearchResults = "0367E1B8-7585-4509-A987-2018DA65D9CC";
        /// <summary>
        /// GUID to identify the search results folder instance.
        /// </summary>
        public const String cFolderGUID_SearchResults = "CBD6C510-B4E4-4BEB-8825-A135A0494234";
        /// <summary>
        /// GUID to identify the search results aspect.
        /// </summary>
        public const String cAspectGUID_SearchResults = "49C003EB-2CAB-47A7-80AB-B03F7C3D50E7";

        // Parameter Type constants 

        /// <summary>
        /// GUID to identify the Text type ID.
        /// </summary>
        public const String cParameterTypeGUID_Text = "4884412E-AAD1-4E69-922A-23C1C75250B1";
        /// <summary>
        /// GUID to identify the Voltage type ID.
        /// </summary>
        public const String cParameterTypeGUID_Voltage = "28379228-D94F-4F3B-8038-3FE85C36E292";
        /// <summary>
        /// GUID to identify the Current type ID.
        /// </summary>
        public const String cParameterTypeGUID_Current = "BC2897DA-2143-4E76-8318-50A159276C56";
        /// <summary>
        /// GUID to identify the Resistance type ID.
        /// </summary>
        public const String cParameterTypeGUID_Resistance = "B90F0DAE-B695-41F5-BCB0-0DE5F75C9E50";
        /// <summary>
        /// GUID to identify the Conductance type ID.
        /// </summary>
        public const String cParameterTypeGUID_Conductance = "082973D3-88CB-4C6D-8CC2-0F859D1DFF8C";
        /// <summary>
        /// GUID to identify the Capacitance type ID.
        /// </summary>
        public const String cParameterTypeGUID_Capacitance = "0629FA77-BB3E-4045-91F0-CC1164D3D0AA";
        /// <summary>
        /// GUID to identify the Charge type ID.
        /// </summary>
        public const String cParameterTypeGUID_Charge = "DE23CE7F-95E4-475E-85A6-1F1B632FCE41";
        /// <summary>
        /// GUID to identify the Inductance type ID.
        /// </summary>
        public const String cParameterTypeGUID_Inductance = "DDF49AC0-734C-4C3E-82A9-0D5109AF02FB";
        /// <summary>
        /// GUID to identify the Power type ID.
        /// </summary>
        public const String cParameterTypeGUID_Power = "A40E567D-1324-4823-8379-FB7E896E18B9";
        /// <summary>
        /// GUID to identify the Impedance type ID.
        /// </summary>
        public const String cParameterTypeGUID_Impedance = "E8BEA88F-C77E-4170-AA20-C18311195A8F";
        /// <summary>
        /// GUID to identify the Frequency type ID.
        /// </summary>
        public const String cParameterTypeGUID_Frequency = "F4CAEC49-EE33-46C9-AF4A-260721F7AA26";
        /// <summary>
        /// GUID to identify the Temperature type ID.
        /// </summary>
        public const String cParameterTypeGUID_Temperature = "AB1C0C5E-0234-4A88-9ADD-184638343C79";
        /// <summary>
        /// GUID to identify the Decibels type ID.
        /// </summary>
        public const String cParameterTypeGUID_Decibels = "5A9430B6-0CEE-4421-9B4D-C4D85138E548";
        /// <summary>
        /// GUID to identify the Percent type ID.
        /// </summary>
        public const String cParameterTypeGUID_Percent = "935791AE-95D8-4D5E-B810-E9B66A56E5A5";
        /// <summary>
        /// GUID to identify the LengthMillimetre type ID.
        /// </summary>
        public const String cParameterTypeGUID_LengthMillimetre = "9325DA72-5B81-490C-A898-079D118D83F5";
        /// <summary>
        /// GUID to identify the LengthMetre type ID.
        /// </summary>
        public const String cParameterTypeGUID_LengthMetre = "B0C104C5-1A99-4DE5-A539-D5FC817D4B3E";
        /// <summary>
        /// GUID to identify the Mass type ID.
        /// </summary>
        public const String cParameterTypeGUID_Mass = "53176ED9-426D-47B6-A321-17B6CBE8A274";
        /// <summary>
        /// GUID to identify the Time type ID.
        /// </summary>
        public const String cParameterTypeGUID_Time = "9235072D-7541-4D79-BF65-C15ECBB62700";
        /// <summary>
        /// GUID to identify the Integer type ID.
        /// </summary>
        public const String cParameterTypeGUID_Integer = "6F39635D-A8CC-4EC1-8A99-FE0D04D36509";
        /// <summary>
        /// GUID to identify the Decimal type ID.
        /// </summary>
        public const String cParameterTypeGUID_Decimal = "BB238706-CDD9-489D-B251-43667875C65A";
        /// <summary>
        /// GUID to identify the Square type ID.
        /// </summary>
        public const String cParameterTypeGUID_Square = "A81E6ECB-5286-4026-B94C-B50AE48C4473";
        /// <summary>
        /// GUID to identify the Bit type ID.
        /// </summary>
        public const String cParameterTypeGUID_Bit = "7EF76586-FEFD-4A64-965F-8BF9603B172C";
        /// <summary>
        /// GUID to identify the LuminousIntensity type ID.
        /// </summary>
        public const String cParameterTypeGUID_LuminousIntensity = "2DF5570F-B811-4EF9-A153-664279FEE3DC";
        /// <summary>
        /// GUID to identify the LuminousFlux Unit ID.
        /// </summary>
        public const String cParameterTypeGUID_LuminousFlux = "13985717-D7A5-498A-9115-7A713110A275";
        /// <summary>
        /// GUID to identify the Magnetic Induction type ID.
        /// </summary>
        public const String cParameterTypeGUID_MagneticInduction = "E1D2BD7C-2A00-4908-9FFA-8BFC6894093F";
        /// <summary>
        /// GUID to identify the PressurePascal type ID.
        /// </summary>
        public const String cParameterTypeGUID_PressurePascal = "FB8CCC4B-4622-4E8C-8A64-88649EA53606";
        /// <summary>
        /// GUID to identify the PressureBar type ID.
        /// </summary>
        public const String cParameterTypeGUID_PressureBar = "F341C195-3AA3-408F-AD4D-88C5AC8A9901";
        /// <summary>
        /// GUID to identify the PressurePsi type ID.
        /// </summary>
        public const String cParameterTypeGUID_PressurePsi = "B1E2CEE5-69F5-4D60-96CD-0A62EAC2C30C";
        /// <summary>
        /// GUID to identify the Energy type ID.
        /// </summary>
        public const String cParameterTypeGUID_Energy = "B961C5D6-9F65-40CF-A1E6-39D58CC66AB4";
        /// <summary>
        /// GUID to identify the RotationalSpeed type ID.
        /// </summary>
        public const String cParameterTypeGUID_RotationalSpeed = "3D000691-962F-4F9C-B8E5-70F8AF2D9796";
        /// <summary>
        /// GUID to identify the TemperatureCoefficient type ID.
        /// </summary>
        public const String cParameterTypeGUID_TemperatureCoefficient = "A5C9AC6D-2F69-47BA-A124-5D7A3299C794";

        // Object link types
        /// <summary>
        /// GUID to identify the datasheet link type. When used in an Item Link Query, this identifies all datasheet links in the Managed Content.
        /// </summary>
        public const string cLinkTypeGUIDDataSheet = "3F4AE0F7-CE34-4626-B5AE-C87D2E3AE56D";
        /// <summary>
        /// GUID to identify the schematic snippet link type. When used in an Item Link Query, this identifies all schematic snippet instance links in the Managed Content.
        /// </summary>
        public const String cLinkTypeGUIDSCHSnippet = "2A6EB4FA-9718-4A62-A5A4-F702D81C8B14";
        /// <summary>
        /// GUID to identify the pcb snippet link type. When used in an Item Link Query, this identifies all pcb snippet instance links in the Managed Content.
        /// </summary>
        public const String cLinkTypeGUIDPCBSnippet = "57D7FBBE-96F7-4680-9852-69FB64096B83";
        /// <summary>
        /// GUID to identify the Component link type. When used in an Item Link Query, this identifies all component links in the Managed Content.
        /// </summary>
        public const String cLinkTypeGUIDComponent = "1A36B969-87F2-4833-94A2-BA54C48EEAEB";
        /// <summary>
        /// GUID to identify the ManagedSheet link type. When used in an Item Link Query, this identifies all ManagedSheet->Schematic instance links in the Managed Content.
        /// </summary>
        public const String cLinkSubTypeGUIDManagedSheet = "A8173F12-90AC-4386-8F71-D0579B76094F";
        /// <summary>
        /// GUID to identify the ComponentType classification type specific tag family for managed 
        /// components. The tag family is used for the management of the Component Type tags, such as 
        /// Standard, Mechanical and Graphical, as well as the Part Configuration tags, such as Single and 
        /// Multi Part.
        /// </summary>
        public const String cTagFamilyGUID_ComponentType = "4D9E8D0B-5C9B-43FD-8668-DD6BDD97C109";
    }
}
