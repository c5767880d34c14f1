/*
 * Keeps three sets of default template objects, one per object kind, for imperial schematics,
 * metric schematics and harness documents. It saves them to three binary sheet files named from
 * one base path and loads them back. CreateGlobalObjects must run first, because it fills the
 * dictionaries and loading only copies file contents into entries that already exist.
 * GetGlobalObject chooses a set from the object id and the unit system. The static CreateObject
 * factory maps an object id, an optional data object and an extended id to a concrete container,
 * and the rest of the program can use it without any defaults.
 */
using Melnotro.Sch.DataModel.EngineObjects.Harness;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.ElectronicsSystemDesign;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.NativeImport;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.DataModel.Objects.Harness;
using Melnotro.Sch.DataModel.Utils;
using RT_SchDataModel;
using Rt_Schematic;
using System;
using System.Collections.Generic;
using System.IO;

namespace Melnotro.Sch.DataModel.Defaults
{
    /// <summary>
    /// Each instance owns its own three dictionaries, so two instances never share templates.
    /// </summary>
    public class Defaults
    {
        /// <summary>
        /// These are the object kinds written by SaveDefaultPrimitivesFromDictionary, in this
        /// order. Kinds that have a template but are not listed here, such as eSheet,
        /// eHarnessWiringDiagram or the harness data kinds, are never saved. They only get values
        /// from a file if such objects happen to be in it.
        /// </summary>
        private static readonly TObjectId[] ParametricObjects =
        {
            TObjectId.eArc,
            TObjectId.eBezier,
            TObjectId.eBus,
            TObjectId.eBusEntry,
            TObjectId.eEllipse,
            TObjectId.eEllipticalArc,
            TObjectId.eErrorMarker,
            TObjectId.eImage,
            TObjectId.eJunction,
            TObjectId.eLabel,
            TObjectId.eLine,
            TObjectId.eNetLabel,
            TObjectId.eNoERC,
            TObjectId.eSchComponent,
            TObjectId.ePie,
            TObjectId.ePin,
            TObjectId.ePolygon,
            TObjectId.ePolyline,
            TObjectId.ePort,
            TObjectId.eCrossSheetConnector,
            TObjectId.ePowerObject,
            TObjectId.eRectangle,
            TObjectId.eRoundRectangle,
            TObjectId.eSheetEntry,
            TObjectId.eSheetSymbol,
            TObjectId.eSymbol,
            TObjectId.eTemplate,
            TObjectId.eTextFrame,
            TObjectId.eNote,
            TObjectId.eCompileMask,
            TObjectId.eProbe,
            TObjectId.eWire,
            TObjectId.eParameter,
            TObjectId.eHarnessConnector,
            TObjectId.eHarnessEntry,
            TObjectId.eSignalHarness,
            TObjectId.eParameterAlias,
            TObjectId.eDirective,
            TObjectId.eBlanket,
            TObjectId.eHyperlink,
            TObjectId.ePolyline2,
            TObjectId.eHarnessWire,
            TObjectId.eHarnessComponent,
            TObjectId.eHarnessSplice,
            TObjectId.eHarnessLayoutLabel,
            TObjectId.eHarnessLayoutConnectionPoint,
            TObjectId.eHarnessBundle,
            TObjectId.eHarnessLogicalSignal,
            TObjectId.eHarnessPin,
            TObjectId.eHarnessWireLabel,
            TObjectId.eHarnessShield,
            TObjectId.eHarnessTwist,
            TObjectId.eHarnessNoConnect,
            TObjectId.eHarnessCable,
            TObjectId.eImageParameter,
            TObjectId.eHarnessWireBreak,
            TObjectId.eFunctionalBlock,
            TObjectId.eFunctionalConnectionLine,
            TObjectId.eFunctionalTextFrame,
            TObjectId.eSchematicBlock,
            TObjectId.eReuseSheetSymbol,
        };

