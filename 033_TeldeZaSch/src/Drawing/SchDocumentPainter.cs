/*
 * Marks comparison results on a schematic document. It recolors the current document's objects by
 * their change kind, copies removed objects from the base document into it, and draws dashed stubs
 * from pins that left a net to that net's nearest wire. The current document is loaded lazily by
 * path, or created empty when there is no path, and the base document is loaded only when a base
 * path exists. Handle-to-pin maps for each document are built on first use. Callers run
 * DrawDifferences and then export SchDocument; Dispose closes a document that was created empty.
 */
using TeldeZa.Contracts;
using TeldeZa.Contracts.Report;
using TeldeZa.Geometry;
using TeldeZa.Helpers;
using rt_basic;
using Rt_Schematic;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_Workspace;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
#nullable enable

namespace TeldeZa.Sch.Drawing
{
    internal class SchDocumentPainter : IDisposable
    {
        /// <summary>
        /// One color pair for each declared change kind, built once, so FillAndColor can index it
        /// with any kind it receives.
        /// </summary>
        private static readonly Dictionary<TCMP_ChangesKind, DrawingColors> changesColors =
            ((TCMP_ChangesKind[])Enum.GetValues(typeof(TCMP_ChangesKind)))
            .ToDictionary(dt => dt, dt => new DrawingColors(dt));

        private readonly SchEnvironment environment;
        private readonly OutputData data;

        /// <summary>
        /// Handle-to-pin maps for the current and base documents; building documentPins loads
        /// SchDocument, and baseDocumentPins yields null when there is no base document.
        /// </summary>
        private readonly Lazy<Dictionary<string, ISch_Pin>?> documentPins;
        private readonly Lazy<Dictionary<string, ISch_Pin>?> baseDocumentPins;
        private readonly string? schDocumentPath;
        private readonly string? baseSchDocumentPath;

        /// <summary>
        /// Set only when SchDocument had to create an empty document; Dispose closes it.
        /// </summary>
        private IServerDocument? targetServerDocumentFromScratch = null;

        private ISch_Document? schDocumentLazyObject;
        private ISch_Document? baseSchDocumentLazyObject;

        public SchDocumentPainter(OutputData data, SchEnvironment environment)
        {
            this.environment = environment;
            this.data = data;

            this.schDocumentPath = data.DocumentChanges.GetDocumentPath();
            // An empty base path leaves baseSchDocumentPath null, which BaseSchDocument reads as
            // no base document.
            if (!string.IsNullOrEmpty(data.DocumentChanges.GetBaseDocumentPath()))
                this.baseSchDocumentPath = data.DocumentChanges.GetBaseDocumentPath();
            
            this.documentPins = new Lazy<Dictionary<string, ISch_Pin>?>(
                () => GetSchPins(this.SchDocument));

            this.baseDocumentPins = new Lazy<Dictionary<string, ISch_Pin>?>(() =>
            {
                if (this.BaseSchDocument == null)
                {
                    return null;
                }
                return this.GetSchPins(this.BaseSchDocument);
            });
        }

        public ISch_Document? SchDocument
        {
            get
            {
                // Only a non-null result is cached, so a load that returned null is tried again on
                // the next access.
                if (this.schDocumentLazyObject != null)
                {
                    return this.schDocumentLazyObject;
                }

                // With no path, an empty document is opened through the client and then fetched
                // from the schematic server; the server document is kept so that Dispose can close
                // it.
                if (string.IsNullOrEmpty(this.schDocumentPath))
                {
                    this.targetServerDocumentFromScratch = Helper.OpenNewSchDocument(this.environment.Client, null);
                   this.schDocumentLazyObject = Helper.GetSchDocument(this.environment.SchServer, null);
                }
                else
                {
                    this.schDocumentLazyObject = this.environment.SchServer.LoadSchDocumentByPath(this.schDocumentPath);
                }
                return this.schDocumentLazyObject;
            }
        }

