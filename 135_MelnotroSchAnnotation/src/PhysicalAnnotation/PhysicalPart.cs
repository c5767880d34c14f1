using Melnotro.Sch.Annotation.LogicalAnnotation.Adapters;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.DataModel.Preferences.Enums;
using DMObjectInteraction.Interfaces;
using RT_Annotation;
using RT_Workspace;
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Melnotro.Sch.Annotation.PhysicalAnnotation
{
    /// <summary>
    /// Class that represents a physical device (Part of a physical component) of a project that belongs to a document with physical designator "A1A3"
    /// </summary>
    public class PhysicalPart : PartAnnotationObject, IPhysicalPart
    {
        /// <summary>Melnotro.RT_Workspace.IProject in which this physical part belongs to</summary>
        private readonly IProject project;

        /// <summary>Common document annotation options for the physical part</summary>
        private readonly IDocumentAnnotationOptions documentAnnotationOptions;

        /// <summary>CrossProbeHelper object for the physical part</summary>
        private readonly ICrossProbeHelper crossProbeHelper;

        /// <summary>Melnotro.RT_Workspace.IDocument in which this physical part is used</summary>
        private IDocument ownerDocument;

        /// <summary>Gets or sets the room name of the physical declaration in which the device is used.</summary>
        public string RoomName { get; set; }

        /// <summary>Gets or sets the global index of the physical declaration in which the device is used.</summary>
        public string GlobalIndex { get; set; }

        /// <summary>Gets the Melnotro.RT_Workspace.IPart which this part relates to</summary>
        public IPart Part {
            get
            {
                return this.DmPart;
            }
        }

        /// <summary>Gets the Melnotro.RT_Workspace.IDocument in which this physical part is used</summary>
        public IDocument OwnerDocument {
            get
            {
                // The document is looked up lazily on first use and then cached for the life of
                // this object.
                return ownerDocument == null ? (ownerDocument = Part.DM_OwnerDocument()) : ownerDocument;
            }
        }

        /// <summary>Gets the database stored logical designator</summary>
        public string OrigLogicalDesignator {
            get
            {
                return Part.DM_LogicalDesignator();
            }
        }

        /// <summary>Gets the computed logical designator</summary>
        public string NewLogicalDesignator {
            get
            {
                return Part.DM_NewDesignator();
            }
        }

        /// <summary>Gets the database stored part id</summary>
        public int OrigLogicalPartId {
            get
            {
                return Part.DM_PartID();
            }
        }

        /// <summary>Gets the computed part id</summary>
        public int NewLogicalPartId {
            get
            {
                return Part.DM_NewPartId();
            }
        }

        /// <summary>Max part count of the component</summary>
        public int OrigLogicalMaxPartCount {
            get
            {
                return Part.DM_MaxPartCount();
            }
        }

        /// <summary>Database stored physical designator</summary>
        public string OrigPhysicalDesignator {
            get
            {
                return Part.DM_CalculatedDesignator();
            }
        }

        /// <summary>Computed physical designator</summary>
        public string NewPhysicalDesignator {
            get
            {
                return (Part as IPartProperties).DM_NewPhysicalDesignator();
            }
        }

        /// <summary>Indicates whether the designator is automatically calculated</summary>
        public bool OrigPhysicalDesignatorCalculated {
            get
            {
                return !(Part.DM_DesignatorLocked());
            }
        }

        /// <summary>Indicates whether the physical designator will be calculated in context</summary>
        public bool CalculateNewPhysicalDesignator {
            get
            {
                return !(this.DmObjectHelper.Part_GetNewDesignatorLocked(Part));
            }
        }

        /// <summary>Indicates whether the component contains the designator in its original value</summary>
        public bool OrigHasDesignatorRecord {
            get
            {
                return this.DmObjectHelper.Part_GetHasDesignatorRecord(Part);
            }
        }

        /// <summary>Indicates whether the component contains the designator in its computed value</summary>
        public bool NewHasDesignatorRecord {
            get
            {
                return (Part as IPartProperties).DM_NewHasDesignatorRecord();
            }
        }

        /// <summary>Gets the unique ID of the device part</summary>
        public string UniqueIdName {
            get
            {
                return this.Part.DM_UniqueIdName();
            }
        }

        /// <summary>Hierarchy path for those objects located in a screen (sheet symbol or root document)</summary>
        public string HierarchyPath {
            get
            {
                return OwnerDocument.DM_PhysicalInstancePath();
            }
        }

        /// <summary>Physical device designator name (source document name)</summary>
        public string SheetDesignator {
            get
            {
                return OwnerDocument.DM_PhysicalInstanceName();
            }
        }

        /// <summary>Gets the document annotation options based on the owner document</summary>
        public IDocumentAnnotationOptions DocumentAnnotateOptions {
            get
            {
                return this.documentAnnotationOptions;
            }
        }

        /// <summary>Constructor function that sets all the required members</summary>
        /// <param name="project">Container project for the physical part object</param>
        /// <param name="physicalPart">Physical part object</param>
        /// <param name="documentAnnotationOptions">Document annotation options object for the document that contains physical part object</param>
        /// <param name="dmObjectHelper">Objecthelper for this part</param>
        /// <param name="crossProbeHelper">CrossProbeHelper object</param>
        public PhysicalPart(IProject project, IPart physicalPart, IDocumentAnnotationOptions documentAnnotationOptions, IDMObjectHelper dmObjectHelper, ICrossProbeHelper crossProbeHelper)
            : base(physicalPart, dmObjectHelper)
        {
            if (project == null)
            {
                throw new ArgumentNullException("project");
            }

            this.project = project;

            if (documentAnnotationOptions == null)
            {
                throw new ArgumentNullException("documentAnnotationOptions");
            }

            this.documentAnnotationOptions = documentAnnotationOptions;

            if (crossProbeHelper == null)
            {
                throw new ArgumentNullException("crossProbeHelper");
            }

            this.crossProbeHelper = crossProbeHelper;

            // The old and new values both start out equal to the stored ones, so
            // HasChangedFromOriginal and HasChangedFromPrevious return false until something is
            // calculated.
            dmObjectHelper.Part_SetOldDesignator(physicalPart, physicalPart.DM_LogicalDesignator());
            physicalPart.DM_SetOldPartId(physicalPart.DM_PartID());

            dmObjectHelper.Part_SetNewDesignator(physicalPart, physicalPart.DM_LogicalDesignator());
            physicalPart.DM_SetNewPartId(physicalPart.DM_PartID());

            dmObjectHelper.Part_SetOldPhysicalDesignator(physicalPart, physicalPart.DM_CalculatedDesignator());

            IPartProperties partProperties = (IPartProperties)physicalPart;
            partProperties.DM_SetNewPhysicalDesignator(physicalPart.DM_CalculatedDesignator());
            // The new lock flag is copied from the stored lock. CalculateNewPhysicalDesignator
            // returns the inverse of this flag.
            partProperties.DM_SetNewDesignatorLocked(physicalPart.DM_DesignatorLocked());

            dmObjectHelper.Part_SetOldHasDesignatorRecord(physicalPart, this.OrigHasDesignatorRecord);
            // OrigHasDesignatorRecord reads the helper, so it has to be read after the helper-side
            // values above have been set.
            partProperties.DM_SetNewHasDesignatorRecord(this.OrigHasDesignatorRecord);

            // This is a snapshot of the document's room name. Later changes to RoomName do not
            // write back to the document; SetNewPhysicalDesignator_Channel only swaps it in for a
            // moment.
            RoomName = this.OwnerDocument.DM_PhysicalRoomName();
            GlobalIndex = string.Empty;
        }

        /// <summary>Does cross probe with the device part</summary>
        public void CrossProbe()
        {
            this.crossProbeHelper.DoCrossProbeBase((IDMObject)this.Part);
        }

        /// <summary>Backups the current physical designator and designator record to compare after next commit</summary>
        public void BackupCurrentState()
        {
            DmObjectHelper.Part_SetOldPhysicalDesignator(Part, (Part as IPartProperties).DM_NewPhysicalDesignator());
            DmObjectHelper.Part_SetOldHasDesignatorRecord(Part, (Part as IPartProperties).DM_NewHasDesignatorRecord());
        }

        /// <summary>Reset the physical designator and designator record to default options</summary>
        public void ResetNewPhysicalDesignator()
        {
            (Part as IPartProperties).DM_SetNewDesignatorLocked(false);
            (Part as IPartProperties).DM_SetNewHasDesignatorRecord(false);
        }

        /// <summary>Sets the new logical designator of the physical part</summary>
        /// <param name="designator">New logical designator name</param>
        /// <param name="partId">New part id</param>
        public void SetNewLogicalDesignator(string designator, int partId)
        {
            this.DmObjectHelper.Part_SetNewDesignator(Part, designator);
            Part.DM_SetNewPartId(partId);

            // If the part already has a record, its physical name is kept. Otherwise it is
            // recalculated with an empty format, which leaves CalculatePhysicalPartName to fall
            // back to the stored logical designator, and the record flag is then cleared again.
            if (NewHasDesignatorRecord)
            {
                return;
            }

            SetNewPhysicalDesignator_Channel(string.Empty);
            (Part as IPartProperties).DM_SetNewHasDesignatorRecord(false);
        }

        /// <summary>Calculates the new physical designator based on naming format</summary>
        /// <param name="namingFormat">format for the new designator calculation</param>
        public void SetNewPhysicalDesignator_Channel(string namingFormat)
        {
            // The stored logical designator and the document room name are swapped for the new
            // values only while the name is built, and restored at the end. The restore must stay
            // last, and nothing before it may be allowed to throw, or the database keeps the
            // temporary values.
            string prevLogicalDesignator = Part.DM_LogicalDesignator();
            string prevRoomName = OwnerDocument.DM_PhysicalRoomName();
            this.DmObjectHelper.Part_SetLogicalDesignator(Part, this.NewLogicalDesignator);
            this.DmObjectHelper.Document_SetPhysicalRoomName(this.OwnerDocument, this.RoomName);
            string newPhysicalDesignator = this.PreparePhysicalPartName(namingFormat);
            // $GlobalIndex is substituted last, so an empty GlobalIndex simply removes the token.
            // It is not removed together with its separator the way the other tokens are.
            newPhysicalDesignator = newPhysicalDesignator.Replace("$GlobalIndex", this.GlobalIndex);
            (Part as IPartProperties).DM_SetNewPhysicalDesignator(newPhysicalDesignator);
            (Part as IPartProperties).DM_SetNewHasDesignatorRecord(true);
            this.DmObjectHelper.Document_SetPhysicalRoomName(this.OwnerDocument, prevRoomName);
            this.DmObjectHelper.Part_SetLogicalDesignator(Part, prevLogicalDesignator);
        }

        /// <summary>Prepares the physical part name (declaration) without the index to have a unique name to calculate new physical designator names</summary>
        /// <param name="namingFormat">format for the new designator calculation</param>
        public string PreparePhysicalPartName(string namingFormat)
        {
            string prefix, index;
            AnnotationUtils.ExtractPrefixAndIndex(Part.DM_LogicalDesignator(), out prefix, out index);
            return CalculatePhysicalPartName(Part, prefix, index, namingFormat);
        }

        /// <summary>Gets a value indicating whether the new designator will be calculated in context.</summary>
        /// <returns>True if the new designator will be calculated in context.</returns>
        public bool GetCalculateNewPhysicalDesignator()
        {
            return this.CalculateNewPhysicalDesignator;
        }

        /// <summary>Gets the physical part's owner document</summary>
        /// <returns>The physical part's owner document.</returns>
        public IDocument GetOwnerDocument()
        {
            return this.OwnerDocument;
        }

        /// <summary>Physical Part object</summary>
        /// <returns>The IPart object.</returns>
        public IPart GetPhysicalPart()
        {
            return this.Part;
        }

        /// <summary>Gets the room name current value</summary>
        /// <returns>The room name new value.</returns>
        public string GetRoomName()
        {
            return RoomName;
        }

        /// <summary>Gets the physical part's hierarchy path</summary>
        /// <returns>The physical part's hierarchy path.</returns>   
        public string GetHierarchyPath()
        {
            return this.HierarchyPath;
        }

        /// <summary>Gets the original physical designator (database stored value, without index).</summary>
        /// <returns>The previously (database stored) computed physical designator.</returns>
        public string GetOrigPhysicalDesignator()
        {
            return this.OrigPhysicalDesignator;
        }

        /// <summary>Gets the new logical designator computed value.</summary>
        /// <returns>The new logical designator.</returns>
        public string GetNewLogicalDesignator()
        {
            return this.NewLogicalDesignator;
        }

        /// <summary>Gets the new logical part ID</summary>
        /// <returns>The new logical part ID.</returns>
        public int GetNewLogicalPartID()
        {
            return this.NewLogicalPartId;
        }

        /// <summary>
        /// Indicates if the component has the designator in the NEW value (before ECO).
        /// </summary>
        /// <returns>True is the designator record is in the database, false otherwise.</returns>
        public bool GetNewHasDesignatorRecord()
        {
            return this.NewHasDesignatorRecord;
        }

        /// <summary>Gets the new physical designator computed value</summary>
        /// <returns>The new physical designator.</returns>
        public string GetNewPhysicalDesignator()
        {
            return this.NewPhysicalDesignator;
        }

        /// <summary>Sets the new physical designator absolute value after replacing indexes.</summary>
        /// <param name="designator">The new designator.</param>
        public void SetNewPhysicalDesignator_Index(string designator)
        {
            (Part as IPartProperties).DM_SetNewPhysicalDesignator(designator);
            (Part as IPartProperties).DM_SetNewHasDesignatorRecord(true);
        }

        /// <summary>Sets the new physical designator value.</summary>
        /// <param name="calculated">Indicates if the new designator will be calculated at next commit.</param>
        public void SetCalculateNewPhysicalDesignator(bool calculated)
        {
            // !Calculated
            (Part as IPartProperties).DM_SetNewDesignatorLocked(!calculated);
            (Part as IPartProperties).DM_SetNewHasDesignatorRecord(true);
        }

        /// <summary>Creates ECO if the designator has changed when calculating values computed for next commit</summary>
        /// <param name="changeManager">Melnotro.RT_Workspace.IChangeManager used to create ECO object (document containing physical part declaration).</param>
        public void GenerateECO(IChangeManager changeManager)
        {
            if (!HasChangedFromOriginal())
            {
                return;
            }

            // The old record flag is re-read from the stored value before the change object is
            // built, so the change compares against the database and not against the last backup.
            DmObjectHelper.Part_SetOldHasDesignatorRecord(Part, OrigHasDesignatorRecord);

            string annotationFilePath = GetAnnotationFilePath();
            IDocument annotationFile = project.DM_GetDocumentFromPath(annotationFilePath);
            // If the project has no annotation document loaded, no change object is created.
            if (annotationFile == null)
            {
                return;
            }

            changeManager.CreateECO_ChangeObject(annotationFile, TModificationKind.eModification_AnnotateComponent, (IDMObject)Part, (IDMObject)Part);
        }

        /// <summary>Method that indicate that physical part must be annotated or not taking into account module annotation options</summary>
        /// <returns>True: Logical parts are annotated, False: Logical parts are not annotated</returns>
        public bool IsInAnnotationScope()
        {
            if (!this.documentAnnotationOptions.GetAnnotationEnabled())
            {
                return false;
            }

            return AnnotationUtils.IsPartInScope(project, Part, documentAnnotationOptions);
        }

        /// <summary>Indicates whether the current computed designator is not equal to the db stored one.</summary>
        /// <returns>True: The designator will be changed in the database.</returns>
        public bool HasChangedFromOriginal()
        {
            // A change is reported if the name, the calculated/locked state, or the record flag
            // differs from the stored value. The name comparison is case-sensitive, unlike the
            // grouping in PhysicalComponent.
            return !string.Equals(this.OrigPhysicalDesignator, this.NewPhysicalDesignator) || this.OrigPhysicalDesignatorCalculated != this.CalculateNewPhysicalDesignator || this.OrigHasDesignatorRecord != this.NewHasDesignatorRecord;
        }

        /// <summary>Indicates whether the current computed designator is not equal to the previous backup computed designator.</summary>
        /// <returns>True: The designator will be changed in the database since last designator computation.</returns>
        public bool HasChangedFromPrevious()
        {
            // The lock flag is not compared here, only the name and the record flag against the
            // values saved by BackupCurrentState.
            return !string.Equals(DmObjectHelper.Part_GetOldPhysicalDesignator(Part), (Part as IPartProperties).DM_NewPhysicalDesignator()) || DmObjectHelper.Part_GetOldHasDesignatorRecord(Part) != (Part as IPartProperties).DM_NewHasDesignatorRecord();
        }

        /// <summary>Private method to calculate the physical part name.</summary>
        /// <param name="part">component part obtained from database for the physical device.</param>
        /// <param name="prefix">logical designator prefix without indexes.</param>
        /// <param name="index">logical designator index only.</param>
        /// <param name="namingFormat">Naming format for all the physical documents that hold the component.</param>
        /// <returns>Final physical part name for the physical device.</returns>
        private string CalculatePhysicalPartName(IPart part, string prefix, string index, string namingFormat)
        {
            IDocument physicalDevice = this.OwnerDocument;

            // A document without a designator path, or with a physical index of 0 or less, is not
            // a channel instance, so the room and channel tokens are deleted together with their
            // separators.
            if (string.IsNullOrEmpty(this.DmObjectHelper.Document_GetDesignatorPath_AsNames(physicalDevice)) || this.DmObjectHelper.Document_PhysicalDocumentIndex(physicalDevice) <= 0)
            {
                namingFormat = this.DeleteNamingElement(namingFormat, "$RoomName");
                namingFormat = this.DeleteNamingElement(namingFormat, "$ChannelPrefix");
                namingFormat = this.DeleteNamingElement(namingFormat, "$ChannelIndex");
                namingFormat = this.DeleteNamingElement(namingFormat, "$ChannelAlpha");
            }

            string returnString = this.ReplaceStringsForPart(part, prefix, index, namingFormat);
            returnString = this.ReplaceStringsForDocument(physicalDevice, returnString);

            // If the format resolves to an empty string, for example with an empty format, the
            // logical designator is used instead.
            if (string.IsNullOrEmpty(returnString))
            {
                returnString = part.DM_LogicalDesignator();
            }

            return returnString;
        }

        /// <summary>Method to replace the parts of the naming method that depend on the device</summary>
        /// <param name="part">the device</param>
        /// <param name="prefix">device logical designator prefix</param>
        /// <param name="index">device logical designator index</param>
        /// <param name="formatString">format string</param>
        /// <returns>formatted string</returns>
        private string ReplaceStringsForPart(IPart part, string prefix, string index, string formatString)
        {
            // Each empty value has its token deleted along with the separator before it. Replacing
            // it with an empty string would leave a stray separator behind.
            if (string.IsNullOrEmpty(prefix))
            {
                formatString = DeleteNamingElement(formatString, "$ComponentPrefix");
            }

            if (string.IsNullOrEmpty(index))
            {
                formatString = DeleteNamingElement(formatString, "$ComponentIndex");
            }

            if (string.IsNullOrEmpty(part.DM_LogicalDesignator()))
            {
                formatString = DeleteNamingElement(formatString, "$Component");
            }

            // The longer tokens have to be replaced before $Component, because $Component is a
            // prefix of both $ComponentPrefix and $ComponentIndex.
            formatString = formatString.Replace("$ComponentPrefix", prefix);
            formatString = formatString.Replace("$ComponentIndex", index);
            formatString = formatString.Replace("$Component", part.DM_LogicalDesignator());

            return formatString;
        }

        /// <summary>Method to replace the parts of the naming method that depend on the schematic sheet or root (document)</summary>
        /// <param name="document">Cable, Harness or Channel</param>
        /// <param name="formatString">format string</param>
        /// <returns>The naming string that was passed in, but with all the parts that depend on the document filled in.</returns>
        private string ReplaceStringsForDocument(IDocument document, string formatString)
        {
            string channelIndex;
            string channelAlpha;
            string channelPrefix;
            this.CalculateChannelNames(document, formatString, out channelIndex, out channelAlpha, out channelPrefix);

            if (string.IsNullOrEmpty(document.DM_PhysicalRoomName()))
            {
                formatString = DeleteNamingElement(formatString, "$RoomName");
            }

            if (string.IsNullOrEmpty(channelPrefix))
            {
                formatString = DeleteNamingElement(formatString, "$ChannelPrefix");
            }

            if (string.IsNullOrEmpty(channelIndex))
            {
                formatString = DeleteNamingElement(formatString, "$ChannelIndex");
            }

            if (string.IsNullOrEmpty(channelAlpha))
            {
                formatString = DeleteNamingElement(formatString, "$ChannelAlpha");
            }

            if (string.IsNullOrEmpty(document.DM_PhysicalInstanceName()))
            {
                formatString = DeleteNamingElement(formatString, "$SheetDesignator");
            }

            if (string.IsNullOrEmpty(this.DmObjectHelper.Document_GetPhysicalSheetNumber(document)))
            {
                formatString = DeleteNamingElement(formatString, "$SheetNumber");
            }

            if (string.IsNullOrEmpty(this.DmObjectHelper.Document_GetPhysicalDocumentNumber(document)))
            {
                formatString = DeleteNamingElement(formatString, "$DocumentNumber");
            }

            formatString = formatString.Replace("$RoomName", document.DM_PhysicalRoomName());
            formatString = formatString.Replace("$ChannelPrefix", channelPrefix);
            formatString = formatString.Replace("$ChannelIndex", channelIndex);
            formatString = formatString.Replace("$ChannelAlpha", channelAlpha);
            formatString = formatString.Replace("$SheetDesignator", document.DM_PhysicalInstanceName());
            formatString = formatString.Replace("$SheetNumber", this.DmObjectHelper.Document_GetPhysicalSheetNumber(document));
            formatString = formatString.Replace("$DocumentNumber", this.DmObjectHelper.Document_GetPhysicalDocumentNumber(document));

            return formatString;
        }

        /// <summary>Method to calculate the correct values for the $ChannelIndex, $ChannelAlpha and $ChannelPrefix naming elements, based on their meaning in a multi-channel context.</summary>
        /// <param name="document">the Document on which the naming elements are based.</param>
        /// <param name="formatString">naming format.</param>
        /// <param name="channelIndex">current value of the $ChannelIndex option.</param>
        /// <param name="channelAlpha">current value of the $ChannelAlpha option.</param>
        /// <param name="channelPrefix">current value of the $ChannelPrefix option.</param>
        private void CalculateChannelNames(IDocument document, string formatString, out string channelIndex, out string channelAlpha, out string channelPrefix)
        {
            channelIndex = string.Empty;
            channelAlpha = string.Empty;
            channelPrefix = string.Empty;

            IProjectProperties projectProperties = document.DM_Project() as IProjectProperties;
            if (projectProperties == null)
            {
                return;
            }

            int docChannelIndex = document.DM_ChannelIndex();
            int limitChannelIndex = projectProperties.DM_GetNoChannelIndex();
            int physicalDocumentIndex = this.DmObjectHelper.Document_PhysicalDocumentIndex(document);

            // A document that is not channelized and has at most one physical copy has no channel
            // fields, so the channel tokens get deleted.
            if (docChannelIndex <= limitChannelIndex && document.DM_LogicalDocument().DM_PhysicalDocumentCount() <= 1)
            {
                channelIndex = string.Empty;
                channelAlpha = string.Empty;
                channelPrefix = string.Empty;
                return;
            }

            // Document that is not channelized
            if (docChannelIndex <= limitChannelIndex)
            {
                channelPrefix = document.DM_ChannelPrefix();
                channelIndex = physicalDocumentIndex.ToString();
                // The index counts from 1 and maps to a letter by offset: 1 gives "A", 2 gives
                // "B". Past 26 the result is no longer a letter.
                channelAlpha = ((char)(physicalDocumentIndex + 64)).ToString();
                return;
            }

            // If the format names a room, channel numbering follows the document's channel index
            // instead of its physical copy index.
            if (formatString.Contains("$RoomName"))
            {
                channelPrefix = document.DM_ChannelPrefix();
                channelIndex = docChannelIndex.ToString();
                // With the newer sheet-symbol indexing the letters start one later: channel index
                // 0 gives "A" instead of "@".
                channelAlpha = projectProperties.DM_GetNewIndexingOfSheetSymbols() ? ((char)(docChannelIndex + 65)).ToString() : ((char)(docChannelIndex + 64)).ToString();
                return;
            }

            channelPrefix = document.DM_ChannelPrefix();
            channelIndex = physicalDocumentIndex.ToString();
            channelAlpha = ((char)(physicalDocumentIndex + 64)).ToString();
        }

        /// <summary>Private method to delete strings in naming format.</summary>
        /// <param name="formatString">naming format string from project options.</param>
        /// <param name="namingElement">parameter string to delete.</param>
        /// <returns>naming format with parameter deleted.</returns>
        private string DeleteNamingElement(string formatString, string namingElement)
        {
            // Deletes the token together with the one non-alphanumeric character right before it,
            // ignoring case. With "$Component_$RoomName" and no room, the result is "$Component".
            // A token at the very start, or one following a letter or digit, is not matched and so
            // is left in place.
            return Regex.Replace(formatString, @"[^a-zA-Z0-9]" + Regex.Escape(namingElement), string.Empty, RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Get the path to the project's annotation file
        /// </summary>
        /// <returns>The path to the project's annotation file</returns>
        private string GetAnnotationFilePath()
        {
            string projectFullPath = this.project.DM_ProjectFullPath();
            // The annotation file sits next to the project file with the extension changed:
            // "Board.PrjX" becomes "Board.Annotation".
            return Path.ChangeExtension(projectFullPath, ".Annotation");
        }

        /// <summary>
        /// Calculates the full designator of a designator with part id 
        /// </summary>
        /// <param name="designator">Designator to calculate the full designator</param>
        /// <param name="partId">Part id of the designator to calculate the full designator</param>
        /// <returns>The full designator including the part naming</returns>
        public string CalculateFullDesignator(string designator, int partId)
        {
            // Single-part components get no part suffix.
            if (this.OrigLogicalMaxPartCount <= 1)
            {
                return designator;
            }

            if (Preferences.Instance.Get_MultiPartNamingMethod() != (int)Melnotro.Sch.Base.Settings.MultiPartNaming.eAlpha)
            {
                return designator + Preferences.Instance.Get_MultiPartSeparator() + this.PartIdString(partId, false);
            }

            return designator + this.PartIdString(partId, true);
        }

        /// <summary>
        /// Goes from PartID to a string naming (for example part A for partId 1). This is implementing a method like the one used in WorkSpace.Part.
        /// </summary>
        /// <param name="partId">part id to convert to the string</param>
        /// <param name="asAlpha">True for alphabetic part naming, false for numeric.</param>
        /// <returns>the string of the part</returns>
        private string PartIdString(int partId, bool asAlpha)
        {
            if (!asAlpha)
            {
                return partId.ToString();
            }

            if (partId <= 0)
            {
                return string.Empty;
            }

            string returnValue = string.Empty;
            do
            {
                partId--;
                // This is bijective base-26 with no zero: 1 gives "A", 26 gives "Z", 27 gives
                // "AA", 28 gives "AB".
                returnValue = string.Concat((char)(partId % 26 + 65), returnValue);
                partId /= 26;
            }
            while (partId > 0);

            return returnValue;
        }
    }
}