        /// <summary>
        /// These are the ids that GetGlobalObject reads from the harness set whatever unit is asked
        /// for. eHarnessConnector, eHarnessEntry and eSignalHarness are not in it, so they resolve
        /// through the imperial or metric set like other schematic objects.
        /// </summary>
        private static readonly HashSet<TObjectId> HarnessObjects = new HashSet<TObjectId>
        {
            TObjectId.eHarnessWiringDiagram,
            TObjectId.eHarnessLayoutDrawing,
            TObjectId.eHarnessComponent,
            TObjectId.eHarnessWire,
            TObjectId.eHarnessSplice,
            TObjectId.eHarnessLayoutLabel,
            TObjectId.eHarnessLayoutConnectionPoint,
            TObjectId.eHarnessBundle,
            TObjectId.eHarnessLogicalSignal,
            TObjectId.eHarnessPin,
            TObjectId.eHarnessWireLabel,
            TObjectId.eHarnessWireData,
            TObjectId.eHarnessSpliceData,
            TObjectId.eHarnessShield,
            TObjectId.eHarnessTwist,
            TObjectId.eHarnessNoConnect,
            TObjectId.eHarnessNoConnectData,
            TObjectId.eHarnessShieldData,
            TObjectId.eHarnessTwistData,
            TObjectId.eHarnessCable,
            TObjectId.eHarnessCableData,
            TObjectId.eHarnessLibFile,
            TObjectId.eHarnessLibrary,
            TObjectId.eHarnessCovering,
            TObjectId.eHarnessWireBreak,
        };

        /// <summary>
        /// Each of the three maps is keyed by every TObjectId value once CreateGlobalObjects has
        /// run. The value is null for ids that CreateGlobalObject has no case for.
        /// </summary>
        private readonly Dictionary<TObjectId, ISch_BasicContainer> schImperialGlobalObjects;
        private readonly Dictionary<TObjectId, ISch_BasicContainer> schMetricGlobalObjects;
        /// <summary>
        /// This map holds an entry for every id, like the other two, but GetGlobalObject only reads
        /// the entries whose ids are in HarnessObjects. Save and load still write and fill all of
        /// its entries.
        /// </summary>
        private readonly Dictionary<TObjectId, ISch_BasicContainer> harnessGlobalObjects;

        /// <summary>
        /// The unit's extension comes from a table indexed by unit system. A null table entry is
        /// replaced by an empty string before Path.ChangeExtension is called.
        /// </summary>
        private static string GetFileNameForUnit(string fileName, TUnitSystem unitSystem)
        {
            return Path.ChangeExtension(fileName, Rt_Schematic.Consts.cDefaultPrimitivesFileExtension[unitSystem] ?? "");
        }

        /// <summary>
        /// The harness set is saved and loaded under the base name with its extension replaced by
        /// ".hardft", for example "defaults.x" becomes "defaults.hardft".
        /// </summary>
        private static string GetFileNameForHarness(string fileName)
        {
            return Path.ChangeExtension(fileName, ".hardft");
        }

        /// <summary>
        /// Until CreateGlobalObjects is called, all three maps are empty, so GetGlobalObject
        /// returns null and loading copies nothing.
        /// </summary>
        public Defaults()
        {
            schImperialGlobalObjects = new Dictionary<TObjectId, ISch_BasicContainer>();
            schMetricGlobalObjects = new Dictionary<TObjectId, ISch_BasicContainer>();
            harnessGlobalObjects = new Dictionary<TObjectId, ISch_BasicContainer>();
        }

        /// <summary>
        /// Dictionary.Add throws on a key that is already present, so calling this twice on one
        /// instance fails on the first id.
        /// </summary>
        public void CreateGlobalObjects()
        {
            // For each enum value, three separate instances are built so that the sets never share
            // an object.
            foreach (var objectId in (TObjectId[]) Enum.GetValues(typeof (TObjectId)))
            {
                // CreateGlobalObject may return null. The null-conditional call skips setting
                // defaults, and the null is still stored under the id.
                var objImp = CreateGlobalObject(objectId);
                objImp?.SetState_Default(TUnitSystem.eImperial);
                schImperialGlobalObjects.Add(objectId, objImp);
                objImp = CreateGlobalObject(objectId);
                objImp?.SetState_Default(TUnitSystem.eMetric);
                schMetricGlobalObjects.Add(objectId, objImp);
                // The harness set is given metric defaults.
                objImp = CreateGlobalObject(objectId);
                objImp?.SetState_Default(TUnitSystem.eMetric);
                harnessGlobalObjects.Add(objectId, objImp);
            }
        }