        public ISch_Document? BaseSchDocument
        {
            get
            {
                if (this.baseSchDocumentLazyObject != null)
                {
                    return this.baseSchDocumentLazyObject;
                }

                // No base path means there is nothing to compare against, so DrawRemovedObjects
                // and the base pin map do nothing.
                if (string.IsNullOrEmpty(this.baseSchDocumentPath))
                {
                    return null;
                }

                this.baseSchDocumentLazyObject = this.environment.SchServer.LoadSchDocumentByPath(this.baseSchDocumentPath);

                return this.baseSchDocumentLazyObject;
            }
        }

        /// <summary>
        /// Existing objects are recolored first. If the copies of removed objects were added before
        /// that, the recolor pass would iterate them too and reapply colors looked up by their
        /// handles. Removed net connections are drawn whatever couldSomethingBeRemoved says.
        /// </summary>
        public void DrawDifferences(OutputResults results, bool couldSomethingBeRemoved)
        {
            this.RedrawDocumentObjects();
            if (couldSomethingBeRemoved)
            {
                this.DrawRemovedObjects();
            }
            this.DrawRemovedConnections(results);            
        }

        /// <summary>
        /// Maps the handle of each pin of every first-level component to that pin; pins with empty
        /// handles are dropped, and for a duplicated handle the first pin found wins.
        /// </summary>
        private Dictionary<string, ISch_Pin>? GetSchPins(ISch_Document schDocument)
        {
            return Helper.IterateFirstLevel(schDocument, TObjectId.eSchComponent)
                .OfType<ISch_Component>()
                .SelectMany(c => c.GetPins())
                .Select(p => new Tuple<string, ISch_Pin>(p.GetState_Handle(), p))
                .Where(t => !string.IsNullOrEmpty(t.Item1)) // must not happen
                .GroupBy(t => t.Item1)
                .ToDictionary(g => g.Key, g => g.First().Item2);
        }

        private void RedrawDocumentObjects()
        {
            // Each first-level object gets the colors of the change kind recorded for its handle,
            // and FillAndColor then descends into its children.
            foreach (var obj in Helper.IterateFirstLevel(this.SchDocument!))
            {
                var handle = obj.GetState_Handle();
                var changesKind = this.data.DocumentChanges.GetDrawingChangesKind(handle);
                this.FillAndColor(obj, changesKind);
            }
        }

        private void DrawRemovedConnections(OutputResults results)
        {
            // A null NetsChanges means no net changes, so no stubs are drawn.
            if (this.data.NetsChanges == null)
            {
                return;
            }

            foreach (var net in this.data.NetsChanges)
            {
                // A removed net gets stubs for all its pins on this sheet, and an updated net only
                // for pins removed from it; added and unchanged nets are skipped.
                switch (net.ChangesKind)
                {
                    case TCMP_ChangesKind.Removed:
                        this.DrawRemovedNetConnections(net, results);
                        break;
                    case TCMP_ChangesKind.Updated:
                        this.DrawRemovedFromNetPinsConnections(net, results);
                        break;
                }
            }
        }

        private void DrawRemovedNetConnections(IChangesContainer net, OutputResults results)
        {
            // The removed net's wires that lie on this document, taken from their base-side
            // objects and converted to segments.
            var netSegments = net.GetItemsByKind("Line")
                    .Where(line => EdpHelper.GetDocumentIdByObjectHandle(line.Handle) == this.data.DocumentChanges.GetDocumentId())
                    .Select(line => line.BaseObject.DmLineToSegment(dmobj => dmobj.DM_SchHandle()))
                    .ToArray();

            // Pin items are kept only when the document id found in their handle is this
            // document's id.
            var removedPins = net.GetItemsByKind("Pin")
                    .Where(p => EdpHelper.GetDocumentIdByObjectHandle(p.Handle) == this.data.DocumentChanges.GetDocumentId())
                    .ToArray();
            foreach (var removedPin in removedPins)
            {
                if (string.IsNullOrEmpty(removedPin.Handle))
                {
                    continue;
                }

                this.documentPins!.Value.TryGetValue(removedPin.Handle, out var schPin);

                //couldn't find a pin in documentPins
                if (schPin == null && this.baseDocumentPins.Value != null)
                {
                    //trying to perform it on the baseDocumentPins
                    this.baseDocumentPins.Value.TryGetValue(removedPin.Handle, out schPin);
                }

                // A pin found in neither map gets no stub.
                if (schPin != null)
                {
                    this.DrawRemovedFromNetPinConnection(schPin, netSegments, net, results);
                }
            }
        }

