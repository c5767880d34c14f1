/*
 * Groups several PartInfo sub-parts of one component into a single IPartInfo. Each sub-part is
 * keyed by its CurrentPartId slot in a SortedList, so iteration runs in ascending slot order.
 * Identity and library queries are forwarded to the lowest-slot sub-part. Pins, variations,
 * parameters and component classes are merged across sub-parts in slot order. Sub-parts arrive
 * through AddSubPart, with CanBeAddedAsSubPart available beforehand to confirm a free slot and a
 * matching design item id. Parameters, component classes and the footprint are computed on first
 * read and cached, so sub-parts added afterwards are not reflected in them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.SignalCreator.Model
{
    /// <summary>
    /// Describes a component composed of multiple sub-parts 
    /// </summary>
    public sealed class MultiPartInfo : Layer3ObjectBase, IPartInfo
    {
        /// <summary>
        /// Maps slot number (the sub-part's CurrentPartId) to sub-part. Keys are unique, so a
        /// duplicate slot makes Add throw, and Values come back sorted by slot.
        /// </summary>
        private readonly SortedList<int, PartInfo> subParts = new SortedList<int, PartInfo>();
        private string? footprint;
        /// <summary>
        /// The lowest-slot sub-part represents the whole component, e.g. with slots 2 and 5 it is
        /// slot 2. Values[0] throws while no sub-part has been added.
        /// </summary>
        private PartInfo PartInfoDef => subParts.Values[0];
        public PartFullDesignatorInfo FullDesignatorInfo { get; }
        /// <summary>
        /// Null until first read; CalculateFootprint then stores its result, so later reads reuse
        /// it even if more sub-parts are added.
        /// </summary>
        public string Footprint => footprint ?? CalculateFootprint();
        private string CalculateFootprint()
        {
            // Takes the footprint that sorts first under AlphaNumericComparatorFast. With no
            // sub-parts, FirstOrDefault yields null and the cached footprint becomes empty.
            var footprintPart = subParts.Values.OrderBy(p => p.Footprint, AlphaNumericComparatorFast.Instance).FirstOrDefault();
            footprint = footprintPart?.Footprint ?? string.Empty;
            return footprint;
        }
        public Part Part => PartInfoDef.Part;
        public HierarchyPath HierarchyPath => PartInfoDef.HierarchyPath;
        public ProjectVariant ProjectVariant => PartInfoDef.ProjectVariant;
        public bool HasCustomAnnotation => PartInfoDef.HasCustomAnnotation;

        /// <summary>
        /// Unlike the other identity members, this comes from the highest-slot sub-part. Last()
        /// throws when there are no sub-parts.
        /// </summary>
        public string UniqueId => subParts.Values.Last().UniqueId;
        public bool IsAlternatePart => PartInfoDef.IsAlternatePart;
        public int ProjectVariantIndex => PartInfoDef.ProjectVariantIndex;

        /// <summary>
        /// The first sub-part in slot order with a non-empty ESD key id supplies it; the result is
        /// empty when none has one.
        /// </summary>
        public string EsdKeyComponentId => subParts.Values.FirstOrDefault(subPart => subPart.EsdKeyComponentId.Length > 0)?.EsdKeyComponentId ?? string.Empty;

        private readonly Lazy<IReadOnlyDictionary<string, ParameterInfo>> parameters;
        private readonly Lazy<IReadOnlyList<string>> componentClasses;

        public MultiPartInfo(Layer3Id id, PartFullDesignatorInfo fullDesignatorInfo) : base(id)
        {
            FullDesignatorInfo = fullDesignatorInfo;
            // Both collections are built on first access from the sub-parts present at that
            // moment.
            parameters = new Lazy<IReadOnlyDictionary<string, ParameterInfo>>(CollectParameters);
            componentClasses = new Lazy<IReadOnlyList<string>>(CollectComponentClasses);
        }

        /// <summary>
        /// Initialises this object's id first, then cascades to each sub-part in slot order.
        /// </summary>
        public override void InitId()
        {
            base.InitId();
            foreach (var subPart in subParts.Values)
            {
                subPart.InitId();
            }
        }

        public IReadOnlyObjectInfoCollection<PinInfo> GetPins()
        {
            // Appends every sub-part's pins in slot order without removing duplicates.
            var result = new ObjectInfoCollection<PinInfo>();
            foreach (var subPart in subParts.Values)
            {
                var subObjects = subPart.GetPins();
                result.Add(subObjects);
            }
            return result;
        }

        /// <summary>
        /// Deferred: the sub-parts are walked only when the caller enumerates, yielding each one's
        /// variations in slot order.
        /// </summary>
        public IEnumerable<Variation> GetVariations()
        {
            foreach (var subPart in subParts.Values)
            {
                var variations = subPart.GetVariations();
                foreach (var variation in variations)
                {
                    yield return variation;
                }
            }
        }

        public ParameterInfo? GetParameter(string parameterName)
        {
            // Lookup is case-insensitive because the cached dictionary uses OrdinalIgnoreCase; the
            // result is null when the name is absent.
            GetParameters().TryGetValue(parameterName, out var parameter);
            return parameter;
        }

        public IReadOnlyDictionary<string, ParameterInfo> GetParameters()
        {
            return parameters.Value;
        }

        private IReadOnlyDictionary<string, ParameterInfo> CollectParameters()
        {
            // Keys ignore case, so when two sub-parts define the same name the lower slot's
            // parameter is kept, e.g. 'Value' in slot 1 shadows 'VALUE' in slot 3.
            var result = new Dictionary<string, ParameterInfo>(StringComparer.OrdinalIgnoreCase);
            foreach (var subPart in subParts.Values)
            {
                var parameters = subPart.GetParameters();
                foreach (var name in parameters.Keys)
                {
                    if (result.ContainsKey(name))
                        continue;
                    result.Add(name, parameters[name]);
                }
            }
            return result;
        }

        public IReadOnlyList<string> GetComponentClasses()
        {
            return componentClasses.Value;
        }

        private IReadOnlyList<string> CollectComponentClasses()
        {
            var result = new List<string>();
            foreach (var subPart in subParts.Values)
            {
                var subPartClasses = subPart.GetComponentClasses();
                foreach (var subPartClass in subPartClasses)
                {
                    // Case-insensitive de-duplication keeps the first spelling seen in slot order.
                    // Each check is a linear scan of the result list.
                    if (result.Contains(subPartClass, StringComparer.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    result.Add(subPartClass);
                }
            }
            return result;
        }

        /// <summary>
        /// A multi-part component is its own owner.
        /// </summary>
        public IPartInfo GetOwnerPart()
        {
            return this;
        }

        public IEnumerable<int> GetUsedSlots()
        {
            return subParts.Keys;
        }

        public IEnumerable<PartInfo> GetSubParts()
        {
            return subParts.Values;
        }

        public void AddSubPart(PartInfo subPart)
        {
            // Adding a second sub-part with an occupied CurrentPartId throws; CanBeAddedAsSubPart
            // tests for that case.
            subParts.Add(subPart.Part.CurrentPartId, subPart);
        }

        public bool CanBeAddedAsSubPart(PartInfo potentialSubPart)
        {
            // Both conditions must hold: the slot is free, and the design item id matches the
            // representative sub-part's.
            return IsSlotEmpty(potentialSubPart.Part.CurrentPartId) && HasCorrespondingAttributes(potentialSubPart);
        }

        public bool IsSlotEmpty(int slotToCheckId)
        {
            return !subParts.ContainsKey(slotToCheckId);
        }

        public bool HasCorrespondingAttributes(IPartInfo partToCheck)
        {
            // Compares design item ids case-insensitively against the lowest-slot sub-part, so at
            // least one sub-part must already be present.
            return string.Equals(Part.SchData.GetDesignItemId(), partToCheck.Part.SchData.GetDesignItemId(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// This getter and those below all delegate to the lowest-slot sub-part.
        /// </summary>
        public Base.Geometry.Point GetDesignatorLocation()
        {
            return PartInfoDef.GetDesignatorLocation();
        }

        public string GetSourceLibraryName()
        {
            return PartInfoDef.GetSourceLibraryName();
        }

        public string GetLibraryReference()
        {
            return PartInfoDef.GetLibraryReference();
        }

        public RT_Library.TLibIdentifierKind GetLibIdentifierKind()
        {
            return PartInfoDef.GetLibIdentifierKind();
        }

        public string GetLibraryIdentifier()
        {
            return PartInfoDef.GetLibraryIdentifier();
        }

        public string GetDesignItemId()
        {
            return PartInfoDef.GetDesignItemId();
        }

        public string GetSymbolReference()
        {
            return PartInfoDef.GetSymbolReference();
        }

        public bool GetUseLibraryName()
        {
            return PartInfoDef.GetUseLibraryName();
        }

        public bool GetUseDbTableName()
        {
            return PartInfoDef.GetUseDbTableName();
        }

        public string GetDatabaseTableName()
        {
            return PartInfoDef.GetDatabaseTableName();
        }

        public string GetVaultGuid()
        {
            return PartInfoDef.GetVaultGuid();
        }

        public string GetItemGuid()
        {
            return PartInfoDef.GetItemGuid();
        }

        public string GetRevisionGuid()
        {
            return PartInfoDef.GetRevisionGuid();
        }

        public bool IsValidForComparison()
        {
            return PartInfoDef.IsValidForComparison();
        }
    }
}
