/*
 * Keeps an in-memory copy of a project's annotation data: designator records keyed by unique ID in
 * a sorted string list, sheet number records in a plain list, and net name overrides in a
 * dictionary. The data is loaded lazily. Nearly every public member calls EnsureFileLoaded, so the
 * first access runs LoadFromAnnotationFile. That method opens the annotation file beside the
 * project as a text document, copies it to a temporary file for IniFileReader, and reads numbered
 * keys until the first gap. MatchDesignatorRecordToParts pairs parts with stored records, first by
 * exact unique ID and then by ever shorter unique ID suffixes. The ECO_ and Fix methods create,
 * update or move records, and the Fix methods write the result straight back with
 * SaveToAnnotationFile.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using System.Runtime.InteropServices; // DllImport
using System.Runtime.InteropServices.ComTypes;  // IStream

using System.IO;   // File utils
using System.Xml;  // XmlTextReader, etc

using WS_Interfaces;

using RT_Workspace;
using RT_Text;

using DXP;

using Melnotro.Dxp.Classes;
using Melnotro.Edp.Classes.Workspace;
using Melnotro.WorkspaceManager.Core;
using TextCommandsInterface;


namespace Melnotro.WorkspaceManager.DataModel
{
    partial class AnnotationManager : AbstractObject
    {
        #region General definitions
        // Ini file sections
        const string DesignatorManagerSection = "DesignatorManager";
        /// <summary>
        /// The sheet records and the two sheet numbering options are stored in this section, and
        /// net overrides in the next one.
        /// </summary>
        const string SheetNumberManagerSection = "SheetNumberManager";
        const string NetNameManagerSection = "NetNameManager";

        // Ini file keys

        // Designator manager
        const string KeyLogicalDesignator = "LogicalDesignator";
        /// <summary>
        /// When read, every designator key gets a decimal counter appended, e.g.
        /// LogicalDesignator0, LogicalDesignator1, and so on; one counter value describes one
        /// record.
        /// </summary>
        const string KeyLogicalPartID = "LogicalPartID";
        const string KeyDocumentName = "DocumentName";
        const string KeyChannelName = "ChannelName";
        const string KeyUniqueID = "UniqueID";
        const string KeyPhysicalDesignator = "PhysicalDesignator";
        /// <summary>
        /// Read with GetBoolean and defaults to false when the key is missing.
        /// </summary>
        const string KeyPhysicalDesignatorLocked = "PhysicalDesignatorLocked";
        // Sheet number manager
        const string KeyUniqueIDPath = "UniqueIDPath";
        /// <summary>
        /// KeySheetNumber takes a counter suffix like the designator keys; the order and method
        /// keys below are read once, without a suffix.
        /// </summary>
        const string KeySheetNumber = "SheetNumber";
        const string KeySheetNumberOrder = "SheetNumberOrder";
        const string KeySheetNumberMethod = "SheetNumberMethod";
        // Net name manager
        const string KeyOriginalNetName = "OriginalNetName";
        /// <summary>
        /// An empty override removes the net entry through UpdateNetRecord rather than storing an
        /// empty alias.
        /// </summary>
        const string KeyOverrideNetName = "OverrideNetName";
        #endregion

        #region Members
        // Need to handle the case where the annotation file does not exist. We use local record lists instead TRecordList
        // needed for this.
        List<SheetNumberRecord> fSheetNumberRecords;

        /// <summary>
        /// Cast to Project whenever the project path is needed, in EnsureFileLoaded and in the Fix
        /// methods, so it is expected to be a Project.
        /// </summary>
        Connective fProject;
        /// <summary>
        /// Becomes true at the start of LoadFromAnnotationFile, even if no file is found. After
        /// that, loading happens again only through an explicit call.
        /// </summary>
        bool fFileLoaded;
        #endregion

        /// <summary>
        /// Unique ID strings with the DesignatorRecord attached as the associated object. Indexes
        /// follow the sorted order, so they shift whenever a record is added or deleted.
        /// </summary>
        TStringList fDesignatorRecords;
        /// <summary>
        /// Maps an original net name to its override; only non-empty overrides are kept.
        /// </summary>
        Dictionary<string, string> fNetRecords;
        /// <summary>
        /// Starts with the defaults set in the constructor; loading replaces it only when the file
        /// holds a recognised method name.
        /// </summary>
        public TSheetNumberMethod SheetNumberMethod { get; set; }
        public TSheetNumberOrder SheetNumberOrder { get; set; }

        #region Constructors
        /// <summary>
        /// Builds empty stores only; nothing is read until the first member that calls
        /// EnsureFileLoaded.
        /// </summary>
        public AnnotationManager(Connective aProject)
            : base(null)
        {
            fProject = aProject;
            fFileLoaded = false;

            SheetNumberOrder = TSheetNumberOrder.eSheetNumberOrder_Display;
            SheetNumberMethod = TSheetNumberMethod.eSheetNumberMethod_Increase;

            fDesignatorRecords = new TStringList();
            // Sorting lets Find locate a unique ID. Accepting duplicates means a second record
            // with an existing unique ID is kept rather than rejected.
            fDesignatorRecords.Sorted = true;
            fDesignatorRecords.Duplicates = Types.TDuplicates.dupAccept;

            fSheetNumberRecords = new List<SheetNumberRecord>();
            fNetRecords = new Dictionary<string, string>();
        }

        /// <summary>
        /// Supplies the adapter object that AbstractObject asks for.
        /// </summary>
        protected override IAdapter DoCreateAdapter()
        {
            return new AnnotationManagerAdapter(this);
        }
        #endregion

        #region "Load from annotation file"
        /// <summary>
        /// Clears all three stores first, so a reload replaces earlier content instead of merging
        /// with it. A missing or unopenable file leaves the stores empty.
        /// </summary>
        public void LoadFromAnnotationFile(string aProjectPath)
        {
            ClearAllDesignatorRecordsInternal();
            ClearAllSheetNumberRecordsInternal();
            fNetRecords.Clear();

            string annotationFile = GetAnnotationFilePath(aProjectPath);
            // Must be set before any record is added: AddDesignatorRecord, AddSheetNumberRecord
            // and UpdateNetRecord each call EnsureFileLoaded, which would otherwise re-enter this
            // method while it is still loading.
            fFileLoaded = true;

            ITextDocument textDoc = null;

            if (File.Exists(annotationFile))
            {
                textDoc = GlobalVars.Client.OpenDocument("Annotation", annotationFile) as ITextDocument;
            }
            
            // No annotation document: the manager stays empty but counts as loaded.
            if (textDoc == null) return;

            // Because Melnotro ini file reader needs a file (the load file method handles file opening).
            string tmpFile = Path.GetTempFileName();
            // IniFileReader reads from a path, so the document text is first written out to the
            // temporary file.
            TransferTextContentToFile(textDoc, tmpFile);

            IniFileReader iniFile = new IniFileReader(tmpFile, ";");

            string tmp, tmpDocName;
            int originalPartID;
            string channelName;

            int cnt = 0;
            // Reads designator entries 0, 1, 2, ... and stops at the first index whose UniqueID is
            // empty. For example, with entries 0, 1 and 3, only 0 and 1 are loaded, because the
            // empty entry 2 ends the loop.
            do
            {
                string sectionSuffix = cnt.ToString();

                string originalDesignator = iniFile.GetValue(DesignatorManagerSection, KeyLogicalDesignator + sectionSuffix, string.Empty);
                // A missing part ID defaults to 1.
                originalPartID = iniFile.GetInteger(DesignatorManagerSection, KeyLogicalPartID + sectionSuffix, 1, int.MinValue, int.MaxValue);
                tmpDocName = iniFile.GetValue(DesignatorManagerSection, KeyDocumentName + sectionSuffix, string.Empty);
                channelName = iniFile.GetValue(DesignatorManagerSection, KeyChannelName + sectionSuffix, string.Empty);
                tmp = iniFile.GetValue(DesignatorManagerSection, KeyUniqueID + sectionSuffix, string.Empty);
                // Is there an associated physical designator ?
                string physicalDesignator = iniFile.GetValue(DesignatorManagerSection, KeyPhysicalDesignator + sectionSuffix, string.Empty);
                bool physicalDesignatorLocked = iniFile.GetBoolean(DesignatorManagerSection, KeyPhysicalDesignatorLocked + sectionSuffix, false);

                if (!string.IsNullOrEmpty(tmp))
                {
                    AddDesignatorRecord(originalDesignator, originalPartID, tmpDocName, channelName, tmp, physicalDesignator, physicalDesignatorLocked);
                }

                cnt++;
            } while (!string.IsNullOrEmpty(tmp));

            // Configuration options
            SheetNumberOrder = GetSheetNumberOrderFromString(iniFile.GetValue(SheetNumberManagerSection, KeySheetNumberOrder, string.Empty), SheetNumberOrder);
            SheetNumberMethod = GetSheetNumberMethodFromString(iniFile.GetValue(SheetNumberManagerSection, KeySheetNumberMethod, string.Empty), SheetNumberMethod);

            cnt = 0;
            // Sheet entries continue while either the document name or the unique ID path is
            // present. The sheet number itself may be empty and the record is still added.
            do
            {
                string sectionSuffix = cnt.ToString();

                tmpDocName = iniFile.GetValue(SheetNumberManagerSection, KeyDocumentName + sectionSuffix, string.Empty);
                tmp = iniFile.GetValue(SheetNumberManagerSection, KeyUniqueIDPath + sectionSuffix, string.Empty);
                string sheetNumber = iniFile.GetValue(SheetNumberManagerSection, KeySheetNumber + sectionSuffix, string.Empty);

                if (!string.IsNullOrEmpty(tmpDocName) || !string.IsNullOrEmpty(tmp))
                {
                    AddSheetNumberRecord(tmpDocName, tmp, sheetNumber);
                }

                cnt++;
            } while (!string.IsNullOrEmpty(tmp) || !string.IsNullOrEmpty(tmpDocName));

            // Load net names if any 
            cnt = 0;
            string originalNetName, overrideNetName; 
            // Same counter pattern for nets. An entry with only an original name reaches
            // UpdateNetRecord with an empty alias, which removes rather than adds.
            do
            {
                string sectionSuffix = cnt.ToString();
                originalNetName = iniFile.GetValue(NetNameManagerSection, KeyOriginalNetName + sectionSuffix, string.Empty);
                overrideNetName = iniFile.GetValue(NetNameManagerSection, KeyOverrideNetName + sectionSuffix, string.Empty);

                if (!string.IsNullOrEmpty(originalNetName) || !string.IsNullOrEmpty(overrideNetName))
                {
                    UpdateNetRecord(originalNetName, overrideNetName);
                }

                cnt++;
            } while (!string.IsNullOrEmpty(originalNetName) || !string.IsNullOrEmpty(overrideNetName));

            File.Delete(tmpFile);
        }

        /// <summary>
        /// Linear search that requires both the document name and the unique ID path to match; it
        /// returns the first such record, or null.
        /// </summary>
        public SheetNumberRecord FindSheetNumberRecord(string aDocumentName, string aUniqueIDPath)
        {
            EnsureFileLoaded();

            for (int i = 0, cnt = SheetNumberRecordCount; i < cnt; i++)
            {
                if (StringUtils.SameText(aDocumentName, SheetNumberRecords(i).DocumentName) &&
                    StringUtils.SameText(aUniqueIDPath, SheetNumberRecords(i).UniqueIDPath))
                {
                    return SheetNumberRecords(i);
                }
            }

            // Nothing found.
            return null;
        }

        /// <summary>
        /// Loads from the project's full path the first time it is called; later calls do nothing.
        /// </summary>
        public void EnsureFileLoaded()
        {
            if (!fFileLoaded)
            {
                LoadFromAnnotationFile(((Project)fProject).ProjectFullPath());
            }
        }

        public int SheetNumberRecordCount
        {
            get 
            {
                EnsureFileLoaded();
                return fSheetNumberRecords.Count;
            }
        }

        /// <summary>
        /// aIndex must be between 0 and SheetNumberRecordCount - 1; the list does the bounds
        /// checking.
        /// </summary>
        public SheetNumberRecord SheetNumberRecords(int aIndex)
        {
            EnsureFileLoaded();
            return fSheetNumberRecords[aIndex];
        }

        void ClearAllSheetNumberRecordsInternal()
        {
            fSheetNumberRecords.Clear();
        }

        void ClearAllDesignatorRecordsInternal()
        {
            fDesignatorRecords.Clear();
        }

        // Current unique Id will be matched with the best candidate designator record. The result could be null if not found.

        // Resolve the ambiguity on the matching process such that previous designator is attempted to be matched to
        // a part. 
        public void MatchDesignatorRecordToParts(List<IPart> aParts, List<DesignatorRecord> aResult)
        {
            // Drops everything from the first '@' onward. For example, "\A\B@V1" becomes "\A\B",
            // and an ID without '@' is returned unchanged.
            string CutVariant(string aID)
            {
                string result = aID;
                int separatorPos = result.IndexOf("@");
                if (separatorPos >= 0)
                {
                    result = result.Substring(0, separatorPos);
                }

                return result;
            }

            EnsureFileLoaded();
            string chopUniqueID;
            List<DesignatorRecord> availableRecords = new List<DesignatorRecord>();
            List<IPart> availableParts = new List<IPart>();
            try
            {
                // aResult is reset to one null slot per part, so aResult[i] always belongs to
                // aParts[i]. Parts that never match keep null.
                aResult.Clear();
                // Create as many items as designator records
                for (int i = 0, cnt = aParts.Count; i < cnt; i++)
                {
                    aResult.Add(null);
                }

                // Populate with designator records
                GetAllDesignatorRecords(availableRecords);

                // Populate with iso parts
                for (int i = 0, cnt = aParts.Count; i < cnt; i++)
                {
                    availableParts.Add(aParts[i]);
                }

                // First pass: exact unique ID match. The record is struck from availableRecords
                // and the part from availableParts, so the suffix passes below skip both.
                for (int i = 0, cnt = availableParts.Count; i < cnt; i++)
                {
                    int desigIdx = FindDesignatorRecordIndex(CutVariant(availableParts[i].DM_UniqueId()));
                    if (desigIdx >= 0)
                    {
                        aResult[i] = DesignatorRecords(desigIdx);
                        availableRecords[desigIdx] = null;
                        // Unmatch this iso part
                        availableParts[i] = null;
                    }
                }

                bool methodSucceeded;
                int level = 0;
                // Suffix passes, one per level. In each pass every still unmatched part drops
                // level leading path segments and looks for a single record ending with what
                // remains. The loop ends after a pass in which no part was left unmatched. Parts
                // whose chopped ID comes out empty are removed, so the passes always finish.
                do
                {
                    methodSucceeded = false;
                    for (int i = 0, cnt = availableParts.Count; i < cnt; i++)
                    {
                        if (availableParts[i] != null)
                        {
                            // Match is possible only with existing parts
                            methodSucceeded = true;
                            // Progressively cut the tail of the unique path
                            chopUniqueID = ChopUniqueID(CutVariant( availableParts[i].DM_UniqueId()), level);
                            if (!string.IsNullOrEmpty(chopUniqueID))
                            {
                                // Now look for a corresponding record in the available list.
                                int desigRecordIdx = FindAvailableDesignatorRecordBySuffix(availableRecords, chopUniqueID);
                                // -1 here means either no record or several records end with this
                                // suffix. In both cases the part stays available and is retried
                                // with a shorter suffix on the next level.
                                if (desigRecordIdx >= 0)
                                {
                                    // Match found !
                                    aResult[i] = availableRecords[desigRecordIdx];
                                    // We cannot give this designator record twice
                                    availableRecords[desigRecordIdx] = null;
                                    availableParts[i] = null;
                                }
                            }
                            else
                            {
                                // This part cannot match a previous designator (nothing left to look for !!!)
                                availableParts[i] = null;
                            }
                        }
                    }

                    level++;
                } while (methodSucceeded);
            }
            finally
            {
                availableParts = null;
                availableRecords = null;
            }
        }

        /// <summary>
        /// Appends to aResult without clearing it, in sorted index order.
        /// </summary>
        public void GetAllDesignatorRecords(List<DesignatorRecord> aResult)
        {
            EnsureFileLoaded();

            for (int i = 0, cnt = DesignatorRecordCount; i < cnt; i++)
            {
                aResult.Add(DesignatorRecords(i));
            }
        }

        /// <summary>
        /// Returns the sorted-list index of the unique ID, or -1 when it is absent.
        /// </summary>
        public int FindDesignatorRecordIndex(string aUniqueID)
        {
            int foundIndex = 0;
            EnsureFileLoaded();

            bool methodSucceeded = fDesignatorRecords.Find(aUniqueID, ref foundIndex);
            if (!methodSucceeded) foundIndex = -1;

            return foundIndex;
        }

        /// <summary>
        /// Looks the record up by object reference, not by unique ID; returns -1 when absent.
        /// </summary>
        public int FindDesignatorRecordIndex(DesignatorRecord aRecord)
        {
            EnsureFileLoaded();
            return fDesignatorRecords.IndexOfObject(aRecord);
        }

        /// <summary>
        /// Returns the tail that starts at the (aLevel+1)-th backslash. For "\A\B\C": level 0 gives
        /// "\A\B\C", level 1 gives "\B\C", level 2 gives "\C", and level 3 gives an empty string.
        /// An ID without any backslash is empty even at level 0.
        /// </summary>
        static string ChopUniqueID(string aUniqueID, int aLevel)
        {
            int cnt = aUniqueID.Length;

            for (int i = 0; i < cnt; i++)
            {
                if (aUniqueID[i] == '\\')
                {
                    aLevel--;
                    if (aLevel < 0)
                        return aUniqueID.Substring(i, aUniqueID.Length - i);
                }
            }

            // Nothing left to Chop
            return string.Empty;   
        }

        // Return the only designator record which has a UniqueID that ends with the same value as aSuffix.
        // Returns the index of the suitable record if any, or -1 if that couyld not be determined.
        static int FindAvailableDesignatorRecordBySuffix(List<DesignatorRecord> aAvailableRecords, string aSuffix)
        {
            // The comparison takes the last suffixlen characters of each record's unique ID. For
            // example, the suffix "\C" against "\X\C" and "\Y\C" matches twice and so gives -1.
            // Null slots are skipped because they are records that were already handed out.
            int result = -1;
            int suffixlen = aSuffix.Length;

            for (int i = 0, cnt = aAvailableRecords.Count; i < cnt; i++)
            {
                DesignatorRecord curRecord = aAvailableRecords[i];
                if (curRecord == null) continue;
                if (curRecord.UniqueID.Length >= suffixlen)
                {
                    if (StringUtils.SameText(
                        aSuffix,
                        curRecord.UniqueID.Substring(curRecord.UniqueID.Length - suffixlen, curRecord.UniqueID.Length - (curRecord.UniqueID.Length - suffixlen))))
                    {
                        // Check whether this field is already initialized. If so, more than one record match the search criteria
                        // and ambiguity must be carried out.
                        if (result >= 0)
                        {   // Ambiguity detected. No candidate record exist.
                            result = -1;
                            break;
                        }
                        // We found a suitable record index
                        result = i;
                    }
                }
            }

            return result;
        }

        public int DesignatorRecordCount
        {
            get 
            {
                EnsureFileLoaded();
                return fDesignatorRecords.Count;
            }
        }

        /// <summary>
        /// Returns the record attached to the sorted entry at aIndex (0 to DesignatorRecordCount -
        /// 1).
        /// </summary>
        public DesignatorRecord DesignatorRecords(int aIndex)
        {
            EnsureFileLoaded();
            return fDesignatorRecords.Objects[aIndex] as DesignatorRecord;
        }

        public string GetAnnotationFilePath(string aProjectPath)
        {
            // Replaces the project's extension with the one the client reports for the
            // "Annotation" document kind, e.g. "Design.prj" becomes "Design." followed by that
            // extension.
            return Path.ChangeExtension(aProjectPath, "." + GlobalVars.Client.GetDefaultExtensionForDocumentKind("Annotation"));
        }

        void TransferTextContentToFile(ITextDocument aTextDocument, string aDestFilePath)
        {
            // FileMode.Create truncates the empty temporary file. The document saves through a
            // ManagedIStream wrapper around the FileStream because SaveToStream takes a COM
            // IStream.
            using (FileStream fs = new FileStream(aDestFilePath, FileMode.Create))
            {
                ManagedIStream managedStream = new ManagedIStream(fs);
                aTextDocument.SaveToStream(managedStream);
            }
        }

        // Add a desgnator record. No checking is done with this method about redundancy etc.
        public DesignatorRecord AddDesignatorRecord(string aLogicalDesignator, int aLogicalPartID, string aDocumentName,
                                                    string aChannelName, string aUniqueID, string aPhysicalDesignator, bool aPhysicalDesignatorLocked)
        {
            EnsureFileLoaded();
            DesignatorRecord result = new DesignatorRecord(aLogicalDesignator, aLogicalPartID, aDocumentName,
                                                           aChannelName, aUniqueID, aPhysicalDesignator, aPhysicalDesignatorLocked);
            // point to it with a pointer
            fDesignatorRecords.AddObject(aUniqueID, result);

            return result;
        }

        // Add a sheet number record
        public SheetNumberRecord AddSheetNumberRecord(string aDocumentName, string aUniqueIDPath, string aSheetNumber)
        {
            EnsureFileLoaded();

            SheetNumberRecord result = new SheetNumberRecord(aDocumentName, aUniqueIDPath, aSheetNumber);
            fSheetNumberRecords.Add(result);
            return result;
        }

        public static TSheetNumberOrder GetSheetNumberOrderFromString(string aString, TSheetNumberOrder aDefault)
        {
            // Walks the enum from Display to BreadthFirst and compares aString with the name table
            // entry at the same integer value. An empty or unknown string returns aDefault.
            for (TSheetNumberOrder order = TSheetNumberOrder.eSheetNumberOrder_Display; order <= TSheetNumberOrder.eSheetNumberOrder_BreadthFirst; order++)
            {
                if (StringUtils.SameText(aString,WMBasicTypes.SheetNumberOrderStrings[(int)order]))
                {
                    return order;
                }
            }            

            // not found
            return aDefault;
        }

        /// <summary>
        /// Same scan over the method names, from Increase to Decrease.
        /// </summary>
        public static TSheetNumberMethod GetSheetNumberMethodFromString(string aString, TSheetNumberMethod aDefault)
        {
            for (TSheetNumberMethod method = TSheetNumberMethod.eSheetNumberMethod_Increase; method <= TSheetNumberMethod.eSheetNumberMethod_Decrease; method++)
            {
                if (StringUtils.SameText(aString, WMBasicTypes.SheetNumberMethodStrings[(int)method]))
                {
                    return method;
                }
            }

            return aDefault;
        }

        /// <summary>
        /// Acts only on projects whose document kind is "PCBPROJECT". A missing annotation file is
        /// created empty by moving a new temporary file into place. The second existence check
        /// stops here if that move did not produce the file. The file is then added to the project
        /// as a logical document unless the project already lists it.
        /// </summary>
        public void EnsureAnnotationFileExists(string aProjectPath)
        {
            // Don't deal with annotation file on FPGA projects
            if (!StringUtils.SameText(GlobalVars.Client.GetDocumentKindFromDocumentPath(aProjectPath), "PCBPROJECT"))
            {
                return;
            }

            string annotationFileName = GetAnnotationFilePath(aProjectPath);
            if (!File.Exists(annotationFileName))
            {
                FileOwnership.MoveTempFile(Path.GetTempFileName(), annotationFileName);
            }

            if (!File.Exists(annotationFileName))
            {
                return;
            }

            Project p = BasicUtils.TheWorkspace.GetProjectFromPath(aProjectPath);                                                  
            if (p != null)
            {
                // Find in the project the ABS document (cannot use Find in Workspace because it may be unloaded)
                if (p.GetDocumentFromPath(annotationFileName)==null) 
                {
                    // ABS isn't in the project, add it
                    p.AddAsLogicalDocument(annotationFileName);
                }
            }
            
        }

        /// <summary>
        /// Removes only the entry that Find locates; any other record with the same unique ID
        /// stays. Returns false when the ID is absent.
        /// </summary>
        public bool RemoveDesignatorRecord(string aUniqueID)
        {
            EnsureFileLoaded();

            int idx = 0;
            bool methodSucceeded = fDesignatorRecords.Find(aUniqueID, ref idx);
            if (!methodSucceeded) return methodSucceeded;

            // Delete the associated object memory: don't touch this =null statement !!!
            fDesignatorRecords.Objects[idx] = null;
            fDesignatorRecords.Delete(idx);

            return methodSucceeded;

        }

        /// <summary>
        /// Removes by object reference; returns false when the record is not in the list.
        /// </summary>
        public bool RemoveDesignatorRecord(DesignatorRecord aRecord)
        {
            EnsureFileLoaded();
            int idx = FindDesignatorRecordIndex(aRecord);
            bool methodsucceeded = idx >= 0;
            if (!methodsucceeded) return methodsucceeded;

            // Delete the associated object memory: don't touch this =null statement !!!
            fDesignatorRecords.Objects[idx] = null;
            fDesignatorRecords.Delete(idx);

            return methodsucceeded;

        }

        /// <summary>
        /// The entry is deleted and re-added because the list is sorted by unique ID, and an edited
        /// key would otherwise sit out of order. aRecord must already be in the list. Physical
        /// designator fields are left unchanged.
        /// </summary>
        public void UpdateDesignatorRecord(DesignatorRecord aRecord, string aLogicalDesignator,
                                           int aLogicalPartID, string aDocumentName, string aChannelName, string aUniqueID)
        {
            EnsureFileLoaded();
            int idx = FindDesignatorRecordIndex(aRecord);
            // Update the list: old needs to be "freed"
            fDesignatorRecords.Delete(idx);

            // The record
            aRecord.LogicalDesignator = aLogicalDesignator;
            aRecord.LogicalPartID = aLogicalPartID;
            aRecord.DocumentName = aDocumentName;
            aRecord.ChannelName = aChannelName;
            aRecord.UniqueID = aUniqueID;

            // Add it again
            fDesignatorRecords.AddObject(aUniqueID, aRecord);
        }

        /// <summary>
        /// Loads first so that a later lazy load cannot refill the list that was just cleared.
        /// </summary>
        public void ClearAllSheetNumberRecords()
        {
            EnsureFileLoaded();
            ClearAllSheetNumberRecordsInternal();
        }

        /// <summary>
        /// Replaces the document's whole text with the file's lines, each followed by a return. The
        /// edit is wrapped in BeginUpdate and EndUpdate, and the cursor is moved to the bottom
        /// before every insert so lines are added in order.
        /// </summary>
        void TransferFileToTextContent(string aSrcFilePath, ITextDocument aTextDocument)
        {
            StringBuilder args = new StringBuilder();
            ITextCommandsSafecall textDocCommands = aTextDocument as ITextCommandsSafecall;
            TStringList tempList = new TStringList();
            
            // load the file
            tempList.LoadFromFile(aSrcFilePath);

            aTextDocument.BeginUpdate();

            // clear the text first
            textDocCommands.SelectAll(args);
            textDocCommands.Clear(args);

            // transfer text
            for (int i = 0, cnt = tempList.Count; i < cnt; i++)
            {
                textDocCommands.MoveCursorToBottomOfDocument(args);
                textDocCommands.InsertText(new StringBuilder(tempList[i]));
                textDocCommands.MoveCursorToBottomOfDocument(args);
                textDocCommands.InsertReturn(args);
            }

            aTextDocument.EndUpdate();
            // clean up
            tempList = null;
        }

        // Link an annotation to another to allow future re-matching when this object will be renamed ("synchronization")
        // aLogicalDesignator is used to filter larger search (to ensure annotation is matched with a correct designator)
        public void FixDesignatorAnnotationAfterUniqueIdChange(string aOldUniqueId, string aNewUniqueId, string aLogicalDesignator, bool aRemoveOriginal)
        {
            EnsureFileLoaded();

            DesignatorRecord annot = FindDesignatorRecord(aOldUniqueId);
            if (annot != null)
            {
                // isLogicalDesignatorOK: Filter anotations' designators or accept everything (string.empty)
                if (string.IsNullOrEmpty(aLogicalDesignator) || StringUtils.SameText(aLogicalDesignator, annot.LogicalDesignator))
                {
                    // add the extra annotation with the new unique id
                    AddDesignatorRecord(annot.LogicalDesignator, annot.LogicalPartID, annot.DocumentName,
                                        annot.ChannelName, aNewUniqueId, annot.PhysicalDesignator, annot.PhysicalDesignatorLocked);
                    if (aRemoveOriginal)
                    {
                        RemoveDesignatorRecord(annot);
                    }
                    SaveToAnnotationFile(((Project)fProject).ProjectFullPath());
                }
            }
        }

        /// <summary>
        /// Walks backwards so RemoveAt(i) cannot shift records not yet visited. Copies are appended
        /// beyond the starting index, so they are never revisited. An empty aDocumentFileName
        /// matches any document, and the file is saved only when something changed.
        /// </summary>
        public void FixSheetNumberAnnotationAfterUniqueIdChange(string aOldUniqueId, string aNewUniqueId, string aDocumentFileName, bool aRemoveOriginal)
        {
            EnsureFileLoaded();
            
            bool modified = false;

            for (int i = SheetNumberRecordCount - 1; i >= 0; i--)
            {
                SheetNumberRecord snAnnot = SheetNumberRecords(i);
                if (StringUtils.SameText(aOldUniqueId, snAnnot.UniqueIDPath))
                {
                    if (string.IsNullOrEmpty(aDocumentFileName) || StringUtils.SameText(aDocumentFileName, snAnnot.DocumentName))
                    {
                        // add the extra annotation with the new unique id
                        AddSheetNumberRecord(snAnnot.DocumentName, aNewUniqueId, snAnnot.SheetNumber);
                        if (aRemoveOriginal)
                        {
                            fSheetNumberRecords.RemoveAt(i);
                        }
                        modified = true;
                    }
                }                
            }

            if (modified) SaveToAnnotationFile(((Project)fProject).ProjectFullPath());
        }

        /// <summary>
        /// Returns the record for the unique ID, or null when there is none.
        /// </summary>
        public DesignatorRecord FindDesignatorRecord(string aUniqueID)
        {
            EnsureFileLoaded();

            int idx = 0;
            bool methodSucceeded = fDesignatorRecords.Find(aUniqueID, ref idx);
            if (methodSucceeded)
            {
                return fDesignatorRecords.Objects[idx] as DesignatorRecord;
            }

            // not found
            return null;
        }

        // Force a physical designator for the desired physical component
        // called by ECO
        public void ECO_AnnotatePhysicalComponent(IPart aPart)
        {
            // When the part has a new designator record, its physical designator and lock flag are
            // written into the existing record, or a new record is created from the part's new
            // values. Otherwise any record for the part's unique ID is removed.
            EnsureFileLoaded();

            // Only annotate parts which user actually updated in the PCB
            if (((IPartProperties)aPart).DM_NewHasDesignatorRecord())
            {
                DesignatorRecord rec = FindDesignatorRecord(aPart.DM_UniqueId());
                if (rec == null)
                {
                    AddDesignatorRecord(aPart.DM_NewDesignator(), aPart.DM_NewPartId(),
                                        aPart.DM_OwnerDocument().DM_FileName(), aPart.DM_OwnerDocument().DM_PhysicalRoomName(),
                                        aPart.DM_UniqueId(), ((IPartProperties)aPart).DM_NewPhysicalDesignator(), DMObjectHelper.GetNewDesignatorLocked(aPart));
                }
                else
                {
                    rec.PhysicalDesignator = ((IPartProperties)aPart).DM_NewPhysicalDesignator();
                    rec.PhysicalDesignatorLocked = DMObjectHelper.GetNewDesignatorLocked(aPart);
                }
            }
            else
            {
                // To be sure, remove any designator
                RemoveDesignatorRecord(aPart.DM_UniqueId());
            }
        }
    
        // Make previous designator records match the new designators assignment when an assignment has been defined.
        public void ECO_ChangeComponentDesignator(IComponent aReferenceComponent, IComponent aTargetComponent)
        {
            // Every sub-part of aTargetComponent receives aReferenceComponent's physical
            // designator. New records start unlocked, while existing records keep their lock flag.
            EnsureFileLoaded();

            // change all parts of aTargetComponent
            for (int i = 0, cnt = aTargetComponent.DM_SubPartCount(); i < cnt; i++)
            {
                IPart curPart = aTargetComponent.DM_SubParts(i);
                // 1st try to look for an update record
                DesignatorRecord rec = FindDesignatorRecord(curPart.DM_UniqueId());
                if (rec == null)
                {
                    AddDesignatorRecord(curPart.DM_LogicalDesignator(), curPart.DM_PartID(),
                                        curPart.DM_OwnerDocument().DM_FileName(), curPart.DM_OwnerDocument().DM_PhysicalRoomName(),
                                        curPart.DM_UniqueId(), aReferenceComponent.DM_PhysicalDesignator(), false);

                }
                else
                {   // set the new property value
                    rec.PhysicalDesignator = aReferenceComponent.DM_PhysicalDesignator();
                }
            }
        }

        /// <summary>
        /// An empty alias removes the net's entry, and a missing entry is ignored; any other alias
        /// adds the entry or overwrites an earlier one.
        /// </summary>
        public void UpdateNetRecord(string aNetName, string aAlias)
        {
            EnsureFileLoaded();
            
            if (string.IsNullOrEmpty(aAlias)) 
            {
                if (fNetRecords.ContainsKey(aNetName))
                {
                    fNetRecords.Remove(aNetName);
                }
            }
            else
            {
                fNetRecords[aNetName] = aAlias;
            }
        }
        #endregion
    }
}
