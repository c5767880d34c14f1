/*
 * Adapts a project part to the annotation engine's logical-part contract. Designator, part ID and
 * lock values are read from the part itself, while designator and lock writes go through the DM
 * object helper. The constructor seeds the old and new designator and part ID from the current
 * logical values, so a fresh wrapper reports no change. Physical parts attach only when they match
 * on original designator and unique ID name, and `ChangeNewDesignator` pushes each new value to
 * all attached parts. `BackupCurrentState` copies the new values into the old ones, which is the
 * baseline for `HasChangedFromPrevious`.
 */
using Melnotro.Sch.Base.Utils;
using RT_Annotation;
using RT_ComponentAnnotation;
using RT_ComponentDocumentation;
using RT_Workspace;
using Rt_Schematic;
using System.Collections.Generic;
using DMObjectInteraction.Interfaces;

namespace Melnotro.Sch.Annotation.PhysicalAnnotation
{
    public class LogicalPart : RT_Annotation.ILogicalPart
    {
        private readonly IPart logicalPart;
        private readonly IProject project;
        private readonly IDMObjectHelper dmObjectHelper;

        private readonly List<PhysicalPart> physicalParts;

        private readonly IDocumentAnnotationOptions documentAnnotationOptions;

        private IDocument ownerDocument;
        /// <summary>
        /// Fetched lazily on first use and cached. A null result is not cached, so
        /// `DM_OwnerDocument` is called again on the next access.
        /// </summary>
        public IDocument OwnerDocument => ownerDocument ?? (ownerDocument = logicalPart.DM_OwnerDocument());

        public string OrigDesignator => logicalPart.DM_LogicalDesignator();

        public string NewDesignator => logicalPart.DM_NewDesignator();

        /// <summary>
        /// Reads come from the part, but writes go through the helper rather than through a setter
        /// on the part.
        /// </summary>
        public bool DesignatorLocked
        {
            get => logicalPart.DM_DesignatorLocked();
            set => dmObjectHelper.Part_SetDesignatorLocked(logicalPart, value);
        }

        public int OrigPartId => logicalPart.DM_PartID();

        public int NewPartId => logicalPart.DM_NewPartId();

        public bool PartIDLocked
        {
            get => logicalPart.DM_PartIdLocked();
            set => dmObjectHelper.Part_SetPartIdLocked(logicalPart, value);
        }

        public int MaxPartCount => logicalPart.DM_MaxPartCount();

        public string UniqueIDName => logicalPart.DM_UniqueIdName();

        public LogicalPart(IPart logicalPart, IProject project, IDocumentAnnotationOptions documentAnnotationOptions, IDMObjectHelper dmObjectHelper)
        {
            this.logicalPart = logicalPart;
            this.project = project;
            this.documentAnnotationOptions = documentAnnotationOptions;
            this.dmObjectHelper = dmObjectHelper;

            physicalParts = new List<PhysicalPart>();

            // Old and new values both start equal to the logical ones. Until `ChangeNewDesignator`
            // runs, `HasChangedFromOriginal` and `HasChangedFromPrevious` are false.
            dmObjectHelper.Part_SetOldDesignator(logicalPart, logicalPart.DM_LogicalDesignator());
            logicalPart.DM_SetOldPartId(logicalPart.DM_PartID());
            dmObjectHelper.Part_SetNewDesignator(logicalPart, logicalPart.DM_LogicalDesignator());
            logicalPart.DM_SetNewPartId(logicalPart.DM_PartID());
        }

        /// <summary>
        /// Returns the concrete `PhysicalPart` through the interface. An index outside 0 to
        /// `GetPhysicalPartsCount()` - 1 throws from the list indexer.
        /// </summary>
        RT_Annotation.IPhysicalPart RT_Annotation.ILogicalPart.GetPhysicalPart(int argIndex)
        {
            return GetPhysicalPart(argIndex);
        }

        public int GetParametersCount()
        {
            return logicalPart.DM_ParameterCount();
        }

        public IParameter GetParameter(int index)
        {
            return logicalPart.DM_Parameters(index);
        }

        public bool GetDesignatorLocked()
        {
            return DesignatorLocked;
        }

        public void SetDesignatorLocked(bool locked)
        {
            DesignatorLocked = locked;
        }

        public bool GetPartIdLocked()
        {
            return PartIDLocked;
        }

        public void SetPartIdLocked(bool locked)
        {
            PartIDLocked = locked;
        }

        public string GetOrigDesignator()
        {
            return OrigDesignator;
        }

        public int GetOrigPartId()
        {
            return OrigPartId;
        }

