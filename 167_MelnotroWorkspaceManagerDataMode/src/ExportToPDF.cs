/*
 * Holds a tree of export items, looks an item up by file name, runs the interactive export, and
 * caches the list of document kinds that can be output. Item links children through SubItems and
 * siblings through NextItem. AddChild appends at the end of a sibling chain, and
 * ExportItems.GetExportItem walks that structure depth first. DoExportToPDF works on an Exporter
 * for the focused project in a fixed order: configure dialog, options, export, then an optional
 * OutJob save and open. GetOutputtableDocumentKinds builds its array once and reuses it on later
 * calls.
 */
using System;

using DXP;
using Melnotro.WorkspaceManager.Core;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// One node in the export tree; its children and siblings are reached through the SubItems and
    /// NextItem links inherited from Item.
    /// </summary>
    internal class ExportItem : Item
    {
        public string FileName { get; set; } = string.Empty;
        public int SheetNumber { get; set; } = -1;
        public string PhysicalRoomName { get; set; } = string.Empty;
        public bool InStructure { get; set; } = false;
    }

    /// <summary>
    /// Root of an export tree; the root carries no file name, and only the chain under its SubItems
    /// is searched.
    /// </summary>
    internal class ExportItems : Item
    {
        public ExportItems() : base () { }

        /// <summary>
        /// Returns the first node in depth-first order whose FileName matches under
        /// StringUtils.SameText, or null when the tree is empty or nothing matches. For root
        /// children A (with child A1) then B, the nodes are checked in the order A, A1, B.
        /// </summary>
        public ExportItem? GetExportItem(string fileName)
        {
            // Recursive helper that checks the node, then its whole child subtree, then its later
            // siblings; siblings are also visited by recursion, so depth grows with chain length
            // as well as nesting.
            ExportItem? _Get(ExportItem item, string fileName)
            {
                if (StringUtils.SameText(item.FileName, fileName))
                    return item;
                if (item.SubItems != default(Item))
                {
                    // Every linked node is cast to ExportItem, so nodes below the root must all be
                    // ExportItem instances.
                    ExportItem? childItem = _Get((ExportItem)item.SubItems, fileName);
                    if (childItem != null) return childItem;
                }
                if (item.NextItem != default(Item))
                {
                    ExportItem? nextItem = _Get((ExportItem)item.NextItem, fileName);
                    if (nextItem != null) return nextItem;
                }

                return null;
            }

            // An empty root returns null without searching.
            if (SubItems == default(Item))
                return null;

            return _Get((ExportItem)SubItems, fileName);
        }
    }

    internal static class ExportToPDF
    {
        public const string OutputViewNameSmartPDFPCB = "PCB Prints";
        public const string OutputViewTypeSmartPDFPCB = "Composite";

        /// <summary>
        /// Runs one interactive export for the project focused in EDP.GlobalVars.EDPWorkspace; when
        /// RunConfigureDialog returns false nothing is exported.
        /// </summary>
        public static void DoExportToPDF()
        {
            Exporter exporter = new Exporter(EDP.GlobalVars.EDPWorkspace.DM_FocusedProject());
            try
            {
                try
                {
                    if (exporter.Settings.RunConfigureDialog())
                    {
                        // The hourglass starts only after the dialog closes, but the finally block
                        // calls EndHourGlass on every path, including a cancelled dialog or a
                        // throwing export.
                        Utils.BeginHourGlass(DXP.CursorIndex.crHourGlass);
                        // Export_toOptions runs before RunExport so the export sees the applied
                        // settings.
                        exporter.Settings.Export_toOptions();
                        exporter.RunExport();

                        // The OutJob is saved only after the export, and it is opened only when
                        // saving was also requested.
                        if (exporter.Settings.SaveSettingsToOutJob)
                        {
                            exporter.DoSaveToOutJob();

                            if (exporter.Settings.AutoOpenOutJob)
                                exporter.DoOpenOutJob();
                        }
                    }
                }
                finally
                {
                    Utils.EndHourGlass();
                    exporter = null!;
                }
            }
            catch (System.IO.IOException e)
            {
                // IO errors are shown to the user and not passed on.
                Utils.ShowError(e.Message, "");
            }
            catch (Exception e)
            {
                // Any other exception is shown and then rethrown to the caller.
                Utils.ShowError(e.Message, "");
                throw;
            }
        }

        /// <summary>
        /// Base list of 29 document kinds; GetOutputtableDocumentKinds copies it and may append one
        /// more kind.
        /// </summary>
        private static readonly string[] COutputtableDocumentKinds = new string[]
        {
        "PCB",
        "SCH",
        "VHDL",
        "VERILOG",
        "OPENBUS",
        "FSM",
        "ASM",
        'C'.ToString(),
        "CPP",
        'H'.ToString(),
        "EmbeddedStack",
        "EDITSCRIPTDSUNIT",
        "EDITSCRIPTDSFORM",
        "EDITSCRIPTDSDATAMODULE",
        "EDITSCRIPTBAS",
        "EDITSCRIPTTCL",
        "EDITSCRIPTVBSUNIT",
        "EDITSCRIPTVBSFORM",
        "EDITSCRIPTVBSDATAMODULE",
        "EDITSCRIPTJSUNIT",
        "EDITSCRIPTJSFORM",
        "EDITSCRIPTJSDATAMODULE",
        "EDITSCRIPTINSTRUMENT",
        "EDITSCRIPTINCLUDE",
        "EDITSCRIPTDS",
        "EDITSCRIPTVBS",
        "EDITSCRIPTJS",
        "HarnessWiringDiagram",
        "HarnessLayoutDrawing"
        };

        /// <summary>
        /// Cache filled by the first call to GetOutputtableDocumentKinds; null means it has not
        /// been built yet.
        /// </summary>
        private static string[]? outputtableDocumentKinds = null;

        /// <summary>
        /// Linear search using StringUtils.SameText; a kind that is not in the list gives false.
        /// </summary>
        public static bool IsOutputtableDocumentKind(string aDocKind)
        {
            foreach (string item in GetOutputtableDocumentKinds())
                if (StringUtils.SameText(item, aDocKind))
                    return true;

            return false;
        }

        /// <summary>
        /// Builds the cache on first use. When ElectronicsSystemDesignAvailable reports true, the
        /// array is one longer and its last slot gets "ESD", so the 29 base kinds become 30. The
        /// feature is checked only while the cache is built, so a later change in its answer is not
        /// seen.
        /// </summary>
        private static string[] GetOutputtableDocumentKinds()
        {
            if (outputtableDocumentKinds == null)
            {
                if (EDP.GlobalVars.ProductFeatures.GetSystemFeatures().ElectronicsSystemDesignAvailable())
                    outputtableDocumentKinds = new string[COutputtableDocumentKinds.Length + 1];
                else
                    outputtableDocumentKinds = new string[COutputtableDocumentKinds.Length];

                // Copying first and writing ESD afterwards keeps the base kinds in their original
                // order at indexes 0 to 28.
                COutputtableDocumentKinds.CopyTo(outputtableDocumentKinds, 0);

                if (EDP.GlobalVars.ProductFeatures.GetSystemFeatures().ElectronicsSystemDesignAvailable())
                    outputtableDocumentKinds[outputtableDocumentKinds.Length - 1] = "ESD";
            }
            return outputtableDocumentKinds;
        }
    }

    /// <summary>
    /// Node of a first-child/next-sibling tree: SubItems is the first child, and NextItem is the
    /// next sibling under the same parent.
    /// </summary>
    internal class Item
    {
        public Item? SubItems { get; set; } = default!;
        public Item? NextItem { get; set; } = default!;

        public Item()
        {
            SubItems = null;
            NextItem = null;
        }

        /// <summary>
        /// Appends item as the last child by walking the sibling chain from SubItems, so the cost
        /// grows with the number of existing children. The item's own NextItem is kept, so a node
        /// that already has siblings brings them along.
        /// </summary>
        public void AddChild(Item item)
        {
            Item? child = SubItems;
            if (child == default(Item))
                SubItems = item;
            else
            {
                while (child!.NextItem != default(Item))
                    child = child.NextItem;
                child.NextItem = item;
            }
        }
    }
}