        /// <summary>
        /// Harness ids win over the unit. For example, eHarnessWire with eImperial goes to the
        /// harness set, while eWire with eImperial goes to the imperial set. Any unit other than
        /// eImperial selects the metric set.
        /// </summary>
        public ISch_BasicContainer GetGlobalObject(TObjectId objectId, TUnitSystem unitSystem)
        {
            Dictionary<TObjectId, ISch_BasicContainer> globalObjectsUnit;
            if (HarnessObjects.Contains(objectId))
            {
                globalObjectsUnit = harnessGlobalObjects;
            }
            else if (unitSystem == TUnitSystem.eImperial)
            {
                globalObjectsUnit = schImperialGlobalObjects;
            }
            else
            {
                globalObjectsUnit = schMetricGlobalObjects;
            }

            // A missing key and a stored null both come back as null.
            return globalObjectsUnit.TryGetValue(objectId, out var obj)
                ? obj
                : null;
        }

        /// <summary>
        /// This builds the template for one id. Three kinds get their own global factories, and all
        /// others use the normal factory with no data object.
        /// </summary>
        private static ISch_BasicContainer CreateGlobalObject(TObjectId objectId)
        {
            switch (objectId)
            {
                case TObjectId.ePort:
                    return GlobalEngineObjects.GlobalSchPort.Create();

                case TObjectId.eCrossSheetConnector:
                    return GlobalEngineObjects.GlobalSchCrossSheetConnector.Create();

                case TObjectId.eSheetEntry:
                    return GlobalEngineObjects.GlobalSchSheetEntry.Create();

                // Because no extended id is passed here, eWire yields a plain SchWire, eSheet
                // yields SchSheet and eCommentThread yields SchCommentThread.
                default:
                    return CreateObject(objectId);
            }
        }