        private void DrawRemovedFromNetPinsConnections(IChangesContainer net, OutputResults results)
        {
            // Segments are built only when the first removed pin is met, so a net with no removed
            // pins on this sheet never converts its wires; here the current-side objects are used.
            Segment[]? netSegments = null;
            // Keeps only pins on this document whose net item kind is Removed; items that aren't
            // INetItemChanges give a null kind and drop out.
            var removedPins = net.GetItemsByKind("Pin")
                .Where(p => EdpHelper.GetDocumentIdByObjectHandle(p.Handle) == this.data.DocumentChanges.GetDocumentId()
                    && (p as INetItemChanges)?.NetItemChangesKind == NetItemChangesKind.Removed);
            foreach (var removedPin in removedPins)
            {
                if (netSegments == null)
                {
                    netSegments = net.GetItemsByKind("Line")
                        .Where(line => EdpHelper.GetDocumentIdByObjectHandle(line.Handle) == this.data.DocumentChanges.GetDocumentId())
                        .Select(ni => ni.Object.DmLineToSegment(dmobj => dmobj.DM_SchHandle())).ToArray();
                }

                // Only the current document's pins are searched here; unlike the removed-net case
                // there is no fallback to the base document.
                this.documentPins!.Value.TryGetValue(removedPin.Handle, out var schPin);
                if (schPin != null)
                {
                    this.DrawRemovedFromNetPinConnection(schPin, netSegments, net, results);
                }
            }
        }

        private void DrawRemovedFromNetPinConnection(
            ISch_Pin schPin, 
            IEnumerable<Segment> netSegments, 
            IChangesContainer net, 
            OutputResults results)
        {
            // Picks the segment nearest the pin; because the comparison is strict, the first
            // segment wins on ties.
            var point = Helper.GetLocation(schPin);

            Segment? target = null;
            double min = double.MaxValue;
            foreach (var segment in netSegments)
            {
                double distance = GeometryUtils.PointToLineDistance(point, segment.Point1, segment.Point2);
                if (distance < min)
                {
                    min = distance;
                    target = segment;
                }
            }

            // With no segments on this sheet there is nothing to connect the pin to.
            if (target == null)
            {
                return;
            }

            // Example: a pin at (100, 50) and a segment from (0, 0) to (200, 0) give (100, 0), and
            // the stub runs from the pin down to that point.
            var projPoint = GeometryUtils.GetNearestPointBeingLine(point, target.Point1, target.Point2);

            // A pin that already lies on the wire needs no stub.
            if (projPoint.Equals(point))
            {
                return;
            }

            var segment_ = new Segment(new Point(point.X, point.Y), new Point(projPoint.X, projPoint.Y));
            // The stub is a new small dashed line in the Removed colors, added to the current
            // document.
            var graphics = this.environment.SchServer.SchObjectFactory(TObjectId.eLine, TObjectCreationMode.eCreate_Default);
            ISch_Line line = (ISch_Line)graphics;
            line.SetState_Location(new TLocation { X = segment_.Point1.X, Y = segment_.Point1.Y });
            line.SetState_Corner(new TLocation { X = segment_.Point2.X, Y = segment_.Point2.Y });
            this.FillAndColor(line, TCMP_ChangesKind.Removed);
            line.SetState_LineWidth(Rt_Schematic.TSize.eSmall);
            line.SetState_LineStyle(TLineStyle.eLineStyleDashed);

            this.SchDocument.AddSchObject(line);

            // The handle is read after the line is added to the document and stored with the
            // segment, so the results can tie the extra line to its net.
            segment_.Handle = line.GetState_Handle();
            results.AddAdditionalLine(new AdditionalLine { Line = segment_, Net = net, ChangesKind = TCMP_ChangesKind.Removed });
        }

        private T? DrawRemovedObject<T>(T baseObject) where T : ISch_BasicContainer
        {
            // Copies the object, adds the copy to the current document and colors it as removed;
            // the copy is returned as T when it has that type, otherwise default.
            var obj = baseObject.Replicate();
            this.SchDocument!.AddSchObject(obj);
            this.FillAndColor(obj, TCMP_ChangesKind.Removed);
            return obj is T ? (T)obj : default;
        }

