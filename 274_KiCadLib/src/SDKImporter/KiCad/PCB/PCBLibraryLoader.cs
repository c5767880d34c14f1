/*
 * Loads a footprint library into the document's shared container, treating the Value of each
 * module-list entry as a file path. Default layers are built first. Each file must exist and have
 * a first non-empty line starting with "(module" or "(footprint"; if not, it is logged and
 * skipped. A passing file is parsed by one shared EDIF reader into a fresh node tree, and its
 * module or footprint nodes are then built. A parse or build ImporterException stops the whole
 * load with false, and the reader's progress is reported as a percentage.
 */
using System;
using EDIF;
using SDKImporter.Common;
using System.IO;
using DataModel.Geometry;
using Melnotro.DB;
using DataModel.Enums;
using DataModel.Objects.Component.Cosmetic;

namespace SDKImporter.KiCad.PCB
{
    using System;
    using System.IO;
    using DataModel.Enums;
    using DataModel.Geometry;
    using DataModel.Objects.Component.Cosmetic;
    using KiCadLib.PCB;
    using EDIF;

    /// <summary>
    /// Parser
    /// </summary>
    internal class PCBLibraryLoader : PCBDocumentLoader
    {
        private const double ArcCalculationDelta = 0.001;

        private int UnnamedModulesCnt { get; set; }

        /// <summary>
        /// Tells the base loader that this document is not a board.
        /// </summary>
        protected override bool IsBoard()
        {
            return false;
        }

        /// <summary>
        /// The constructor only accepts a PCBLibraryDocument, so this cast holds for the base
        /// Document.
        /// </summary>
        private PCBLibraryDocument LibraryDocument => (PCBLibraryDocument)Document;

        public PCBLibraryLoader(PCBLibraryDocument document)
            : base(document)
        {
            this.UnnamedModulesCnt = 0;
        }

        /// <summary>
        /// The float cast prevents integer division, e.g. 25 of 200 gives 0.125 * 100 = 12, and
        /// MaxTag of 100 matches that percent scale.
        /// </summary>
        public void LoadProggresHandler(object sender, ProgressEventArgs e)
        {
            this.LastProcessedTag = (int)(((float)e.TotalProgressed / e.TotalCount) * 100);
            this.MaxTag = 100;
            this.DoProgress();
        }

        public override bool LoadFromFile()
        {
            var reader = new EDIFLoader();
            // One reader and one subscription serve every file in the loop.
            reader.OnProgress += new ProgressDelegate(this.LoadProggresHandler);

            // Layers are created once, before any module is read or built.
            this.BuildDefaultLayers();

            foreach (var module in this.LibraryDocument.ModuleList)
            {
                // A new root node per file keeps each tree limited to that file's content.
                EDIFNode moduleNode = new EDIFNode(0);
                if (!File.Exists(module.Value))
                {
                    // The message names the document's SrcFileName rather than the path that was
                    // checked.
                    this.LogError(string.Format("Document {0} doesn't exists", this.Document.SrcFileName));
                    continue;
                }

                try
                {
                    using (var sr = new StreamReader(module.Value, true))
                    {
                        string header;
                        // Leading blank lines are skipped; an empty file leaves header null.
                        do
                        {
                            header = sr.ReadLine();
                        }
                        while (string.IsNullOrEmpty(header) == true && sr.EndOfStream == false);

                        // A header such as "(footprint X" passes, while a first line such as "#
                        // text" is logged and skipped, with the reader disposed on leaving the
                        // using block.
                        if (header == null || (header.StartsWith("(module") == false && header.StartsWith("(footprint") == false))
                        {
                            string errorMsg = "Document loading error: 'module' or 'footprint' node not found in document.\n" +
                                                "File : " + module.Value + "\n";
                            this.LogError(errorMsg);
                            continue;
                        }
                    }

                    // The file is opened again here, after the header check's reader has been
                    // closed.
                    reader.LoadFromFile(module.Value, moduleNode);
                }
                catch (ImporterException ex)
                {
                    string errorMsg = "Document loading error.\n" +
                                        "File : " + module.Value + "\n" + ex.Message;
                    this.LogError(errorMsg);
                    // Modules not yet reached are left unloaded; exceptions of other types are not
                    // caught here.
                    return false;
                }

                try
                {
                    this.BuildModule(moduleNode);
                }
                catch (ImporterException ex)
                {
                    this.LogError(string.Format("Document building critical error\n File : {0}\n {1}", Document.SrcFileName, ex.Message));
                    return false;
                }
            }

            return true;
        }

        private void BuildModule(EDIFNode moduleNode)
        {
            // Only top-level children named module or footprint are loaded into the shared
            // container; any other child is ignored.
            moduleNode.IterateChilds(((node, child) =>
            {
                if (child.NameIs("module"))
                {
                    LoadModule(child, LibraryDocument.Container);
                }

                if (child.NameIs("footprint"))
                {
                    LoadFootprint(child, LibraryDocument.Container);
                }
            }));
        }

        /// <summary>
        /// Main library layers
        /// </summary>
        protected void BuildDefaultLayers()
        {
            this.BuildLayer(EnumUtils.Id(ConductiveLayerType.F_CU), EnumUtils.Name(ConductiveLayerType.F_CU), EnumUtils.Caption(LayerOwner.SIGNAL));
            this.BuildLayer(EnumUtils.Id(ConductiveLayerType.B_CU), EnumUtils.Name(ConductiveLayerType.B_CU), EnumUtils.Caption(LayerOwner.SIGNAL));

            var layerType = NonConductiveLayerType.B_ADHES;
            // The loop walks the enum by increment from B_ADHES up to, but excluding, ALL_FAB, so
            // the enum's member order decides which user layers exist.
            while (layerType < NonConductiveLayerType.ALL_FAB)  // just add miscellaneous system layers
            {
                this.BuildLayer(EnumUtils.Id(layerType), EnumUtils.Name(layerType), EnumUtils.Caption(LayerOwner.USER));
                layerType++;
            }
        }


    }
}
