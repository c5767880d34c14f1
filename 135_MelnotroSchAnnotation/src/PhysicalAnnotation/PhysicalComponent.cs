using Melnotro.Sch.Annotation.LogicalAnnotation.Adapters;
using Melnotro.Sch.DataModel.Preferences;
using DMObjectInteraction.Interfaces;
using RT_Annotation;
using RT_Workspace;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.Annotation.PhysicalAnnotation
{
    /// <summary>Class that represents a physical component (a set of physical parts that have the same logical designator)</summary>
    public class PhysicalComponent : IPhysicalComponent
    {
        /// <summary>List containing the physical parts</summary>
        private readonly List<PhysicalPart> physicalParts;

        /// <summary>Physical Parts Read-Only List</summary>
        public IReadOnlyList<PhysicalPart> PhysicalParts {
            get
            {
                return this.physicalParts;
            }
        }

        /// <summary>New logical designator (all the parts have the same logical designator)</summary>
        private string newLogicalDesignator;

        /// <summary>New logical designator (all the parts have the same logical designator)</summary>
        public string NewLogicalDesignator {
            get
            {
                return this.newLogicalDesignator;
            }
        }

        /// <summary>Original logical max part count of the logical component</summary>
        public int OrigLogicalMaxPartCount {
            get
            {
                // With no parts there is no first part to read from, so a component with no parts
                // reports a single-part component.
                if (this.PhysicalPartCount <= 0)
                {
                    return 1;
                }

                // The first part is taken to speak for the whole component, because every part was
                // admitted under the same new logical and physical designators.
                return this.physicalParts[0].OrigLogicalMaxPartCount;
            }
        }

        /// <summary>Hierarchy path for those objects located in a screen (sheet symbol or root document)</summary>
        public string HierarchyPath {
            get
            {
                if (this.PhysicalPartCount <= 0)
                {
                    return string.Empty;
                }

                return this.physicalParts[0].HierarchyPath;
            }
        }

        /// <summary>Document filename where the component is placed</summary>
        public string OwnerDocumentName {
            get
            {
                if (this.PhysicalPartCount <= 0)
                {
                    return string.Empty;
                }

                return this.physicalParts[0].OwnerDocument.DM_FileName();
            }
        }

        /// <summary>Document path where the component is placed</summary>
        public string OwnerDocumentPath {
            get
            {
                if (this.PhysicalPartCount <= 0)
                {
                    return string.Empty;
                }

                return this.physicalParts[0].OwnerDocument.DM_FullPath();
            }
        }

        /// <summary>Document where the designator is placed</summary>
        public IDocument OwnerDocument {
            get
            {
                if (this.PhysicalPartCount <= 0)
                {
                    return null;
                }

                return this.physicalParts[0].OwnerDocument;
            }
        }

        /// <summary>Channel name of the sheet where the designator is placed</summary>
        public string RoomName {
            get
            {
                if (this.PhysicalPartCount <= 0)
                {
                    return string.Empty;
                }

                return this.physicalParts[0].RoomName;
            }
        }

        /// <summary>Physical device designator name (source document name)</summary>
        public string SheetDesignator {
            get
            {
                if (this.PhysicalPartCount <= 0)
                {
                    return string.Empty;
                }

                return this.physicalParts[0].SheetDesignator;
            }
        }

        /// <summary>Original physical designator calculated.</summary>
        public string OrigPhysicalDesignator {
            get
            {
                if (this.PhysicalPartCount <= 0)
                {
                    return string.Empty;
                }

                return this.physicalParts[0].OrigPhysicalDesignator;
            }
        }

        /// <summary>Computed physical designator.</summary>
        private string newPhysicalDesignator;

        /// <summary>Computed physical designator.</summary>
        public string NewPhysicalDesignator {
            get
            {
                return this.newPhysicalDesignator;
            }
        }

        /// <summary>Indicates whether the physical designator must be updated in context</summary>
        public bool CalculateNewPhysicalDesignator {
            get
            {
                // All, not Any: if even one part is locked, the component counts as locked. An
                // empty component returns true.
                return this.physicalParts.All(p => p.CalculateNewPhysicalDesignator);
            }
        }

        /// <summary>Indicates whether the component has record in the designator database</summary>
        public bool NewHasDesignatorRecord {
            get
            {
                // Any, not All: if one part has a record, the component counts as having one. An
                // empty component returns false.
                return this.physicalParts.Any(p => p.NewHasDesignatorRecord);
            }
        }

        /// <summary>Gets the document annotation options of the first component physical part</summary>
        public IDocumentAnnotationOptions DocAnnotateOption {
            get
            {
                if (this.PhysicalPartCount <= 0)
                {
                    return null;
                }

                return this.physicalParts[0].DocumentAnnotateOptions;
            }
        }

        public string GlobalIndex {
            get
            {
                if (this.PhysicalPartCount <= 0)
                {
                    return string.Empty;
                }

                return this.physicalParts[0].GlobalIndex;
            }

            set
            {
                // The setter writes to every part so that each one substitutes the same
                // $GlobalIndex. The getter only reads the first part.
                this.physicalParts.ForEach(delegate (PhysicalPart physicalPart) { physicalPart.GlobalIndex = value; });
            }
        }

        /// <summary>Gets the number of physical parts that belongs to this component</summary>
        public int PhysicalPartCount {
            get
            {
                return this.physicalParts.Count;
            }
        }

        /// <summary>Contructor based on physical designator and logical designator that must be common to all the physical parts that belong to the compoment</summary>
        /// <param name="newLogicalDesignator">Computed logical designator.</param>
        /// <param name="newPhysicalDesignator">Computed physical designator.</param>
        public PhysicalComponent(string newLogicalDesignator, string newPhysicalDesignator)
        {
            this.newLogicalDesignator = newLogicalDesignator;
            this.newPhysicalDesignator = newPhysicalDesignator;
            this.physicalParts = new List<PhysicalPart>();
        }

        /// <summary>
        /// Determines whether a particular physical part belongs to the component
        /// </summary>
        /// <param name="physicalPart">physical part to check if belongs to the component</param>
        /// <returns>True is the physical part belongs to the component</returns>
        public bool ContainsPhysicalPart(IPhysicalPart physicalPart)
        {
            return this.physicalParts.Contains<IPhysicalPart>(physicalPart);
        }

        /// <summary>
        /// Reset the IPhysicalComponent.NewPhysicalDesignator to default
        /// </summary>
        public void ResetNewPhysicalDesignator()
        {
            // With no parts, OwnerDocument is null, and the project lookup below would throw.
            if (this.PhysicalPartCount == 0)
            {
                return;
            }

            // The name is rebuilt from the project channel format before the parts are reset. The
            // reset then clears the locked flag and the record flag that this call had just set to
            // true.
            SetNewPhysicalDesignator_Channel(OwnerDocument.DM_Project().DM_ChannelDesignatorFormat());
            this.physicalParts.ForEach(p => p.ResetNewPhysicalDesignator());
        }

        /// <summary>
        /// Gets the owner document of the physical component. If it's multichannel, the first document that belongs to the component is returned.
        /// </summary>
        /// <returns>The owner document of the physical component.</returns>
        public IDocument GetOwnerDocument()
        {
            return OwnerDocument;
        }

        /// <summary>
        /// Gets the computed global index that can be used in physical designators using variables.
        /// </summary>
        /// <returns>The computed global index that can be used in physical designators using variables.</returns>
        public string GetGlobalIndex()
        {
            return GlobalIndex;
        }

        /// <summary>
        /// Gets the computed room name of the sheet that holds the component (if it's multichannel this value is obtained from the first component that belongs
        /// to the multichannel logical document).
        /// </summary>
        /// <returns>The computed room name.</returns>
        public string GetRoomName()
        {
            return RoomName;
        }

        /// <summary>
        /// Gets the hierarchy path to the physical component
        /// </summary>
        /// <returns>The hierarchy path to the physical component.</returns>   
        public string GetHierarchyPath()
        {
            return HierarchyPath;
        }

        /// <summary>
        /// Gets the owner document name of the physical component. If it's multichannel the name of the first physical component is returned.
        /// </summary>
        /// <returns>The owner document name.</returns>
        public string GetOwnerDocumentName()
        {
            return OwnerDocumentName;
        }

        /// <summary>
        /// Gets the owner document path of the physical component. If it's multichannel, the path of the first physical component is returned.
        /// </summary>
        /// <returns>The owner document path.</returns>
        public string GetOwnerDocumentPath()
        {
            return OwnerDocumentPath;
        }

        /// <summary>
        /// Gets the sheet designator (instance name). For example, for 'Amplifier' in the root of the hierarchy, would be 'A2345'.
        /// </summary>
        /// <returns>The sheet designator/instance name.</returns>
        public string GetSheetDesignator()
        {
            return SheetDesignator;
        }

        /// <summary>
        /// Returns the database stored original physical designator/top level.
        /// </summary>
        /// <returns>The original database stored physical designator/top level.</returns>
        public string GetOrigPhysicalDesignator()
        {
            return OrigPhysicalDesignator;
        }

        /// <summary>
        /// Returns the computed logical designator.
        /// </summary>
        /// <returns>The computed logical designator.</returns>
        public string GetNewLogicalDesignator()
        {
            return NewLogicalDesignator;
        }

        /// <summary>
        /// Indicates if the component has the designator stored in the NEW value (before ECO).
        /// </summary>
        /// <returns>True is the PCB designator record is in the database, false otherwise.</returns>
        public bool GetNewHasDesignatorRecord()
        {
            return NewHasDesignatorRecord;
        }

        /// <summary>
        /// Calculates the new physical name of the component based on the name format.
        /// </summary>
        /// <param name="namingFormat">Format to compute the physical name.</param>
        public void SetNewPhysicalDesignator_Channel(string namingFormat)
        {
            if (this.PhysicalPartCount == 0)
            {
                return;
            }

            // Only the first part goes through the full format. The rest copy its result, so every
            // part in a multi-channel group ends up with the same physical name.
            PhysicalParts[0].SetNewPhysicalDesignator_Channel(namingFormat);
            this.newPhysicalDesignator = PhysicalParts[0].NewPhysicalDesignator;

            // Starts at 1 because part 0 was set just above.
            for (int i = 1; i < this.PhysicalPartCount; i++)
            {
                PhysicalParts[i].SetNewPhysicalDesignator_Index(newPhysicalDesignator);
            }
        }

        /// <summary>
        /// Prepares the top level name, without index, to calculate new physical designators
        /// </summary>
        /// <param name="namingFormat">Format for new physical designators</param>
        /// <returns>Name without indexes</returns>
        public string PreparePhysicalPartName(string namingFormat)
        {
            if (this.PhysicalPartCount == 0)
            {
                return string.Empty;
            }

            return PhysicalParts[0].PreparePhysicalPartName(namingFormat);
        }

        /// <summary>
        /// Indicates whether the physical designator will be calculated based on naming scheme in next commit.
        /// </summary>
        /// <returns>True is the physical designator will be calculated in context.</returns>
        public bool GetCalculateNewPhysicalDesignator()
        {
            return CalculateNewPhysicalDesignator;
        }

        /// <summary>
        /// Returns the new computed physical designator to commit next.
        /// </summary>
        /// <returns>The new physical designator to commit next.</returns>
        public string GetNewPhysicalDesignator()
        {
            return NewPhysicalDesignator;
        }

        /// <summary>
        /// Sets the new computed physical designator for the component and sets automatically the new physical designator for all
        /// physical parts
        /// </summary>
        public void SetNewPhysicalDesignator_Index(string designator)
        {
            this.physicalParts.ForEach(delegate (PhysicalPart p) { p.SetNewPhysicalDesignator_Index(designator); });
            // The component field is assigned after the parts, so it matches what was pushed to
            // them. With no parts only the field changes.
            this.newPhysicalDesignator = designator;
        }

        /// <summary>
        /// Sets whether the physical designator is calculated for all the physical parts that belong to this component
        /// </summary>
        /// <param name="calculate">True if the physical designator will be calculated</param>
        public void SetCalculateNewPhysicalDesignator(bool calculate)
        {
            this.physicalParts.ForEach(delegate (PhysicalPart p) { p.SetCalculateNewPhysicalDesignator(calculate); });
        }

        /// <summary>
        /// Gets the number of physical parts that belongs to this component
        /// </summary>
        /// <returns>Number of physical parts that belongs to the component</returns>
        public int GetPhysicalPartsCount()
        {
            return this.PhysicalPartCount;
        }

        /// <summary>
        /// Gets the physical part stored in a specific position
        /// </summary>
        /// <param name="index">position in the list of physical parts</param>
        /// <returns>Physical part stored in the specific position</returns>
        public IPhysicalPart GetPhysicalPart(int index)
        {
            return this.physicalParts[index];
        }

        /// <summary>
        /// Add a part to this Physical Component
        /// </summary>
        /// <param name="physicalPart">Physical part that will be added</param>
        public void AddPhysicalPart(PhysicalPart physicalPart)
        {
            // Comparing newLogicalDesignator seems necessary since physicalParts can be empty
            if (!string.Equals(this.newLogicalDesignator, physicalPart.NewLogicalDesignator, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            // Comparing newPhysicalDesignator seems necessary since physicalParts can be empty
            if (!string.Equals(this.newPhysicalDesignator, physicalPart.NewPhysicalDesignator, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            // The list may hold the same part more than once, because nothing here checks whether
            // it was already added.
            this.physicalParts.Add(physicalPart);

            // Once any part is locked, every part is locked, so the whole group is either
            // calculated together or fixed together.
            if (!CalculateNewPhysicalDesignator)
            {
                // SetCalculateNewPhysicalDesignator also sets the record flag to true on each
                // part, which means the check below will then pass too.
                this.physicalParts.ForEach(delegate (PhysicalPart p) { p.SetCalculateNewPhysicalDesignator(false); });
            }

            // If any part has a record, each part writes back its own current designator through
            // SetNewPhysicalDesignator_Index, and that sets the record flag on all of them.
            if (NewHasDesignatorRecord)
            {
                this.physicalParts.ForEach(delegate (PhysicalPart p) { p.SetNewPhysicalDesignator_Index(p.NewPhysicalDesignator); });
            }
        }

        /// <summary>
        /// Checks if this PhysicalComponent contains the given physical part
        /// </summary>
        /// <param name="physicalPart">Physical part to be checked</param>
        /// <returns>True if contained, false if not</returns>
        public bool ContainsPhysicalPart(PhysicalPart physicalPart)
        {
            return this.physicalParts.Contains(physicalPart);
        }

        /// <summary>
        /// Checks if this PhysicalComponent contains a part with the given id
        /// </summary>
        /// <param name="partId">Id of the physical component part</param>
        /// <returns>True if contained, false otherwise</returns>
        public bool ContainsPartId(int partId)
        {
            return this.physicalParts.Any(p => p.OrigLogicalPartId == partId);
        }

        /// <summary>
        /// Checks if this PhysicalComponent physical parts annotable option is enabled
        /// </summary>
        /// <returns>True: at least one physical part is enabled for annotation, false: part is not in scope</returns>
        public bool IsInAnnotationScope()
        {
            return this.physicalParts.Any(p => p.IsInAnnotationScope());
        }
    }

    /// <summary>Physical component comparer based on AnnotationOrder, DataBaseLocation, SortOrder and SortLocation</summary>
    internal class PhysicalComponentComparer : IComparer<PhysicalComponent>
    {
        /// <summary>implement the physicalpart comparer as a member</summary>
        private readonly LogicalAnnotation.AnnotationObjectComparer annotationObjectComparer;

        /// <summary>Basic constructor for the comparer</summary>
        /// <param name="sortOrder">objects has to be sorted ascending or descending</param>
        /// <param name="sortLocation">sorted by X or by Y</param>
        public PhysicalComponentComparer(TSortOrder sortOrder, TSortLocation sortLocation)
        {
            this.annotationObjectComparer = new LogicalAnnotation.AnnotationObjectComparer(sortOrder, sortLocation);
        }

        /// <summary>Compare function for physical components</summary>
        /// <param name="physicalComponentA">physical component A</param>
        /// <param name="physicalComponentB">physical component B</param>
        /// <returns>less than 0 if A is smaller, 0 if A and B are equal and greater than 0 if A is larger</returns>
        public int Compare(PhysicalComponent physicalComponentA, PhysicalComponent physicalComponentB)
        {
            // The keys are, in order: annotation order, owner document name, room name, and
            // finally the position of the first part. DocAnnotateOption is null for an empty
            // component, so this line throws when it is reached with one.
            int compareValue = physicalComponentA.DocAnnotateOption.GetAnnotationOrder() - physicalComponentB.DocAnnotateOption.GetAnnotationOrder();
            if (compareValue != 0)
            {
                return compareValue;
            }

            compareValue = string.Compare(physicalComponentA.OwnerDocumentName, physicalComponentB.OwnerDocumentName, StringComparison.OrdinalIgnoreCase);
            if (compareValue != 0)
            {
                return compareValue;
            }

            compareValue = string.Compare(physicalComponentA.RoomName, physicalComponentB.RoomName, StringComparison.OrdinalIgnoreCase);
            if (compareValue != 0)
            {
                return compareValue;
            }

            if (physicalComponentA.PhysicalPartCount != 0 && physicalComponentB.PhysicalPartCount != 0)
            {
                var physicalPartA = physicalComponentA.PhysicalParts[0];
                var physicalPartB = physicalComponentB.PhysicalParts[0];
                // Components that tie on document and room are ordered by the sort order and
                // location given to the constructor, using each component's first part.
                return this.annotationObjectComparer.Compare(physicalPartA, physicalPartB);
            }
            else if (physicalComponentA.PhysicalPartCount == 0 && physicalComponentB.PhysicalPartCount != 0)
            {
                // Empty components sort after non-empty ones.
                return 1;
            }
            else if (physicalComponentA.PhysicalPartCount != 0 && physicalComponentB.PhysicalPartCount == 0)
            {
                return -1;
            }

            return 0;
        }
    }
}
