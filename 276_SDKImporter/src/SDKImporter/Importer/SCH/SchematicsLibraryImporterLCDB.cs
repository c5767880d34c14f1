/*
 * Imports every part of a parsed LCDB database into one schematic library document. Run opens or
 * creates the destination library and walks the part names with progress reporting; each part may
 * yield several output parts, and each output part becomes one component. ImportComponent lays out
 * symbol graphics, properties and pins per gate and per version, using gate numbers as owner part
 * ids and versions as display modes, then adds part-level properties and footprint links. Errors
 * are logged per output part, per part and per document, so one failing part does not stop the
 * rest.
 */
using SCH;
using DXP;
using SDKImporter.Zuken.CR5000;
using SDKImporter.Zuken.CR5000.SCH;
using CRLib.SCH;
using SDKImporter.LogReport;
using SDKImporter.LCDB;
using SDKImporter.SMB;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EDP;
using SDKImporter.Common;
using TObjectId = Rt_Schematic.TObjectId;
using Utils = EDP.Utils;

namespace SDKImporter.Importer.SCH
{
    class SchematicsLibraryImporterLCDB : DocumentImporter
    {
        /// <summary>
        /// Default owner part id for pins and symbol properties when no gate number is passed, and
        /// the fixed owner of part-level parameters and footprints.
        /// </summary>
        const int OwnerId = 1;

        private ISch_Lib Library { get; set; }
        private SCHLibraryDocument Document { get { return (SCHLibraryDocument)base.Document; } }

        public SchematicsLibraryImporterLCDB(Project project, CRLib.Document document, ImporterOptions options) : base(project, document, options) 
        {
            this.DocKind = "SCHLIB";
        }

        protected override string FileFormat
        {
            get
            {
                return "SCH Libary Files";
            }
        }

        /// <summary>
        /// Read-only auto property, assigned once in the constructor.
        /// </summary>
        protected override string DocKind { get; }

