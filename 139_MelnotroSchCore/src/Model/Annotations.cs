using System;
using System.Collections.Generic;
using Melnotro.Sch.Data.Project.Annotation;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Core.Extensions;

namespace Melnotro.Sch.Core.Model
{
    /// <summary>
    /// Component designators and sheet numbers are indexed once at construction; lookups then go to
    /// an exact path key first and fall back to a direct key only when that key is unambiguous.
    /// </summary>
    public class Annotations
    {
        /// <summary>
        /// The DesignatorAnnotations tables are organized into two sets, Direct and Indirect.
        /// You can know if an annotation belongs to Direct or Indirect set depending on its _60_ field (a.k.a. HierarchyPath).
        /// If _60_ is empty, the annotation belongs to Direct set. Otherwise, it belongs to Indirect set.
        /// 
        /// Indirect set entries are for lookup by UniqueId and _60_.
        /// Direct set entries are for lookup by UniqueId only.
        /// 
        /// Each DesignatorAnnotation is organized into three parts:
        /// 1) PhysicalDesignator, which contains the user defined designator.
        /// 2) UniqueId, which contains the unique reference to the Component that this annotation refers to. See ComponentUniqueId.
        /// 3) HierarchyPath, which contains the sequence of strings that uniquely refers to the hierarchical sheet symbol or instance such that it can be used to reference the Component on the sheet symbol or the sub-sheet that is being referenced.
        /// 
        /// To be more specific the HierarchyPath consists of a sequence of "UniqueIdsPathItem".
        /// A "UniqueIdsPathItem" is one string which references either:
        /// A. A sheet symbol in the Hierarchical Sheet
        /// B. A sheet or a sheet symbol inside a hierarchical sheet
        /// 
        /// "UniqueIdsPathItem" in category B above contains the unique id string of both the sheet symbol and the sheet.
        /// The Unique IDs are joined with the '$' symbol i.e. "{sheetSymbolUniqueId}${sheetUniqueId}".
        /// 
        /// Each "UniqueIdsPathItem" in the path is separated by the '\' symbol.
        /// 
        /// For lookup purposes, the designator annotation table is indexed into two parts.
        /// 1) _In direct_ entries, only uses the unique id of the component and discards the hierarchy path.
        /// 2) _Indirect_ entries, uses a concatenation of the hierarchy path and the component unique id.
        /// </summary>
        private readonly Dictionary<string, DesignatorAnnotationData> designatorAnnotations
        = new Dictionary<string, DesignatorAnnotationData>(StringComparer.OrdinalIgnoreCase);

        private readonly Dictionary<string, string> directDesignatorAnnotations
            = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The SheetNumberAnnotations tables are organized into two sets, Direct and Indirect.
        /// You can know if an annotation belongs to Direct or Indirect set depending on its _60_ field (a.k.a. HierarchyPath).
        /// If _60_ is empty, the annotation belongs to the Direct set. Otherwise, it belongs to the Indirect set.
        /// 
        /// Each set contains two kinds of entries: one is to search based on the schematic file name, and the other is to search by the schematic file name and the HierarchyPath.
        /// The Direct set entries for either search kind are in the same bucket, and hence are equal.
        /// The Indirect set entries skip the simple search kind, and are only inserted into the bucket for the schematic file name and HierarchyPath search kind, and hence are equal.
        /// 
        /// For lookup purposes, sheet number table is indexed into four parts.
        /// 1) ~~In direct simple_~~ (Removed for the SheetNumber table) use the SchematicFileName to find SheetNumber, discards anything about the hierarchical sheets.
        /// 2) ~~In direct path_~~ (Removed for the SheetNumber table) use SchematicFileName and SheetSymbolUniqueIds path to find SheetNumber, discards anything about the hierarchical sheets.
        /// 3) _Indirect simple_ use SchematicFileName as initial search then match the full hierarchical sheet path to select the correct sheet number.
        /// 4) _Indirect path_ use a concatenation of the hierarchy path and the schematic file name to find SheetNumber.
        /// </summary>
        private readonly Dictionary<string, string> sheetNumberAnnotations
            = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        private readonly Dictionary<string, string> directSheetNumberAnnotations
            = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        private readonly AnnotationDataContainer sourceContainer;

