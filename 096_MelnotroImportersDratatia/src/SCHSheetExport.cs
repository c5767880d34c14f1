/*
 * Converts a schematic project into views, pages and library data of a Dbo design.
 * TSCHProjectExporter.RunExport exports the cache libraries through TSCHCacheExporter and compiles
 * the project. It then builds one TSCHSheetExporter per schematic document the server returns and
 * groups them into named views. Next it exports each sheet, attaches its page to its view, and
 * calls ExportFonts last. Each TSCHSheetExporter walks its sheet by object kind and appends nets,
 * parts, blocks, ports, symbols and wire segments to its page, flipping Y against a height set in
 * its constructor. Page, view and block-folder names all come from the project exporter's shared
 * FPageNameManager.
 */
using System;

using System.Collections.Generic;

using System.IO;

using Melnotro.Importers.Allegro.Utils;

using Melnotro.Importers.Common.Utils;

using Utils = Melnotro.Importers.Common.Utils;

using Basic;

using static Melnotro.Importers.Dratatia.DboBaseObjects;

using static Melnotro.Importers.Dratatia.DboDesign;

using static Melnotro.Importers.Dratatia.DboLibObjects;

using static Melnotro.Importers.Dratatia.DboObjects;

using static Melnotro.Importers.Dratatia.Manage_FontTable;

using static Melnotro.Importers.Dratatia.Manage_PageNames;

using rt_basic;

using Rt_Schematic;

using RT_Workspace;

using SCH;

using static Melnotro.Importers.Dratatia.StringMap;

namespace Melnotro.Importers.Dratatia;

/// <summary>
/// Holds the three exporters and the geometry helpers they share; the helpers are private, so only
/// the nested exporter classes reach them.
/// </summary>
public static class SCHSheetExport
{
    /// <summary>
    /// Top-level exporter for a whole project. The constructor only creates empty containers. The
    /// sheet exporter list and the view map are filled by RunExport, so Count, this[] and
    /// SheetExporter[] see no sheets until RunExport has called BuildSheetExporterList. Dispose
    /// releases the cache exporter and, through it, the cache builder.
    /// </summary>
    public class TSCHProjectExporter : SCHExport.TSCHExporter, IDisposable
    {
        /// <summary>
        /// Public because each TSCHSheetExporter reads it through its back reference. Sheet
        /// constructors name their pages with it, ExportSheetSymbol names hierarchical-block
        /// folders with it, and BuildViewMap names views with it, so all these names come from
        /// calls on this one instance.
        /// </summary>
        public TPageNameManager FPageNameManager;

        /// <summary>
        /// Filled by BuildSheetExporterList in project document order, with one entry for each
        /// schematic document the schematic server returns; documents it does not return get no
        /// entry.
        /// </summary>
        private List<SCHSheetExport.TSCHSheetExporter> fSheetExporters;

        /// <summary>
        /// Created in the constructor and run first in RunExport, ahead of every sheet export;
        /// disposed by Dispose(bool).
        /// </summary>
        private SCHSheetExport.TSCHCacheExporter fCacheExporter;

        private IProject fProject;

        /// <summary>
        /// View names paired with sheet exporters. RunExport reads the string at each index as a
        /// view name and looks up that name's section for the exporters to run. Entries with no
        /// exporter hold null and are skipped there.
        /// </summary>
        private TStringMap fViewMap;

        /// <summary>
        /// Backing value for the ref property SheetExporter; TSCHProjectExporterInit must create it
        /// before BuildViewMap indexes through it.
        /// </summary>
        private SCHSheetExport.TSCHProjectExporter._SheetExporter sheetExporter;

        /// <summary>
        /// Init runs first so the indexer wrapper exists. The cache exporter receives the same
        /// design and project as this exporter, so the cache library and all sheets land in one
        /// design.
        /// </summary>
        public TSCHProjectExporter(DboBaseObjects.TDboBaseDesign aDesign, RT_Workspace.IProject aProject) : base(aDesign)
        {
            this.TSCHProjectExporterInit();
            this.FPageNameManager = new TPageNameManager(SCHSheetExport.cExporterFileNameLength);
            this.fProject = aProject;
            this.fCacheExporter = new SCHSheetExport.TSCHCacheExporter(base.Design, this.fProject);
            this.fSheetExporters = new List<TSCHSheetExporter>();
            this.fViewMap = new TStringMap();
        }

        /// <summary>
        /// Runs the whole export in a fixed order: system font, cache library, project compile,
        /// sheet exporters, view map, per-view sheet export and attachment, and fonts last. The
        /// later steps read state the earlier ones leave behind; for example, BuildViewMap searches
        /// the sheet exporter list built just before it.
        /// </summary>
        public override void RunExport()
        {
            // With no logical documents the method returns before anything is exported, so the
            // cache library, views and font list all stay untouched.
            if (this.fProject.DM_LogicalDocumentCount() == 0)
            {
                return;
            }
            // Added to the font table before any sheet registers its own fonts through
            // Gv_FontTableManager.AddFontId.
            Gv_FontTableManager.AddSystemFont();
            // Runs ahead of the sheet exports, which look library components and symbols up in the
            // design with FindComponent and FindSymbol.
            this.fCacheExporter.RunExport();
            // Compiled before any sheet exporter exists; the sheets then read nets, net lines and
            // wire and bus connection data from the project's documents.
            Utils.SchUtils.CompileProject();
            this.BuildSheetExporterList();
            this.BuildViewMap();
            // Example: a map holding views A and B gives two TDboViewDirEntry objects. A becomes
            // the root view at first, and a later match against the top-level document can move
            // the root to B.
            for (int index = 0; index < this.fViewMap.Count; index++)
            {
                DboObjects.TDboViewDirEntry tDboViewDirEntry = new DboObjects.TDboViewDirEntry(base.Design);
                tDboViewDirEntry.Name = this.fViewMap[index];
                // The first view is the fallback root, used when no exported sheet matches the
                // project's top-level document or the project reports none.
                if (index == 0)
                {
                    ((DboObjects.TDboLib)base.Design.DboLibrary).RootViewName = tDboViewDirEntry.Name;
                }
                // A section may hold more than one object. Each one that is a TSCHSheetExporter is
                // exported and its page added to this view entry; null entries fail the pattern
                // test and are passed over.
                for (int index2 = 0; index2 < this.fViewMap.Sections[tDboViewDirEntry.Name].Count; index2++)
                {
                    if (this.fViewMap.Sections[tDboViewDirEntry.Name].GetObject<object>(index2) is TSCHSheetExporter objects)
                    {
                        // The sheet must be exported before its page is attached, because
                        // RunExport on the sheet is what fills FPage with nets, parts and wires.
                        objects.RunExport();
                        string state_DocumentName = objects.FSchDocument.GetState_DocumentName();
                        // Matched by full path, so the view holding the top-level document becomes
                        // the root and replaces the first-view default; if several sheets match,
                        // the last one seen wins.
                        if (this.fProject.DM_TopLevelLogicalDocument() != null && DXP.StringUtils.SameText(this.fProject.DM_TopLevelLogicalDocument().DM_FullPath(), state_DocumentName))
                        {
                            ((DboObjects.TDboLib)base.Design.DboLibrary).RootViewName = tDboViewDirEntry.Name;
                        }
                        tDboViewDirEntry.Schematics.ViewName = tDboViewDirEntry.Name;
                        tDboViewDirEntry.Schematics.AddPage(objects.FPage);
                        ((DboDesign.TDboDesign)base.Design).AddView(tDboViewDirEntry);
                    }
                }
            }
            // Written after every view has been exported, so font IDs that sheets registered while
            // exporting parameters, net labels and sheet symbol texts are already in the table.
            this.ExportFonts(base.Design.DboLibrary.FontList);
        }