        private void DrawRemovedObjects()
        {
            // Without a base document there is nothing to copy; this early return also guarantees
            // that baseDocumentPins holds a map further down.
            if (this.BaseSchDocument == null)
            {
                return;
            }

            // Only first-level base objects whose handle is recorded as Removed are copied.
            foreach (var obj in Helper.IterateFirstLevel(this.BaseSchDocument))
            {
                var handle = obj.GetState_Handle();
                var changesKind = this.data.DocumentChanges.GetDrawingChangesKind(handle);
                if (changesKind != TCMP_ChangesKind.Removed)
                {
                    continue;
                }
                this.DrawRemovedObject(obj);
            }

            // the code below is intended to draw pins that exist in a base document but don't in the new document
            // and their designators aren't present in the new document too

            var targetDocDesignators = new HashSet<string>(
                this.documentPins!.Value.Values.Select(p => p.FullDesignator()));
            foreach (var pair in this.baseDocumentPins!.Value)
            {
                string objectHandle = pair.Key;

                var changesKind = this.data.DocumentChanges.GetDrawingChangesKind(objectHandle);
                if (changesKind != TCMP_ChangesKind.Removed)
                {
                    continue;
                }

                if (this.documentPins!.Value.ContainsKey(objectHandle))
                {
                    continue;
                }

                // Matching by full designator skips a pin that still exists in the new document
                // under another handle.
                if (targetDocDesignators.Contains(pair.Value.FullDesignator()))
                {
                    continue;
                }
                this.DrawRemovedObject(pair.Value);
            }
        }

        private void FillAndColor(ISch_BasicContainer obj, TCMP_ChangesKind changesKind)
        {
            // Every kind has an entry, built in changesColors.
            var colors = changesColors[changesKind];

            // Graphical objects take the outline color, and the fill color as their area color.
            if (obj is ISch_GraphicalObject graphicalObject)
            {
                graphicalObject.SetState_Color(colors.Color);
                graphicalObject.SetState_AreaColor(colors.FillColor);
            }

            if (obj is ISch_Rectangle rect)
            {
                // Rectangles are set transparent, so their area color does not cover the objects
                // beneath them.
                rect.SetState_Transparent(true);
            }

            if (obj is ISch_Pin pin)
            {
                // Pin designator and name text are recolored only in custom font mode; in other
                // modes the custom color is left unchanged.
                if (pin.GetState_Designator_FontMode() == TPinItemMode.ePinItemMode_Custom)
                {
                    pin.SetState_Designator_CustomColor(colors.Color);
                }

                if (pin.GetState_Name_FontMode() == TPinItemMode.ePinItemMode_Custom)
                {
                    pin.SetState_Name_CustomColor(colors.Color);
                }
            }
            else if (obj is ISch_Port port)
            {
                port.SetState_TextColor(colors.Color);
            }
            else if (obj is ISch_SheetEntry sheetEntry)
            {
                sheetEntry.SetState_TextColor(colors.Color);
            }

            // Children inherit the parent's kind, except that a component's children with their
            // own recorded kind other than NotChanged use that kind. For example, in an Updated
            // component an Added pin turns green while its other children turn goldenrod.
            var objId = obj.GetState_ObjectId();
            foreach (var child in Helper.IterateFirstLevel(obj))
            {
                var childChangesKind = changesKind;
                if (objId == TObjectId.eSchComponent)
                {
                    var childHandle = child.GetState_Handle();
                    var kind = this.data.DocumentChanges.GetDrawingChangesKind(childHandle);
                    if (kind != TCMP_ChangesKind.NotChanged)
                    {
                        childChangesKind = kind;
                    }
                }

                this.FillAndColor(child, childChangesKind);
            }
        }

        public void Dispose()
        {
            // Only a document created from scratch is closed; loaded documents are left open.
            if (this.targetServerDocumentFromScratch != null)
            {
                this.environment.Client.CloseDocument(this.targetServerDocumentFromScratch);
            }
        }
    }
}