        /// <summary>
        /// This maps an id to its concrete container and passes the data object to that type's
        /// Create. Each cast uses "as", so a data object of the wrong type reaches Create as null,
        /// just like omitting it. Ids with no case return null.
        /// </summary>
        public static ISch_BasicContainer CreateObject(TObjectId objectId, ISchDataObject dataObject = null, TExtendedObjectId extendedObjectId = TExtendedObjectId.xNoObjectId)
        {
            switch (objectId)
            {
                case TObjectId.eNote:
                    return SchNote.Create(dataObject as SchDataNote);
                case TObjectId.eProbe:
                    return SchProbe.Create(dataObject as SchDataProbe);
                case TObjectId.eRectangle:
                    return SchRectangle.Create(dataObject as SchDataRectangle);
                case TObjectId.eLine:
                    return SchLine.Create(dataObject as SchDataLine);
                case TObjectId.eConnectionLine:
                    return SchConnectionLine.Create(dataObject as SchDataConnectionLine);
                case TObjectId.eBusEntry:
                    return SchBusEntry.Create(dataObject as SchDataBusEntry);
                case TObjectId.eArc:
                    return SchArc.Create(dataObject as SchDataArc);
                case TObjectId.eEllipticalArc:
                    return SchEllipticalArc.Create(dataObject as SchDataEllipticalArc);
                case TObjectId.eRoundRectangle:
                    return SchRoundRectangle.Create(dataObject as SchDataRoundRectangle);
                case TObjectId.eImage:
                    return SchImage.Create(dataObject as SchDataImage);
                case TObjectId.ePie:
                    return SchPie.Create(dataObject as SchDataPie);
                case TObjectId.eTextFrame:
                    return SchTextFrame.Create(dataObject as SchDataTextFrame);
                case TObjectId.eEllipse:
                    return SchEllipse.Create(dataObject as SchDataEllipse);
                case TObjectId.eJunction:
                    return SchJunction.Create(dataObject as SchDataJunction);
                case TObjectId.ePolygon:
                    return SchPolygon.Create(dataObject as SchDataPolygon);
                case TObjectId.ePolyline:
                    return SchPolyline.Create(dataObject as SchDataPolyline);
                // The extended id only changes the result for eWire, eSheet and eCommentThread.
                // For every other id it is ignored.
                case TObjectId.eWire:
                    if (extendedObjectId == TExtendedObjectId.xIntelligentWire)
                        return SchIntelligentWire.Create(dataObject as SchDataWire);
                    return SchWire.Create(dataObject as SchDataWire);
                case TObjectId.eBus:
                    return SchBus.Create(dataObject as SchDataBus);
                case TObjectId.eBezier:
                    return SchBezier.Create(dataObject as SchDataBezier);
                case TObjectId.eLabel:
                    return SchLabel.Create(dataObject as SchDataLabel);
                case TObjectId.eHyperlink:
                    return SchHyperlink.Create(dataObject as SchDataHyperlink);
                case TObjectId.eNetLabel:
                    return SchNetLabel.Create(dataObject as SchDataNetLabel);
                case TObjectId.eDesignator:
                    return SchDesignator.Create(dataObject as SchDataDesignator);
                case TObjectId.eSchComponent:
                    return SchComponent.Create(dataObject as SchDataComponent);
                case TObjectId.eParameter:
                    return SchParameter.Create(dataObject as SchDataParameter);
                case TObjectId.eParameterSet:
                    return SchParameterSet.Create(dataObject as SchDataParameterSet);
                case TObjectId.eParameterList:
                    return SchParameterList.Create(dataObject as SchDataParameterList);
                case TObjectId.eSheetName:
                    return SchSheetName.Create(dataObject as SchDataSheetName);
                case TObjectId.eSheetFileName:
                    return SchSheetFileName.Create(dataObject as SchDataSheetFileName);
                case TObjectId.eSheet:
                    if (extendedObjectId == TExtendedObjectId.xNativeImport)
                        return SchSheetNativeImport.Create(dataObject as SchDataSheet);
                    return SchSheet.Create(dataObject as SchDataSheet);
                case TObjectId.eSchLib:
                    return SchLib.Create(dataObject as SchDataLibrary);
                case TObjectId.eSymbol:
                    return SchSymbol.Create(dataObject as SchDataSymbol);
                case TObjectId.eNoERC:
                    return SchNoErc.Create(dataObject as SchDataNoERC);
                case TObjectId.eErrorMarker:
                    return SchErrorMarker.Create(dataObject as SchDataErrorMarker);
                case TObjectId.ePin:
                    return SchPin.Create(dataObject as SchDataPin);
                case TObjectId.ePort:
                    return SchPort.Create(dataObject as SchDataPort);
                case TObjectId.ePowerObject:
                    return SchPowerObject.Create(dataObject as SchDataPower);
                case TObjectId.eSheetEntry:
                    return SchSheetEntry.Create(dataObject as SchDataSheetEntry);
                case TObjectId.eSheetSymbol:
                    return SchSheetSymbol.Create(dataObject as SchDataSheetSymbol);
                case TObjectId.eTemplate:
                    return SchTemplate.Create(dataObject as SchDataTemplate);
                case TObjectId.eTaskHolder:
                    return SchTaskHolder.Create(dataObject as SchDataTaskHolder);
                case TObjectId.eMapDefiner:
                    return SchMapDefiner.Create(dataObject as SchDataMapDefiner);
                case TObjectId.eImplementationMap:
                    return SchImplementationMap.Create(dataObject as SchDataImplementationMap);
                case TObjectId.eImplementation:
                    return SchImplementation.Create(dataObject as SchDataImplementation);
                case TObjectId.eImplementationsList:
                    return SchImplementationList.Create(dataObject as SchDataImplementationList);
                case TObjectId.eCrossSheetConnector:
                    return SchCrossSheetConnector.Create(dataObject as SchDataCrossSheetConnector);
                case TObjectId.eCompileMask:
                    return SchCompileMask.Create(dataObject as SchDataCompileMask);
                case TObjectId.eHarnessConnector:
                    return SchHarnessConnector.Create(dataObject as SchDataHarnessConnector);
                case TObjectId.eHarnessEntry:
                    return SchHarnessEntry.Create(dataObject as SchDataHarnessEntry);
                case TObjectId.eHarnessConnectorType:
                    return SchHarnessConnectorType.Create(dataObject as SchDataHarnessConnectorType);
                case TObjectId.eSignalHarness:
                    return SchSignalHarness.Create(dataObject as SchDataSignalHarness);
                case TObjectId.eBlanket:
                    return SchBlanket.Create(dataObject as SchDataBlanket);
                case TObjectId.eClipBoardContainer:
                    return SchClipBoardContainer.Create(dataObject as SchDataClipBoardContainer);
                case TObjectId.eCommentThread:
                    // The cast on the first branch gives both branches of the conditional a common
                    // type.
                    return extendedObjectId == TExtendedObjectId.eReviewContent
                        ? (ISch_BasicContainer)SchReviewGraphicalObject.Create(dataObject as SchDataCommentThread)
                        : SchCommentThread.Create(dataObject as SchDataCommentThread);
                case TObjectId.eCommentThreadNote:
                    return SchCommentThreadNote.Create(dataObject as SchDataCommentThreadNote);
                case TObjectId.eHarnessWiringDiagram:
                    return SchHarnessWiringDiagram.Create(dataObject as SchDataHarnessWiringDiagram);
                case TObjectId.eHarnessLayoutDrawing:
                    return SchHarnessLayoutDrawing.Create(dataObject as SchDataHarnessLayoutDrawing);
                case TObjectId.eHarnessComponent:
                    return SchHarnessComponent.Create(dataObject as SchDataHarnessComponent);
                case TObjectId.eHarnessWire:
                    return SchHarnessWire.Create(dataObject as SchDataHarnessWire);
                case TObjectId.eHarnessSplice:
                    return SchHarnessSplice.Create(dataObject as SchDataHarnessSplice);
                case TObjectId.eHarnessLayoutLabel:
                    return SchHarnessLayoutLabel.Create(dataObject as SchDataHarnessLayoutLabel);
                case TObjectId.eHarnessLayoutConnectionPoint:
                    return SchHarnessLayoutConnectionPoint.Create(dataObject as SchDataHarnessLayoutConnectionPoint);
                case TObjectId.eHarnessBundle:
                    return SchHarnessBundle.Create(dataObject as SchDataHarnessBundle);
                case TObjectId.eHarnessLogicalSignal:
                    return SchHarnessLogicalSignal.Create(dataObject as SchDataHarnessLogicalSignal);
                case TObjectId.eHarnessPin:
                    return SchHarnessPin.Create(dataObject as SchDataHarnessPin);
                case TObjectId.eHarnessWireLabel:
                    return SchHarnessWireLabel.Create(dataObject as SchDataHarnessWireLabel);
                case TObjectId.eHarnessWireData:
                    return SchHarnessWireData.Create(dataObject as SchDataHarnessWireData);
                case TObjectId.eHarnessSpliceData:
                    return SchHarnessSpliceData.Create(dataObject as SchDataHarnessSpliceData);
                case TObjectId.eHarnessShield:
                    return SchHarnessShield.Create(dataObject as SchDataHarnessShield);
                case TObjectId.eHarnessTwist:
                    return SchHarnessTwist.Create(dataObject as SchDataHarnessTwist);
                case TObjectId.eHarnessNoConnect:
                    return SchHarnessNoConnect.Create(dataObject as SchDataHarnessNoConnect);
                case TObjectId.eHarnessNoConnectData:
                    return SchHarnessNoConnectData.Create(dataObject as SchDataHarnessNoConnectData);
                case TObjectId.eHarnessShieldData:
                    return SchHarnessShieldData.Create(dataObject as SchDataHarnessShieldData);
                case TObjectId.eHarnessTwistData:
                    return SchHarnessTwistData.Create(dataObject as SchDataHarnessTwistData);
                case TObjectId.eHarnessCable:
                    return SchHarnessCable.Create(dataObject as SchDataHarnessCable);
                case TObjectId.eHarnessCableData:
                    return SchHarnessCableData.Create(dataObject as SchDataHarnessCableData);
                case TObjectId.eImageParameter:
                    return SchImageParameter.Create(dataObject as SchDataImageParameter);
                case TObjectId.eHarnessLibrary:
                    return SchHarnessLibrary.Create(dataObject as SchDataHarnessLibrary);
                case TObjectId.eHarnessCovering:
                    return SchHarnessLayoutCovering.Create(dataObject as SchDataHarnessLayoutCovering);
                case TObjectId.eLineView:
                    return SchLineView.Create(dataObject as SchDataLineView);
                case TObjectId.eHarnessWireBreak:
                    return SchHarnessWireBreak.Create(dataObject as SchDataHarnessWireBreak);
                case TObjectId.eElectronicsSystemDesignDocument:
                    return SchElectronicsSystemDesignDocument.Create(dataObject as SchDataElectronicsSystemDesignDocument);
                case TObjectId.eFunctionalBlock:
                    return SchFunctionalBlock.Create(dataObject as SchDataFunctionalBlock);
                case TObjectId.eFunctionalConnectionLine:
                    return SchFunctionalConnectionLine.Create(dataObject as SchDataFunctionalConnectionLine);
                case TObjectId.eFunctionalTextFrame:
                    return SchFunctionalTextFrame.Create(dataObject as SchDataFunctionalTextFrame);
                case TObjectId.eSchematicBlock:
                    return SchSchematicBlock.Create(dataObject as SchDataSchematicBlock);
                case TObjectId.eReuseSheetSymbol:
                    return SchReuseSheetSymbol.Create(dataObject as SchDataReuseSheetSymbol);
                // Ids without a factory case end up here. CreateGlobalObjects stores their null
                // and ResetUniqueIDsForDictionary skips them.
                default:
                    return null;
            }
        }
        