        /// <summary>
        /// Standard dispose pattern; the only resource released is the cache exporter.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Linear search comparing the file-name part of each sheet's document path with aName
        /// through DXP.StringUtils.SameText. The first match wins, so two sheets in different
        /// folders with the same file name both resolve to the earlier one. With no match the
        /// result is null.
        /// </summary>
        private TSCHSheetExporter SheetExporterBySheetName(string aName)
        {
            TSCHSheetExporter result = null;
            for (int index = 0; index < this.fSheetExporters.Count; index++)
            {
                if (DXP.StringUtils.SameText(Path.GetFileName(this.fSheetExporters[index].FSchDocument.GetState_DocumentName()), aName))
                {
                    result = this.fSheetExporters[index];
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// For each logical document whose kind is SCH, the open schematic is fetched from the
        /// server by full path; null documents and documents the server does not return are
        /// skipped.
        /// </summary>
        private void BuildSheetExporterList()
        {
            for (int index = 0; index < this.fProject.DM_LogicalDocumentCount(); index++)
            {
                if (this.fProject.DM_LogicalDocuments(index) == null)
                {
                    continue;
                }
                IDocument logicalDocPath = this.fProject.DM_LogicalDocuments(index);
                string fullPath = logicalDocPath.DM_FullPath();
                if (DXP.StringUtils.SameText(logicalDocPath.DM_DocumentKind(), "SCH"))
                {
                    ISch_Document schDocumentByPath = GlobalVars.SchServer.GetSchDocumentByPath(fullPath);
                    if (schDocumentByPath != null)
                    {
                        // The document's scrap compile is called with false right before its
                        // exporter is built, one document at a time.
                        logicalDocPath.DM_ScrapCompile(false);
                        // Each exporter gets a fresh page on the shared design and a back
                        // reference to this project exporter; its constructor names and sizes the
                        // page at once.
                        TSCHSheetExporter sheetExporter = new TSCHSheetExporter(new DboObjects.TDboPage(Design), schDocumentByPath, logicalDocPath, this);
                        this.fSheetExporters.Add(sheetExporter);
                    }
                }
            }
        }

        /// <summary>
        /// Works in two passes. The first follows the project's logical schematic documents in
        /// order and adds one entry per document, named through FPageNameManager from the file
        /// name, holding the matching sheet exporter or null. The second adds every sheet exporter
        /// the first pass did not place, keyed by its full document path and file name, so each
        /// built exporter ends up in the map.
        /// </summary>
        private void BuildViewMap()
        {
            List<TSCHSheetExporter> list = new List<TSCHSheetExporter>();
            for (int index = 0; index < this.fProject.DM_LogicalDocumentCount(); index++)
            {
                IDocument document = this.fProject.DM_LogicalDocuments(index);
                if (document == null || !DXP.StringUtils.SameText(document.DM_DocumentKind(), "Sch"))
                {
                    continue;
                }
                // The lookup uses only the file name, so the exporter found is the first one in
                // fSheetExporters with that name.
                TSCHSheetExporter tSCHSheetExporter = this.SheetExporterBySheetName(document.DM_FileName());
                // GetUniquePageName is called twice with the same arguments, once for each string
                // the map entry takes. An entry is added even when no exporter was found;
                // RunExport later skips such entries.
                this.fViewMap.AddStringObject(this.FPageNameManager.GetUniquePageName("", document.DM_FileName()), this.FPageNameManager.GetUniquePageName("", document.DM_FileName()), tSCHSheetExporter);
                if (tSCHSheetExporter != null)
                {
                    list.Add(tSCHSheetExporter);
                }
            }
            // Count and SheetExporter[index] both read fSheetExporters, so this loop visits every
            // built exporter by position, and IndexOf on list filters out those the first pass
            // placed.
            for (int index = 0; index < this.Count; index++)
            {
                if (list.IndexOf(this.SheetExporter[index]) == -1)
                {
                    TSCHSheetExporter tSCHSheetExporter = this.SheetExporter[index];
                    // The full document path and the file name take the place of the page-manager
                    // names used by the first pass.
                    this.fViewMap.AddStringObject(tSCHSheetExporter.FSchDocument.GetState_DocumentName(), Path.GetFileName(tSCHSheetExporter.FSchDocument.GetState_DocumentName()), this.SheetExporter[index]);
                }
            }
        }

        private int GetCount()
        {
            return this.fSheetExporters.Count;
        }

        public int Count => this.GetCount();

        private TSCHSheetExporter GetSheetExporter(int index)
        {
            return this.fSheetExporters[index];
        }

        /// <summary>
        /// Returned by reference, so callers index the stored struct directly; the struct only
        /// forwards to GetSheetExporter on the outer object.
        /// </summary>
        public ref SCHSheetExport.TSCHProjectExporter._SheetExporter SheetExporter => ref this.sheetExporter;

        public TSCHSheetExporter this[int index] => this.GetSheetExporter(index);

        protected void TSCHProjectExporterInit()
        {
            this.sheetExporter = new SCHSheetExport.TSCHProjectExporter._SheetExporter(this);
        }

        /// <summary>
        /// Disposes the cache exporter whatever the flag's value, which in turn disposes its cache
        /// builder.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            this.fCacheExporter.Dispose();
        }

        /// <summary>
        /// Struct with a primary constructor that captures the outer project exporter. Its indexer
        /// forwards to GetSheetExporter, so an index outside 0..Count-1 throws as the underlying
        /// List indexer does.
        /// </summary>
        public struct _SheetExporter(SCHSheetExport.TSCHProjectExporter outer)
        {
            public SCHSheetExport.TSCHSheetExporter this[int index] => outer.GetSheetExporter(index);
        }
    }

    /// <summary>
    /// Orders locations by X, then by Y, returning the raw difference. Example: (10,5) against
    /// (10,8) gives an X difference of 0, then 5-8 = -3, so (10,5) sorts first. BreakWire sorts
    /// with it so that equal locations become neighbours.
    /// </summary>
    private static int CompareLocations(rt_basic.TLocation aLocation1, rt_basic.TLocation aLocation2)
    {
        int num = aLocation1.X - aLocation2.X;
        if (num == 0)
        {
            num = aLocation1.Y - aLocation2.Y;
        }
        return num;
    }

    /// <summary>
    /// Exchanges two floats; PointToLineDist uses it to put a segment's endpoints in increasing
    /// order before its range tests.
    /// </summary>
    private static void GeoSwap(ref float a, ref float b)
    {
        float num = a;
        a = b;
        b = num;
    }

    /// <summary>
    /// Euclidean distance between two points, capped at 32000. Example: (0,0) to (3,4) gives
    /// sqrt(9+16) = 5.
    /// </summary>
    private static float LineDist(float x1, float y1, float x2, float y2)
    {
        float num = (float)Math.Sqrt(MathExt.Sqr(x2 - x1) + MathExt.Sqr(y2 - y1));
        if (num > 32000f)
        {
            num = 32000f;
        }
        return num;
    }

    /// <summary>
    /// Shortest distance from point (ax, ay) to the segment from (ax1, ay1) to (ax2, ay2), not to
    /// the infinite line. When the foot of the perpendicular falls outside the segment, the
    /// distance to the nearer endpoint is returned. Vertical and horizontal segments take exact
    /// branches with no slope, and the sloped case divides by the X span only after those branches
    /// have ruled out a zero span.
    /// </summary>
    private static float PointToLineDist(int ax, int ay, int ax1, int ay1, int ax2, int ay2)
    {
        float x = ax;
        float y = ay;
        float num = ax1;
        float num2 = ay1;
        float num3 = ax2;
        float num4 = ay2;
        float result;
        // Vertical segment (equal X). The endpoints are ordered by Y. A point within the Y span is
        // at horizontal distance |x - x1|; otherwise the result is the straight distance to the
        // lower or upper endpoint. A segment whose endpoints coincide also lands here.
        if (num == num3)
        {
            if (num2 > num4)
            {
                SCHSheetExport.GeoSwap(ref num2, ref num4);
            }
            if (y >= num2 && y <= num4)
            {
                result = Math.Abs(x - num);
            }
            else if (y < num2)
            {
                result = SCHSheetExport.LineDist(num, num2, x, y);
            }
            else
            {
                result = SCHSheetExport.LineDist(num3, num4, x, y);
            }
        }
        else if (num2 == num4)
        {
            // Horizontal segment (equal Y): the same rule with the axes exchanged, ordering
            // endpoints by X and returning |y - y1| inside the span.
            if (num > num3)
            {
                SCHSheetExport.GeoSwap(ref num, ref num3);
            }
            if (x >= num && x <= num3)
            {
                result = Math.Abs(y - num2);
            }
            else if (x < num)
            {
                result = SCHSheetExport.LineDist(num, num2, x, y);
            }
            else
            {
                result = SCHSheetExport.LineDist(num3, num4, x, y);
            }
        }
        else
        {
            // Sloped segment. Endpoints are ordered by X so that num and num3 bound the segment's
            // X range for the foot test below.
            if (num > num3)
            {
                SCHSheetExport.GeoSwap(ref num, ref num3);
                SCHSheetExport.GeoSwap(ref num2, ref num4);
            }
            float num5 = (num4 - num2) / (num3 - num);
            float num6 = MathExt.Sqr(num5) + 1f;
            // X coordinate of the perpendicular foot on the line y = y1 + m(x - x1), computed as
            // (x + m*y + m*m*x1 - m*y1) / (m*m + 1). Example: for segment (0,0)-(4,4), m = 1, and
            // point (0,2) gives (0 + 2 + 0 - 0) / 2 = 1, inside 0..4.
            float num7 = (x + num5 * y + MathExt.Sqr(num5) * num - num5 * num2) / num6;
            if (num7 < num)
            {
                result = SCHSheetExport.LineDist(x, y, num, num2);
                return result;
            }
            if (num7 > num3)
            {
                result = SCHSheetExport.LineDist(x, y, num3, num4);
                return result;
            }
            num6 = (float)Math.Sqrt(num6);
            // Perpendicular distance |m*x - y - m*x1 + y1| / sqrt(m*m + 1), capped at 32000 like
            // LineDist. For the example above, |0 - 2 - 0 + 0| / sqrt(2) is about 1.414.
            float num8 = (float)(Math.Abs(num5 * x - y - num5 * num + num2) / (double)num6);
            if (num8 > 32000f)
            {
                num8 = 32000f;
            }
            result = num8;
        }
        return result;
    }

    /// <summary>
    /// Works out the Dbo rotation code (0 to 3) and the part origin for a placed component from its
    /// orientation, its mirroring and its cached library view box. The origin is the component's
    /// location plus an offset taken per orientation from the box's left and top edges, its width
    /// num and its height num2. Mirroring reflects the X offset and, at 90 and 270 degrees,
    /// exchanges rotation codes 1 and 3. An orientation outside the four cases leaves aRotation as
    /// passed in and adds a zero offset.
    /// </summary>
    private static void GetComponentLocation(ISch_Component aComponent, TDboLibView aView, ref rt_basic.TLocation aLoc, ref byte aRotation)
    {
        rt_basic.TLocation tLocation = default(rt_basic.TLocation);
        int num = Math.Abs(aView.ViewBox.Right - aView.ViewBox.Left);
        int num2 = Math.Abs(aView.ViewBox.Top - aView.ViewBox.Bottom);
        switch (aComponent.GetState_Orientation())
        {
        // Example: box Left = -10, Top = 20 and width 30 give offset (-10, 20); when mirrored, X
        // becomes -(-10) - 30 = -20.
        case TRotationBy90.eRotate0:
            aRotation = 0;
            tLocation.X = aView.ViewBox.Left;
            tLocation.Y = aView.ViewBox.Top;
            if (aComponent.GetState_IsMirrored())
            {
                tLocation.X = -tLocation.X - num;
            }
            break;
        case TRotationBy90.eRotate90:
            tLocation.X = -aView.ViewBox.Top;
            tLocation.Y = aView.ViewBox.Left + num;
            if (aComponent.GetState_IsMirrored())
            {
                aRotation = 3;
                tLocation.X = -tLocation.X - num2;
            }
            else
            {
                aRotation = 1;
            }
            break;
        case TRotationBy90.eRotate180:
            aRotation = 2;
            tLocation.X = -aView.ViewBox.Left - num;
            tLocation.Y = -aView.ViewBox.Top + num2;
            if (aComponent.GetState_IsMirrored())
            {
                tLocation.X = -tLocation.X - num;
            }
            break;
        case TRotationBy90.eRotate270:
            tLocation.X = aView.ViewBox.Top - num2;
            tLocation.Y = -aView.ViewBox.Left;
            if (aComponent.GetState_IsMirrored())
            {
                aRotation = 1;
                tLocation.X = -tLocation.X - num2;
            }
            else
            {
                aRotation = 3;
            }
            break;
        }
        aLoc.X = aComponent.GetState_Location().X + tLocation.X;
        aLoc.Y = aComponent.GetState_Location().Y + tLocation.Y;
    }

    /// <summary>
    /// Builds the project's cache libraries with TSCHCacheBuilder and exports them into the shared
    /// design. It is constructed with a null sheet document because it works on libraries, and
    /// Dispose releases the builder.
    /// </summary>
    public class TSCHCacheExporter : SCHExport.TSCHCommonExporter, IDisposable
    {
        private SCHCacheLibraryBuilder.TSCHCacheBuilder fCacheBuilder;

        public TSCHCacheExporter(DboBaseObjects.TDboBaseDesign aDesign, RT_Workspace.IProject aProject) : base(aDesign, null)
        {
            this.fCacheBuilder = new SCHCacheLibraryBuilder.TSCHCacheBuilder(aProject);
        }

        public override void RunExport()
        {
            // The builder must run first, since ExportCacheLibrary reads its ProjectLibrary and
            // SymbolLibrary documents.
            this.fCacheBuilder.Run();
            this.ExportCacheLibrary();
        }

        private void ExportCacheLibrary()
        {
            // The project library is exported before the symbol library. A missing builder,
            // library or document makes the null-conditional chain yield an empty file name, which
            // is still passed to a library exporter.
            new SCHLibraryExport.TSCHLibraryExporter(Design, fCacheBuilder?.ProjectLibrary?.SchDocument?.GetState_DocumentName() ?? "").RunExport();
            new SCHLibraryExport.TSCHLibraryExporter(Design, fCacheBuilder?.SymbolLibrary?.SchDocument?.GetState_DocumentName() ?? "").RunExport();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The cache builder is disposed on every call, whatever the flag.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            this.fCacheBuilder.Dispose();
        }
    }

    /// <summary>
    /// Exports one schematic sheet into one Dbo page. The constructor names the page through the
    /// project's FPageNameManager, sizes it from the sheet's settings and derives the height used
    /// for Y flipping, so the coordinate conversions can be used as soon as construction ends.
    /// </summary>
    public class TSCHSheetExporter : SCHExport.TSCHCommonExporter
    {
        /// <summary>
        /// Back reference used to reach the shared page-name manager; it is set before the page
        /// name is requested.
        /// </summary>
        private SCHSheetExport.TSCHProjectExporter fProjectExporter;

        public ISch_Document FSchDocument;

        /// <summary>
        /// Project document for this sheet; the source of its nets and net lines in ExportNetlist
        /// and GetNetIdForObjectHandle.
        /// </summary>
        private IDocument fDocument;

        public DboObjects.TDboPage FPage;

        /// <summary>
        /// Page height used by SchToDboAdjustY to flip the Y axis and by the no-connect test in
        /// ExportComponent.
        /// </summary>
        private int fCurrentDocumentHeight;

        public TSCHSheetExporter(DboObjects.TDboPage aPage, ISch_Document aSchDocument, IDocument aIDocument, SCHSheetExport.TSCHProjectExporter aProjectExporter) : base(aPage.Design, aSchDocument)
        {
            this.fProjectExporter = aProjectExporter;
            this.FPage = aPage;
            this.fDocument = aIDocument;
            this.FSchDocument = aSchDocument;
            // Named from the file name only. ExportSheetSymbol asks the same manager with a
            // resolved child file name when it sets a block's ImplementFolder.
            this.FPage.PageName = this.fProjectExporter.FPageNameManager.GetUniquePageName("", Path.GetFileName(this.FSchDocument.GetState_DocumentName()));
            this.SetPageSize();
            // Must follow SetPageSize, which sets the page height and the vertical margin.
            // Example: a height of 11000 and a margin of 200 give (11000 - 200) / 10 = 1080 with
            // integer division.
            this.fCurrentDocumentHeight = (this.FPage.Height - this.FPage.GridVertWidth) / 10;
        }

        public ISch_Document Document => this.FSchDocument;

        /// <summary>
        /// Order matters here. ExportNetlist fills FPage.Aliases before wires look their net IDs up
        /// there, and components and sheet symbols both append to FPage.Parts. Wires come last
        /// because BreakWire inserts vertices into the source wires before they are split into Dbo
        /// segments.
        /// </summary>
        public override void RunExport()
        {
            this.ExportNetlist();
            this.ExportGraphicalPrimitives(this.FPage.GraphicInstances);
            this.ExportBusEntries(this.FPage.BusEntries);
            this.ExportComponents(this.FPage.Parts);
            this.ExportPowerObjects(this.FPage.PowerPorts);
            this.ExportCrossSheetConnectors(this.FPage.OffPages);
            this.ExportPorts(this.FPage.Ports);
            this.ExportSheetSymbols(this.FPage.Parts);
            this.ExportTitleBlocks(this.FPage.TitleBlocks);
            this.ExportWires(this.FPage.WireBuses);
        }

        /// <summary>
        /// True when the point lies within 0.1 of the segment. With aExcludeEnds set, a point equal
        /// to either endpoint returns false first. Example: (2,0) on (0,0)-(4,0) lies at distance 0
        /// and is on it; (0,0) with ends excluded is rejected before any distance is computed.
        /// </summary>
        private bool IsPointOnSegment(int x, int y, int x1, int y1, int x2, int y2, bool aExcludeEnds = true)
        {
            bool result = false;
            if (aExcludeEnds)
            {
                if (x == x1 && y == y1)
                {
                    return result;
                }
                if (x == x2 && y == y2)
                {
                    return result;
                }
            }
            result = Math.Abs(SCHSheetExport.PointToLineDist(x, y, x1, y1, x2, y2)) < 0.1;
            return result;
        }

        /// <summary>
        /// A point counts as a junction when a junction object sits exactly there, or when any wire
        /// or bus connection point at that location joins three or more objects. Each test returns
        /// as soon as it succeeds, and the iterator is destroyed in finally even if the check
        /// throws.
        /// </summary>
        private bool IsPointOnJunction(int x, int y)
        {
            bool result = false;
            if (!(FSchDocument is ISch_Sheet aSheet))
            {
                return result;
            }
            ISch_Iterator iSch_Iterator = aSheet.SchIterator_Create();
            try
            {
                TObjectSet DestinationObject = new TObjectSet(new TObjectId[1] { TObjectId.ePSDSchJunction });
                iSch_Iterator.AddFilter_ObjectSet(ref DestinationObject);
                iSch_Iterator.AddFilter_Area(x, y, x, y);
                // Only the first junction the area filter returns is checked, and its location
                // must match exactly.
                if (iSch_Iterator.FirstSchObject() is ISch_Junction iSch_Junction)
                {
                    result = iSch_Junction.GetState_Location().X == x && iSch_Junction.GetState_Location().Y == y;
                }
            }
            finally
            {
                aSheet.SchIterator_Destroy(ref iSch_Iterator);
            }
            if (result)
            {
                return result;
            }
            // Connections joining two objects do not count here; only those with three or more do.
            int state_ConnectionsCount = aSheet.GetState_WireConnections().GetState_ConnectionsCount();
            for (int i = 0; i < state_ConnectionsCount; i++)
            {
                IConnection state_Connection = aSheet.GetState_WireConnections().GetState_Connection(i);
                if (state_Connection.GetState_ObjectsCount() >= 3 && state_Connection.GetState_Location().X == x && state_Connection.GetState_Location().Y == y)
                {
                    result = true;
                    break;
                }
            }
            if (result)
            {
                return result;
            }
            int state_ConnectionsCount2 = aSheet.GetState_BusConnections().GetState_ConnectionsCount();
            for (int i = 0; i < state_ConnectionsCount2; i++)
            {
                IConnection state_Connection2 = aSheet.GetState_BusConnections().GetState_Connection(i);
                if (state_Connection2.GetState_ObjectsCount() >= 3 && state_Connection2.GetState_Location().X == x && state_Connection2.GetState_Location().Y == y)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// True when a wire vertex, a bus vertex or a pin's outer end lies exactly on (x, y). Wires
        /// and buses are searched at the first level with an area filter. Each search uses its own
        /// iterator, destroyed in finally before the next is created, and a match returns at once.
        /// </summary>
        private bool IsPointConnected(int x, int y)
        {
            bool result = false;
            if (!(FSchDocument is ISch_Document iSch_Document))
            {
                return result;
            }
            ISch_Iterator iSch_Iterator = iSch_Document.SchIterator_Create();
            try
            {
                TObjectSet DestinationObject = new TObjectSet(new TObjectId[1] { TObjectId.ePSDSchWire });
                iSch_Iterator.AddFilter_ObjectSet(ref DestinationObject);
                iSch_Iterator.AddFilter_Area(x, y, x, y);
                for (ISch_Wire iSch_Wire = (ISch_Wire)iSch_Iterator.FirstSchObject(); iSch_Wire != null; iSch_Wire = (ISch_Wire)iSch_Iterator.NextSchObject())
                {
                    int num = iSch_Wire.GetState_VerticesCount();
                    // Vertices are indexed from 1 up to the vertex count.
                    for (int i = 1; i <= num; i++)
                    {
                        if (iSch_Wire.GetState_Vertex(i).X == x && iSch_Wire.GetState_Vertex(i).Y == y)
                        {
                            result = true;
                            return result;
                        }
                    }
                }
            }
            finally
            {
                iSch_Document.SchIterator_Destroy(ref iSch_Iterator);
            }
            iSch_Iterator = iSch_Document.SchIterator_Create();
            try
            {
                TObjectSet DestinationObject2 = new TObjectSet(new TObjectId[1] { TObjectId.ePSDSchBus });
                iSch_Iterator.AddFilter_ObjectSet(ref DestinationObject2);
                iSch_Iterator.AddFilter_Area(x, y, x, y);
                for (ISch_Bus iSch_Bus = (ISch_Bus)iSch_Iterator.FirstSchObject(); iSch_Bus != null; iSch_Bus = (ISch_Bus)iSch_Iterator.NextSchObject())
                {
                    int num2 = iSch_Bus.GetState_VerticesCount();
                    for (int i = 1; i <= num2; i++)
                    {
                        if (iSch_Bus.GetState_Vertex(i).X == x && iSch_Bus.GetState_Vertex(i).Y == y)
                        {
                            result = true;
                            return result;
                        }
                    }
                }
            }
            finally
            {
                iSch_Document.SchIterator_Destroy(ref iSch_Iterator);
            }
            iSch_Iterator = iSch_Document.SchIterator_Create();
            try
            {
                // Pins sit inside components, so this iterator descends all levels.
                iSch_Iterator.SetState_IterationDepth(TIterationDepth.eIterateAllLevels);
                TObjectSet DestinationObject3 = new TObjectSet(new TObjectId[1] { TObjectId.ePSDSchPin });
                iSch_Iterator.AddFilter_ObjectSet(ref DestinationObject3);
                iSch_Iterator.AddFilter_Area(x, y, x, y);
                for (ISch_Pin iSch_Pin = (ISch_Pin)iSch_Iterator.FirstSchObject(); iSch_Pin != null; iSch_Pin = (ISch_Pin)iSch_Iterator.NextSchObject())
                {
                    // The connection end is the pin location moved by the pin length along its
                    // orientation. Example: a pin at (100,50) with length 30 and orientation 0
                    // connects at (130,50); at 180 degrees it would connect at (70,50).
                    switch (iSch_Pin.GetState_Orientation())
                    {
                    case TRotationBy90.eRotate0:
                        result = iSch_Pin.GetState_Location().X + iSch_Pin.GetState_PinLength() == x && iSch_Pin.GetState_Location().Y == y;
                        break;
                    case TRotationBy90.eRotate90:
                        result = iSch_Pin.GetState_Location().Y + iSch_Pin.GetState_PinLength() == y && iSch_Pin.GetState_Location().X == x;
                        break;
                    case TRotationBy90.eRotate180:
                        result = iSch_Pin.GetState_Location().X - iSch_Pin.GetState_PinLength() == x && iSch_Pin.GetState_Location().Y == y;
                        break;
                    case TRotationBy90.eRotate270:
                        result = iSch_Pin.GetState_Location().Y - iSch_Pin.GetState_PinLength() == y && iSch_Pin.GetState_Location().X == x;
                        break;
                    }
                    // result is reassigned for every pin, so the loop stops at the first match
                    // before a later pin can reset it.
                    if (result)
                    {
                        break;
                    }
                }
            }
            finally
            {
                iSch_Document.SchIterator_Destroy(ref iSch_Iterator);
            }
            return result;
        }

        /// <summary>
        /// True when the first-level area search at the point returns any No-ERC object; unlike the
        /// junction test, its location is not checked further.
        /// </summary>
        private bool IsNoConnectAt(int x, int y)
        {
            bool result = false;
            if (!(FSchDocument is ISch_Document iSch_Document))
            {
                return result;
            }
            ISch_Iterator iSch_Iterator = iSch_Document.SchIterator_Create();
            try
            {
                iSch_Iterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
                TObjectSet DestinationObject = new TObjectSet(new TObjectId[1] { TObjectId.ePSDSchNoERC });
                iSch_Iterator.AddFilter_ObjectSet(ref DestinationObject);
                iSch_Iterator.AddFilter_Area(x, y, x, y);
                if (iSch_Iterator.FirstSchObject() is ISch_NoERC)
                {
                    result = true;
                }
            }
            finally
            {
                iSch_Document.SchIterator_Destroy(ref iSch_Iterator);
            }
            return result;
        }

        /// <summary>
        /// Maps the schematic I/O kind to the Dbo port type used by ports and sheet entries: input
        /// gives 0, bidirectional 1, output 2, and every other kind 4.
        /// </summary>
        private int RemapPortType(TPortIO aIOType)
        {
            int result;
            switch (aIOType)
            {
            case TPortIO.ePortInput:
                result = 0;
                break;
            case TPortIO.ePortOutput:
                result = 2;
                break;
            case TPortIO.ePortBidirectional:
                result = 1;
                break;
            default:
                result = 4;
                break;
            }
            return result;
        }

        /// <summary>
        /// Sizes the page in mils, rounded to whole numbers. The values come from the document's
        /// custom sheet settings or, when no custom sheet is used, from the preference entry for
        /// its sheet style. Zone counts become grid counts, and the single margin width goes to
        /// both the horizontal and the vertical grid width; the constructor then reads Height and
        /// GridVertWidth.
        /// </summary>
        private void SetPageSize()
        {
            int x;
            int y;
            if (FSchDocument.GetState_UseCustomSheet())
            {
                x = (int)Math.Round(EDP.Utils.CoordToMils(FSchDocument.GetState_CustomX()));
                y = (int)Math.Round(EDP.Utils.CoordToMils(FSchDocument.GetState_CustomY()));
                FPage.SetCustomPageSize(x, y);
                FPage.GridHorCnt = (ushort)FSchDocument.GetState_CustomXZones();
                FPage.GridVertCnt = (ushort)FSchDocument.GetState_CustomYZones();
                FPage.GridHorWidth = (int)Math.Round(EDP.Utils.CoordToMils(FSchDocument.GetState_CustomMarginWidth()));
                FPage.GridVertWidth = (int)Math.Round(EDP.Utils.CoordToMils(FSchDocument.GetState_CustomMarginWidth()));
            }
            else
            {
                x = (int)Math.Round(EDP.Utils.CoordToMils(GlobalVars.SchServer.GetState_SchPreferences().Get_SheetStyle_XSize(FSchDocument.GetState_SheetStyle())));
                y = (int)Math.Round(EDP.Utils.CoordToMils(GlobalVars.SchServer.GetState_SchPreferences().Get_SheetStyle_YSize(FSchDocument.GetState_SheetStyle())));
                FPage.SetCustomPageSize(x, y);
                FPage.GridHorCnt = (ushort)GlobalVars.SchServer.GetState_SchPreferences().Get_SheetStyle_XZones(FSchDocument.GetState_SheetStyle());
                FPage.GridVertCnt = (ushort)GlobalVars.SchServer.GetState_SchPreferences().Get_SheetStyle_YZones(FSchDocument.GetState_SheetStyle());
                FPage.GridHorWidth = (int)Math.Round(EDP.Utils.CoordToMils(GlobalVars.SchServer.GetState_SchPreferences().Get_SheetStyle_MarginWidth(FSchDocument.GetState_SheetStyle())));
                FPage.GridVertWidth = (int)Math.Round(EDP.Utils.CoordToMils(GlobalVars.SchServer.GetState_SchPreferences().Get_SheetStyle_MarginWidth(FSchDocument.GetState_SheetStyle())));
            }
        }

        /// <summary>
        /// Picks the coordinate where a port joins the wiring and returns true for any non-null
        /// port. For styles with a numeric value of 3 or less, the candidates run along X: the
        /// location, then location plus width. Location minus width is kept when neither is wired.
        /// Other styles try the location, then location plus width along Y, and keep the location
        /// when neither is wired. ExportPort compares the result with the port location to choose
        /// the -L or -R symbol.
        /// </summary>
        private bool GetPortConnectionPoint(ISch_Port aPort, ref int x, ref int y)
        {
            bool result = false;
            if (!(aPort is ISch_Port iSch_Port))
            {
                return result;
            }
            result = true;
            x = iSch_Port.GetState_Location().X;
            y = iSch_Port.GetState_Location().Y;
            if (((uint)iSch_Port.GetState_Style() <= 3u) ? true : false)
            {
                // Example: a port at (1000,500) with width 300 starts at (700,500). If only
                // (1300,500) is wired, the result becomes (1300,500); if (1000,500) is wired, it
                // becomes the location itself.
                x = iSch_Port.GetState_Location().X - iSch_Port.GetState_Width();
                y = iSch_Port.GetState_Location().Y;
                if (IsPointConnected(iSch_Port.GetState_Location().X, iSch_Port.GetState_Location().Y))
                {
                    x = iSch_Port.GetState_Location().X;
                    y = iSch_Port.GetState_Location().Y;
                    result = true;
                }
                else if (IsPointConnected(iSch_Port.GetState_Location().X + iSch_Port.GetState_Width(), iSch_Port.GetState_Location().Y))
                {
                    x = iSch_Port.GetState_Location().X + iSch_Port.GetState_Width();
                    y = iSch_Port.GetState_Location().Y;
                    result = true;
                }
            }
            else
            {
                x = iSch_Port.GetState_Location().X;
                y = iSch_Port.GetState_Location().Y;
                if (IsPointConnected(iSch_Port.GetState_Location().X, iSch_Port.GetState_Location().Y))
                {
                    x = iSch_Port.GetState_Location().X;
                    y = iSch_Port.GetState_Location().Y;
                    result = true;
                }
                else if (IsPointConnected(iSch_Port.GetState_Location().X, iSch_Port.GetState_Location().Y + iSch_Port.GetState_Width()))
                {
                    x = iSch_Port.GetState_Location().X;
                    y = iSch_Port.GetState_Location().Y + iSch_Port.GetState_Width();
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Width and height of the part's cached library view, taken as absolute differences of its
        /// edges after SignX and SignY. Without a view it returns false and leaves both outputs as
        /// they came in.
        /// </summary>
        private bool GetPartExtents(DboObjects.TDboPart aPart, ref int width, ref int height)
        {
            bool result = false;
            TDboLibView viewFromCache = GetViewFromCache(aPart.SrcPkg, aPart.ViewName);
            if (viewFromCache == null)
            {
                return result;
            }
            result = true;
            width = Math.Abs(Utils.SchUtils.SignX(viewFromCache.Right) - Utils.SchUtils.SignX(viewFromCache.Left));
            height = Math.Abs(Utils.SchUtils.SignY(viewFromCache.Bottom) - Utils.SchUtils.SignY(viewFromCache.Top));
            return result;
        }

        /// <summary>
        /// Finds the library component by name in the design and returns its view named aViewName,
        /// comparing names exactly and case-sensitively across all packages. When the component has
        /// no first view in its first package, the result is null. When no view matches by name,
        /// the first view of the first package is returned instead.
        /// </summary>
        private TDboLibView GetViewFromCache(string aComponentName, string aViewName)
        {
            TDboLibView result = null;
            TDboLibComponent tDboLibComponent = ((DboDesign.TDboDesign)Design).FindComponent(aComponentName);
            if (tDboLibComponent == null || tDboLibComponent.Packages[0]?.LibViews[0] == null)
            {
                return result;
            }
            result = tDboLibComponent.Packages[0]?.LibViews[0];
            if (result == null)
            {
                return result;
            }
            for (int index = 0; index < tDboLibComponent.Packages.Count; index++)
            {
                TDboLibPackage tDboLibPackage = tDboLibComponent.Packages[index];
                for (int index2 = 0; index2 < tDboLibPackage.LibViews.Count; index2++)
                {
                    TDboLibView tDboLibView = tDboLibPackage.LibViews[index2];
                    if (string.Equals(tDboLibView.ViewName, aViewName))
                    {
                        result = tDboLibView;
                        return result;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Inserts a vertex wherever a junction, a pin, or a wire or bus connection of three or
        /// more objects lies strictly inside one of the wire's segments. Each such point then
        /// becomes a segment end that ExportWire can split at and flag. Junctions and pins are
        /// gathered only inside the wire's bounding rectangle; connection points come from the
        /// whole sheet and are filtered by the segment test. The wire in the source document is
        /// changed in place.
        /// </summary>
        private void BreakWire(ISch_BasicContainer aWire)
        {
            if (!(aWire is ISch_Wire iSch_Wire))
            {
                return;
            }
            if (!(FSchDocument is ISch_Sheet aSheet))
            {
                return;
            }
            TCoordRect tCoordRect = iSch_Wire.BoundingRectangle();
            List<rt_basic.TLocation> list = new List<rt_basic.TLocation>();
            ISch_Iterator iSch_Iterator = aSheet.SchIterator_Create();
            try
            {
                iSch_Iterator.SetState_IterationDepth(TIterationDepth.eIterateAllLevels);
                TObjectSet DestinationObject = new TObjectSet(new TObjectId[2]
                {
                    TObjectId.ePSDSchJunction,
                    TObjectId.ePSDSchPin
                });
                iSch_Iterator.AddFilter_ObjectSet(ref DestinationObject);
                iSch_Iterator.AddFilter_Area(tCoordRect.Left, tCoordRect.Bottom, tCoordRect.Right, tCoordRect.Top);
                for (ISch_BasicContainer iSch_BasicContainer = iSch_Iterator.FirstSchObject(); iSch_BasicContainer != null; iSch_BasicContainer = iSch_Iterator.NextSchObject())
                {
                    if (iSch_BasicContainer is ISch_Junction iSch_Junction)
                    {
                        rt_basic.TLocation tLocation = default(rt_basic.TLocation);
                        tLocation.X = iSch_Junction.GetState_Location().X;
                        tLocation.Y = iSch_Junction.GetState_Location().Y;
                        list.Add(tLocation);
                    }
                    else if (iSch_BasicContainer is ISch_Pin iSch_Pin)
                    {
                        rt_basic.TLocation tLocation2 = default(rt_basic.TLocation);
                        tLocation2.X = iSch_Pin.GetState_Location().X;
                        tLocation2.Y = iSch_Pin.GetState_Location().Y;
                        list.Add(tLocation2);
                    }
                }
            }
            finally
            {
                aSheet.SchIterator_Destroy(ref iSch_Iterator);
            }
            int state_ConnectionsCount = aSheet.GetState_WireConnections().GetState_ConnectionsCount();
            for (int i = 0; i < state_ConnectionsCount; i++)
            {
                IConnection state_Connection = aSheet.GetState_WireConnections().GetState_Connection(i);
                if (state_Connection.GetState_ObjectsCount() >= 3)
                {
                    rt_basic.TLocation item = state_Connection.GetState_Location();
                    list.Add(item);
                }
            }
            int state_ConnectionsCount2 = aSheet.GetState_BusConnections().GetState_ConnectionsCount();
            for (int i = 0; i < state_ConnectionsCount2; i++)
            {
                IConnection state_Connection2 = aSheet.GetState_BusConnections().GetState_Connection(i);
                if (state_Connection2.GetState_ObjectsCount() >= 3)
                {
                    rt_basic.TLocation item2 = state_Connection2.GetState_Location();
                    list.Add(item2);
                }
            }
            // Sorting puts equal locations next to each other. The check below then handles only
            // the last entry of each run of duplicates, so a point gathered twice is inserted
            // once.
            list.Sort(SCHSheetExport.CompareLocations);
            int count = list.Count;
            for (int i = 0; i < count; i++)
            {
                rt_basic.TLocation tLocation3 = list[i];
                rt_basic.TLocation? tLocation4;
                if (i < list.Count - 1)
                {
                    tLocation4 = list[i + 1];
                }
                else
                {
                    tLocation4 = null;
                }
                if (!tLocation4.HasValue || tLocation3.X != tLocation4.Value.X || tLocation3.Y != tLocation4.Value.Y)
                {
                    int segmentIndex = -1;
                    int verticesCount = iSch_Wire.GetState_VerticesCount();
                    // Segments are vertex pairs (j, j+1) with 1-based indices; the first segment
                    // containing the point away from its ends wins.
                    for (int j = 1; j < verticesCount; j++)
                    {
                        if (IsPointOnSegment(tLocation3.X, tLocation3.Y, iSch_Wire.GetState_Vertex(j).X, iSch_Wire.GetState_Vertex(j).Y, iSch_Wire.GetState_Vertex(j + 1).X, iSch_Wire.GetState_Vertex(j + 1).Y, aExcludeEnds: true))
                        {
                            segmentIndex = j;
                            break;
                        }
                    }
                    // Wires already holding 50 vertices are left unchanged.
                    if (segmentIndex > 0 && iSch_Wire.GetState_VerticesCount() != 50 && segmentIndex != iSch_Wire.GetState_VerticesCount())
                    {
                        // Vertices after the segment shift up one slot, then the point goes in at
                        // segmentIndex + 1. Example: for vertices (0,0),(100,0) and a junction at
                        // (40,0), the count becomes 3, V3 takes (100,0) and V2 takes (0,0). V2 is
                        // then set to (40,0), giving (0,0),(40,0),(100,0).
                        iSch_Wire.SetState_VerticesCount(iSch_Wire.GetState_VerticesCount() + 1);
                        int num = iSch_Wire.GetState_VerticesCount();
                        while (num >= segmentIndex + 1)
                        {
                            iSch_Wire.SetState_Vertex(num, iSch_Wire.GetState_Vertex(num - 1));
                            num--;
                        }
                        iSch_Wire.SetState_Vertex(segmentIndex + 1, tLocation3);
                    }
                }
            }
        }

        /// <summary>
        /// Scans every net's lines for one whose schematic handle equals the wire's handle and
        /// returns what the page's Aliases indexer gives for that net's full name. It depends on
        /// ExportNetlist having filled FPage.Aliases and returns -1 when no line matches.
        /// </summary>
        protected int GetNetIdForObjectHandle(ISch_Polyline aWire)
        {
            int result = -1;
            for (int i = 0; i < fDocument.DM_NetCount(); i++)
            {
                INet iNet = fDocument.DM_Nets(i);
                for (int j = 0; j < iNet.DM_LineCount(); j++)
                {
                    if (string.Equals(iNet.DM_Lines(j).DM_SchHandle(), aWire.GetState_Handle()))
                    {
                        result = FPage.Aliases[iNet.DM_FullNetName()];
                        return result;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Splits a wire or bus polyline into one Dbo wire or bus per segment, so n vertices give
        /// n-1 objects. Each segment carries the net ID, the adjusted colour, junction flags for
        /// its ends and the net labels lying on it. Objects that are not polylines are ignored.
        /// </summary>
        protected virtual void ExportWire(ISch_BasicContainer aWire, TDboStorableList aList)
        {
            if (!(aWire is ISch_Polyline iSch_Polyline))
            {
                return;
            }
            for (int i = 1; i < iSch_Polyline.GetState_VerticesCount(); i++)
            {
                DboObjects.TDboWireBus tDboWireBus;
                if (iSch_Polyline.GetState_ObjectId() == TObjectId.ePSDSchWire)
                {
                    tDboWireBus = new DboObjects.TDboWire(Design);
                }
                else
                {
                    tDboWireBus = new DboObjects.TDboBus(Design);
                }
                // Both ends are converted to page coordinates, with Y flipped by SchToDboAdjustY.
                tDboWireBus.StartX = SchToDboAdjustX(iSch_Polyline.GetState_Vertex(i).X);
                tDboWireBus.StartY = SchToDboAdjustY(iSch_Polyline.GetState_Vertex(i).Y);
                tDboWireBus.EndX = SchToDboAdjustX(iSch_Polyline.GetState_Vertex(i + 1).X);
                tDboWireBus.EndY = SchToDboAdjustY(iSch_Polyline.GetState_Vertex(i + 1).Y);
                tDboWireBus.NetName = GetNetIdForObjectHandle(iSch_Polyline);
                tDboWireBus.Color = AdjustColor(iSch_Polyline.GetState_Color());
                tDboWireBus.Junction = 0;
                // Bit 1 marks a junction at the start and bit 2 one at the end, so a segment with
                // junctions at both ends holds 3. BreakWire has already turned junction points
                // into vertices, which is what lets them show up as segment ends here.
                if (IsPointOnJunction(iSch_Polyline.GetState_Vertex(i).X, iSch_Polyline.GetState_Vertex(i).Y))
                {
                    tDboWireBus.Junction = (byte)(tDboWireBus.Junction | 1u);
                }
                if (IsPointOnJunction(iSch_Polyline.GetState_Vertex(i + 1).X, iSch_Polyline.GetState_Vertex(i + 1).Y))
                {
                    tDboWireBus.Junction = (byte)(tDboWireBus.Junction | 2u);
                }
                // Net labels are matched against this segment's converted endpoints before the
                // segment is stored.
                ExportNetLabels(tDboWireBus);
                aList.Add(tDboWireBus);
            }
            // Each exported wire, but not a bus, adds one wire net whose NetID is the wire-net
            // count before adding: 0 for the first, 1 for the next, and so on.
            if (iSch_Polyline.GetState_ObjectId() == TObjectId.ePSDSchWire)
            {
                TDboWireNet tDboWireNet = new TDboWireNet(Design);
                tDboWireNet.NetID = FPage.WireNets.Count;
                FPage.WireNets.Add(tDboWireNet);
            }
        }

        /// <summary>
        /// Turns a non-graphical component into a Dbo part placed by its cached library view. The
        /// part gets visible designator and value properties and one pin property per view pin.
        /// Graphical components return null here and are exported by ExportTitleBlock instead. A
        /// component whose view is found neither by library reference nor by design item ID also
        /// returns null.
        /// </summary>
        protected virtual TDboPart ExportComponent(ISch_BasicContainer aComponent)
        {
            TDboPart result = null;
            if (!(aComponent is ISch_Component iSch_Component))
            {
                return result;
            }
            if (iSch_Component.GetState_ComponentKind() == TComponentKind.eComponentKind_Graphical)
            {
                return result;
            }
            string viewName = GetViewName(iSch_Component);
            string text = SCHExport.NormalizeComponentName(iSch_Component.GetState_LibReference());
            // The first lookup uses the library reference; if that fails, the design item ID
            // supplies both the component name and the view name.
            TDboLibView viewFromCache = GetViewFromCache(text, viewName);
            if (viewFromCache == null)
            {
                viewName = GetViewNameByItemId(iSch_Component);
                text = SCHExport.NormalizeComponentName(iSch_Component.GetState_DesignItemId());
                viewFromCache = GetViewFromCache(text, viewName);
            }
            if (viewFromCache == null)
            {
                return result;
            }
            rt_basic.TLocation aLoc = default(rt_basic.TLocation);
            byte aRotation = 0;
            SCHSheetExport.GetComponentLocation(iSch_Component, viewFromCache, ref aLoc, ref aRotation);
            result = new DboObjects.TDboPart(Design);
            result.SrcPkg = text;
            result.ViewName = viewName;
            result.Designator = iSch_Component.GetState_SchDesignator().GetState_Text();
            result.LocationX = (ushort)SchToDboAdjustX(aLoc.X);
            result.LocationY = (ushort)SchToDboAdjustY(aLoc.Y);
            // CurrentPartID counts from 1 and PartNo from 0, so part 1 becomes 0.
            result.PartNo = (ushort)(iSch_Component.GetState_CurrentPartID() - 1);
            result.Rotation = aRotation;
            result.PowerPinsVisible = iSch_Component.GetState_ShowHiddenPins();
            if (iSch_Component.GetState_IsMirrored())
            {
                result.Mirror = 1;
            }
            else
            {
                result.Mirror = 0;
            }
            result.AddProp("PCB Footprint", Utils.SchUtils.GetFootprintModelName(iSch_Component));
            ExportParameters(result, iSch_Component, aLoc);
            ISch_Parameter state_SchDesignator = iSch_Component.GetState_SchDesignator();
            TCoordRect tCoordRect = state_SchDesignator.BoundingRectangle();
            int textWidth = Math.Abs(tCoordRect.Right - tCoordRect.Left);
            int textHeight = Math.Abs(tCoordRect.Top - tCoordRect.Bottom);
            if (!state_SchDesignator.GetState_IsHidden())
            {
                string aValue;
                if (iSch_Component.GetState_PartCountNoPart0() > 1)
                {
                    // Multi-part components show a part letter after the designator. 65 is the
                    // code of 'A', so part 2 gives (char)(2 + 65 - 1) = 'B', and U1 becomes U1B.
                    aValue = state_SchDesignator.GetState_Text() + char.ToString((char)(iSch_Component.GetState_CurrentPartID() + 65 - 1));
                }
                else
                {
                    aValue = state_SchDesignator.GetState_Text();
                }
                // Property offsets are measured from the part origin, with Y reversed (origin Y
                // minus text Y) to match the flipped page axis; sizes and offsets pass through
                // SchToDboAdjustLength.
                result.AddVisibleProp("Part Reference", aValue, (ushort)SchToDboAdjustLength(state_SchDesignator.GetState_Location().X - aLoc.X), (ushort)SchToDboAdjustLength(aLoc.Y - state_SchDesignator.GetState_Location().Y), (ushort)SchToDboAdjustLength(textWidth), (ushort)SchToDboAdjustLength(textHeight), (byte)Gv_FontTableManager.AddFontId(state_SchDesignator.GetState_FontId()), (byte)state_SchDesignator.GetState_Orientation(), 48);
            }
            ISch_Parameter iSch_Parameter = iSch_Component.GetState_SchComment();
            result.Value = iSch_Parameter.GetState_DisplayString();
            // When the comment's display string is empty, a parameter named Value supplies the
            // text. That parameter, not the comment, then provides the position, size and font of
            // the visible Value property.
            if (string.IsNullOrEmpty(result.Value))
            {
                ISch_Parameter sch_ParameterByName = iSch_Component.GetState_SchParameterByName("Value");
                if (sch_ParameterByName != null)
                {
                    iSch_Parameter = sch_ParameterByName;
                    result.Value = sch_ParameterByName.GetState_DisplayString();
                }
            }
            tCoordRect = iSch_Parameter.BoundingRectangle();
            textWidth = Math.Abs(tCoordRect.Right - tCoordRect.Left);
            textHeight = Math.Abs(tCoordRect.Top - tCoordRect.Bottom);
            if (!iSch_Parameter.GetState_IsHidden())
            {
                result.AddVisibleProp("Value", iSch_Parameter.GetState_DisplayString(), (ushort)SchToDboAdjustLength(iSch_Parameter.GetState_Location().X - aLoc.X), (ushort)SchToDboAdjustLength(aLoc.Y - iSch_Parameter.GetState_Location().Y), (ushort)SchToDboAdjustLength(textWidth), (ushort)SchToDboAdjustLength(textHeight), (byte)Gv_FontTableManager.AddFontId(iSch_Parameter.GetState_FontId()), (byte)iSch_Parameter.GetState_Orientation(), 48);
            }
            // textWidth and textHeight are reused here; from now on they hold the part's extents,
            // which the rotated pin positions below add in.
            GetPartExtents(result, ref textWidth, ref textHeight);
            if (viewFromCache != null)
            {
                for (int i = 0; i < viewFromCache.Pins.Count; i++)
                {
                    DboObjects.TDboPin tDboPin = viewFromCache.Pins[i];
                    DboObjects.TDboPinProps tDboPinProps;
                    // Pins whose ID equals 26 get scalar pin properties; all others get bus pin
                    // properties.
                    if (tDboPin.ID == 26)
                    {
                        tDboPinProps = new TDboPinPropsScalar(Design);
                    }
                    else
                    {
                        tDboPinProps = new TDboPinPropsBus(Design);
                    }
                    tDboPinProps.PinNumber = (ushort)(i + 1);
                    if (!iSch_Component.GetState_IsMirrored())
                    {
                        // Pin positions start from the part origin and turn the view pin's end
                        // point by the rotation code; turned cases add the part width or height.
                        // Example: rotation 1, part at (200,300), pin end (10,40) and width 60
                        // give X = 200 + 40 = 240 and Y = 300 - 10 + 60 = 350.
                        switch (result.Rotation)
                        {
                        case 0:
                            tDboPinProps.LocationX = (ushort)(result.LocationX + tDboPin.EndX);
                            tDboPinProps.LocationY = (ushort)(result.LocationY + tDboPin.EndY);
                            break;
                        case 1:
                            tDboPinProps.LocationX = (ushort)(result.LocationX + tDboPin.EndY);
                            tDboPinProps.LocationY = (ushort)(result.LocationY - tDboPin.EndX + textWidth);
                            break;
                        case 2:
                            tDboPinProps.LocationX = (ushort)(result.LocationX - tDboPin.EndX + textWidth);
                            tDboPinProps.LocationY = (ushort)(result.LocationY - tDboPin.EndY + textHeight);
                            break;
                        case 3:
                            tDboPinProps.LocationX = (ushort)(result.LocationX - tDboPin.EndY + textHeight);
                            tDboPinProps.LocationY = (ushort)(result.LocationY + tDboPin.EndX);
                            break;
                        }
                    }
                    else
                    {
                        // Mirrored parts use their own table. For codes 1 and 3 the source
                        // orientation is checked again, because GetComponentLocation exchanges
                        // codes 1 and 3 when mirroring.
                        switch (result.Rotation)
                        {
                        case 0:
                            tDboPinProps.LocationX = (ushort)(result.LocationX - tDboPin.EndX + textWidth);
                            tDboPinProps.LocationY = (ushort)(result.LocationY + tDboPin.EndY);
                            break;
                        case 1:
                            if (iSch_Component.GetState_Orientation() == TRotationBy90.eRotate90)
                            {
                                tDboPinProps.LocationX = (ushort)(result.LocationX - tDboPin.EndX);
                                tDboPinProps.LocationY = (ushort)(result.LocationY + tDboPin.EndY);
                            }
                            else
                            {
                                tDboPinProps.LocationX = (ushort)(result.LocationX + tDboPin.EndY);
                                tDboPinProps.LocationY = (ushort)(result.LocationY + tDboPin.EndX);
                            }
                            break;
                        case 2:
                            tDboPinProps.LocationX = (ushort)(result.LocationX + tDboPin.EndX);
                            tDboPinProps.LocationY = (ushort)(result.LocationY - tDboPin.EndY + textHeight);
                            break;
                        case 3:
                            if (iSch_Component.GetState_Orientation() != TRotationBy90.eRotate270)
                            {
                                tDboPinProps.LocationX = (ushort)(result.LocationX - tDboPin.EndY + textHeight);
                                tDboPinProps.LocationY = (ushort)(result.LocationY - tDboPin.EndX + textWidth);
                            }
                            else
                            {
                                tDboPinProps.LocationX = (ushort)(result.LocationX + tDboPin.EndX - textWidth);
                                tDboPinProps.LocationY = (ushort)(result.LocationY + tDboPin.EndY);
                            }
                            break;
                        }
                    }
                    // The pin position is converted with SignX and SignY, offset by 20 in X and by
                    // the page height in Y, and tested for a No-ERC marker. A hit negates the pin
                    // number, which wraps in the ushort field, so pin 3 becomes 65533.
                    if (IsNoConnectAt(Utils.SchUtils.SignX(tDboPinProps.LocationX) + 20, Utils.SchUtils.SignY(tDboPinProps.LocationY) + fCurrentDocumentHeight))
                    {
                        tDboPinProps.PinNumber = (ushort)(0 - tDboPinProps.PinNumber);
                    }
                    result.PinProps.Add(tDboPinProps);
                }
            }
            return result;
        }

        /// <summary>
        /// Graphical components become title blocks with a fixed 400 by 200 size. Name and SymName
        /// both take the normalized library reference, and parameters are placed relative to the
        /// component's own location rather than a view-box origin.
        /// </summary>
        protected virtual TDboTitleBlock ExportTitleBlock(ISch_BasicContainer aComponent)
        {
            TDboTitleBlock result = null;
            if (!(aComponent is ISch_Component iSch_Component))
            {
                return result;
            }
            if (iSch_Component.GetState_ComponentKind() != TComponentKind.eComponentKind_Graphical)
            {
                return result;
            }
            result = new TDboTitleBlock(Design);
            result.Name = SCHExport.NormalizeComponentName(iSch_Component.GetState_LibReference());
            result.SymName = SCHExport.NormalizeComponentName(iSch_Component.GetState_LibReference());
            result.LocationX = (ushort)SchToDboAdjustX(iSch_Component.GetState_Location().X);
            result.LocationY = (ushort)SchToDboAdjustY(iSch_Component.GetState_Location().Y);
            result.Height = 200;
            result.Width = 400;
            ExportParameters(result, iSch_Component, iSch_Component.GetState_Location());
            return result;
        }

        /// <summary>
        /// Builds the block pin for one sheet entry. A name containing ".." makes a bus pin
        /// (IndexOf returns 0 or more, so adding 1 gives a positive value); any other name makes a
        /// scalar pin.
        /// </summary>
        protected virtual TDboPin ExportSheetEntry(ISch_SheetEntry sheetEntry)
        {
            DboObjects.TDboPin tDboPin;
            if (sheetEntry.GetState_Name().IndexOf("..") + 1 > 0)
            {
                tDboPin = new TDboPinBus(Design);
            }
            else
            {
                tDboPin = new TDboPinScalar(Design);
            }
            tDboPin.PinName = sheetEntry.GetState_Name();
            int x = 0;
            int y = 0;
            // The pin's offset inside the symbol depends on the side: left gives (0, d), right
            // (XSize, d), top (d, 0) and bottom (d, YSize), where d is the entry's distance from
            // top.
            switch (sheetEntry.GetState_Side())
            {
            case TLeftRightSide.eLeft:
                y = sheetEntry.GetState_DistanceFromTop();
                break;
            case TLeftRightSide.eRight:
                ISch_SheetSymbol state_OwnerSchSheetSymbol = sheetEntry.GetState_OwnerSchSheetSymbol();
                x = state_OwnerSchSheetSymbol.GetState_XSize();
                y = sheetEntry.GetState_DistanceFromTop();
                break;
            case TLeftRightSide.eTop:
                x = sheetEntry.GetState_DistanceFromTop();
                break;
            case TLeftRightSide.eBottom:
                ISch_SheetSymbol state_OwnerSchSheetSymbol2 = sheetEntry.GetState_OwnerSchSheetSymbol();
                x = sheetEntry.GetState_DistanceFromTop();
                y = state_OwnerSchSheetSymbol2.GetState_YSize();
                break;
            }
            // Offset and end point are set to the same converted coordinates, so the pin has zero
            // length.
            tDboPin.OffsetX = SchToDboAdjustLength(x);
            tDboPin.OffsetY = SchToDboAdjustLength(y);
            tDboPin.EndX = SchToDboAdjustLength(x);
            tDboPin.EndY = SchToDboAdjustLength(y);
            tDboPin.Visible = true;
            tDboPin.PinType = RemapPortType(sheetEntry.GetState_IOType());
            return tDboPin;
        }

        /// <summary>
        /// Turns a sheet symbol into a hierarchical block sized and placed like the symbol. The
        /// block gets visible file-name and sheet-name properties and one pin plus pin property per
        /// first-level sheet entry.
        /// </summary>
        protected virtual TDboHierarchicalBlock ExportSheetSymbol(ISch_BasicContainer aSymbol)
        {
            TDboHierarchicalBlock result = null;
            if (!(aSymbol is ISch_SheetSymbol iSch_SheetSymbol))
            {
                return result;
            }
            result = new TDboHierarchicalBlock(Design);
            if (iSch_SheetSymbol.GetState_SchSheetFileName() is ISch_SheetFileName iSch_SheetFileName)
            {
                string resolvedSheetFileName = Utils.SchUtils.GetResolvedSheetFileName(iSch_SheetFileName.GetState_Text(), Utils.SchUtils.Sch_GetOwnerProject(iSch_SheetSymbol));
                // ImplementFolder is named by the shared page-name manager from the resolved child
                // file name, in the same way the TSCHSheetExporter constructor built the child
                // sheet's page name.
                result.ImplementFolder = fProjectExporter.FPageNameManager.GetUniquePageName("", Path.GetFileName(resolvedSheetFileName));
                TCoordRect tCoordRect = iSch_SheetFileName.BoundingRectangle();
                int textWidth = Math.Abs(tCoordRect.Left - tCoordRect.Right);
                int textHeight = Math.Abs(tCoordRect.Bottom - tCoordRect.Top);
                if (!iSch_SheetFileName.GetState_IsHidden())
                {
                    // The visible Value shows the resolved path rather than the text as typed;
                    // offsets run from the symbol location, with Y reversed.
                    result.AddVisibleProp("Value", resolvedSheetFileName, (ushort)SchToDboAdjustLength(iSch_SheetFileName.GetState_Location().X - iSch_SheetSymbol.GetState_Location().X), (ushort)SchToDboAdjustLength(iSch_SheetSymbol.GetState_Location().Y - iSch_SheetFileName.GetState_Location().Y), (ushort)SchToDboAdjustLength(textWidth), (ushort)SchToDboAdjustLength(textHeight), (byte)Gv_FontTableManager.AddFontId(iSch_SheetFileName.GetState_FontId()), (byte)iSch_SheetFileName.GetState_Orientation(), 48);
                }
            }
            if (iSch_SheetSymbol.GetState_SchSheetName() is ISch_SheetName iSch_SheetName)
            {
                result.Reference = iSch_SheetName.GetState_Text();
                TCoordRect tCoordRect2 = iSch_SheetName.BoundingRectangle();
                int textWidth2 = Math.Abs(tCoordRect2.Left - tCoordRect2.Right);
                int textHeight2 = Math.Abs(tCoordRect2.Bottom - tCoordRect2.Top);
                if (!iSch_SheetName.GetState_IsHidden())
                {
                    result.AddVisibleProp("Reference", result.Reference, (ushort)SchToDboAdjustLength(iSch_SheetName.GetState_Location().X - iSch_SheetSymbol.GetState_Location().X), (ushort)SchToDboAdjustLength(iSch_SheetSymbol.GetState_Location().Y - iSch_SheetName.GetState_Location().Y), (ushort)SchToDboAdjustLength(textWidth2), (ushort)SchToDboAdjustLength(textHeight2), (byte)Gv_FontTableManager.AddFontId(iSch_SheetName.GetState_FontId()), (byte)iSch_SheetName.GetState_Orientation(), 48);
                }
            }
            result.LocationX = (ushort)SchToDboAdjustX(iSch_SheetSymbol.GetState_Location().X);
            result.LocationY = (ushort)SchToDboAdjustY(iSch_SheetSymbol.GetState_Location().Y);
            result.Width = (ushort)SchToDboAdjustLength(iSch_SheetSymbol.GetState_XSize());
            result.Height = (ushort)SchToDboAdjustLength(iSch_SheetSymbol.GetState_YSize());
            ISch_Iterator iSch_Iterator = iSch_SheetSymbol.SchIterator_Create();
            try
            {
                iSch_Iterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
                TObjectSet DestinationObject = new TObjectSet(new TObjectId[1] { TObjectId.ePSDSchSheetEntry });
                iSch_Iterator.AddFilter_ObjectSet(ref DestinationObject);
                for (ISch_SheetEntry iSch_SheetEntry = (ISch_SheetEntry)iSch_Iterator.FirstSchObject(); iSch_SheetEntry != null; iSch_SheetEntry = (ISch_SheetEntry)iSch_Iterator.NextSchObject())
                {
                    DboObjects.TDboPin tDboPin = ExportSheetEntry(iSch_SheetEntry);
                    result.Pins.Add(tDboPin);
                    DboObjects.TDboPinProps tDboPinProps;
                    if (tDboPin.ID == 26)
                    {
                        tDboPinProps = new TDboPinPropsScalar(Design);
                    }
                    else
                    {
                        tDboPinProps = new TDboPinPropsBus(Design);
                    }
                    // Numbered from the pin's ListIndex plus one. The location is the entry's own
                    // sheet position, not its offset inside the symbol.
                    tDboPinProps.PinNumber = (ushort)(tDboPin.ListIndex + 1);
                    tDboPinProps.LocationX = (ushort)SchToDboAdjustX(iSch_SheetEntry.GetState_Location().X);
                    tDboPinProps.LocationY = (ushort)SchToDboAdjustY(iSch_SheetEntry.GetState_Location().Y);
                    result.PinProps.Add(tDboPinProps);
                }
            }
            finally
            {
                iSch_SheetSymbol.SchIterator_Destroy(ref iSch_Iterator);
            }
            return result;
        }

        /// <summary>
        /// Bus entry from its location to its corner, both converted to page coordinates.
        /// </summary>
        protected virtual TDboBusEntry ExportBusEntry(ISch_BasicContainer aBusEntry)
        {
            TDboBusEntry result = null;
            if (!(aBusEntry is ISch_BusEntry iSch_BusEntry))
            {
                return result;
            }
            result = new TDboBusEntry(Design);
            result.StartX = SchToDboAdjustX(iSch_BusEntry.GetState_Location().X);
            result.StartY = SchToDboAdjustY(iSch_BusEntry.GetState_Location().Y);
            result.EndX = SchToDboAdjustX(iSch_BusEntry.GetState_Corner().X);
            result.EndY = SchToDboAdjustY(iSch_BusEntry.GetState_Corner().Y);
            return result;
        }

        /// <summary>
        /// Copies position, orientation, text and colour of a net label; the font is registered
        /// through Gv_FontTableManager.AddFontId, whose returned ID is stored in FontID.
        /// </summary>
        protected virtual TDboWireAlias ExportNetLabel(ISch_NetLabel aNetLabel)
        {
            TDboWireAlias result = null;
            if (!(aNetLabel is ISch_NetLabel iSch_NetLabel))
            {
                return result;
            }
            result = new TDboWireAlias(Design);
            result.LocationX = SchToDboAdjustX(iSch_NetLabel.GetState_Location().X);
            result.LocationY = SchToDboAdjustY(iSch_NetLabel.GetState_Location().Y);
            result.Rotation = (byte)iSch_NetLabel.GetState_Orientation();
            result.FontID = Gv_FontTableManager.AddFontId(iSch_NetLabel.GetState_FontId());
            result.Name = iSch_NetLabel.GetState_Text();
            result.Color = AdjustColor(iSch_NetLabel.GetState_Color());
            return result;
        }

        /// <summary>
        /// Maps a power object to a library power symbol found with FindSymbol and places it so the
        /// symbol's pin lands on the object's location. VCC styles turn the orientation back one
        /// step and ground styles forward one step, masked to 0..3. Returns null when the symbol is
        /// not in the design.
        /// </summary>
        protected virtual TDboPower ExportPowerObject(ISch_BasicContainer aPowerObject)
        {
            TDboPower result = null;
            if (!(aPowerObject is ISch_PowerObject aSchPowerObject))
            {
                return result;
            }
            TDboPower tDboPower = new TDboPower(base.Design);
            int num = 0;
            int num2 = 0;
            int num3 = 0;
            switch (aSchPowerObject.GetState_Style())
            {
            case TPowerObjectStyle.ePowerCircle:
                tDboPower.SymName = "VCC_CIRCLE";
                num3 = 1;
                break;
            case TPowerObjectStyle.ePowerArrow:
                tDboPower.SymName = "VCC_ARROW";
                num3 = 1;
                break;
            case TPowerObjectStyle.ePowerBar:
                tDboPower.SymName = "VCC_BAR";
                num3 = 1;
                break;
            case TPowerObjectStyle.ePowerWave:
                tDboPower.SymName = "VCC_WAVE";
                num3 = 1;
                break;
            case TPowerObjectStyle.ePowerGndPower:
                tDboPower.SymName = "GND_POWER";
                num3 = -1;
                break;
            case TPowerObjectStyle.ePowerGndSignal:
                tDboPower.SymName = "GND_SIGNAL";
                num3 = -1;
                break;
            case TPowerObjectStyle.ePowerGndEarth:
                tDboPower.SymName = "GND_EARTH";
                num3 = -1;
                break;
            }
            TDboLibBaseView tDboLibBaseView = ((DboDesign.TDboDesign)Design).FindSymbol(tDboPower.SymName, "");
            if (tDboLibBaseView == null)
            {
                return result;
            }
            int num4 = Math.Abs(Utils.SchUtils.SignX(tDboLibBaseView.Right) - Utils.SchUtils.SignX(tDboLibBaseView.Left));
            int num5 = Math.Abs(Utils.SchUtils.SignY(tDboLibBaseView.Bottom) - Utils.SchUtils.SignY(tDboLibBaseView.Top));
            tDboPower.Height = (ushort)num5;
            tDboPower.Width = (ushort)num4;
            // Example: orientation value 0 with a VCC style gives (0 - 1) & 3 = 3; orientation
            // value 1 with a ground style gives (1 + 1) & 3 = 2.
            tDboPower.Rotation = (byte)((int)(aSchPowerObject.GetState_Orientation() - num3) & 3);
            ushort num6 = (ushort)tDboLibBaseView.PinX();
            ushort num7 = (ushort)tDboLibBaseView.PinY();
            // Distances from the symbol's pin to its left, right, top and bottom edges; the switch
            // below picks the pair that matches the rotation. Example: at rotation 0, a pin at X
            // 15 with the left edge at 5 gives an X shift of 10.
            ushort num8 = (ushort)((uint)num6 - tDboLibBaseView.Left);
            ushort num9 = (ushort)((uint)tDboLibBaseView.Right - num6);
            ushort num10 = (ushort)((uint)num7 - tDboLibBaseView.Top);
            ushort num11 = (ushort)((uint)tDboLibBaseView.Bottom - num7);
            switch (tDboPower.Rotation)
            {
            case 0:
                num = num8;
                num2 = num10;
                break;
            case 1:
                num = num10;
                num2 = num9;
                break;
            case 2:
                num = num9;
                num2 = num11;
                break;
            case 3:
                num = num11;
                num2 = num8;
                break;
            }
            tDboPower.PortName = aSchPowerObject.GetState_Text();
            // The symbol location is the object location moved back by the selected pin distances.
            tDboPower.LocationX = (ushort)((uint)SchToDboAdjustX(aSchPowerObject.GetState_Location().X) - num);
            tDboPower.LocationY = (ushort)((uint)SchToDboAdjustY(aSchPowerObject.GetState_Location().Y) - num2);
            if (aSchPowerObject.GetState_ShowNetName())
            {
                // When the net name is shown, its property offset starts from fixed distances from
                // the object's bounding box or location, chosen per orientation, and is then made
                // relative to the symbol location.
                TCoordRect tCoordRect = aSchPowerObject.BoundingRectangle();
                switch (aSchPowerObject.GetState_Orientation())
                {
                case TRotationBy90.eRotate0:
                    num = tCoordRect.Left + 1500000;
                    num2 = aSchPowerObject.GetState_Location().Y + 500000;
                    break;
                case TRotationBy90.eRotate90:
                    num = tCoordRect.Left;
                    num2 = aSchPowerObject.GetState_Location().Y + 2000000;
                    break;
                case TRotationBy90.eRotate180:
                    num = tCoordRect.Left;
                    num2 = aSchPowerObject.GetState_Location().Y + 500000;
                    break;
                case TRotationBy90.eRotate270:
                    num = tCoordRect.Left;
                    num2 = aSchPowerObject.GetState_Location().Y - 1000000;
                    break;
                default:
                    num = 0;
                    num2 = 0;
                    break;
                }
                num = SchToDboAdjustX(num) - tDboPower.LocationX;
                num2 = SchToDboAdjustY(num2) - tDboPower.LocationY;
                tDboPower.AddVisibleProp(tDboPower.PortName, tDboPower.PortName, (ushort)num, (ushort)num2, 0, 0, 1, 0, 48);
            }
            result = tDboPower;
            return result;
        }

        /// <summary>
        /// Maps a cross-sheet connector to an off-page symbol. Non-left styles use the -R symbol
        /// and turn the orientation two steps; the left style uses the -L symbol unturned. Returns
        /// null when the symbol is not in the design.
        /// </summary>
        protected virtual TDboOffPage ExportCrossSheetConnector(ISch_BasicContainer aCrossSheet)
        {
            TDboOffPage result = null;
            if (!(aCrossSheet is ISch_CrossSheetConnector iSch_CrossSheetConnector))
            {
                return result;
            }
            TDboOffPage tDboOffPage = new TDboOffPage(base.Design);
            int num = 0;
            int num2 = 0;
            int num3 = 2;
            tDboOffPage.SymName = "OFFPAGELEFT-R";
            if (iSch_CrossSheetConnector.GetCrossSheetConnectorStyle() == TCrossSheetConnectorStyle.eLeft)
            {
                num3 = 0;
                tDboOffPage.SymName = "OFFPAGELEFT-L";
            }
            TDboLibBaseView tDboLibBaseView = ((DboDesign.TDboDesign)Design).FindSymbol(tDboOffPage.SymName, "");
            if (tDboLibBaseView == null)
            {
                return result;
            }
            int num4 = Math.Abs(Utils.SchUtils.SignX(tDboLibBaseView.Right) - Utils.SchUtils.SignX(tDboLibBaseView.Left));
            int num5 = Math.Abs(Utils.SchUtils.SignY(tDboLibBaseView.Bottom) - Utils.SchUtils.SignY(tDboLibBaseView.Top));
            tDboOffPage.Height = (ushort)num5;
            tDboOffPage.Width = (ushort)num4;
            // Example: orientation value 1 with a non-left style gives (1 + 2) & 3 = 3.
            tDboOffPage.Rotation = (byte)((int)(iSch_CrossSheetConnector.GetState_Orientation() + num3) & 3);
            tDboOffPage.PortName = iSch_CrossSheetConnector.GetState_Text();
            ushort num6 = (ushort)tDboLibBaseView.PinX();
            ushort num7 = (ushort)tDboLibBaseView.PinY();
            ushort num8 = (ushort)((uint)num6 - tDboLibBaseView.Left);
            ushort num9 = (ushort)((uint)tDboLibBaseView.Right - num6);
            ushort num10 = (ushort)((uint)num7 - tDboLibBaseView.Top);
            ushort num11 = (ushort)((uint)tDboLibBaseView.Bottom - num7);
            switch (tDboOffPage.Rotation)
            {
            case 0:
                num = num8;
                num2 = num10;
                break;
            case 1:
                num = num10;
                num2 = num9;
                break;
            case 2:
                num = num9;
                num2 = num11;
                break;
            case 3:
                num = num11;
                num2 = num8;
                break;
            }
            // Unlike in ExportPowerObject, the name property offset is the pin distance pair
            // itself, and the location shift uses the same pair.
            tDboOffPage.AddVisibleProp(tDboOffPage.PortName, tDboOffPage.PortName, (ushort)num, (ushort)num2, 0, 0, 1, 0, 48);
            tDboOffPage.LocationX = (ushort)((uint)SchToDboAdjustX(iSch_CrossSheetConnector.GetState_Location().X) - num);
            tDboOffPage.LocationY = (ushort)((uint)SchToDboAdjustY(iSch_CrossSheetConnector.GetState_Location().Y) - num2);
            result = tDboOffPage;
            return result;
        }

        /// <summary>
        /// Maps a port to one of the PORT symbols, taking the side from GetPortConnectionPoint.
        /// When the connection point is the port location the -L symbol is used, otherwise -R. Each
        /// style then sets rotation 0 or 1 and fixed location and label offsets. For -R, the
        /// offsets also depend on the converted port width and the label width measured with the
        /// default font.
        /// </summary>
        protected virtual TDboPort ExportPort(ISch_BasicContainer aPort)
        {
            int aWidth;
            int aHeight;
            int num = 0;
            int num2 = 0;
            TDboPort result = null;
            if (!(aPort is ISch_Port iSch_Port))
            {
                return result;
            }
            result = new TDboPort(Design);
            Utils.SchUtils.GetTextSize(iSch_Port.GetState_Name(), Utils.SchUtils.GetDefaultFontID(), out aWidth, out aHeight);
            aWidth = SchToDboAdjustLength(aWidth);
            int aX = 0;
            int aY = 0;
            int num3 = 0;
            int num4 = 0;
            GetPortConnectionPoint(iSch_Port, ref num, ref num2);
            if (iSch_Port.GetState_Location().X == num && iSch_Port.GetState_Location().Y == num2)
            {
                switch (iSch_Port.GetState_Style())
                {
                case TPortArrowStyle.ePortLeftAndRight:
                    result.SymName = "PORTNO-L";
                    result.Rotation = 0;
                    num3 = 0;
                    num4 = -10;
                    aX = 35;
                    aY = 5;
                    break;
                case TPortArrowStyle.ePortSchPortNones:
                    result.SymName = "PORTNO-L";
                    result.Rotation = 1;
                    num3 = -10;
                    num4 = -32;
                    aX = 0;
                    aY = -10;
                    break;
                case TPortArrowStyle.ePortSchPortBoth:
                    result.SymName = "PORTBOTH-L";
                    result.Rotation = 0;
                    num3 = 0;
                    num4 = -10;
                    aX = 35;
                    aY = 5;
                    break;
                case TPortArrowStyle.ePortSchPortBlock:
                    result.SymName = "PORTBOTH-L";
                    result.Rotation = 1;
                    num3 = -10;
                    num4 = -32;
                    aX = 0;
                    aY = -10;
                    break;
                case TPortArrowStyle.ePortSchPortLeft:
                    result.SymName = "PORTLEFT-L";
                    result.Rotation = 0;
                    num3 = 0;
                    num4 = -10;
                    aX = 35;
                    aY = 5;
                    break;
                case TPortArrowStyle.ePortSchPortDown:
                    result.SymName = "PORTLEFT-L";
                    result.Rotation = 1;
                    num3 = -10;
                    num4 = -32;
                    aX = 0;
                    aY = -10;
                    break;
                case TPortArrowStyle.ePortSchPortRight:
                    result.SymName = "PORTRIGHT-L";
                    result.Rotation = 0;
                    num3 = 0;
                    num4 = -10;
                    aX = 35;
                    aY = 5;
                    break;
                case TPortArrowStyle.ePortSchPortUp:
                    result.SymName = "PORTRIGHT-L";
                    result.Rotation = 1;
                    num3 = -10;
                    num4 = -32;
                    aX = 0;
                    aY = -10;
                    break;
                }
            }
            else
            {
                switch (iSch_Port.GetState_Style())
                {
                case TPortArrowStyle.ePortLeftAndRight:
                    result.SymName = "PORTNO-R";
                    result.Rotation = 0;
                    // Example: a port width that converts to 100 gives an X shift of 100 - 30 = 70
                    // and a label X offset of minus the text width.
                    num3 = SchToDboAdjustLength(iSch_Port.GetState_Width()) - 30;
                    num4 = -10;
                    aX = -aWidth;
                    aY = 5;
                    break;
                case TPortArrowStyle.ePortSchPortNones:
                    result.SymName = "PORTNO-R";
                    result.Rotation = 1;
                    num3 = -10;
                    num4 = -SchToDboAdjustLength(iSch_Port.GetState_Width()) - 2;
                    aX = 0;
                    aY = 40;
                    break;
                case TPortArrowStyle.ePortSchPortBoth:
                    result.SymName = "PORTBOTH-R";
                    result.Rotation = 0;
                    num3 = SchToDboAdjustLength(iSch_Port.GetState_Width()) - 30;
                    num4 = -10;
                    aX = -aWidth;
                    aY = 5;
                    break;
                case TPortArrowStyle.ePortSchPortBlock:
                    result.SymName = "PORTBOTH-R";
                    result.Rotation = 1;
                    num3 = -10;
                    num4 = -SchToDboAdjustLength(iSch_Port.GetState_Width()) - 2;
                    aX = 0;
                    aY = 40;
                    break;
                case TPortArrowStyle.ePortSchPortLeft:
                    result.SymName = "PORTLEFT-R";
                    result.Rotation = 0;
                    num3 = SchToDboAdjustLength(iSch_Port.GetState_Width()) - 30;
                    num4 = -10;
                    aX = -aWidth;
                    aY = 5;
                    break;
                case TPortArrowStyle.ePortSchPortDown:
                    result.SymName = "PORTLEFT-R";
                    result.Rotation = 1;
                    num3 = -10;
                    num4 = -SchToDboAdjustLength(iSch_Port.GetState_Width()) - 2;
                    aX = 0;
                    aY = 40;
                    break;
                case TPortArrowStyle.ePortSchPortRight:
                    result.SymName = "PORTRIGHT-R";
                    result.Rotation = 0;
                    num3 = SchToDboAdjustLength(iSch_Port.GetState_Width()) - 30;
                    num4 = -10;
                    aX = -aWidth;
                    aY = 5;
                    break;
                case TPortArrowStyle.ePortSchPortUp:
                    result.SymName = "PORTRIGHT-R";
                    result.Rotation = 1;
                    num3 = -10;
                    num4 = -SchToDboAdjustLength(iSch_Port.GetState_Width()) - 2;
                    aX = 0;
                    aY = 40;
                    break;
                }
            }
            // The port location is the converted port location plus the style's offsets; the port
            // type comes from RemapPortType.
            result.PortName = iSch_Port.GetState_Name();
            result.LocationX = (ushort)((uint)SchToDboAdjustX(iSch_Port.GetState_Location().X) + num3);
            result.LocationY = (ushort)((uint)SchToDboAdjustY(iSch_Port.GetState_Location().Y) + num4);
            result.PortType = RemapPortType(iSch_Port.GetState_IOType());
            result.AddVisibleProp(result.PortName, result.PortName, (ushort)aX, (ushort)aY, 0, 0, 1, 0, 48);
            return result;
        }

        /// <summary>
        /// The list exporters below share one pattern: GetAllObjects gathers first-level objects of
        /// one kind, each is passed to its per-object exporter, and null results are left out of
        /// the page list.
        /// </summary>
        protected void ExportCrossSheetConnectors(TDboSimpleObjectList<DboObjects.TDboOffPage> aList)
        {
            DboObjects.TDboOffPage tDboOffPage;
            List<ISch_BasicContainer> objects = new List<ISch_BasicContainer>();
            GetAllObjects(objects, new TObjectSet(new TObjectId[1] { TObjectId.ePSDSchCrossSheetConnector }), TIterationDepth.eIterateFirstLevel);
            for (int i = 0; i < objects.Count; i++)
            {
                tDboOffPage = ExportCrossSheetConnector(objects[i]);
                if (tDboOffPage != null)
                {
                    aList.Add(tDboOffPage);
                }
            }
        }

        /// <summary>
        /// Components are gathered again here; ExportTitleBlock keeps only graphical ones, the
        /// complement of what ExportComponent accepts.
        /// </summary>
        protected void ExportTitleBlocks(TDboSimpleObjectList<DboObjects.TDboTitleBlock> aList)
        {
            DboObjects.TDboTitleBlock tDboTitleBlock;
            List<ISch_BasicContainer> objects = new List<ISch_BasicContainer>();
            GetAllObjects(objects, new TObjectSet(new TObjectId[1] { TObjectId.ePSDSchComponent }), TIterationDepth.eIterateFirstLevel);
            for (int i = 0; i < objects.Count; i++)
            {
                tDboTitleBlock = ExportTitleBlock(objects[i]);
                if (tDboTitleBlock != null)
                {
                    aList.Add(tDboTitleBlock);
                }
            }
        }

        protected void ExportComponents(DboObjects.TDboPartAndBlockList aList)
        {
            TDboPart dboObject;
            List<ISch_BasicContainer> objects = new List<ISch_BasicContainer>();
            GetAllObjects(objects, new TObjectSet(new TObjectId[1] { TObjectId.ePSDSchComponent }), TIterationDepth.eIterateFirstLevel);
            for (int i = 0; i < objects.Count; i++)
            {
                dboObject = ExportComponent(objects[i]);
                if (dboObject != null)
                {
                    aList.Add(dboObject);
                }
            }
        }

        protected void ExportBusEntries(TDboSimpleObjectList<DboObjects.TDboBusEntry> aList)
        {
            DboObjects.TDboBusEntry tDboBusEntry;
            List<ISch_BasicContainer> objects = new List<ISch_BasicContainer>();
            GetAllObjects(objects, new TObjectSet(new TObjectId[1] { TObjectId.ePSDSchBusEntry }), TIterationDepth.eIterateFirstLevel);
            for (int i = 0; i < objects.Count; i++)
            {
                tDboBusEntry = ExportBusEntry(objects[i]);
                if (tDboBusEntry != null)
                {
                    aList.Add(tDboBusEntry);
                }
            }
        }

        /// <summary>
        /// Blocks go into the same Parts list that ExportComponents filled earlier in RunExport.
        /// </summary>
        protected void ExportSheetSymbols(DboObjects.TDboPartAndBlockList aList)
        {
            TDboHierarchicalBlock dboObject;
            List<ISch_BasicContainer> objects = new List<ISch_BasicContainer>();
            GetAllObjects(objects, new TObjectSet(new TObjectId[1] { TObjectId.ePSDSchSheetSymbol }), TIterationDepth.eIterateFirstLevel);
            for (int i = 0; i < objects.Count; i++)
            {
                dboObject = ExportSheetSymbol(objects[i]);
                if (dboObject != null)
                {
                    aList.Add(dboObject);
                }
            }
        }

        /// <summary>
        /// Each wire or bus is broken at junction and pin points before it is split into segments;
        /// BreakWire acts only on objects that are ISch_Wire on sheets that are ISch_Sheet.
        /// </summary>
        protected void ExportWires(TDboStorableList aList)
        {
            List<ISch_BasicContainer> objects = new List<ISch_BasicContainer>();
            GetAllObjects(objects, new TObjectSet(new TObjectId[2]
            {
                TObjectId.ePSDSchWire,
                TObjectId.ePSDSchBus
            }), TIterationDepth.eIterateFirstLevel);
            for (int i = 0; i < objects.Count; i++)
            {
                BreakWire(objects[i]);
                ExportWire(objects[i], aList);
            }
        }

        /// <summary>
        /// Attaches to one segment every first-level net label lying on it, ends included. Label
        /// locations are converted to page coordinates first, because the segment already holds
        /// converted ones. All labels are fetched again for each segment.
        /// </summary>
        protected void ExportNetLabels(DboObjects.TDboWireBus aWire)
        {
            List<ISch_BasicContainer> objects = new List<ISch_BasicContainer>();
            GetAllObjects(objects, new TObjectSet(new TObjectId[1] { TObjectId.ePSDSchNetLabel }), TIterationDepth.eIterateFirstLevel);
            for (int i = 0; i < objects.Count; i++)
            {
                if (objects[i] == null || !(objects[i] is ISch_NetLabel iSch_NetLabel) || !IsPointOnSegment(SchToDboAdjustX(iSch_NetLabel.GetState_Location().X), SchToDboAdjustY(iSch_NetLabel.GetState_Location().Y), aWire.StartX, aWire.StartY, aWire.EndX, aWire.EndY, aExcludeEnds: false))
                {
                    continue;
                }
                DboObjects.TDboWireAlias item = null;
                // Segments whose ID is 21 accept only labels whose text contains ".."; all other
                // segments accept only labels without it.
                if (aWire.ID == 21)
                {
                    if (iSch_NetLabel.GetState_Text().IndexOf("..") + 1 > 0)
                    {
                        item = ExportNetLabel(iSch_NetLabel);
                    }
                }
                else if (iSch_NetLabel.GetState_Text().IndexOf("..") + 1 == 0)
                {
                    item = ExportNetLabel(iSch_NetLabel);
                }
                if (item != null)
                {
                    aWire.Aliases.Add(item);
                }
            }
        }

        protected void ExportPowerObjects(TDboSimpleObjectList<DboObjects.TDboPower> aList)
        {
            DboObjects.TDboPower tDboPower;
            List<ISch_BasicContainer> objects = new List<ISch_BasicContainer>();
            GetAllObjects(objects, new TObjectSet(new TObjectId[1] { TObjectId.ePSDSchPowerObject }), TIterationDepth.eIterateFirstLevel);
            for (int i = 0; i < objects.Count; i++)
            {
                tDboPower = ExportPowerObject(objects[i]);
                if (tDboPower != null)
                {
                    aList.Add(tDboPower);
                }
            }
        }

        protected void ExportPorts(TDboSimpleObjectList<DboObjects.TDboPort> aList)
        {
            DboObjects.TDboPort tDboPort;
            List<ISch_BasicContainer> objects = new List<ISch_BasicContainer>();
            GetAllObjects(objects, new TObjectSet(new TObjectId[1] { TObjectId.ePSDSchPort }), TIterationDepth.eIterateFirstLevel);
            for (int i = 0; i < objects.Count; i++)
            {
                tDboPort = ExportPort(objects[i]);
                if (tDboPort != null)
                {
                    aList.Add(tDboPort);
                }
            }
        }

        /// <summary>
        /// Adds one net alias per non-null net of the document, with NetID equal to the alias count
        /// before adding, so the IDs run 0, 1, 2 in net order. GetNetIdForObjectHandle later looks
        /// net names up in this list.
        /// </summary>
        protected void ExportNetlist()
        {
            int num = fDocument.DM_NetCount();
            for (int i = 0; i < num; i++)
            {
                INet iNet = fDocument.DM_Nets(i);
                if (iNet != null)
                {
                    TDboNetAlias tDboNetAlias = new TDboNetAlias(Design);
                    tDboNetAlias.Alias = iNet.DM_FullNetName();
                    tDboNetAlias.NetID = FPage.Aliases.Count;
                    FPage.Aliases.Add(tDboNetAlias);
                }
            }
        }

        /// <summary>
        /// Subtracts the sheet margin from x before converting to the external unit, using the
        /// custom margin for custom sheets and the sheet style's margin otherwise. With no
        /// document, 20 is subtracted after conversion instead.
        /// </summary>
        protected override int SchToDboAdjustX(int x)
        {
            int num;
            if (Document != null)
            {
                int num2 = ((!Document.GetState_UseCustomSheet()) ? GlobalVars.SchServer.GetState_SchPreferences().Get_SheetStyle_MarginWidth(Document.GetState_SheetStyle()) : Document.GetState_CustomMarginWidth());
                num = Utils.SchUtils.ConvertToExternalCoord(x - num2);
            }
            else
            {
                num = Utils.SchUtils.ConvertToExternalCoord(x) - 20;
            }
            return num;
        }

        /// <summary>
        /// Flips the axis by subtracting the converted y from the page height. Example: a height of
        /// 1080 and a converted y of 100 give 980.
        /// </summary>
        protected override int SchToDboAdjustY(int y)
        {
            return fCurrentDocumentHeight - Utils.SchUtils.ConvertToExternalCoord(y);
        }

        /// <summary>
        /// Builds the view name from the normalized library reference, a part letter for multi-part
        /// components, and a .Convert or .Normal suffix chosen by display mode. Example: if
        /// normalization leaves NAND unchanged, part 2 of a multi-part component in display mode 0
        /// gives NANDB.Normal.
        /// </summary>
        internal static string GetViewName(ISch_Component aSchComponent)
        {
            string result;
            string text = "";
            if (aSchComponent.GetState_PartCountNoPart0() > 1)
            {
                text = char.ToString((char)(65 + aSchComponent.GetState_CurrentPartID() - 1));
            }
            if (aSchComponent.GetState_DisplayMode() == 1)
            {
                result = SCHExport.NormalizeComponentName(aSchComponent.GetState_LibReference()) + text + ".Convert";
            }
            else
            {
                result = SCHExport.NormalizeComponentName(aSchComponent.GetState_LibReference()) + text + ".Normal";
            }
            return result;
        }

        /// <summary>
        /// Same rule using the design item ID; ExportComponent falls back to it when the view built
        /// from the library reference is not found.
        /// </summary>
        internal static string GetViewNameByItemId(ISch_Component aSchComponent)
        {
            string result;
            string text = "";
            if (aSchComponent.GetState_PartCountNoPart0() > 1)
            {
                text = char.ToString((char)(65 + aSchComponent.GetState_CurrentPartID() - 1));
            }
            if (aSchComponent.GetState_DisplayMode() == 1)
            {
                result = SCHExport.NormalizeComponentName(aSchComponent.GetState_DesignItemId()) + text + ".Convert";
            }
            else
            {
                result = SCHExport.NormalizeComponentName(aSchComponent.GetState_DesignItemId()) + text + ".Normal";
            }
            return result;
        }
    }

    /// <summary>
    /// Length handed to the TPageNameManager that the project exporter creates.
    /// </summary>
    public const sbyte cExporterFileNameLength = 23;
}