        public string GetNewDesignator()
        {
            return NewDesignator;
        }

        public int GetNewPartId()
        {
            return NewPartId;
        }

        public bool ContainsPhysicalPart(RT_Annotation.IPhysicalPart physicalPart)
        {
            // Any other `IPhysicalPart` implementation becomes null after the `as` cast. Null is
            // never in the list, because `AddPhysicalPart` dereferences its argument before adding
            // it, so that case returns false.
            return ContainsPhysicalPart(physicalPart as PhysicalPart);
        }

        public IDocument GetOwnerDocument()
        {
            return OwnerDocument;
        }

        public int GetMaxPartsCount()
        {
            return MaxPartCount;
        }

        public int GetPhysicalPartsCount()
        {
            return physicalParts.Count;
        }

        public PhysicalPart GetPhysicalPart(int index)
        {
            return physicalParts[index];
        }

        public void BackupCurrentState()
        {
            // After this call `HasChangedFromPrevious` is false until the next change to the new
            // designator or part ID.
            dmObjectHelper.Part_SetOldDesignator(logicalPart, logicalPart.DM_NewDesignator());
            logicalPart.DM_SetOldPartId(logicalPart.DM_NewPartId());
        }

        public void PushChangesToPhysicalParts()
        {
            // Every attached physical part receives the same designator and part ID.
            physicalParts.ForEach(physicalPart => physicalPart.SetNewLogicalDesignator(NewDesignator, NewPartId));
        }

        public void ChangeNewDesignator(string designator, int partId)
        {
            // The new values are written to the part before the push, because the push reads them
            // back through `NewDesignator` and `NewPartId`.
            dmObjectHelper.Part_SetNewDesignator(logicalPart, designator);
            logicalPart.DM_SetNewPartId(partId);
            PushChangesToPhysicalParts();
        }

        /// <summary>
        /// Adds the PhysicalPart if it belongs to this LogicalPart
        /// </summary>
        public void AddPhysicalPart(PhysicalPart physicalPart)
        {
            // Both keys must match ignoring case, so "r1" matches "R1". A physical part that does
            // not match is ignored without error.
            if (!string.Equals(OrigDesignator, physicalPart.OrigLogicalDesignator, System.StringComparison.OrdinalIgnoreCase) ||
                !string.Equals(UniqueIDName, physicalPart.UniqueIdName, System.StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            physicalParts.Add(physicalPart);
        }


        /// <summary>
        /// Checks, if given PhysicalPart is part of this LogicalPart
        /// </summary>
        public bool ContainsPhysicalPart(PhysicalPart physicalPart)
        {
            // Membership uses `List.Contains`, so it relies on `PhysicalPart`'s equality.
            return physicalParts.Contains(physicalPart);
        }

        /// <summary>
        /// Creates ECO-Object only for changed parts
        /// </summary>
        public void GenerateECO(IChangeManager changeManager)
        {
            // Parts whose new designator and part ID still equal the logical ones produce no
            // change object. The part is passed both as the changed object and as its reference.
            if (HasChangedFromOriginal)
            {
                changeManager.CreateECO_ChangeObject(OwnerDocument, TModificationKind.eModification_AnnotateComponent, logicalPart, logicalPart);
            }
        }

        
        public bool IsInAnnotationScope()
        {
            // The document must have annotation enabled, and the part must also pass the
            // document's selection scope.
            return documentAnnotationOptions.GetAnnotationEnabled() && AnnotationUtils.IsPartInScope(project, logicalPart, documentAnnotationOptions);
        }

        /// <summary>
        /// Indicator, if Component is changed from original state
        /// </summary>
        public bool HasChangedFromOriginal
        {
            get
            {
                // Designators compare ignoring case. For example, "R1" against "r1" with equal
                // part IDs counts as unchanged, while part ID 1 against 2 counts as changed.
                return !string.Equals(OrigDesignator, NewDesignator, System.StringComparison.OrdinalIgnoreCase) ||
                    OrigPartId != NewPartId;
            }
        }

        /// <summary>
        /// Indicator, if Component is changed from previous state
        /// </summary>
        public bool HasChangedFromPrevious
        {
            get
            {
                // Compares against the old designator held by the helper and the part's old part
                // ID, which are set by the constructor or `BackupCurrentState`.
                return !string.Equals(
                    dmObjectHelper.Part_GetOldDesignator(logicalPart),
                    NewDesignator,
                    System.StringComparison.OrdinalIgnoreCase)
                    || logicalPart.DM_OldPartId() != NewPartId;
            }
        }
    }
}