        public Annotations(AnnotationDataContainer sourceContainer)
        {
            this.sourceContainer = sourceContainer;

            foreach (var annotationData in sourceContainer.DesignatorAnnotations)
            {
                var hierarchyPathWithPartUniqueIds = annotationData.HierarchyPathWithPartUniqueIds;
                // Keys of fewer than two characters are skipped entirely, so they never appear in
                // either designator table.
                if (hierarchyPathWithPartUniqueIds.Length > 1)
                {
                    // The full "path\componentUniqueId" string is the indirect key; a later entry
                    // with the same key, compared case-insensitively, overwrites the earlier one.
                    designatorAnnotations[hierarchyPathWithPartUniqueIds] = annotationData;
                    // The text after the last '\' is the component unique id; a key without any
                    // '\' is only reachable through the exact indirect lookup.
                    int indexOfLastPathSeparator = hierarchyPathWithPartUniqueIds.LastIndexOf('\\');

                    if (indexOfLastPathSeparator != -1)
                    {
                        // When the same component unique id appears under different hierarchy paths,
                        // the direct entry is marked as "dirty" i.e. (designatorAnnotation = null)

                        string designator = hierarchyPathWithPartUniqueIds.Substring(indexOfLastPathSeparator + 1);
                        string location = hierarchyPathWithPartUniqueIds.Substring(0, indexOfLastPathSeparator);

                        // A null value marks a component id seen under more than one path, so a
                        // direct lookup cannot pick one. For example, "A\X" and "B\X" both map "X"
                        // to null.
                        if (directDesignatorAnnotations.ContainsKey(designator))
                        {
                            directDesignatorAnnotations[designator] = null;
                        }
                        else
                        {
                            directDesignatorAnnotations.Add(designator, location);
                        }
                    }
                }
            }

            foreach (var sheetNumberAnnotation in sourceContainer.SheetNumberAnnotations)
            {
                // Entries with an empty file name are dropped from both sheet number tables.
                if (sheetNumberAnnotation.SchematicFileName.Length != 0)
                {
                    // The indirect key joins path and file name with '/', for example
                    // "P1\P2/Sheet.SchDoc", and must match the key built in
                    // TryGetSheetNumberAnnotation.
                    sheetNumberAnnotations[sheetNumberAnnotation.HierarchyPathWithPartUniqueIds + "/" + sheetNumberAnnotation.SchematicFileName]
                        = sheetNumberAnnotation.SheetNumber;

                    // A file name seen twice becomes null, so the direct lookup stops answering
                    // for it and callers fall through to the path key.
                    if (directSheetNumberAnnotations.ContainsKey(sheetNumberAnnotation.SchematicFileName))
                    {
                        directSheetNumberAnnotations[sheetNumberAnnotation.SchematicFileName] = null;
                    }
                    else
                    {
                        directSheetNumberAnnotations.Add(sheetNumberAnnotation.SchematicFileName, sheetNumberAnnotation.SheetNumber);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the <see cref="AnnotationDataContainer"/> from which this <see cref="Annotations"/> object was generated.
        /// </summary>
        public AnnotationDataContainer GetSourceContainer()
        {
            return sourceContainer;
        }

        /// <summary>
        /// Retrieves the component's displayed designator in the target schematic document, given that the user can change this setting.
        /// Returns false if there exists no annotation, in which case the "logical designator" is returned instead.
        /// </summary>
        public bool TryGetDesignatorAnnotation(string logicalDesignator, string componentUniqueId,
        string uniqueIdsPathString, string obsoleteUniqueIdsPathString, Layer2Id schematicId, IUniqueIdsPathsProvider uniqueIdsPathsProvider,
        out string physicalDesignator)
        {
            if (TryGetDesignatorAnnotationData(componentUniqueId, uniqueIdsPathString, obsoleteUniqueIdsPathString, schematicId, uniqueIdsPathsProvider, out DesignatorAnnotationData designatorAnnotationData))
            {
                physicalDesignator = designatorAnnotationData.PhysicalDesignator;
                return true;
            }

            physicalDesignator = logicalDesignator;
            return false;
        }

        /// <summary>
        /// Attempts to retrieve a <see cref="DesignatorAnnotationData"/> given the specified key parameters.
        /// Returns false if there exists no annotation.
        /// </summary>
        public bool TryGetDesignatorAnnotationData(string componentUniqueId, string uniqueIdsPathString, string obsoleteUniqueIdsPathString, Layer2Id schematicId, IUniqueIdsPathsProvider uniqueIdsPathsProvider, out DesignatorAnnotationData annotationData)
        {
            // The current path is tried before the obsolete one, so an annotation stored under the
            // current path wins when both exist.
            if (TryGetDesignatorAnnotation(componentUniqueId, uniqueIdsPathString, schematicId, uniqueIdsPathsProvider, out annotationData))
            {
                return true;
            }

            return TryGetDesignatorAnnotation(componentUniqueId, obsoleteUniqueIdsPathString, schematicId, uniqueIdsPathsProvider, out annotationData);
        }

        private bool TryGetDesignatorAnnotation(string componentUniqueId, string uniqueIdsPathString,
            Layer2Id schematicId, IUniqueIdsPathsProvider uniqueIdsPathsProvider, out DesignatorAnnotationData annotationData)
        {
            var isDesignatorAnnotationDataFound = false;
            if (designatorAnnotations.Count == 0)
            {
                annotationData = null;
                return false;
            }
            // The key must be built the same way as in the constructor: path, then '\', then
            // component unique id.
            if (designatorAnnotations.TryGetValue(uniqueIdsPathString + "\\" + componentUniqueId, out annotationData))
            {
                isDesignatorAnnotationDataFound = true;
            }
            else if (directDesignatorAnnotations.TryGetValue(componentUniqueId, out uniqueIdsPathString)
                    && uniqueIdsPathString != null) // Direct Designator must have a unique Hierarchy Path not shared with others
            {
                // The stored path is used only when the provider does not list it for this
                // schematic, so a path that is still present there is never substituted.
                if (!uniqueIdsPathsProvider.ContainsUniqueIdsPath(schematicId, uniqueIdsPathString, StringComparison.OrdinalIgnoreCase))
                {
                    isDesignatorAnnotationDataFound = designatorAnnotations.TryGetValue(uniqueIdsPathString + "\\" + componentUniqueId, out annotationData);
                }
            }

            return isDesignatorAnnotationDataFound;
        }

        /// <summary>
        /// Returns true if there exists a DesignatorAnnotation Direct (i.e. DesignatorAnnotations with no ChildUniqueIdsPath)
        /// for the ComponentUniqueId.
        /// </summary>
        public bool ContainsDirectDesignatorAnnotation(string componentUniqueId)
        {
            return directDesignatorAnnotations.TryGetValue(componentUniqueId, out string uniqueIdsPathString)
                    // Direct Annotations are considered "dirty" if uniqueIdsPathString == null
                    && uniqueIdsPathString != null;
        }

        /// <summary>
        /// Retrieves the annotated <paramref name="sheetNumber"/> for the target sheet.
        /// </summary>
        /// <returns>false if there exists no <paramref name="sheetNumber"/> but doesn't return a new <paramref name="sheetNumber"/></returns>
        /// <summary>
        /// The net name the annotation file gives a net in place of its compiled name (matched
        /// ignoring case; the last entry for a name wins); null when it gives none.
        /// </summary>
        public string GetNetNameAnnotation(string netName)
        {
            string overrideNetName = null;
            foreach (var netNameAnnotation in sourceContainer.NetNameAnnotations)
            {
                if (string.Equals(netNameAnnotation.OriginalNetName, netName, StringComparison.OrdinalIgnoreCase) &&
                    !string.IsNullOrEmpty(netNameAnnotation.OverrideNetName))
                {
                    overrideNetName = netNameAnnotation.OverrideNetName;
                }
            }
            return overrideNetName;
        }

        public bool TryGetSheetNumberAnnotation(string schematicFileName, string uniqueIdsPathString, out string sheetNumber)
        {
            // A file name that occurs only once answers directly, whatever path is passed; a null
            // value means it was duplicated.
            if (directSheetNumberAnnotations.TryGetValue(schematicFileName, out sheetNumber) && sheetNumber != null)
            {
                return true;
            }

            if (sheetNumberAnnotations.Count == 0)
            {
                return false;
            }

            // Same "path/fileName" shape as the constructor key.
            var key = uniqueIdsPathString + "/" + schematicFileName;
            return sheetNumberAnnotations.TryGetValue(key, out sheetNumber);
        }
    }
}