        public override void Run(RT_Importer.IHandler_Status importStatus)
        {
            base.Run(importStatus);

            var destFilename = GetDestFileName();

            bool newDoc = false;

            var mainSection = Document.AddLogSection("Import Document - " + destFilename);
            try
            {
                this.StartProgress("Import Document - " + destFilename);
                IServerDocument servDoc = null;
                if (File.Exists(destFilename))
                {
                    servDoc = IClientHelper.OpenDocument(GlobalVars.Client, DocKind, destFilename);
                }
                else
                {
                    // A new library is saved first so that it has a file name, then registered
                    // with the workspace project if one exists.
                    servDoc = CreateDocument();
                    SaveDocument(servDoc);
                    Project.WSMProject?.DM_AddSourceDocument(servDoc.GetFileName());
                    newDoc = true;
                }

                servDoc.Focus();

                Library = ISch_ServerInterfaceHelper.GetSchDocumentByPath(GlobalVars.SCHServer, destFilename) as ISch_Lib;
                Library.LockViewUpdate();
                try
                {
                    var oldComponent = ISch_LibHelper.GetState_Current_SchComponent(Library);
                    // Only a newly created library has its current component removed, so it ends
                    // up holding just the imported parts.
                    if (oldComponent != null && newDoc)
                    {
                        Library.RemoveSchComponent(oldComponent);
                    }

                    // If FileData is not LcdbData nothing is imported, but the document is still
                    // shown, saved and closed below.
                    var lcdb = Document.FileData as LcdbData;
                    if (lcdb != null)
                    {
                        var partNames = lcdb.PartNames;
                        // The names are counted before the loop so progress can read "i of
                        // tCount"; i is incremented first, giving 1-based positions.
                        int tCount = partNames.Count();
                        int i = 0;
                        foreach (var pn in partNames)
                        {
                            try
                            {
                                i++;
                                DoProgress(i, tCount, $"Importing part ({i} of {tCount}) ...");
                                var part = lcdb.GetPart(pn, mainSection);
                                // A part that could not be built is logged and skipped without
                                // stopping the loop.
                                if (part == null)
                                {
                                    string message = "Could not create part : " + pn +
                                                 "\n Skipped!";
                                    LogSectionHelper.AddError(mainSection, message);
                                    continue;
                                }
                                foreach (var opart in part.OutParts)
                                {
                                    try
                                    {
                                        var schComp = ImportComponent(opart);
                                        if (schComp != null)
                                        {
                                            Library.AddSchComponent(schComp);
                                            // After adding, the component's size is recomputed and
                                            // it is redrawn; a null result is turned into an
                                            // exception so it is logged like any other component
                                            // failure.
                                            schComp.SetState_xSizeySize();
                                            schComp.GraphicallyInvalidate();
                                            schComp.UpdatePrimitivesAccessibility();
                                        }
                                        else
                                        {
                                            throw new ImporterException("schComp is null! : " + opart.Name);
                                        }

                                    }
                                    catch (Exception e)
                                    {
                                        string message = "Component importing error\n Component : " + opart.Name +
                                                     "\n " + e.Message;
                                        LogSectionHelper.AddError(mainSection, message);
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                string message = "Part importing error! Part : " + pn +
                                              "\n " + e.Message;
                                LogSectionHelper.AddError(mainSection, message);
                            }
                        }
                    }
                }
                finally
                {
                    // Unlocking runs even if the loop throws; the progress text is then replaced
                    // by the completion message.
                    Library.UnLockViewUpdate();
                    this.StartProgress("Document imported - " + destFilename);
                }
                GlobalVars.Client.ShowDocument(servDoc);
                servDoc.Focus();
                SaveDocument(servDoc);

                GlobalVars.Client.CloseDocument(servDoc);
            }
            catch (Exception e)
            {
                var message = "Document importing critical error" +
                           "\n File : " + Document.SrcFileName +
                           "\n " + e.Message;
                LogSectionHelper.AddError(mainSection, message);
            }
        }

        /// <summary>
        /// Importing part component
        /// </summary>
        private ISch_Component ImportComponent(LcdbPart.OutPart part)
        {
            // The output part's name is used as design item id, symbol reference and library
            // reference.
            var schComp = (ISch_Component)SchematicsUtils.CreateSCHObject(TObjectId.eSchComponent);

            schComp.SetState_OwnerPartId(OwnerId);

            schComp.SetState_DesignItemId(part.Name);
            schComp.SetState_SymbolReference(part.Name);
            schComp.SetState_LibReference(part.Name);

            // gateNumber becomes each gate's owner part id and itemNumber each version's display
            // mode, both starting at 1.
            int gateNumber = 1;
            int itemNumber = 1;

            // Shared across all gates and versions, so a symbol property name is created only at
            // its first occurrence and is then skipped by the part-level pass as well.
            var processedProps = new HashSet<string>();

            foreach (var version in part.Versions)
            {
                // Gate numbering restarts for each version, so every version reuses the same part
                // ids in its own display mode: two versions, each with one element whose component
                // has GateCount 2, give parts 1 and 2 in display modes 1 and 2, part count 2 and
                // display mode count 2.
                gateNumber = 1;
                foreach (var element in version.Elements)
                {
                    var c = element.Component;
                    int numGates = element.Component.GateCount;
                    var s = element.Symbol;

                    // The element's symbol is repeated once per gate; an element without a symbol
                    // adds no gate and does not advance gateNumber.
                    for (int i = 0; i < numGates; i++)
                    {
                        if (s != null)
                        {
                            SchematicsLibraryImporterSMB.ImportGraphics(schComp, s, gateNumber, itemNumber);
                            ImportSymbolProperties(schComp, s.Properties, gateNumber, itemNumber, part.Properties, processedProps);

                            // A fresh pin map per gate lets UpdatePins apply that gate's data,
                            // passed as the zero-based index i, to exactly the pins just created.
                            var pinMap = new Dictionary<int, ISch_Pin>();
                            ImportPins(schComp, s, gateNumber, itemNumber, pinMap);
                            UpdatePins(pinMap, c, i);
                            gateNumber++;
                        }
                    }
                }
                itemNumber++;
            }
            ImportPartProperties(schComp, part.Properties, processedProps);
            ImportPartFootprints(schComp, part.Footprints);

            // The part count comes from gateNumber after the last version, which stands one past
            // that version's final gate.
            schComp.SetState_PartCountNoPart0(gateNumber - 1);

            // Multiple display modes are set only when there is more than one version.
            if (part.Versions.Count > 1)
            {
                schComp.SetState_DisplayModeCount_Check(part.Versions.Count);
            }

            return schComp;
        }

        /// <summary>
        /// Each footprint name becomes a PCBLIB implementation on the component; a null or empty
        /// list adds none, and a failed creation stops the remaining footprints.
        /// </summary>
        private void ImportPartFootprints(ISch_Component schComp, List<string> partFootprints)
        {
            if (partFootprints == null || !partFootprints.Any())
            {
                return;
            }

            foreach (var footprint in partFootprints)
            {
                var impl = (ISch_Implementation)SchematicsUtils.CreateSCHObject(TObjectId.eImplementation);
                if (impl == null)
                {
                    return;
                }

                impl.SetState_ModelName(footprint);
                impl.SetState_ModelType("PCBLIB");
                schComp.AddSchObject(impl);
            }

        }

        /// <summary>
        /// Importing component part pins
        /// </summary>
        private void ImportPins(ISch_Component schComp, SMBData fileData, int ownerId = OwnerId, int displayMode = 1, Dictionary<int, ISch_Pin> pinMap = null)
        {

            foreach (PinSMB pinSmb in fileData.Pins)
            {
                var schPin = (ISch_Pin)SchematicsUtils.CreateSCHObject(TObjectId.ePin);
                // Dictionary.Add throws on a repeated PinId, which ends this output part through
                // the per-component catch in Run.
                pinMap?.Add(pinSmb.PinId, schPin);

                schPin.SetState_OwnerPartId(ownerId);
                // Display modes are stored zero-based, so displayMode 1 becomes 0.
                schPin.SetState_OwnerPartDisplayMode((byte)(displayMode - 1));
                schPin.SetState_Name(pinSmb.PinLabel());
                schPin.SetState_Designator(pinSmb.PinNumber());
                schPin.SetState_Location(pinSmb.Position);
                schPin.SetState_Orientation(pinSmb.Rot);
                schPin.SetState_PinLength(0);
                // Names use a custom 200 mil margin and designators a custom -100 mil margin, both
                // converted to internal coordinates.
                schPin.SetState_Name_PositionMode(TPinItemMode.ePinItemMode_Custom);
                schPin.SetState_Name_CustomPosition_Margin(Utils.MilsToCoord(200));
                schPin.SetState_Designator_PositionMode(TPinItemMode.ePinItemMode_Custom);
                schPin.SetState_Designator_CustomPosition_Margin(Utils.MilsToCoord(-100));

                // The pin's own properties become parameters on the pin with no deduplication,
                // since no processed set is passed.
                ImportSymbolProperties(schPin, pinSmb.Properties);

                // io sets the electrical type through PinType; the pinNumber and pinLabel boxes
                // decide whether designator and name are shown, with a DisplayParameter of 0
                // hiding them.
                foreach (var prop in pinSmb.Properties)
                {
                    if (prop.Name.Equals("io", StringComparison.OrdinalIgnoreCase))
                    {
                        schPin.SetState_Electrical(PinType(prop.Value));
                    }
                    else if (prop.Name.Equals("pinNumber", StringComparison.OrdinalIgnoreCase))
                    {
                        if (prop.Box != null)
                        {
                            schPin.SetState_ShowDesignator(prop.Box.DisplayParameter != 0);
                        }
                    }
                    else if (prop.Name.Equals("pinLabel", StringComparison.OrdinalIgnoreCase))
                    {
                        if (prop.Box != null)
                        {
                            schPin.SetState_ShowName(prop.Box.DisplayParameter != 0);
                        }
                    }
                }
                schComp.AddSchObject(schPin);
            }
        }

        /// <summary>
        /// Maps a lower-cased type string to an electrical type: GND and VCC give power, InOut
        /// gives IO, and any unknown word gives passive.
        /// </summary>
        private TPinElectrical PinType(string type)
        {
            switch (type.ToLower())
            {
                case "input": return TPinElectrical.eElectricInput;
                case "output": return TPinElectrical.eElectricOutput;
                case "inout":
                case "io": return TPinElectrical.eElectricIO;
                case "power":
                case "ground":
                case "gnd":
                case "vcc": return TPinElectrical.eElectricPower;
                default: return TPinElectrical.eElectricPassive;
            }
        }

        /// <summary>
        /// Overlays the component definition onto one gate's symbol pins: label, gate-specific
        /// number, type and swap group replace the symbol's values only when non-empty, and a null
        /// component leaves every pin unchanged.
        /// </summary>
        private void UpdatePins(Dictionary<int, ISch_Pin> pinMap, LcdbComponent component, int gate)
        {
            foreach (var kvp in pinMap)
            {
                int pinId = kvp.Key;
                var pin = kvp.Value;
                if (pin != null)
                {
                    var pinLabel = component?.PinLabel(pinId);
                    if (!string.IsNullOrEmpty(pinLabel))
                    {
                        // Labels pass through NegateString before becoming the pin name.
                        pin.SetState_Name(SchematicsImporter.NegateString(pinLabel));
                    }
                    var pinNumber = component?.PinNumber(pinId, gate);
                    if (!string.IsNullOrEmpty(pinNumber))
                    {
                        pin.SetState_Designator(pinNumber);
                    }
                    var pinTendency = component?.PinType(pinId);
                    if (!string.IsNullOrEmpty(pinTendency))
                    {
                        pin.SetState_Electrical(PinType(pinTendency));
                    }
                    var pinSwap = component?.PinSwapGroup(pinId);
                    if (!string.IsNullOrEmpty(pinSwap))
                    {
                        pin.SetState_SwapIdPin(pinSwap);
                    }
                }
            }
        }

        /// <summary>
        /// Each not-yet-processed property name becomes a parameter for the given part and display
        /// mode, and a part property of the same name overrides the symbol's value; it is hidden
        /// unless it has a Box, and even then stays hidden for PinLabel, PinNumber and PartName.
        /// </summary>
        private void ImportSymbolProperties(ISch_BasicContainer schOwner, List<PropertySMB> properties, int ownerId = OwnerId, int displayMode = 1, Dictionary<string, string> partProperties = null, HashSet<string> processedProperties = null)
        {
            foreach (var prop in properties)
            {
                if (processedProperties != null && processedProperties.Contains(prop.Name))
                {
                    continue;
                }
                var param = (ISch_Parameter)SchematicsUtils.CreateSCHObject(TObjectId.eParameter);
                param.SetState_OwnerPartId(ownerId);
                param.SetState_OwnerPartDisplayMode((byte)(displayMode - 1));
                schOwner.AddSchObject(param);
                if (partProperties != null && partProperties.TryGetValue(prop.Name, out var partPropValue))
                {
                    param.SetState_Text(partPropValue);
                }
                else
                {
                    param.SetState_Text(prop.Value);
                }
                param.SetState_Name(prop.Name);
                param.SetState_ShowName(false);
                param.SetState_IsHidden(true);

                if (prop.Box != null)
                {
                    param.SetState_Location(prop.Box.Point);
                    param.SetState_Orientation(prop.Box.Rot);
                    if (prop.Name.Equals("PinLabel", StringComparison.OrdinalIgnoreCase)
                    || prop.Name.Equals("PinNumber", StringComparison.OrdinalIgnoreCase)
                    || prop.Name.Equals("PartName", StringComparison.OrdinalIgnoreCase))
                    {
                        param.SetState_IsHidden(true);
                    }
                    else
                    {
                        param.SetState_IsHidden(false);
                    }
                }
                // Recording the name after creation makes later gates, versions and
                // ImportPartProperties skip it.
                processedProperties?.Add(prop.Name);
            }
        }

        private void ImportPartProperties(ISch_Component schOwner, Dictionary<string, string> partProperties, HashSet<string> processedProperties)
        {
            // CommentFieldNames is a semicolon-separated list, matched against property keys
            // ignoring case.
            var propsCommentFields = this.Options.CommentFieldNames.Split(';').ToList();
            var availableCommentFields = new List<string>();

            // Properties with empty values are ignored entirely; others feed the comment
            // candidates before the duplicate check, so a name already placed from a symbol can
            // still supply the comment.
            foreach (var prop in partProperties.Where(prop => !string.IsNullOrEmpty(prop.Value)))
            {
                if (propsCommentFields.Contains(prop.Key, StringComparer.InvariantCultureIgnoreCase))
                {
                    availableCommentFields.Add(prop.Value);
                }

                if (processedProperties != null && processedProperties.Contains(prop.Key))
                {
                    continue;
                }

                var param = (ISch_Parameter)SchematicsUtils.CreateSCHObject(TObjectId.eParameter);
                param.SetState_OwnerPartId(OwnerId);
                schOwner.AddSchObject(param);
                param.SetState_Text(prop.Value);
                param.SetState_Name(prop.Key);
                param.SetState_ShowName(false);
                param.SetState_IsHidden(true);
            }

            // The first candidate follows the enumeration order of partProperties, not the order
            // in the option: with option "Value;PartNumber" and properties enumerated as
            // PartNumber=X then Value=10k, the comment becomes X.
            var availableComment = availableCommentFields.Any() ? availableCommentFields.FirstOrDefault() : string.Empty;
            if (!string.IsNullOrEmpty(availableComment))
            {
                schOwner.GetState_SchComment()?.SetState_Text(availableComment);
            }

            // When no key matches, FirstOrDefault returns a default pair whose Value is null, so
            // the description is left unchanged; the designator lookup below works the same way.
            var availableDescription = partProperties.FirstOrDefault(x => string.Equals(x.Key, "Description", StringComparison.OrdinalIgnoreCase)).Value;
            if (!string.IsNullOrEmpty(availableDescription))
            {
                schOwner.SetState_ComponentDescription(availableDescription);
            }


            // A non-empty PartsClass value becomes the component's designator text.
            var availableDesignator = partProperties.FirstOrDefault(x => string.Equals(x.Key, "PartsClass", StringComparison.OrdinalIgnoreCase)).Value;
            if (!string.IsNullOrEmpty(availableDesignator))
            {
                schOwner.GetState_SchDesignator()?.SetState_Text(availableDesignator);
            }

        }
    }
}
