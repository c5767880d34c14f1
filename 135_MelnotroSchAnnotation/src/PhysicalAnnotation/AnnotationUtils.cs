/*
 * Static helpers for physical annotation. They split a designator into its leading non-digit
 * prefix and the rest, and decide whether a part is in a document's annotation scope from its
 * schematic selection state. They also build the ordered list of schematic sheets.
 * `CreateSheetList` collects the sheets and forces device sheets to order -1. It then numbers
 * unordered ordinary sheets, then unordered device sheets, each time with one more than the
 * highest order so far. Finally it sorts by order, with file name as the tie-break.
 */
using Melnotro.Sch.Base.Utils;
using DMObjectInteraction.Interfaces;
using RT_Workspace;
using Melnotro.Sch.Annotation.LogicalAnnotation;
using Rt_UnifiedDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.Annotation.PhysicalAnnotation
{
    internal static class AnnotationUtils
    {
        public const string NamingSchemeElementPrefix = "$ComponentPrefix";
        public const string NamingSchemeElementLocalIndex = "$ComponentIndex";
        public const string NamingSchemeElementComponent = "$Component";
        public const string NamingSchemeElementGlobalIndex = "$GlobalIndex";
        public const string NamingSchemeElementSheetDesignator = "$SheetDesignator";
        public const string NamingSchemeElementSheetNumber = "$SheetNumber";
        public const string NamingSchemeElementDocumentNumber = "$DocumentNumber";
        public const string NamingSchemeElementRoomName = "$RoomName";
        public const string NamingSchemeElementChannelAlpha = "$ChannelAlpha";
        public const string NamingSchemeElementChannelPrefix = "$ChannelPrefix";
        public const string NamingSchemeElementChannelIndex = "$ChannelIndex";

        /// <summary>
        /// Scans for the first digit and splits there: "R12" gives "R" and "12", and "IC3A" gives
        /// "IC" and "3A". "ABC" gives "ABC" and "", and "12" gives "" and "12". A null or empty
        /// designator leaves both outputs empty.
        /// </summary>
        public static void ExtractPrefixAndIndex(string designator, out string prefix, out string index)
        {
            prefix = string.Empty;
            index = string.Empty;
            if (string.IsNullOrEmpty(designator))
            {
                return;
            }

            var index2 = 0;
            for (; index2 < designator.Length; index2++)
            {
                if (char.IsDigit(designator[index2]))
                {
                    break;
                }
            }

            prefix = designator[..index2];
            index = designator[index2..];
        }

        public static bool IsPartSelected(IProject project, IPart part)
        {
            // A part without a schematic handle cannot be resolved to a graphical object, so it
            // counts as not selected.
            if (!string.IsNullOrEmpty(part.DM_SchHandle()))
            {
                using (var utilNumberSeries = new ComWrapperExt<IUnifiedDataModel>(project.DM_DataModel(), project, false))
                {
                    // Resolves the handle through the project's data model. Only a result that is
                    // an `ISch_GraphicalObject` reports a selection state, and any other result
                    // falls through to false.
                    if (utilNumberSeries.Value.SupportsInterface(part.DM_SchHandle(), out var o)
                        && o is ISch_GraphicalObject sch_GraphicalObject)
                    {
                        return sch_GraphicalObject.GetState_Selection();
                    }
                }
            }
            return false;
        }

        public static bool IsPartInScope(IProject project, IPart part, IDocumentAnnotationOptions documentAnnotationOptions)
        {
            // A null part is out of scope under every scope setting.
            if (part == null)
            {
                return false;
            }
            var annotationScope = documentAnnotationOptions.GetAnnotationScope();
            switch (annotationScope)
            {
                case TDocAnnotationScope.eDocAnnotationScope_All:
                    return true;
                case TDocAnnotationScope.eDocAnnotationScope_IgnoreSelected:
                    return !IsPartSelected(project, part);
                case TDocAnnotationScope.eDocAnnotationScope_OnlySelected:
                    return IsPartSelected(project, part);
                // A scope value other than the three handled ones puts the part out of scope.
                default:
                    return false;
            }
        }

        public static SheetList CreateSheetList(IDMObjectHelper dmObjectHelper, IProject project, IDocument document)
        {

            var sheetList = new SheetList();

            // Only schematic documents enter the list. Device sheets get order -1 whatever order
            // they had, so the later loops always renumber them after the ordinary sheets.
            void ProcessSheet(SheetInfo sheetInfo)
            {
                var document1 = sheetInfo.GetDocument();
                if (document1.DM_ObjectKind() == TWorkspaceObjectId.eIdDocumentSCH)
                {
                    sheetList.Add(sheetInfo);
                    if (dmObjectHelper.Document_IsDeviceSheet(document1))
                    {
                        sheetInfo.GetDocumentAnnotationOptions().SetAnnotationOrder(-1);
                    }
                }
            }

            // Local helper function to get the next number
            int GetNextId()
            {
                // Returns one more than the highest order in the list, or 0 when the list is empty
                // or every order is negative. For example, orders 0, 3 and -1 give 4. It rescans
                // the whole list on each call, so each assignment below sees the previous one.
                var num = 0;
                foreach (var sheetInfo2 in sheetList)
                {
                    if (sheetInfo2.GetDocumentAnnotationOptions().GetAnnotationOrder() >= num)
                    {
                        num = sheetInfo2.GetDocumentAnnotationOptions().GetAnnotationOrder() + 1;
                    }
                }
                return num;
            }

            // Process sheets from Project
            if (project.DM_ObjectKind() == TWorkspaceObjectId.eIdDocumentSCHLIB)
            {
                ProcessSheet(new SheetInfo(document, document.DM_AnnotationOptions()));
            }
            else
            {
                var documentCount = project.DM_LogicalDocumentCount();
                for (var i = 0; i < documentCount; i++)
                {
                    var documentIter = project.DM_LogicalDocuments(i);
                    ProcessSheet(new SheetInfo(documentIter, documentIter.DM_AnnotationOptions()));
                }
            }

            // Fill SheetInfo's which are not device sheets and don't have an order yet
            foreach (var sheetInfo3 in sheetList)
            {
                // Ordinary sheets are numbered before device sheets so that they sort first. For
                // example, with existing orders 0 and 1, an unordered sheet gets 2 and a device
                // sheet then gets 3.
                if (sheetInfo3.GetDocumentAnnotationOptions().GetAnnotationOrder() < 0 && !dmObjectHelper.Document_IsDeviceSheet(sheetInfo3.GetDocument()))
                {
                    sheetInfo3.GetDocumentAnnotationOptions().SetAnnotationOrder(GetNextId());
                }
            }

            // Fill SheetInfo's which are device sheets and don't have an order yet
            foreach (var sheetInfo4 in sheetList)
            {
                if (sheetInfo4.GetDocumentAnnotationOptions().GetAnnotationOrder() < 0 && dmObjectHelper.Document_IsDeviceSheet(sheetInfo4.GetDocument()))
                {
                    sheetInfo4.GetDocumentAnnotationOptions().SetAnnotationOrder(GetNextId());
                }
            }

            // Sort them
            SortSheetList(sheetList);
            return sheetList;
        }

        private static void SortSheetList(SheetList sheetList)
        {
            // Ascending by annotation order. The comparer returns -1 when s1's order is lower and
            // 1 when it is higher. Only equal orders fall through to comparing the document file
            // names with `AlphaNumericComparatorFast.CompareStr`.
            sheetList.Sort((s1, s2) => s1.GetDocumentAnnotationOptions().GetAnnotationOrder()
                <= s2.GetDocumentAnnotationOptions().GetAnnotationOrder()
                    ? s2.GetDocumentAnnotationOptions().GetAnnotationOrder()
                    <= s1.GetDocumentAnnotationOptions().GetAnnotationOrder()
                        ? AlphaNumericComparatorFast.CompareStr(s1.GetDocument().DM_FileName(), s2.GetDocument().DM_FileName())
                        : -1
                    : 1);
        }
    }
}