        /// <summary>
        /// Three files are written from one base name: metric, then imperial (both with the unit's
        /// extension from the table), then harness. Each file holds only the ParametricObjects
        /// kinds from its set.
        /// </summary>
        public void SaveDefaultPrimitives(string fileName)
        {
            SaveDefaultPrimitivesFromDictionary(schMetricGlobalObjects, GetFileNameForUnit(fileName, TUnitSystem.eMetric));
            SaveDefaultPrimitivesFromDictionary(schImperialGlobalObjects, GetFileNameForUnit(fileName, TUnitSystem.eImperial));
            SaveDefaultPrimitivesFromDictionary(harnessGlobalObjects, GetFileNameForHarness(fileName));
        }

        /// <summary>
        /// A throwaway sheet is used as the container for serialization. The templates are attached
        /// to it only for the duration of the save.
        /// </summary>
        private static void SaveDefaultPrimitivesFromDictionary(IDictionary<TObjectId, ISch_BasicContainer> dictionary, string fileName)
        {
            var sheet = SchSheet.Create(null);
            var added = new List<SCHInterfaces.IBasicContainer>();

            // The loop goes through ParametricObjects, not the whole map, so only those kinds are
            // written.
            foreach (var objectId in ParametricObjects)
            {
                if (dictionary.TryGetValue(objectId, out var obj))
                {
                    // Null entries and objects that do not implement IBasicContainer fail this
                    // pattern and are left out of the file.
                    if (obj is SCHInterfaces.IBasicContainer bc)
                    {
                        sheet.AddContainedObject(bc);
                        // Each attached object is recorded so that the same objects can be removed
                        // again after saving.
                        added.Add(bc);
                    }
                }
            }

            // Binary serialization with the default file format version is used.
            // LoadDefaultPrimitivesFromFile reads with the same two settings.
            SaveLoadUtilsBase.SaveSheetFile(sheet, fileName, TSerializerType.eSerializeBinary, TFileFormatVersion.eFileFormatDefault, false, false);
            // Each template is removed from the temporary sheet again, through the call that also
            // clears its owner container, because the same objects stay in use in the map.
            added.ForEach(o => sheet.RemoveContainedObjectAndClearOwnerContainer(o));
        }

