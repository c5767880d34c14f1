/*
 * Version checks for schematic-family documents. Each predicate tests whether the document is of
 * one kind and its minor version is below a threshold, and the combined check ORs them all.
 */
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Extensions
{
    public static class SchDocumentExtensions
    {
        /// <summary>
        /// Every threshold not given defaults to int.MaxValue. So a document of any other listed
        /// kind counts as older for every minor version below int.MaxValue. Passing only
        /// requiredSchMinorVersion therefore still yields true for a library or harness document.
        /// Example: a sheet at minor version 3 with requiredSchMinorVersion 4 gives true. At
        /// version 4 it gives false unless the document also implements another listed interface.
        /// </summary>
        public static bool IsDocumentOfSupportedKindAndOlderThan(this ISchDocument document,
            int requiredSchMinorVersion = int.MaxValue, 
            int requiredSchLibraryMinorVersion = int.MaxValue,
            int requiredHarnessWiringDiagramMinorVersion = int.MaxValue, 
            int requiredHarnessLayoutDrawingMinorVersion = int.MaxValue,
            int requiredHarnessLibraryMinorVersion = int.MaxValue)
        {
            return document.IsSheetOlderThan(requiredSchMinorVersion) ||
                   document.IsSchLibraryOlderThan(requiredSchLibraryMinorVersion) ||
                   document.IsHarnessWiringDiagramOlderThan(requiredHarnessWiringDiagramMinorVersion) ||
                   document.IsHarnessLayoutDrawingOlderThan(requiredHarnessLayoutDrawingMinorVersion) ||
                   document.IsHarnessLibraryOlderThan(requiredHarnessLibraryMinorVersion);
        }

        /// <summary>
        /// Each predicate is false for documents that don't implement its interface, and the
        /// comparison is strict, so an equal version is not older.
        /// </summary>
        public static bool IsSheetOlderThan(this ISchDocument document, int requiredSchMinorVersion)
            => document is ISheet sheet && sheet.GetState_MinorVersion() < requiredSchMinorVersion;

        public static bool IsSchLibraryOlderThan(this ISchDocument document, int requiredSchLibraryMinorVersion)
            => document is ISchLib schLib && schLib.GetState_MinorVersion() < requiredSchLibraryMinorVersion;

        public static bool IsHarnessWiringDiagramOlderThan(this ISchDocument document, int requiredHarnessWiringDiagramMinorVersion)
            => document is ISchHarnessWiringDiagram harnessWiringDiagram && harnessWiringDiagram.GetState_MinorVersion() < requiredHarnessWiringDiagramMinorVersion;

        public static bool IsHarnessLayoutDrawingOlderThan(this ISchDocument document, int requiredHarnessLayoutDrawingMinorVersion)
            => document is ISchHarnessLayoutDrawing harnessLayoutDrawing && harnessLayoutDrawing.GetState_MinorVersion() < requiredHarnessLayoutDrawingMinorVersion;

        public static bool IsHarnessLibraryOlderThan(this ISchDocument document, int requiredHarnessLibraryMinorVersion)
            => document is ISchHarnessLibrary harnessLibrary && harnessLibrary.GetState_MinorVersion() < requiredHarnessLibraryMinorVersion;
    }
}