        /// <summary>
        /// The harness file is read first. The flag records whether a file has fed the harness set
        /// yet, and only the first imperial or metric file read after a missing harness file also
        /// copies into it. Example: with no harness file but an imperial file, imperial objects go
        /// into both the imperial and harness sets, and metric objects go into the metric set only.
        /// With a harness file present, neither unit file touches the harness set.
        /// </summary>
        public void LoadDefaultPrimitives(string fileName)
        {
            var loaded = LoadDefaultPrimitivesFromFile(GetFileNameForHarness(fileName), harnessGlobalObjects);
            // The bitwise OR assignment evaluates its right side every time, so the imperial file
            // is always read. It only sets the flag when that file exists.
            loaded |= LoadDefaultPrimitivesFromFile(GetFileNameForUnit(fileName, TUnitSystem.eImperial), schImperialGlobalObjects, !loaded);
            // The result is not needed here, since no file is read after the metric one.
            LoadDefaultPrimitivesFromFile(GetFileNameForUnit(fileName, TUnitSystem.eMetric), schMetricGlobalObjects, !loaded);
        }

        /// <summary>
        /// Returns false only when the file does not exist. If the file exists but LoadSheetFile
        /// reports failure, nothing is copied, but unique ids are still reset and true is returned.
        /// </summary>
        private bool LoadDefaultPrimitivesFromFile(string fileName, IDictionary<TObjectId, ISch_BasicContainer> dictionary, bool addToHarnessDict = false)
        {
            if (!File.Exists(fileName))
                return false;

            // The file is loaded into a new sheet, and its objects are copied onto the existing
            // templates, so references to the template objects held elsewhere stay valid.
            var sheet = SchSheet.Create(null);
            if (SaveLoadUtilsBase.LoadSheetFile(sheet, fileName, TSerializerType.eSerializeBinary, TFileFormatVersion.eFileFormatDefault, false))
            {
                // The walk covers objects on this sheet whose kind is in the spatial objects set.
                // Kinds outside that set are never copied into the templates.
                var schIterator = new SchIterator(sheet.DataObject, TLookupDepth.eLookupSheet,
                    new TObjectSet(Rt_Schematic.Consts.SpatialObjectsArray));

                foreach (var spatialObject in schIterator)
                {
                    if (spatialObject is SCHInterfaces.IGraphicalObject go)
                    {
                        // Copying is by object id into the entry that already exists. Ids with no
                        // entry, or whose entry is not an IBasicContainer, are passed over or
                        // copied with a null destination. When the file has several objects of one
                        // kind, they are all copied onto the same template in iteration order.
                        if (dictionary.TryGetValue(go.GetState_ObjectId(), out var destObj))
                            go.I_CopyTo_ForgetOriginal(destObj as SCHInterfaces.IBasicContainer);
                        // When this file also stands in for a missing harness file, the same
                        // loaded object is copied onto the harness template as well.
                        if (addToHarnessDict && harnessGlobalObjects.TryGetValue(go.GetState_ObjectId(), out var harnessDestObj))
                            go.I_CopyTo_ForgetOriginal(harnessDestObj as SCHInterfaces.IBasicContainer);
                    }
                }
            }

            // After copying, every template in the map that was loaded gets an empty unique id.
            // The harness set is also reset when it was filled from this file.
            ResetUniqueIDsForDictionary(dictionary);

            if (addToHarnessDict)
                ResetUniqueIDsForDictionary(harnessGlobalObjects);

            return true;
        }

        /// <summary>
        /// All enum values are visited, not only ParametricObjects, so templates that no file
        /// filled are reset too. Null entries are skipped by the null-conditional call.
        /// </summary>
        private static void ResetUniqueIDsForDictionary(IDictionary<TObjectId, ISch_BasicContainer> dictionary)
        {
            foreach (var objectId in (TObjectId[])Enum.GetValues(typeof(TObjectId)))
            {
                if (dictionary.TryGetValue(objectId, out var obj))
                    obj?.SetState_UniqueId(string.Empty);
            }
        }
    }
}
